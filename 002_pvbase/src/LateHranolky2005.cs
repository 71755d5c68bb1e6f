/*
 * Computes the volume yields of a cant-sawing pattern for one or more log diameters: how many
 * centre boards fit, how many cants each board layer is resawn into, the side boards from the
 * first pass, the sawdust, the pith piece, the sizing allowances, and the chips left over as the
 * remainder. The constructor copies the variant, technology and raw-material settings of a
 * PVProjekt into fields. KomplexnostDatOK lists inputs that are missing or out of range, and
 * Vypocet builds a vystup_late_hranolky. Vypocet fixes the centre board count from the first
 * diameter, computes per-diameter yields as fractions of log volume, and weights them by
 * procentocep into totals. The helpers read what earlier steps stored in the output object, so
 * they depend on Vypocet's order.
 */
using System;
using System.Collections;

namespace VeltaLia
{
    /// <summary>
    /// Of the methods here, only Vypocet changes a field after construction: it replaces
    /// tloustka_bok_tam when no user thickness table is chosen.
    /// </summary>
    public class LateHranolky2005 // stredove rezivo = hranolky .. tato trida nese info o vypoctu objemovych vytezku hranolku
    {
        /// <summary>
        /// Diameters as boxed doubles, each at the narrow end of the log, since adding sbihavost
        /// times a length gives the diameter further along. procentocep holds the weight of each
        /// diameter at the same index.
        /// </summary>
        ArrayList cep;
        ArrayList procentocep;
        /// <summary>
        /// Volume entered for the variant. Vypocet reads it either as raw-material volume or as
        /// centre-lumber volume, depending on vyber_objemu.
        /// </summary>
        double objem;
        vyber vyber_objemu;
        /// <summary>
        /// Allowance table read by SNadmirou.
        /// </summary>
        nadmerky Nadmerky;
        /// <summary>
        /// Table of permitted side-board widths searched by VhodnaSirkaBok.
        /// </summary>
        sirkyB SirkyBok;

        double delka;
        double sbihavost;
        double tloustka_stred;
        double sirka_stred;
        double min_sirka_stred;
        /// <summary>
        /// Thickness of the piece cut through the pith. A value of 0 or less means no pith piece,
        /// and PocetDesekStred, BokTam and Piliny then use the layout without one.
        /// </summary>
        double tloustka_vyrezu_drene;
        /// <summary>
        /// When set, cant counts per board are made even, and the required board width becomes two
        /// cant widths plus a resaw kerf.
        /// </summary>
        bool porez_kvadrantu;

        /// <summary>
        /// When true, the first-pass kerf comes from sparyT through RenderRST instead of from
        /// rezna_spara_tam.
        /// </summary>
        bool bTabRST;
        /// <summary>
        /// Step by which PocetDesekStred rounds the pith-piece width down.
        /// </summary>
        public double fragment_sirky_stred;
        double rezna_spara_tam;
        double rezna_spara_zpet;
        double rezna_spara_omitani;
        tab_spary sparyT;

        /// <summary>
        /// Wane coefficients, clamped to 0 or more. Twice a coefficient times a nominal thickness
        /// is subtracted from the span before the chord width is taken, so larger values give wider
        /// boards.
        /// </summary>
        public double koef_obliny_stred;
        double koef_obliny_bok;
        int max_pocet_stred;
        /// <summary>
        /// Number of side-board positions per side; the arrays that BokTam builds have four slots.
        /// </summary>
        int max_pocet_bok_tam;
        double min_delka_bok;
        /// <summary>
        /// Step used by BokTam when it tries shortened side-board lengths, starting from
        /// min_delka_bok and going up.
        /// </summary>
        double fragment_delka_bok;
        // ---- novinky 06/2012 -----------
        double[] tloustka_bok_tam;
        /// <summary>
        /// When set and no pith piece is cut, an odd centre board count is lowered by one, so no
        /// single board sits centred on the pith.
        /// </summary>
        bool rozriznout_dren;
        // --------------------------------|vystup kompatibilni z verzi 05 stejnych jmen
        tab_tloustky TlBComp;   // tloustky bok TAM dle algor.
        bool bTabTlBTamUser;    // promenna uzivatele 

        /// <summary>
        /// Appends one Czech line to errmsg for each missing or out-of-range input, and returns
        /// true only when nothing was appended. Vypocet reads cep[0] without checking it, and an
        /// empty diameter list is reported here.
        /// </summary>
        public bool KomplexnostDatOK(out string errmsg)
        {
            errmsg = "";
            if(cep.Count <= 0) errmsg += "- čepové průměry výřezů\n";
            if(delka <= 0.0) errmsg += "- délka výřezu\n";
            if(sbihavost < 0.0) errmsg += "- sbíhavost výřezů\n";
            if(tloustka_stred <= 0.0) errmsg += "- tloušťka středového řeziva\n";
            if(sirka_stred <= 0.0) errmsg += "- šířka středového řeziva\n";
            if(min_sirka_stred <= 0.0) errmsg += "- nejmenší šířka středového řeziva\n";
            // The step for the pith-piece width is only required when a pith piece is cut.
            if(fragment_sirky_stred <= 0.0 & tloustka_vyrezu_drene > 0.0) errmsg += "- interval změny šířky středové desky\n";
            // Only the kerf source actually in use, table or single value, is checked.
            if(bTabRST && sparyT.rozmer.Count <= 0) errmsg += "- tabulka tlouštěk řezných spár při pořezu TAM\n";
            if(!bTabRST && rezna_spara_tam < 0.0) errmsg += "- tloušťka řezné spáry při pořezu TAM\n";
            if(rezna_spara_omitani < 0.0) errmsg += "- tloušťka řezné spáry při omítání\n";
            if(max_pocet_stred <= 0) errmsg += "- maximální počet středových desek\n";
            if(max_pocet_bok_tam < 0) errmsg += "- maximální počet desek boku při pořezu TAM\n";
            if(min_delka_bok <= 0.0) errmsg += "- minimální přípustná délka boku\n";
            if(fragment_delka_bok <= 0.0) errmsg += "- interval změny délky boku při krácení\n";
            return (errmsg.Length == 0);
        }

        /// <summary>
        /// Adds the sizing allowance to S. It walks Nadmerky as a table sorted by ascending mira
        /// and keeps the nadmira of the last threshold not above S. Example with mira {0, 20, 40}
        /// and nadmira {1, 2, 3}: S = 25 passes 0 and 20, stops at 40 and returns 27. A size below
        /// the first threshold, or an empty table, returns S unchanged.
        /// </summary>
        double SNadmirou(double S)
        {
            double  nadmirka = 0.0;
            int i;
            for (i = 0; i < Nadmerky.mira.Count; i++)
            {
                if (S >= (double)Nadmerky.mira[i])
                    nadmirka = (double)Nadmerky.nadmira[i];
                else
                    return S + nadmirka; 
            }
            return S + nadmirka;
        }

        /// <summary>
        /// Returns the kerf of the first sparyT row whose rozmer is at least cep, so the rows must
        /// be in ascending rozmer. A diameter beyond every row, or an empty table, falls back to
        /// 4.0. Every caller passes the last diameter of the cep field, so one kerf serves all
        /// diameters.
        /// </summary>
        double RenderRST(double cep)
        {
            double spara = 4.0;

            for (int i = 0; i < sparyT.rozmer.Count; i++)
            {
                if (cep <= (double)sparyT.rozmer[i])
                {
                    spara = (double)sparyT.spara[i];
                    return spara;
                }
            }
            return spara;
        }

        /// <summary>
        /// Fits centre boards into one diameter and returns their count j, or -1 when none fit. On
        /// success it fills desky_stred_hranolky with the cant count of each board layer, from the
        /// centre outward. It also sets poctyhranolku to the total cants in the log and appends one
        /// entry each to v.vytez_dren and v.sirka_vyrezu_drene. The early returns append nothing.
        /// The parameters max_pocet_stred and cep shadow the fields of the same names.
        /// </summary>
        int PocetDesekStred(int max_pocet_stred, vystup_late_hranolky v, double cep, double objem_vyrezu, ArrayList desky_stred_hranolky, out int poctyhranolku)
        {
            double a;
            if (bTabRST)
            {
                // prozatimni rs pro odhad poctu desek
                int i = this.cep.Count - 1;
                // The kerf estimate uses the table row for the last diameter in the field list,
                // whichever diameter is being fitted.
                a = RenderRST((double)this.cep[i]);
            }
            else
                a = rezna_spara_tam;

            int j = 0, k, n = 0, m; double x;
            // c is the width a board must reach: the larger of min_sirka_stred and one cant width
            // with allowance.
            double b = min_sirka_stred, c = b, d = 0.0;
            poctyhranolku = 0;

            if (SNadmirou(v.sirka_stred) > c) c = SNadmirou(v.sirka_stred);
            // For quadrant sawing, a board must hold two cants and the resaw kerf between them.
            if (porez_kvadrantu && (2.0 * SNadmirou(v.sirka_stred) + rezna_spara_zpet) > b) c = 2.0 * SNadmirou(v.sirka_stred) + rezna_spara_zpet;

            // 10 * cep is the diameter on the scale of the board sizes. A required width that
            // reaches it leaves no room to cut.
            if (c >= 10.0 * cep)
                return -1;

            if (SNadmirou(v.tloustka_vyrezu_drene) >= 10.0 * cep)
                return -1;

            // The greatest height of a c-wide rectangle inscribed in a circle of diameter 10 *
            // cep; this is the total thickness available for boards of width c.
            double f = Math.Sqrt(100.0 * cep * cep - c * c); // prislusna tloustka kruhu

            if (v.tloustka_vyrezu_drene <= 0.0)
            {
                // j boards with j - 1 kerfs need j*T + (j-1)*a ≤ f, which gives j ≤ (f + a)/(T +
                // a). Example: 10*cep = 300, c = 100, T = 27, a = 4. Then f = 282.8, (282.8 +
                // 4)/31 = 9.25, and j = 9.
                f = (f + a) / (SNadmirou(v.tloustka_stred) + a); // prefiltrovany pocet desek
                j = (int)f;
                while (j > max_pocet_stred) j--; // prefiltrovany pocet desek odstranenim nadbytecne desky v pripade potreby.
                if (j <= 0) return -1; // nelze pobrat {pocet_stred = 0}
                if (j % 2 > 0 && rozriznout_dren) j--; // jednodeskove damde se odstrani - POUZE PRI DRENU!
            }

            else
            {
                // With a pith piece, its thickness with allowance is taken out first, and each
                // board then uses T plus one kerf of the rest.
                f = f - SNadmirou(v.tloustka_vyrezu_drene);
                f = f / (SNadmirou(v.tloustka_stred) + a);
                k = (int)f;

                // Boards sit in pairs on both sides of the pith piece, so k is made even.
                if (!((k % 2) <= 0))
                    k--;
                if (k <= 0)
                    return -1;

                // The pith piece counts toward the maximum, so k + 1 must not exceed it; stepping
                // down by 2 keeps k even.
                while ((k + 1) > max_pocet_stred)
                    k = k - 2;

                if (k <= 0)
                    return -1;

                j = k; 

                if (j <= 0)
                    return -1;
            }

            if (j <= 0) return -1;

            if (v.tloustka_vyrezu_drene <= 0.0)
            {
                // n is the number of layers from the centre to one side, rounded up, so an odd
                // centre board forms a layer of its own.
                n = (j / 2) + (j % 2);
                if (j % 2 > 0)
                {
                    // Odd count: one board is centred on the pith and spans T. The chord at that
                    // span, narrowed by wane, is divided into cants as (width + resaw kerf)/(cant
                    // width + resaw kerf).
                    f = Math.Sqrt(100.0 * cep * cep - Math.Pow(SNadmirou(v.tloustka_stred) - 2.0 * koef_obliny_stred * v.tloustka_stred, 2.0));
                    f = (f + rezna_spara_zpet) / (SNadmirou(v.sirka_stred) + rezna_spara_zpet);
                    k = (int)f;
                    if (porez_kvadrantu && k % 2 > 0) k--;
                    desky_stred_hranolky.Add(k);
                    x = SNadmirou(v.tloustka_stred); // tloustky stred. desek postupne po soustruznici
                    m = 2;
                }
                else
                {
                    // Even count: starting at -a makes the first step give 2T + a, the span of the
                    // two boards that meet at the centre with one kerf between them.
                    x = -1.0 * a;
                    m = 1;
                }

                for (; m <= n; m++)
                {
                    // x is the distance between the outer faces of the symmetric pair. Each layer
                    // adds a board and a kerf on both sides, and cants are counted on the chord at
                    // x less the wane allowance.
                    x = x + 2.0 * (SNadmirou(v.tloustka_stred) + a);
                    f = Math.Sqrt(100.0 * cep * cep - Math.Pow(x - 2.0 * koef_obliny_stred * v.tloustka_stred, 2.0));
                    f = (f + rezna_spara_zpet) / (SNadmirou(v.sirka_stred) + rezna_spara_zpet);
                    k = (int)f;
                    if (porez_kvadrantu && k % 2 > 0) k--;
                    desky_stred_hranolky.Add(k);
                }
            }

            else
            {
                // With a pith piece j is even, so there are n = j/2 layers, each measured outward
                // from the faces of the pith piece.
                n = j / 2;

                x = SNadmirou(v.tloustka_vyrezu_drene);

                for (m = 0; m < n; m++)
                {
                    x = x + 2.0 * (SNadmirou(v.tloustka_stred) + a);
                    f = Math.Sqrt(100.0 * cep * cep - Math.Pow(x - 2.0 * koef_obliny_stred * v.tloustka_stred, 2.0));
                    f = (f + rezna_spara_zpet) / (SNadmirou(v.sirka_stred) + rezna_spara_zpet);
                    k = (int)f;
                    if (porez_kvadrantu && k % 2 > 0) k--;
                    desky_stred_hranolky.Add(k);
                }
            }

            // kvadry na pile //
            int hranolku = 0;
            // Layer 0 holds one board when j is odd and the centre pair when j is even. Every
            // later layer is a symmetric pair, hence the doubling. Example: j = 4 with layers {3,
            // 2} gives 2*3 + 2*2 = 10 cants.
            if (j % 2 > 0)
            {
                hranolku = (int)desky_stred_hranolky[0];
            }
            else
            {
                hranolku = 2 * (int)desky_stred_hranolky[0];
            }

            for (m = 1; m < n; m++)
            {
                hranolku += 2 * (int)desky_stred_hranolky[m];
            }
            poctyhranolku = hranolku;
            // konec kveru //

            if (v.tloustka_vyrezu_drene <= 0.0)
            {
                v.vytez_dren.Add(0.0);
                v.sirka_vyrezu_drene.Add(0.0);
            }
            else
            {
                // Pith-piece width: the chord at its thickness, rounded down to a multiple of
                // fragment_sirky_stred, then lowered further until the width plus allowance fits.
                // Example: with a chord of 250 and a step of 10 it starts at 250; if
                // SNadmirou(250) is 253, the width drops to 240.
                f = Math.Sqrt(100.0 * cep * cep - Math.Pow(SNadmirou(v.tloustka_vyrezu_drene) - 2.0 * koef_obliny_stred * v.tloustka_vyrezu_drene, 2.0));
                k = (int)(f / fragment_sirky_stred);
                d = k * fragment_sirky_stred;

                while (SNadmirou(d) > f)
                    d = d - fragment_sirky_stred;

                v.sirka_vyrezu_drene.Add(d);
                // The pith yield uses the nominal thickness and the rounded width, scaled by 10^-6
                // like the other yields and divided by the log volume.
                v.vytez_dren.Add((v.tloustka_vyrezu_drene * d * v.delka * Math.Pow(10.0, -6.0)) / objem_vyrezu);
            }

            return j;

        }

        /// <summary>
        /// Centre yield of one diameter: total cants times the nominal cross-section and the log
        /// length, without allowances, as a fraction of that log's volume.
        /// </summary>
        double VytezStred(vystup_late_hranolky v, int index)
        {
            int pocet = (int)v.pocet_hranolku[index];
            double vytez = pocet * v.tloustka_stred * v.sirka_stred * v.delka * Math.Pow(10.0, -6.0);
            return vytez / (double)v.objem_vyrezu[index];
        }

        /// <summary>
        /// Returns the widest SirkyBok width whose value with allowance fits within R, reading the
        /// table as ascending. It returns 0 when even the first width does not fit. Example with
        /// widths {80, 100, 120}, allowance 3 and R = 110: 83 and 103 fit, 123 does not, so 100 is
        /// returned.
        /// </summary>
        double VhodnaSirkaBok(double R)
        {
            // BEZ NADMIREK
            double sirka = 0.0;

            for (int i = 0; i < SirkyBok.sirka.Count; i++)
            {
                if (SNadmirou((double)SirkyBok.sirka[i]) > R)
                {
                    return sirka;
                }
                sirka = (double)SirkyBok.sirka[i];
            }
            return sirka;
        }

        /// <summary>
        /// Chooses the four side-board thicknesses with the highest weighted side yield over all
        /// diameters. It tries every choice of TlBComp.TlT indices with t0 ≤ t1 ≤ t2 ≤ t3; since
        /// that list is sorted descending, thicknesses never grow outward. n thicknesses give (n+3
        /// choose 4) trials, for example 715 for n = 10, and each trial runs BokTam for every
        /// diameter. Only a strictly larger yield replaces the best, so ties keep the earlier
        /// choice, and if no choice yields anything the result stays all zeros.
        /// </summary>
        void OptimalniBokTam(vystup_late_hranolky v, out double[] tloustka_bok_tam)
        {
            tloustka_bok_tam = new double[4];

            // An empty computed table gives no side boards.
            if (TlBComp.TlT.Count <= 0)
                for (int i = 0; i < 4; i++) tloustka_bok_tam[i] = 0.0;
            else
            {
                double best_vytez_tam = 0.0;
                double[] best_tloustky_tam = new double[4];
                double vytez_tam = 0.0;
                double vytez_cepu = 0.0;
                double[] tl = new double[4];

                double[] ltl;
                double[] lsr;
                double[] ldl;

                for (int t0 = 0; t0 < TlBComp.TlT.Count; t0++)
                {
                    tl[0] = (double)TlBComp.TlT[t0];

                    for (int t1 = t0; t1 < TlBComp.TlT.Count; t1++)
                    {
                        tl[1] = (double)TlBComp.TlT[t1];

                        for (int t2 = t1; t2 < TlBComp.TlT.Count; t2++)
                        {
                            tl[2] = (double)TlBComp.TlT[t2];

                            for (int t3 = t2; t3 < TlBComp.TlT.Count; t3++)
                            {
                                tl[3] = (double)TlBComp.TlT[t3];

                                vytez_cepu = 0.0;
                                vytez_tam = 0.0;

                                for (int index = 0; index < v.cep.Count; index++)
                                {

                                    vytez_cepu = 0.0;
                                    // BokTam reads v.pocet_desek_stred, so the centre layout must
                                    // be settled before this search runs.
                                    this.BokTam(v, tl, index, out ltl, out lsr, out ldl);

                                    for (int i = 0; i < max_pocet_bok_tam; i++)
                                    {
                                        // The factor 2 counts the matching board on the opposite
                                        // side.
                                        vytez_cepu += 2.0 * ltl[i] * lsr[i] * ldl[i];
                                    }

                                    vytez_cepu = (vytez_cepu * Math.Pow(10.0, -6.0)) / (double)v.objem_vyrezu[index];

                                    // Each diameter's yield is weighted by its procentocep share.
                                    vytez_tam += vytez_cepu * (double)v.procentocep[index];
                                }

                                if (vytez_tam > best_vytez_tam)
                                {
                                    best_vytez_tam = vytez_tam;
                                    best_tloustky_tam[0] = tl[0];
                                    best_tloustky_tam[1] = tl[1];
                                    best_tloustky_tam[2] = tl[2];
                                    best_tloustky_tam[3] = tl[3];
                                }

                            }
                        }
                    }
                }
                tloustka_bok_tam[0] = best_tloustky_tam[0];
                tloustka_bok_tam[1] = best_tloustky_tam[1];
                tloustka_bok_tam[2] = best_tloustky_tam[2];
                tloustka_bok_tam[3] = best_tloustky_tam[3];
            }
        }

        /// <summary>
        /// Sizes the side boards of one diameter for the given thicknesses. It writes thickness,
        /// width and length per position into three new four-slot arrays, and unused positions stay
        /// 0. f tracks the span between the outer faces of the symmetric pair reached so far,
        /// starting from the centre block.
        /// </summary>
        void BokTam(vystup_late_hranolky v, double[] tloustka_bok_tam, int index, out double[] tl, out double[] sr, out double[] dl)
        {
            double rs_tam;
            if (bTabRST)
            {
                int i = cep.Count - 1;
                rs_tam = RenderRST((double)cep[i]);
            }
            else
                rs_tam = rezna_spara_tam;

            tl = new double[4];
            sr = new double[4];
            dl = new double[4];

            // If the shortest allowed side board is longer than the log, every position stays
            // empty.
            if (min_delka_bok > v.delka) return;

            double youcep, R, B, f;
            double pocet = v.pocet_desek_stred;
            // Centre block span: pocet boards with allowance plus the kerfs between them.
            f = pocet * SNadmirou(v.tloustka_stred) + (pocet - 1.0) * rs_tam;

            // A pith piece and one more kerf widen the centre block.
            if (v.tloustka_vyrezu_drene > 0.0) f = f + SNadmirou(v.tloustka_vyrezu_drene) + rs_tam;

            for (int i = 0; i < max_pocet_bok_tam; i++)
            {
                dl[i] = 0.0;
                sr[i] = 0.0;
                tl[i] = 0.0;

                // A zero thickness ends the list and leaves this and all later positions empty.
                if (tloustka_bok_tam[i] <= 0.0) return;

                tl[i] = tloustka_bok_tam[i];
                // Each position adds a board and a kerf on both sides. The span grows even when
                // the board gets no width, so an empty position still uses up thickness.
                f = f + 2.0 * ((double)SNadmirou(tloustka_bok_tam[i]) + rs_tam);
                // The wane allowance narrows the span at which the chord width is measured.
                B = f - 2.0 * koef_obliny_bok * tloustka_bok_tam[i];

                // Full-length board: the chord at span B on the narrow-end diameter, snapped down
                // to a listed width.
                if (((100.0) * Math.Pow((double)v.cep[index], 2.0) - Math.Pow(B, 2.0)) > 0.0)
                {
                    R = Math.Sqrt((100.0) * Math.Pow((double)v.cep[index], 2.0) - Math.Pow(B, 2.0));
                    R = VhodnaSirkaBok(R);
                    if (R > 0.0)
                    {
                        dl[i] = v.delka;
                        sr[i] = R;
                    }
                }

                // Shortening trials: a board of length DVytez has its narrow end where the
                // diameter is cep plus taper times the cut-off length, so shorter boards can be
                // wider. A candidate replaces the current board when its width times length is at
                // least as large, so ties go to the candidate tested later. Example: delka 4.0,
                // min_delka_bok 2.0 and a step of 0.5 try 2.0, 2.5, 3.0 and 3.5.
                if (min_delka_bok < v.delka && fragment_delka_bok > 0.0)
                {
                    double DVytez = min_delka_bok;
                    while (DVytez < v.delka)
                    {
                        youcep = (double)v.cep[index] + sbihavost * (v.delka - DVytez);
                        if ((100.0 * Math.Pow(youcep, 2.0) - Math.Pow(B, 2.0)) > 0.0)
                        {
                            R = Math.Sqrt((100.0) * Math.Pow(youcep, 2.0) - Math.Pow(B, 2.0));
                            R = VhodnaSirkaBok(R);
                            if (R > 0.0 && R * DVytez >= sr[i] * dl[i])
                            {
                                sr[i] = R;
                                dl[i] = DVytez;
                            }
                        }
                        DVytez = DVytez + fragment_delka_bok;
                    }
                }
            }
        }

        /// <summary>
        /// Side yield of one diameter from the arrays stored by Vypocet: both boards of each
        /// position at nominal size, as a fraction of log volume.
        /// </summary>
        double VytezBokTam(vystup_late_hranolky v, int index)
        {
            double vytez = 0.0;
            double[] tl, sr, dl;
            tl = (double[])v.tloustka_bok_tam[index];
            sr = (double[])v.sirka_bok_tam[index];
            dl = (double[])v.delka_bok_tam[index];

            for (int i = 0; i < max_pocet_bok_tam; i++)
            {
                vytez = vytez + (2.0 * tl[i] * sr[i] * dl[i]);
            }

            vytez = vytez * Math.Pow(10.0, -6.0);
            vytez = vytez / (double)v.objem_vyrezu[index];
            return vytez;
        }

        /// <summary>
        /// Sawdust volume of one first-pass cut whose inner face lies distance from the axis, with
        /// kerf rs_tam, on a tapered log. r is the wide-end diameter. zaloha is the length from the
        /// wide end at which the taper shrinks the diameter to distance + rs_tam, and l and m are
        /// the chords at the wide end and at the top. The result is two-thirds of kerf times zaloha
        /// times l, less the same shape beyond the top when the cut runs the whole length.
        /// </summary>
        double PilinyTam(double distance, vystup_late_hranolky v, int index)
        {
            double rs_tam;
            if (bTabRST)
            {
                rs_tam = RenderRST((double)cep[cep.Count - 1]);
            }
            else
                rs_tam = rezna_spara_tam;

            double zaloha;

            double r = 10.0 * ((double)v.cep[index] + sbihavost * v.delka);
            // A cut lying beyond the wide-end diameter removes no wood.
            if (r <= distance + rs_tam) return 0.0;
            double l = Math.Sqrt(r * r - (distance + rs_tam) * (distance + rs_tam));
            // With no taper zaloha is 0, and the result reduces to two-thirds of kerf times length
            // times the top chord.
            if (sbihavost > 0.0) zaloha = (r - (distance + rs_tam)) / (10.0 * sbihavost);
            else zaloha = 0.0;
            // The cut leaves the log before the top, so only the wedge from the wide end counts.
            if ((distance + rs_tam) >= 10.0 * (double)v.cep[index])
            {
                return 0.6666666666666666 * zaloha * l * rs_tam * Math.Pow(10.0, -6.0);
            }
            double m = Math.Sqrt(100.0 * Math.Pow((double)v.cep[index], 2.0) - Math.Pow(distance + rs_tam, 2.0));
            return 0.6666666666666666 * rs_tam * (zaloha * l - (zaloha - v.delka) * m) * Math.Pow(10.0, -6.0);
        }

        /// <summary>
        /// Total sawdust of one diameter as a fraction of its volume. It covers the first-pass cuts
        /// through the centre, each centre layer and each side position, the resaw kerfs across
        /// every centre board, and the edging kerfs on the pith piece and side boards. distance
        /// follows the same spans as PocetDesekStred and BokTam, so the three must stay consistent.
        /// </summary>
        double Piliny(vystup_late_hranolky v, int index)
        {
            double rs_tam;
            if (bTabRST)
            {
                int i = cep.Count - 1;
                rs_tam = RenderRST((double)cep[i]);
            }
            else
                rs_tam = rezna_spara_tam;

            double vypilovat = 0.0;
            double distance = 0.0;
            ArrayList desky_stred_hranolky = (ArrayList)v.desky_stred_hranolky[index];
            double[] tloustky_bok_tam = (double[])v.tloustka_bok_tam[index];
            double[] sirky_bok_tam = (double[])v.sirka_bok_tam[index];
            double[] delky_bok_tam = (double[])v.delka_bok_tam[index];
            int m = v.pocet_desek_stred;

            // Even count without a pith piece: one central cut. Setting distance to -rs_tam makes
            // the first layer step land on 2T + rs_tam.
            if ((v.tloustka_vyrezu_drene <= 0.0) && (m % 2 == 0))
            {
                vypilovat = PilinyTam(0.0, v, index);
                distance = -1.0 * rs_tam;
            }
            else if (v.tloustka_vyrezu_drene <= 0.0 && (m % 2 > 0))
            {
                // Odd count: the centre board has a cut on each face.
                vypilovat = 2.0 * PilinyTam(SNadmirou(v.tloustka_stred), v, index);
                distance = SNadmirou(v.tloustka_stred);
            }
            else if (v.tloustka_vyrezu_drene > 0.0)
            {
                // Pith piece: a cut on each face, plus edging of both of its long edges along the
                // log.
                vypilovat = 2.0 * PilinyTam(SNadmirou(v.tloustka_vyrezu_drene), v, index);
                vypilovat += 2.0 * SNadmirou(v.tloustka_vyrezu_drene) * rezna_spara_omitani * v.delka * Math.Pow(10.0, -6.0);
                distance = SNadmirou(v.tloustka_vyrezu_drene);
            }

            // One step per layer outside the centre layer; each step adds a board and a kerf per
            // side, and a cut on each side.
            for (int i = (m % 2); i < ((m / 2) + (m % 2)); i++)
            {
                distance = distance + 2.0 * (SNadmirou(v.tloustka_stred) + rs_tam);
                vypilovat = vypilovat + 2.0 * PilinyTam(distance, v, index);
            }

            if (m % 2 > 0)
            {
                // A layer cut into k cants across needs k + 1 resaw kerfs, each running through
                // the board thickness for the full length.
                vypilovat = vypilovat + (((int)desky_stred_hranolky[0] + 1) * rezna_spara_zpet * SNadmirou(v.tloustka_stred) * v.delka * Math.Pow(10.0, -6.0));
            }
            // For an even count, index 0 is the centre pair, so every listed layer is doubled.
            for (int i = (m % 2); i < ((m / 2) + (m % 2)); i++)
            {
                vypilovat = vypilovat + 2.0 * (((int)desky_stred_hranolky[i] + 1) * rezna_spara_zpet * SNadmirou(v.tloustka_stred) * v.delka * Math.Pow(10.0, -6.0));
            }

            for (int i = 0; i < max_pocet_bok_tam; i++)
            {
                if (tloustky_bok_tam[i] <= 0.0) break;
                distance = distance + (2.0 * (SNadmirou(tloustky_bok_tam[i]) + rs_tam));
                vypilovat = vypilovat + 2.0 * PilinyTam(distance, v, index);
                // Edging: two boards per position, two edges each, over the board's own length.
                vypilovat = vypilovat + 4.0 * SNadmirou(tloustky_bok_tam[i]) * delky_bok_tam[i] * rezna_spara_omitani * Math.Pow(10.0, -6.0);
            }

            return vypilovat / (double)v.objem_vyrezu[index];
        }

        /// <summary>
        /// Volume taken up by sizing allowances, as a fraction of log volume: cants with allowance
        /// minus cants at nominal size, plus the same difference for both side boards of all four
        /// positions. Side thicknesses come from the field tloustka_bok_tam, and widths and lengths
        /// from the stored per-diameter arrays; a zero length adds nothing.
        /// </summary>
        double nadmerky(vystup_late_hranolky v, int index)
        {
            double nadmerky = 0.0;
            double[] dl,
            sr;
            dl = (double[])v.delka_bok_tam[index];
            sr = (double[])v.sirka_bok_tam[index];
            int kolikrat = (int)v.pocet_hranolku[index];
            nadmerky = (kolikrat * SNadmirou(v.tloustka_stred) * SNadmirou(v.sirka_stred) * v.delka * Math.Pow(10.0, -6.0)) - (kolikrat * v.tloustka_stred * v.sirka_stred * v.delka * Math.Pow(10.0, -6.0));
            int i;
            for (i = 0; i < 4; i++)
            {
                nadmerky = nadmerky + ((2.0 * SNadmirou(tloustka_bok_tam[i]) * SNadmirou(sr[i]) * dl[i] * Math.Pow(10.0, -6.0)) - (2.0 * tloustka_bok_tam[i] * sr[i] * dl[i] * Math.Pow(10.0, -6.0)));
            }
            return nadmerky / (double)v.objem_vyrezu[index];
        }

        /// <summary>
        /// Chips are whatever is left of the log after the centre, side, sawdust, pith and
        /// allowance fractions, so the fractions of one diameter sum to 1.
        /// </summary>
        double Stepky(vystup_late_hranolky v, int index)
        {
            double result;
            result =
            (1.0 - (double)v.vytez_stred[index])
                - (double)v.vytez_bok[index]
                - (double)v.vytez_piliny[index]
                - (double)v.vytez_dren[index] - nadmerky(v, index);
            return result;
        }

        /// <summary>
        /// Puts the user's side thicknesses into four slots and repeats the last value given: {25,
        /// 19} becomes {25, 19, 19, 19}, and no values leave all zeros. It then builds TlBComp.TlT
        /// from Technologie's list in descending order, each time taking the largest value below
        /// the previous one. Duplicates collapse, and the list is padded with 0.0 up to the source
        /// count: {19, 25, 19} gives {25, 19, 0}. TlZ is left empty.
        /// </summary>
        void constructor_tloustkybok(technologie Technologie)
        {
            bTabTlBTamUser = Technologie.booTabTlBTamUser;

            tloustka_bok_tam = new double[4];
            for (int i = 0; i < 4; i++)
                tloustka_bok_tam[i] = 0.0;
            double tl_front = 0.0;
            int index = -1;
            for (int i = 0; i < Technologie.TlBUser.TlT.Count; i++)
            {
                index = i;
                tl_front = (double)Technologie.TlBUser.TlT[i];
                tloustka_bok_tam[i] = tl_front;
            }

            if (!(index < 0))
                for (int i = index + 1; i < 4; i++)
                    tloustka_bok_tam[i] = tl_front;

            // TlBComp
            TlBComp = new tab_tloustky();
            TlBComp.TlT = new ArrayList();
            TlBComp.TlZ = new ArrayList();
            double maximum = 10000000.0, maxim;
            double tlnovase;

            while (TlBComp.TlT.Count < Technologie.TlBComp.TlT.Count)
            {
                maxim = 0.0;
                for (int j = 0; j < Technologie.TlBComp.TlT.Count; j++)
                {
                    if ((maxim < (double)Technologie.TlBComp.TlT[j]) && ((double)Technologie.TlBComp.TlT[j] < maximum))
                    {
                        maxim = (double)Technologie.TlBComp.TlT[j];
                    }
                }
                tlnovase = maxim;
                TlBComp.TlT.Add(tlnovase);
                maximum = tlnovase;
            }
        }

        /// <summary>
        /// Sets length, taper and the diameter list. With vyber.uzivatel, the variant's single
        /// diameter gets weight 1.0. With vyber.projekt, PVBasic.InfoSkupinyDetailTrideni replaces
        /// both lists through its out parameters for the chosen sorting group. Any other choice
        /// leaves the lists empty, which KomplexnostDatOK reports.
        /// </summary>
        void constructor_surovina(porezovavarianta Varianta, technologie Technologie, surovina Surovina)
        {
            cep = new ArrayList();
            procentocep = new ArrayList();

            // update delka
            delka = Varianta.delka;
            sbihavost = Technologie.Sbihav;

            if (Varianta.vyber_cep == vyber.uzivatel)
            {
                cep.Add(Varianta.cep);
                procentocep.Add(1.0);
            }

            if (Varianta.vyber_cep == vyber.projekt)
            {
                if (Varianta.vyber_cep == vyber.projekt)
                {
                    ArrayList procentadelka = new ArrayList();
                    PVBasic.InfoSkupinyDetailTrideni(
                        Surovina,
                        Varianta.index_skupiny_trideni, out cep, out procentadelka, out procentocep);
                }
            }
        }

        /// <summary>
        /// Copies the variant and technology settings and clamps the wane coefficients to 0 from
        /// below. The kerf table is copied row by row into new lists, so this object's rozmer and
        /// spara lists are separate from Technologie's.
        /// </summary>
        void constructor_base(porezovavarianta Varianta, technologie Technologie)
        {
            // update Var
            tloustka_stred = Varianta.tloustka_stred;
            sirka_stred = Varianta.sirka_stred;
            min_sirka_stred = Varianta.min_sirka_stred;
            fragment_sirky_stred = Varianta.fragment_sirky_stred;
            // update Tech
            koef_obliny_stred = Technologie.OblStr; if (koef_obliny_stred < 0.0) koef_obliny_stred = 0.0;
            koef_obliny_bok = Technologie.OblBok; if (koef_obliny_bok < 0.0) koef_obliny_bok = 0.0;
            max_pocet_stred = Technologie.MxSt;
            max_pocet_bok_tam = Technologie.MxBT;
            min_delka_bok = Technologie.MinBok;
            fragment_delka_bok = Technologie.BoKrok;
            rozriznout_dren = Varianta.rozriznout_dren;
            tloustka_vyrezu_drene = Varianta.tloustka_vyrezu_drene;
            porez_kvadrantu = Varianta.porez_kvadrantu;
            bTabRST = Technologie.booTabRSTam;
            rezna_spara_tam = Technologie.ReSpT;
            rezna_spara_zpet = Technologie.ReSpZ;
            rezna_spara_omitani = Technologie.ReSpOmit;
            sparyT = new tab_spary();
            sparyT.rozmer = new ArrayList();
            sparyT.spara = new ArrayList();
            for (int i = 0; i < Technologie.sparyT.rozmer.Count; i++)
            {
                sparyT.rozmer.Add(Technologie.sparyT.rozmer[i]);
                sparyT.spara.Add(Technologie.sparyT.spara[i]);
            }
        }

        /// <summary>
        /// The three helpers set disjoint fields, so their order does not affect the result.
        /// </summary>
        public LateHranolky2005(PVProjekt projekt)
        {
            // novinky hranolky 05
            constructor_base(projekt.PorezovaVariantaProjektu, projekt.Technologie);
            constructor_surovina(projekt.PorezovaVariantaProjektu, projekt.Technologie, projekt.Surovina);
            constructor_tloustkybok(projekt.Technologie);
            Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
            SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);
            objem = projekt.PorezovaVariantaProjektu.objem;
            vyber_objemu = projekt.PorezovaVariantaProjektu.vyber_objemu;
        }

        /// <summary>
        /// Builds a plain-text listing of the inputs held in the fields, one setting per line;
        /// nothing is changed.
        /// </summary>
        public string RenderData()
        {
            string report = "";

            for (int i = 0; i < cep.Count; i++)
            {
                report += "cep" + i.ToString() + ":  " + cep[i].ToString() + "  " + procentocep[i].ToString() + " %\n";
            }

            report += "delka:  " + delka.ToString() + "\n";
            report += "sbihavost:  " + sbihavost.ToString() + "\n";
            report += "tloustka stred: " + tloustka_stred.ToString() + "\n";
            report += "sirka stred: " + sirka_stred.ToString() + "\n";
            report += "min. sirka stred: " + min_sirka_stred.ToString() + "\n";
            report += "fragment sirky stred: " + fragment_sirky_stred.ToString() + "\n";
            report += "tloustka vyrezu drene: " + tloustka_vyrezu_drene.ToString() + "\n";
            report += "koeficient obliny bok: " + koef_obliny_bok.ToString() + "\n";
            report += "maximum desek stred: " + max_pocet_stred.ToString() + "\n";
            report += "maximum desek bok TAM: " + max_pocet_bok_tam.ToString() + "\n";
            report += "minimalni delka boku: " + min_delka_bok.ToString() + "\n";
            report += "krok kraceni boku: " + fragment_delka_bok.ToString() + "\n";
            report += "\nRezne spary TAM dle tabulek: " + bTabRST.ToString() + "\n";
            report += "Rezna spara TAM: " + rezna_spara_tam.ToString() + "\n";
            report += "Rezna spara ZPET: " + rezna_spara_zpet.ToString() + "\n";
            report += "Rezna spara OMITANI: " + rezna_spara_omitani.ToString() + "\n";
            report += "\nTabulka reznych spar TAM:\n\n";
            for (int i = 0; i < sparyT.rozmer.Count; i++)
            {
                report += "do cepu: " + sparyT.rozmer[i].ToString() + "  spara: " + sparyT.spara[i].ToString() + "\n";
            }

            report += "\nTabulky tloustek bok TAM uzivatel: " + bTabTlBTamUser.ToString() + "\n";
            report += "\nBok TAM dle uzivatele: " + tloustka_bok_tam[0] + "," + tloustka_bok_tam[1] + "," + tloustka_bok_tam[2] + "," + tloustka_bok_tam[3] + "\n";
            report += "\nBok TAM dle pocitace:  \n\n";
            for (int i = 0; i < TlBComp.TlT.Count; i++)
            {
                report += ((double)TlBComp.TlT[i]).ToString() + ",";
            }
            report += "\n";
            report += "\nobjem: " + objem.ToString() + "  typ objemu: " + vyber_objemu.ToString();

            return report;
        }

        /// <summary>
        /// Runs the calculation in a fixed order, because each step reads what earlier steps stored
        /// in v. The order is: log volumes, centre layout, centre yields, side thicknesses, side
        /// boards, side yields, sawdust, chips, then the volume conversion and the pith total. When
        /// the first diameter takes no centre board, it returns after setting only the centre and
        /// side totals to 0.
        /// </summary>
        public vystup_late_hranolky Vypocet()
        {
            vystup_late_hranolky v = new vystup_late_hranolky();
            v.cep = new ArrayList();
            v.procentocep = new ArrayList();
            v.objem_vyrezu = new ArrayList();
            for (int i = 0; i < cep.Count; i++)
            {
                v.cep.Add(cep[i]);
                v.procentocep.Add(procentocep[i]);
                v.objem_vyrezu.Add(PVBasic.ObjemVyrezu((double)cep[i], delka, zpusob_vypoctu.vzorec));  // PVBasic.ObjemVyrezu() v m3
            }
            v.delka = delka;
            v.tloustka_stred = tloustka_stred;
            v.sirka_stred = sirka_stred;
            v.rezna_spara_tam = rezna_spara_tam;
            // With the kerf table, the reported first-pass kerf is the one for the last diameter,
            // the same one the helpers use.
            if (bTabRST && (cep.Count > 0))
                v.rezna_spara_tam = RenderRST((double)cep[cep.Count - 1]);
            v.rezna_spara_zpet = rezna_spara_zpet;
            v.pocet_desek_stred = max_pocet_stred;
            v.tloustka_vyrezu_drene = tloustka_vyrezu_drene;
            v.vytez_dren = new ArrayList();
            v.sirka_vyrezu_drene = new ArrayList();
            v.pocet_hranolku = new ArrayList();
            v.desky_stred_hranolky = new ArrayList();    // seznam seznamu

            ArrayList desky_stred_hranolky = new ArrayList();
            int hranolky = 0;
            // The first diameter decides the centre board count, and that count is kept for all
            // diameters.
            v.pocet_desek_stred = PocetDesekStred(v.pocet_desek_stred, v, (double)v.cep[0], (double)v.objem_vyrezu[0], desky_stred_hranolky, out hranolky);
            // Later diameters are capped at that count, plus one when a pith piece is cut, because
            // PocetDesekStred counts the pith piece against the cap. Their return values are not
            // used.
            int pocet_desek_bok = v.pocet_desek_stred;
            if (v.tloustka_vyrezu_drene > 0.0) pocet_desek_bok += 1;
            v.pocet_hranolku.Add(hranolky); 
            v.desky_stred_hranolky.Add(desky_stred_hranolky);
            
            for (int i = 1; i < v.cep.Count; i++)
            {
                hranolky = 0;
                desky_stred_hranolky = new ArrayList();
                PocetDesekStred(pocet_desek_bok, v, (double)v.cep[i], (double)v.objem_vyrezu[i], desky_stred_hranolky, out hranolky);
                v.pocet_hranolku.Add(hranolky);     
                v.desky_stred_hranolky.Add(desky_stred_hranolky);
            }

            // Early exit: the per-diameter yield lists built below stay unset.
            if (v.pocet_desek_stred <= 0.0)
            {
                v.celkem_vytez_stred = 0.0;
                v.celkem_vytez_bok = 0.0;
                return v;
            }

            v.vytez_stred = new ArrayList();
            v.celkem_vytez_stred = 0.0;

            for (int i = 0; i < v.cep.Count; i++)
            {
                double vytez;
                vytez = VytezStred(v, i);
                v.vytez_stred.Add(vytez);
                v.celkem_vytez_stred += vytez * (double)v.procentocep[i];
            }

            // Without a user thickness table, the optimised thicknesses overwrite the field, so
            // BokTam and nadmerky below both use them.
            if (!bTabTlBTamUser)
            {
                OptimalniBokTam(v, out tloustka_bok_tam);
            }

            v.delka_bok_tam = new ArrayList();
            v.tloustka_bok_tam = new ArrayList();
            v.sirka_bok_tam = new ArrayList();

            double b = 0.0;
            double[] ltl,
            lsr,
            ldl;
            int i1;

            for (i1 = 0; i1 < (v.cep.Count); i1++)
            {
                BokTam(v, tloustka_bok_tam, i1, out ltl, out lsr, out ldl);
                v.tloustka_bok_tam.Add(ltl);
                v.sirka_bok_tam.Add(lsr);
                v.delka_bok_tam.Add(ldl);
            }

            v.vytez_bok = new ArrayList();
            v.vytez_bok_tam = new ArrayList();

            for (i1 = 0; i1 < v.cep.Count; i1++)
            {
                b = VytezBokTam(v, i1);
                v.vytez_bok_tam.Add(b);
                // Only first-pass side boards exist here, so the side yield equals the first-pass
                // side yield.
                v.vytez_bok.Add(b);
            }

            v.celkem_vytez_bok_tam = 0.0;
            for (int i = 0; i < v.cep.Count; i++)
            {
                v.celkem_vytez_bok_tam += (double)v.vytez_bok_tam[i] * (double)procentocep[i];
            }

            v.celkem_vytez_bok = v.celkem_vytez_bok_tam;

            v.vytez_piliny = new ArrayList();
            v.celkem_vytez_piliny = 0.0;

            for (i1 = 0; i1 < v.cep.Count; i1++)
            {
                b = Piliny(v, i1);
                v.vytez_piliny.Add(b);
                v.celkem_vytez_piliny += b * (double)v.procentocep[i1];
            }

            v.vytez_stepky = new ArrayList();
            for (i1 = 0; i1 < v.cep.Count; i1++)
            {
                // Chips depend on all the other fractions, so this loop must run after the sawdust
                // loop.
                b = Stepky(v, i1);
                v.vytez_stepky.Add(b);
                v.celkem_vytez_stepky += b * (double)v.procentocep[i1];
            }

            // VYBER VYPOCTU OBJEMU //
            if (vyber_objemu == vyber.surovina)
            {
                // Raw volume given: the centre-lumber volume follows from the weighted centre
                // yield.
                v.objem_suroviny = this.objem;
                v.objem_stredoveho_reziva = v.objem_suroviny * v.celkem_vytez_stred;
            }

            // Lumber volume given: the raw volume is worked back from the yield, and set to 0 when
            // there is no yield. Any other vyber_objemu value leaves both volumes unset here.
            if (vyber_objemu == vyber.rezivo)
            {
                v.objem_stredoveho_reziva = objem;
                if (v.celkem_vytez_stred > 0)
                {
                    v.objem_suroviny = v.objem_stredoveho_reziva / v.celkem_vytez_stred;
                }
                else
                {
                    v.objem_suroviny = 0.0;
                }
            }

            // Each diameter's pith yield is weighted by its share of raw volume and divided by the
            // raw volume. For a nonzero raw volume, this equals the procentocep-weighted mean of
            // the pith yields.
            if (v.tloustka_vyrezu_drene > 0.0)
            {
                double vytez_dren = 0.0;
                double objem_vyrezu;
                for (i1 = 0; i1 < v.cep.Count; i1++)
                {
                    objem_vyrezu = v.objem_suroviny * (double)v.procentocep[i1];
                    vytez_dren += (double)v.vytez_dren[i1] * objem_vyrezu;
                }
                v.celkem_vytez_dren = vytez_dren / v.objem_suroviny;
            }

            return v;
        }


    }
}

/*
 * Estimates how a log of one or more diameters splits into shares of its volume: centre boards,
 * side boards from the TAM and ZPET passes, sawdust, allowance losses and chips. The constructor
 * copies a PVProjekt's settings and tables into fields in a fixed order. Vypocet then fills a
 * vystup_prizma2 in stages, first per diameter and then weighted by the diameter shares. The
 * centre board count from PocetDesekStred feeds the ZPET sides, the sawdust and the allowances.
 * Chips are whatever share is left, so every other stage must run before them.
 */
using System;
using System.Collections;

namespace VeltaLia
{
    /// <summary>
    /// Fields are filled once by the constructor. Afterwards Vypocet may replace only
    /// tloustka_bok_tam and tloustka_bok_zpet, with the results of its thickness search, and the
    /// allowance methods and RenderData then use those values.
    /// </summary>
    public class Prizma22005
    {
        /// <summary>
        /// Holds two parallel lists, thresholds mira and additions nadmira, which SNadmirou scans
        /// in order. It is a copy made by PVBasic.KopieNadmerku in the constructor.
        /// </summary>
        private nadmerky Nadmerky;                  //vzorec pro zmenu delky, sbihavosti, sirek kvuli nadmirce
        /// <summary>
        /// Its sirka list is scanned in order by VhodnaSirkaBok, which stops at the first entry
        /// that no longer fits.
        /// </summary>
        private sirkyB SirkyBok;                    //tabulky sirek boku
        private double objem;                       //zadany objem
        private vyber vyber_objemu;                 //typ zadaneho objemu
        /// <summary>
        /// Parallel to procentocep: entry i of procentocep is the weight of diameter i in every
        /// weighted total of Vypocet. The geometry code uses 10 * cep on the same scale as board
        /// widths and thicknesses.
        /// </summary>
        private ArrayList cep;                      //cepove prumery vyrezu
        private ArrayList procentocep;              //procentovy udel cepu ve vyrezu
        private double delka;                       //delka vyrezu
        private double sbihavost;                   //sbihavost vyrezu
        private double tloustka_stred;              //tloustka stredu
        private double sirka_stred;                 //sirka stredu1
        private double sirka_stred2;                //sirka stredu2
        private bool   bTabRST;                     //rezne spary retez tabulkove ano/ne
        private bool   bTabRSZ;                     //rezne spary zpet tabulkove ano/ne
        private double rezna_spara_tam;             //rezna spara retezu
        private double rezna_spara_zpet;            //rezna spara zpet
        private double rezna_spara_omitani;         //rezna spara omitani
        private tab_spary sparyT, sparyZ;           //tabulky reznych spar
        /// <summary>
        /// Q1 and Q2 bound the ratio of the centre prism width to 10 * cep[0]. Outside that range
        /// PocetDesekStred returns -1, which ends Vypocet early. The constructor turns a negative
        /// Q1 into 0 and a negative Q2 into 1.
        /// </summary>
        private double Q1;                          //max odchylka vysledku (boky se nesmejou prekrouzit)
        private double Q2;                          //min odchylka vysledku
        private double koef_obliny_stred;           //typicky 0,15 pri optimalizaci je povoleno snizovani
        private double koef_obliny_bok;             //obdobne
        private int max_pocet_stred;                //maximalni pocet vyrobenych desek stredu
        private int max_pocet_bok_tam;              //maximalni pocet vyrobenych desek boku tam
        private int max_pocet_bok_zpet;             //maximalni pocet vyrobenych desek boku zpet
        private double min_delka_bok;               //minimalni delka vyrabeneho boku
        private double fragment_delka_bok;          //cim se krati delka boku pri zmene
        /// <summary>
        /// Four slots each, one per possible side board on each side of the prism; a zero slot
        /// means no board. Vypocet replaces them with search results when the matching user flag is
        /// false.
        /// </summary>
        private double[] tloustka_bok_tam,          //tloustky boku tam
                        tloustka_bok_zpet;          //tloustky boku zpet
        /// <summary>
        /// Built by constructor_tloustkybok in descending order, with duplicates merged and the
        /// freed places padded with zeros. OptimalniBokTam and OptimalniBokZpet search combinations
        /// of its entries.
        /// </summary>
        private tab_tloustky TlBComp;               //tabulka comp tlousteka boku tam i zpet, pokud je bTabTlB... = false
        private bool bTabTlBTamUser,
                     bTabTlBZpetUser;               //pouzivani uzivatelskych tabulek pro boky tam i zpet
        //_______________________________________________________________________________________________
        public bool KomplexnostDatOK(out string errmsg)
        {
            // Collects one Czech message line per missing or out-of-range input and returns false
            // if any line was added. Sbihavost, the kerfs and the side board counts may be zero;
            // the other values must be positive. Each pass is checked either by its kerf table,
            // when that table flag is set, or by its fixed kerf, when it is not.
            errmsg = "";
            if (cep.Count <= 0) errmsg += "- čepové průměry výřezů\n";
            if (delka <= 0) errmsg += "- délka výřezu\n";
            if (sbihavost < 0) errmsg += "- sbíhavost výřezů\n";
            if (tloustka_stred <= 0) errmsg += "- tloušťka středového řeziva\n";
            if (sirka_stred <= 0) errmsg += "- šířka středového řeziva\n";
            if (sirka_stred2 <= 0) errmsg += "- druhá šířka středového řeziva\n";
            if (bTabRST && sparyT.rozmer.Count <= 0) errmsg += "- tabulka tlouštěk řezných spár při pořezu TAM\n";
            if (bTabRSZ && sparyZ.rozmer.Count <= 0) errmsg += "- tabulka tlouštěk řezných spár při pořezu ZPĚT\n";
            if (!bTabRST && rezna_spara_tam < 0) errmsg += "- tloušťka řezné spáry při pořezu TAM\n";
            if (!bTabRSZ && rezna_spara_zpet < 0) errmsg += "- tloušťka řezné spáry při pořezu ZPĚT\n";
            if (rezna_spara_omitani < 0) errmsg += "- tloušťka řezné spáry při omítání\n";
            if (max_pocet_stred <= 0) errmsg += "- maximální počet středových desek\n";
            if (max_pocet_bok_tam < 0) errmsg += "- maximální počet desek boku při pořezu TAM\n";
            if (max_pocet_bok_zpet < 0) errmsg += "- maximální počet desek boku při pořezu ZPĚT\n";
            if (min_delka_bok <= 0) errmsg += "- minimální přípustná délka boku\n";
            if (fragment_delka_bok <= 0) errmsg += "- interval změny délky boku při krácení\n";
            if (errmsg.Length > 0) return false;
            return true;
        }
        //_______________________________________________________________________________________________
        private double SNadmirou(double S)//pokud S = zadana velikost, pak funkce vraci S po upralve nadmerkou
        {
            // Keeps the addition of the last threshold not above S and stops at the first
            // threshold above S, so the table is read as ascending. Example with mira {0, 100} and
            // nadmira {2, 3}: S = 50 returns 52 and S = 150 returns 153. An empty table, or an S
            // below the first threshold, returns S unchanged.
            double NAD=0;
            for (int i = 0; i < Nadmerky.mira.Count; i++)
            {
                if (S >= (double)Nadmerky.mira[i]) NAD = (double)Nadmerky.nadmira[i];
                else return S + NAD;
            }
            return S + NAD;
        }
        //_______________________________________________________________________________________________
        private double VhodnaSirkaBok(double R)//velikost polomeru, kde se kotouc dotkne kuziku, pak VSb(R) je 
						              //maximalni sirka boku, ktery se ze spiralu vyporeze s daným odstupnym kuziku
        {
            // Returns the last width whose allowance-enlarged value is still not above R. 0 means
            // no width fits, which includes an empty table or a first entry that is already too
            // wide. With an ascending table this is the widest side board that fits; e.g. widths
            // {75, 100, 125} with no allowance and R = 110 give 100.
            double Sirka=0;
            for (int i = 0; i < SirkyBok.sirka.Count; i++)
            {
                if (SNadmirou((double)SirkyBok.sirka[i]) > R) return Sirka;
                else Sirka = (double)SirkyBok.sirka[i];
            }
            return Sirka;
        }
        //_______________________________________________________________________________________________
        private double RenderRST(double cep)//vraci rez.spare pro retez TAM
        {
            // Returns the kerf of the first row whose rozmer is at least the diameter, so rows act
            // as ascending upper bounds. A diameter above every row, or an empty table, gives the
            // default 4.
            double rez_spara = 4;
            for (int i = 0; i < sparyT.rozmer.Count; i++)
            {
                if (cep <= (double)sparyT.rozmer[i])
                {
                    rez_spara = (double)sparyT.spara[i];
                    return rez_spara;
                }
            }
            return rez_spara;
        }
        //_______________________________________________________________________________________________
        private double RenderRSZ(double prizma)//vraci rez.spare pro porez ZPET
        {
            // Same lookup as RenderRST, keyed by the prism width that Vypocet passes (sirka_stred
            // + sirka_stred2); no matching row gives 4.
            double rez_spara = 4;
            for (int i = 0; i < sparyZ.rozmer.Count; i++)
            {
                if (prizma <= (double)sparyZ.rozmer[i])
                {
                    rez_spara = (double)sparyZ.spara[i];
                    return rez_spara;
                }
            }
            return rez_spara;
        }
        //_______________________________________________________________________________________________
        private int PocetDesekStred(vystup_prizma2 v, double cep, int max_pocet_stred, double rezna_spara_zpet)//opti verze3
        {
            //vraci maximalni mozny pocet desek stredu -
            //tj. ten, ktery ma vyraz sirka desek + rezne spary v opilkovou skupinu co nejmene
            //pokud jsou kotouce cepu D a sbihavost k nulova, vypocte funkce max pocet desek v hranolu

            //vraci pocet prizem stredu (n)

            // napred overime nejake podminky
            // podminka, za jake situace nema smysl hledat optimalni pocet desek n
            if (Q1 * 10 * cep > SNadmirou(sirka_stred) + SNadmirou(sirka_stred2) + v.rezna_spara_tam ||
                Q2 * 10 * cep < SNadmirou(sirka_stred) + SNadmirou(sirka_stred2) + v.rezna_spara_tam) return -1;

            // A rectangle of width W inscribed in a circle of diameter D has height sqrt(D*D -
            // W*W). Here D = 10 * cep and W is the allowance-enlarged prism width plus kerf, so
            // this is the stack height available, extended by the wane allowance 2 *
            // koef_obliny_stred * tloustka_stred.
            double x = Math.Sqrt(100.0 * cep * cep - Math.Pow(SNadmirou(sirka_stred) + SNadmirou(sirka_stred2) + v.rezna_spara_tam, 2.0)) + 2 * koef_obliny_stred * tloustka_stred;

			// n boards with kerfs between them need n*t + (n-1)*k <= x, hence n <= (x + k) / (t +
			// k). Example without allowances: cep 30, widths 100 and 100, kerfs 4, thickness 25,
			// koef 0.15 give W = 204 and x = sqrt(90000 - 41616) + 7.5 = 227.46, then 231.46 / 29
			// = 7.98.
			x = (x + rezna_spara_zpet)/(SNadmirou(tloustka_stred) + rezna_spara_zpet);
            // Truncation rounds down, so the example gives 7 boards. The loop below then caps the
            // count at the max_pocet_stred parameter, which Vypocet passes as the field value.
            int Xint = (int)x; //urezeni desetinne casti !!!!!!
            while (Xint > max_pocet_stred) Xint--; //konrola na maximalni pocet desek stredu
            return Xint;
        }
        //_______________________________________________________________________________________________
        private double VytezStred(int pocet_desek_stred, vystup_prizma2 v, int index)
        {
			//  x = pomer ploch stredu k ploch cepu
            double x=0;
            // Each of the n layers yields one board of each centre width over the full length, so
            // the volume is n * t * (s1 + s2) * delka. These are nominal sizes; the allowances are
            // counted in NadmerkyStred.
            x  = pocet_desek_stred * v.tloustka_stred * v.sirka_stred  * v.delka;//cep
            x += pocet_desek_stred * v.tloustka_stred * v.sirka_stred2 * v.delka;//cep

            // The product is scaled by 1e-6 before it is divided by the log volume for this
            // diameter, the same scaling every yield and loss method here uses.
            x = x * Math.Pow(10.0,-6);			
            return x/(double)v.objem_vyrezu[index];
        }
        
        //_______________________________________________________________________________________________
        private void OptimalniBokTam(vystup_prizma2 v, out double[] tloustka_bok_tam)
        {
            // Tries every four-slot combination, with repetition, from TlBComp.TlT. Indices never
            // decrease, so each combination appears once and, with the descending table,
            // thicknesses never grow outward. For each combination BokTam sizes the boards per
            // diameter, the volume shares are weighted by procentocep, and the strictly highest
            // total wins. Cost is C(n+3, 4) combinations times the diameter count; e.g. 10 table
            // entries give 715 combinations.
            tloustka_bok_tam = new double[4];
            // An empty table gives four zero thicknesses, which BokTam treats as no side boards.
            if (TlBComp.TlT.Count <= 0)
            { for (int i = 0; i < 4; i++) tloustka_bok_tam[i] = 0; return; }

            // objem_stredu holds the best weighted yield so far. It starts at 0 and the comparison
            // is strict, so if no combination yields anything, Komb stays all zero.
            double objem_stredu = 0;
            double[] Komb       = new double[4];
            double Vytez        = 0;
            double mezisoucet   = 0;
            double[] mTmp       = new double[4];
            for (int i40 = 0; i40 < TlBComp.TlT.Count; i40++)
            {
                mTmp[0] = (double)TlBComp.TlT[i40];
                for (int i41 = i40; i41 < TlBComp.TlT.Count; i41++)
                {
                    mTmp[1] = (double)TlBComp.TlT[i41];
                    for (int i42 = i41; i42 < TlBComp.TlT.Count; i42++)
                    {
                        mTmp[2] = (double)TlBComp.TlT[i42];
                        for (int i43 = i42; i43 < TlBComp.TlT.Count; i43++)
                        {
                            mTmp[3] = (double)TlBComp.TlT[i43];
                            mezisoucet = 0;
                            Vytez  = 0;
                            double[] tTam, sirTam, delTam;
                            double for_tloustka_bok_tam = 0;
                            double for_sirka_bok_tam = 0;
                            double for_delka_bok_tam = 0;
                            int for_pocet_bok = 0;
                            for (int cepi = 0; cepi < v.cep.Count; cepi++)
                            {
                                Vytez = 0;
                                BokTam(v, mTmp, cepi, out tTam, out sirTam, out delTam);
                                for (int j = 0; j < max_pocet_bok_tam; j++)
                                {
                                    for_tloustka_bok_tam = tTam[j];
                                    for_sirka_bok_tam = sirTam[j];
                                    for_delka_bok_tam = delTam[j];
                                    for_pocet_bok = 2;

                                    // The factor 2 counts the matching boards on both sides of the
                                    // prism. Slots without a board have zero width and length and
                                    // add nothing.
                                    Vytez+= for_pocet_bok * for_tloustka_bok_tam * for_sirka_bok_tam * for_delka_bok_tam;
                                }
                                Vytez = Vytez * (Math.Pow(10.0, -6.0)) / (double)v.objem_vyrezu[cepi];
                                mezisoucet += Vytez * (double)v.procentocep[cepi];
                            }
					
                            if(mezisoucet > objem_stredu)
                            {
                                objem_stredu = mezisoucet;
                                Komb[0] = mTmp[0];
                                Komb[1] = mTmp[1];
                                Komb[2] = mTmp[2];
                                Komb[3] = mTmp[3];
                            }
                        }
                    }
                }
            }
            tloustka_bok_tam[0] = Komb[0];
            tloustka_bok_tam[1] = Komb[1];
            tloustka_bok_tam[2] = Komb[2];
            tloustka_bok_tam[3] = Komb[3];
        }
        //_______________________________________________________________________________________________
        private void OptimalniBokZpet(vystup_prizma2 v, out double[] tloustka_bok_zpet)
        {
            // Same exhaustive search as OptimalniBokTam, over TlBComp.TlZ. Here BokZpet sizes both
            // board sets of the ZPET pass and both count toward the total, so v.pocet_desek_stred
            // must already be set.
            tloustka_bok_zpet = new double[4];
            if (TlBComp.TlZ.Count <= 0)
            { for (int i = 0; i < 4; i++) tloustka_bok_zpet[i] = 0; return; }

            double objem_stredu = 0;
            double[] Komb       = new double[4];
            double Vytez        = 0;
            double mezisoucet   = 0;
            double[] mTmp       = new double[4];

            for (int i50 = 0; i50 < TlBComp.TlZ.Count; i50++)
            {
                mTmp[0] = (double)TlBComp.TlZ[i50];
                for (int i51 = i50; i51 < TlBComp.TlZ.Count; i51++)
                {
                    mTmp[1] = (double)TlBComp.TlZ[i51];
                    for (int i52 = i51; i52 < TlBComp.TlZ.Count; i52++)
                    {
                        mTmp[2] = (double)TlBComp.TlZ[i52];
                        for (int i53 = i52; i53 < TlBComp.TlZ.Count; i53++)
                        {
                            mTmp[3] =(double) TlBComp.TlZ[i53];
                            mezisoucet = 0;
                            Vytez = 0;

                            double[] tlZpet, sirZpet, delZpet, tlZpet2, sirZpet2, delZpet2;
                            double for_tl_k_zpet = 0;
                            double for_sir_k_zpet = 0;
                            double for_del_k_zpet = 0;
                            double for_tl_l_zpet = 0;
                            double for_sir_l_zpet = 0;
                            double for_del_l_zpet = 0;
                            int for_pocet_bok_zpet = 0;
                            for (int cepi = 0; cepi < v.cep.Count; cepi++)
                            {
                                Vytez = 0;
                                BokZpet(v.pocet_desek_stred, v, mTmp, cepi, out tlZpet, out sirZpet, out delZpet, out tlZpet2, out sirZpet2, out delZpet2);
                                for (int j = 0; j < max_pocet_bok_zpet; j++)
                                {
                                    for_tl_k_zpet = tlZpet[j];
                                    for_sir_k_zpet = sirZpet[j];
                                    for_del_k_zpet = delZpet[j];

                                    for_tl_l_zpet = tlZpet2[j];
                                    for_sir_l_zpet = sirZpet2[j];
                                    for_del_l_zpet = delZpet2[j];

                                    for_pocet_bok_zpet = 2;

                                    // Each slot contributes a pair of boards for each of the two
                                    // widths that BokZpet computed.
                                    Vytez += for_pocet_bok_zpet * for_tl_k_zpet * for_sir_k_zpet * for_del_k_zpet + for_pocet_bok_zpet * for_tl_l_zpet * for_sir_l_zpet * for_del_l_zpet;
                                }
                                Vytez = Vytez * (Math.Pow(10.0, -6.0)) / (double)v.objem_vyrezu[cepi];
                                mezisoucet += Vytez * (double)v.procentocep[cepi];
                            }

                            if (mezisoucet > objem_stredu)
                            {
                                objem_stredu = mezisoucet;
                                Komb[0] = mTmp[0];
                                Komb[1] = mTmp[1];
                                Komb[2] = mTmp[2];
                                Komb[3] = mTmp[3];
                            }
                        }
                    }
                }
            }

            tloustka_bok_zpet[0] = Komb[0];
            tloustka_bok_zpet[1] = Komb[1];
            tloustka_bok_zpet[2] = Komb[2];
            tloustka_bok_zpet[3] = Komb[3];
        }
        //_______________________________________________________________________________________________
        private int BokTam (vystup_prizma2 v, double[] Tloustka_Bok_Tam, int index,
                             out double[] tl,out double[] sr,out double[] dl)
        {
            // Stacks side boards outward from the centre prism. Each slot adds two boards plus
            // kerfs to the total width. The circle chord at that width, reduced by the wane
            // allowance, gives the board width through VhodnaSirkaBok. A full-length board is
            // tried first at diameter cep[index], then shorter boards at the larger diameter
            // further along the taper, keeping the largest width times length.
            double    Radius,
                      Sbihavost,
                      mezisouc,    //mezisoucet polomeru
                      tloustka_vyrabena,
                      min_delka;   //minimalni delka boku
            double[] delka_Bokx = new double[4];
            double[] sirka_Bokx = new double[4];
            double[] tloustka_Bokx = new double[4];
            tl = new double[4];
            sr = new double[4];
            dl = new double[4];

            int pocet_boku = 0;
            // If the minimum side length exceeds the log length no board can be cut, and all
            // output arrays stay zero.
            if (min_delka_bok > delka) { return pocet_boku; } //kontrola minimalni delky boku
            // Starts at the full prism width, the same W that PocetDesekStred checks.
            mezisouc =  SNadmirou(v.sirka_stred) + SNadmirou(v.sirka_stred2) + v.rezna_spara_tam;
            for (int i = 0; i < max_pocet_bok_tam; i++)
            {
                delka_Bokx[i]     = 0;
                sirka_Bokx[i]     = 0;
                tloustka_Bokx[i]  = 0;
                // The first zero or negative thickness ends the stack, so later slots stay zero
                // even if they hold values.
                if (Tloustka_Bok_Tam[i] <= 0) break;
                tloustka_Bokx[i]  = Tloustka_Bok_Tam[i];
                // Two boards per slot, one on each side, each with its allowance and a kerf.
                mezisouc         += 2 * (SNadmirou(tloustka_Bokx[i]) + v.rezna_spara_tam);
                // Allowed wane lets the outer face be narrower. Example with W = 204, thickness
                // 25, kerf 4 and koef 0.15: mezisouc = 262 and tloustka_vyrabena = 254.5.
                tloustka_vyrabena = mezisouc - 2 * koef_obliny_bok * tloustka_Bokx[i];
                // Guards the square root: a value not above zero means the stack has reached the
                // diameter, and the slot keeps zero width.
                if (100 * Math.Pow((double)v.cep[index], 2) - Math.Pow(tloustka_vyrabena, 2) > 0)
                {
                    // Chord of the circle at that stack width; with cep 30 the example gives
                    // sqrt(90000 - 64770.25) = 158.84, and the side width is the table entry that
                    // fits it.
                    Radius = Math.Sqrt(100 * Math.Pow((double)v.cep[index], 2) - Math.Pow(tloustka_vyrabena, 2));
                    double pw = VhodnaSirkaBok(Radius);
                    if (pw > 0)
                    {
                        delka_Bokx[i] = v.delka;
                        sirka_Bokx[i] = pw;
                    }
				}
                //zkouseji se i kratsi boky
                if (min_delka_bok < v.delka && fragment_delka_bok > 0)
                {
                    // Tries lengths starting at min_delka_bok, in steps of fragment_delka_bok,
                    // while they stay below the log length.
                    min_delka = min_delka_bok;
                    do
                    {
                        // The diameter grows with the taper over the part of the log a shorter
                        // board leaves out; e.g. cep 30, sbihavost 1, log length 4 and trial
                        // length 3 give 31.
                        Sbihavost = (double)v.cep[index] + sbihavost * (v.delka - min_delka);
                        if (100 * Math.Pow(Sbihavost, 2) - Math.Pow(tloustka_vyrabena, 2) > 0)
                        {
                            Radius = Math.Sqrt(100 * Math.Pow(Sbihavost, 2) - Math.Pow(tloustka_vyrabena, 2));
                            double mn = VhodnaSirkaBok(Radius);
                            // A shorter board replaces the current one only when its width times
                            // length is at least as large. Trials run by rising length, so on a
                            // tie the later, longer trial wins.
                            if (mn > 0 && mn * min_delka >= sirka_Bokx[i] * delka_Bokx[i])
                            {
                                sirka_Bokx[i] = mn;
                                delka_Bokx[i] = min_delka;
                            }
                        }
                        min_delka += fragment_delka_bok;
                    } while (min_delka < v.delka);
                }
                // Counts the slots that ended with a nonzero width.
                if(sirka_Bokx[i] > 0) pocet_boku++;
            }
            // Copies all four slots whatever max_pocet_bok_tam is, so slots never reached come out
            // as zeros.
            for (int i = 0; i < 4; i++)
            {
                tl[i]  = tloustka_Bokx[i];
                sr[i] = sirka_Bokx[i];
                dl[i] = delka_Bokx[i];
            }
            return pocet_boku;
        }
        //_______________________________________________________________________________________________
        private double VytezBokTam(vystup_prizma2 v, int index)
        {
            // Reads the arrays BokTam stored for this diameter and sums two boards per slot,
            // giving the share of log volume in TAM side boards.
            double x = 0;
            double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[index];
            double[] sirka_bok_tam = (double[])v.sirka_bok_tam[index];
            double[] delka_bok_tam = (double[])v.delka_bok_tam[index];
            for (int i = 0; i < max_pocet_bok_tam; i++)
            {
                x += 2 * tloustka_bok_tam[i] * sirka_bok_tam[i] * delka_bok_tam[i];
            }
            x = x * (Math.Pow(10.0, -6.0));

            return x/(double)v.objem_vyrezu[index];
        }
        //_______________________________________________________________________________________________
        private void BokZpet(int pocet_desek_stred, vystup_prizma2 v, double[] Tloustka_Bok_Zpet, int index,
                             out double[] tl,out double[] sr,out double[] dl,
                             out double[] tl2,out double[] sr2,out double[] dl2)

        {
            // Works like BokTam, but the stack starts from the centre boards: the height n*t +
            // (n-1)*k plays the role W had there, and each slot adds two boards. Each slot gets
            // two widths, one against each centre width, limited by the chord and by the prism
            // width mezisouc2. Shorter boards at the larger diameter along the taper are tried as
            // in BokTam.
            double    Radius,
                      Sbihavost,
                      vyroba_bok, //pomocny vyraz
                      min_delka;  //minimalni delka boku
            double mezisouc2 = SNadmirou(sirka_stred) + SNadmirou(sirka_stred2) + v.rezna_spara_tam;

            double[] sirka_Bokx = new double[4];
            double[] dBx        = new double[4];
            double[] BT         = new double[4];
            //.
            double[] sirka_Bokx2 = new double[4];
            double[] dBx2        = new double[4];
            double[] BT2         = new double[4];
            //.
            tl  = new double[4];
            sr = new double[4];
            dl  = new double[4];
            //.
            tl2 = new double[4];
            sr2 = new double[4];
            dl2 = new double[4];

            int pocet_boku = 0;//pocet boku zpet
            int pocet_boku2 = 0;//pocet boku zpet
            // Returns before any board is sized when the minimum side length exceeds the log
            // length. The out arrays were allocated above, so callers get zeros.
            if (min_delka_bok > delka) return; //kontrola minimalni delky boku

            // Example with 7 boards of 25 and kerf 4, no allowances: 7*25 + 6*4 = 199.
            double tloustka_celkem_prizma = pocet_desek_stred * SNadmirou(tloustka_stred) + (pocet_desek_stred - 1) * v.rezna_spara_zpet;

            for (int i = 0; i < max_pocet_bok_zpet; i++)
            {
                sirka_Bokx[i] = 0;
                dBx[i] = 0;
                sirka_Bokx2[i] = 0;
                dBx2[i] = 0;
                // A non-positive slot is skipped without ending the loop, unlike in BokTam, and it
                // does not add to the stack height.
                if (Tloustka_Bok_Zpet[i] > 0)
                {
                    BT[i] = Tloustka_Bok_Zpet[i];
                    BT2[i] = Tloustka_Bok_Zpet[i];
                    // Continuing the example, one side board of 25 gives 199 + 2*(25 + 4) = 257,
                    // and with koef 0.15 vyroba_bok = 249.5.
                    tloustka_celkem_prizma += 2 * (SNadmirou(BT[i]) + v.rezna_spara_zpet);
                    vyroba_bok = tloustka_celkem_prizma - 2 * koef_obliny_bok * BT[i];

                    if (100*Math.Pow((double)v.cep[index], 2) > Math.Pow(vyroba_bok, 2))
                    {
                        // The usable width is the chord at this height, but never more than the
                        // prism width mezisouc2. With cep 30 the chord is sqrt(90000 - 62250.25) =
                        // 166.58, below W = 204. Math.Min returns one of its arguments exactly, so
                        // the equality tests below reliably detect the capped case.
                        Radius = Math.Min(mezisouc2, Math.Sqrt(100 * (double)v.cep[index] * (double)v.cep[index] - vyroba_bok * vyroba_bok));
                        double max_sir_b;
                        // If the chord spans the whole prism, the board may take its full centre
                        // width. Otherwise half the shortfall is taken off that width, capped by
                        // the chord; example: min(100 - 0.5*(204 - 166.58), 166.58) = 81.29.
                        if (Radius == mezisouc2) max_sir_b = SNadmirou(sirka_stred); else max_sir_b = Math.Min(SNadmirou(sirka_stred) - 0.5 * (mezisouc2 - Radius), Radius);
                        if (VhodnaSirkaBok(max_sir_b) > 0)
                        {
                            dBx[i] = delka;
                            sirka_Bokx[i] = VhodnaSirkaBok(max_sir_b);
                        }
                        // The same rule applied to the second centre width gives the second board
                        // set.
                        if (Radius == mezisouc2) max_sir_b = SNadmirou(sirka_stred2); else max_sir_b = Math.Min(SNadmirou(sirka_stred2) - 0.5 * (mezisouc2 - Radius), Radius);
                        if (VhodnaSirkaBok(max_sir_b) > 0)
                        {
                            dBx2[i] = delka;
                            sirka_Bokx2[i] = VhodnaSirkaBok(max_sir_b);
                        }

                        //snaha vyrabet kratsi boky i s mensimi polomery nez je to nejdelsi
                        if(min_delka_bok >= 0 && fragment_delka_bok > 0)
                        {
                            // Unlike BokTam, this runs whenever min_delka_bok is non-negative, and
                            // the lengths use the delka field. Trial lengths step from
                            // min_delka_bok up to just below delka.
                            min_delka = min_delka_bok;
                            do
                            {
                                Sbihavost = (double)v.cep[index] + sbihavost * (delka - min_delka);
                                if (100 * Math.Pow(Sbihavost, 2.0) > Math.Pow(vyroba_bok, 2.0))
                                {
                                    Radius = Math.Min(mezisouc2, Math.Sqrt(100 * Sbihavost * Sbihavost - vyroba_bok * vyroba_bok));
                                    if (Radius == mezisouc2) max_sir_b = SNadmirou(sirka_stred); else max_sir_b = Math.Min(SNadmirou(sirka_stred) - 0.5 * (mezisouc2 - Radius), Radius);
                                    // Same replacement rule as BokTam: width times length must be
                                    // at least as large as the current board's.
                                    if (VhodnaSirkaBok(max_sir_b) > 0 && VhodnaSirkaBok(max_sir_b) * min_delka >= sirka_Bokx[i] * dBx[i])
                                    {
                                        dBx[i] = min_delka;
                                        sirka_Bokx[i] = VhodnaSirkaBok(max_sir_b);
                                    }
                                    if (Radius == mezisouc2) max_sir_b = SNadmirou(sirka_stred2); else max_sir_b = Math.Min(SNadmirou(sirka_stred2) - 0.5 * (mezisouc2 - Radius), Radius);
                                    if (VhodnaSirkaBok(max_sir_b) > 0 && VhodnaSirkaBok(max_sir_b) * min_delka >= sirka_Bokx2[i] * dBx2[i])
                                    {
                                        dBx2[i] = min_delka;
                                        sirka_Bokx2[i] = VhodnaSirkaBok(max_sir_b);
                                    }
                                }
                                min_delka += fragment_delka_bok;
                            } while (min_delka < delka);
                        }
                    }
                }

                if (sirka_Bokx[i] > 0) pocet_boku++;
                if (sirka_Bokx2[i] > 0) pocet_boku2++;
            }
            
            // All four slots are copied. BT and BT2 hold the same thicknesses, and slots never set
            // keep zero.
            for (int i = 0; i < 4; i++)
            {
                tl[i] = BT[i];
                sr[i] = sirka_Bokx[i];
                dl[i] = dBx[i];
            }
            for (int i = 0; i < 4; i++)
            {
                tl2[i] = BT2[i];
                sr2[i] = sirka_Bokx2[i];
                dl2[i] = dBx2[i];
            }
           
        }
        //_______________________________________________________________________________________________
        private double VytezBokZpet(vystup_prizma2 v, int index)
        {
            // Sums both ZPET board sets, two boards per slot, into the share of log volume for
            // this diameter.
            double[] tloustka_bok_zpet  = (double[])v.tloustka_bok_zpet[index];
            double[] sirka_bok_zpet     = (double[])v.sirka_bok_zpet[index];
            double[] delka_bok_zpet     = (double[])v.delka_bok_zpet[index];
            double[] tloustka_bok_zpet2 = (double[])v.tloustka_bok_zpet2[index];
            double[] sirka_bok_zpet2    = (double[])v.sirka_bok_zpet2[index];
            double[] delka_bok_zpet2    = (double[])v.delka_bok_zpet2[index];

            double Vyrez = 0;
            for (int i = 0; i < max_pocet_bok_zpet; i++)
            {
                Vyrez += 2 * tloustka_bok_zpet[i] * sirka_bok_zpet[i] * delka_bok_zpet[i]*(Math.Pow(10.0, -6.0));
            }
            for (int i = 0; i < max_pocet_bok_zpet; i++)
            {
                Vyrez += 2 * tloustka_bok_zpet2[i] * sirka_bok_zpet2[i] * delka_bok_zpet2[i]*(Math.Pow(10.0, -6.0));
            }
            return Vyrez/(double)v.objem_vyrezu[index];
        }
        //_______________________________________________________________________________________________
        private double PilinyTam(double distance, vystup_prizma2 v, int index)/*distance = vzdalenost */
        {
		    //delka kratkych boku je tu resena okrajove, pokud ma desku 20 cm a delka kraceni je 5cm, pak se se stepkou krati 
            //nekratsi rozmer 15cm - cep je 10cm. Z tohodu je rozdil teorie a praxe, ale misto 0.16 je v prooptim 0.15

            //tato funkce pocita piliny pro boky tam 
            double Sirka,
                   Delkax,//pomocna promena
                   Cep; // zmenseny cep ... ShrinkedCep
             // The diameter is taken at the far end of the taper, cep + sbihavost * delka, and
             // scaled by 10 like the rest of the geometry.
             Cep = 10 * ((double)v.cep[index] + sbihavost * delka);
            // (cepy ve spirale jsou o kousek mensi nez v realite podle toho jak je vypocitan kuzik)

            if (Cep <= distance + v.rezna_spara_tam) return 0; // =>|- nemelo by se nikdy stat
            // For a cut at distance plus one kerf, Sirka is the chord of the cut at the large end.
            // Delkax is the length along the log over which the cut stays inside the taper.
            Sirka = Math.Sqrt(Cep * Cep - (distance + v.rezna_spara_tam) * (distance + v.rezna_spara_tam));

            if (sbihavost > 0) Delkax = (Cep - (distance + v.rezna_spara_tam)) / (10 * sbihavost); else Delkax = 0;
            // A cut outside the small-end circle only clips the taper. Its sawdust is taken as two
            // thirds of the bounding rectangle Delkax * Sirka, times the kerf.
            if (distance + v.rezna_spara_tam >= 10.0 * (double)v.cep[index])//konkretni dotek s kuzikem
                return (2.0 / 3.0) * Delkax * Sirka * v.rezna_spara_tam *(Math.Pow(10.0, -6.0));
            // Otherwise the cut runs the whole length. The code first subtracts (Delkax - delka) *
            // Distance2, the length past the log times the small-end chord, and then takes two
            // thirds.
            double Distance2 = Math.Sqrt(100.0 * Math.Pow((double)v.cep[index], 2) - Math.Pow(distance + v.rezna_spara_tam, 2));
            return (2.0 / 3.0) * v.rezna_spara_tam * (Delkax * Sirka - (Delkax - delka) * Distance2) *(Math.Pow(10.0, -6.0));
        }
        //_______________________________________________________________________________________________
        private double PilinyZpet(double distance, double vyska, vystup_prizma2 v, int index)
        {
            //tato funkce pocita piliny pro boky zpet 
            double Sirka, Delkax, Delkax2;
            double Cep; // zmenseny cep ... ShrinkedCep
            // Same large-end diameter as in PilinyTam. vyska is the height of the cut face, which
            // Piliny passes as the prism width.
            Cep = 10 * ((double)v.cep[index] + sbihavost * delka);
            // (cepy ve spirale jsou o kousek mensi nez v realite podle toho jak je vypocitan kuzik)

            if (Cep <= distance + v.rezna_spara_zpet) return 0;  // =>|- nemelo by se nikdy stat
            // If the far corner of a cut of height vyska still lies inside the small-end circle,
            // the cut is a full rectangle over the whole length: vyska * delka * kerf.
            if (Math.Sqrt(Math.Pow(vyska, 2) + Math.Pow(distance + v.rezna_spara_zpet, 2)) <= 10.0 * (double)v.cep[index]) return vyska * delka * v.rezna_spara_zpet *(Math.Pow(10.0, -6.0));
            // Sirka, Delkax2 and Delkax turn differences of diameter-scale values into lengths
            // along the log by dividing by 10 * sbihavost. Zero taper sets them to 0.
            if (sbihavost > 0)
                Sirka = (Math.Sqrt(Math.Pow(distance + v.rezna_spara_zpet, 2) + Math.Pow(vyska, 2)) - (distance + v.rezna_spara_zpet)) / (10 * sbihavost);
            else Sirka = 0;
            // The cut face crosses the small-end circle. The result is two thirds of (Sirka *
            // vyska - Delkax2 * small-end chord) times the kerf, plus a full-height rectangle over
            // delka - Sirka + Delkax2.
            if (distance + v.rezna_spara_zpet <= 10.0 * (double)v.cep[index])
            {
                if (sbihavost > 0)  
                    Delkax2 = (10 * (double)v.cep[index] - (distance + v.rezna_spara_zpet)) / (10 * sbihavost);
                else Delkax2 = 0;
                return ((2.0 / 3.0) * v.rezna_spara_zpet * (Sirka * vyska - Delkax2 * Math.Sqrt(Math.Pow(10.0 * (double)v.cep[index], 2) - Math.Pow(distance+v.rezna_spara_zpet, 2))) + (delka - Sirka + Delkax2) * vyska * v.rezna_spara_zpet) * (Math.Pow(10.0, -6.0));
            }
            // The cut lies outside the small-end circle. The result is a two-thirds part of length
            // Sirka plus a full-height rectangle over delka - Delkax.
            if (sbihavost > 0)  
                Delkax = (Math.Sqrt(Math.Pow(distance + v.rezna_spara_zpet, 2) + Math.Pow(vyska, 2)) - (10 * (double)v.cep[index])) / (10 * sbihavost);
            else Delkax = 0;
            return ((2.0 / 3.0) * Sirka * vyska * v.rezna_spara_zpet + v.rezna_spara_zpet * vyska * (delka - Delkax))*(Math.Pow(10.0, -6.0));
            
        }
        //_______________________________________________________________________________________________
        private double Piliny(int pocet_desek_stred, vystup_prizma2 v, int index)
        {
            // Sums the sawdust of every cut for one diameter as a share of log volume. It walks
            // outward in the same order as BokTam and BokZpet, so each kerf sits at the matching
            // distance; distance starts at the prism width W.
            double distance = SNadmirou(sirka_stred) + SNadmirou(sirka_stred2) + v.rezna_spara_tam;
            double x = 0;

            double[] delka_bok_tam = (double[])v.delka_bok_tam[index];//vykrajeni kratkych boku
            double[] delka_bok_zpet = new double[4]; 
            delka_bok_zpet = (double[])v.delka_bok_zpet[index];
		    
            double[] sirka_bok_zpet = (double[])v.sirka_bok_zpet[index];//vytahnuti boku

            double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[index];//vypocet cisteho vytezku

            // piliny z prvni prizmy tam
            x += 2 * PilinyTam(distance, v, index);

            // TAM side cuts move outward by two boards and kerfs per slot, as in BokTam, and stop
            // at the first zero thickness.
            double vzdalenost = distance;
            for (int i = 0; i < max_pocet_bok_tam; i++)
            {
                if (tloustka_bok_tam[i] <= 0) break;
                vzdalenost = vzdalenost + 2 * (SNadmirou(tloustka_bok_tam[i]) + v.rezna_spara_tam);
                x += 2 * PilinyTam(vzdalenost, v, index);
                // Edging kerfs: two boards per slot with two edges each, over the board's
                // allowance-enlarged thickness and stored length.
                x += 4 * SNadmirou(tloustka_bok_tam[i]) * delka_bok_tam[i] * rezna_spara_omitani * (Math.Pow(10.0, -6.0));
            }

            // piliny z omitani hornich boku z prizmy tam
            x += (pocet_desek_stred + 1) * v.rezna_spara_zpet * delka * (distance) * (Math.Pow(10.0, -6.0));

            // piliny z prizmy zpet
            vzdalenost = pocet_desek_stred * SNadmirou(tloustka_stred) + (pocet_desek_stred - 1) * v.rezna_spara_zpet;
            // n + 1 ZPET kerfs, between and around the n centre boards, run the full length and
            // the prism width. The stack then starts from the centre boards as in BokZpet, with
            // the prism width as cut height. Zero slots are skipped without ending the loop, and
            // thicknesses come from the tloustka_bok_zpet field rather than from v.
            for (int i = 0; i < max_pocet_bok_zpet; i++)
            {
                if (tloustka_bok_zpet[i] <= 0) continue;
                vzdalenost = vzdalenost + 2 * (SNadmirou(tloustka_bok_zpet[i]) + v.rezna_spara_zpet);
                x += 2 * PilinyZpet(vzdalenost, (distance), v, index);
                if (sirka_bok_zpet[i] < (distance))
                    x += 4 * SNadmirou(tloustka_bok_zpet[i]) * delka_bok_zpet[i] * rezna_spara_omitani * (Math.Pow(10.0, -6.0));
            }

            return x/(double)v.objem_vyrezu[index];
        }
        //_______________________________________________________________________________________________
        private double NadmerkyStred(int pocet_desek_stred, vystup_prizma2 v, int index)
        {//preced stredove desky
            double x;
            // Allowance loss per board is the enlarged cross-section minus the nominal one, times
            // the length. Example: t 25 to 27 and s 100 to 102 gives 2754 - 2500 = 254 per unit
            // length, for each of the two widths and each of the n boards.
            x = SNadmirou(tloustka_stred) * SNadmirou(sirka_stred) * delka *(Math.Pow(10.0, -6.0)) - tloustka_stred * sirka_stred *delka * (Math.Pow(10.0, -6.0));
            x += SNadmirou(tloustka_stred) * SNadmirou(sirka_stred2) * delka * (Math.Pow(10.0, -6.0)) - tloustka_stred * sirka_stred2 * delka * (Math.Pow(10.0, -6.0));
            return pocet_desek_stred * x / (double)v.objem_vyrezu[index];           
        }
        //_______________________________________________________________________________________________
        private double NadmerkyBokTam(vystup_prizma2 v, int index)
        {
            // Takes widths and lengths stored per diameter in v, but thicknesses from the
            // tloustka_bok_tam field, which is what Vypocet gave BokTam. Slots with zero width add
            // nothing.
            double[] delka_bok_tam = (double[])v.delka_bok_tam[index];
            double[] sirka_bok_tam = (double[])v.sirka_bok_tam[index];

            double x = 0;
            for (int i = 0; i < 4; i++)
            {
                if (sirka_bok_tam[i] > 0)
                    x += 2 * SNadmirou(tloustka_bok_tam[i]) * SNadmirou(sirka_bok_tam[i]) * delka_bok_tam[i] * (Math.Pow(10.0, -6.0)) - 2 * tloustka_bok_tam[i] * sirka_bok_tam[i] * delka_bok_tam[i] * (Math.Pow(10.0, -6.0));
            }
            return x / (double)v.objem_vyrezu[index];

        }
        //_______________________________________________________________________________________________
        private double NadmerkyBokZpet(int pocet_desek_stred, vystup_prizma2 v, int index)
        {
            // Same as NadmerkyBokTam for the first ZPET board set, with thicknesses from the
            // tloustka_bok_zpet field.
            double[] delka_bok_zpet = (double[])v.delka_bok_zpet[index];
            double[] sirka_bok_zpet = (double[])v.sirka_bok_zpet[index];

            double x = 0;
            for (int i = 0; i < 4; i++)
            {
                if (sirka_bok_zpet[i] > 0)
                x += 2 * SNadmirou(tloustka_bok_zpet[i]) * SNadmirou(sirka_bok_zpet[i]) * delka_bok_zpet[i] * (Math.Pow(10.0, -6.0)) - 2 * tloustka_bok_zpet[i] * sirka_bok_zpet[i] * delka_bok_zpet[i] * (Math.Pow(10.0, -6.0));
            }
            return x / (double)v.objem_vyrezu[index];
        }
        //_______________________________________________________________________________________________
        private double NadmerkyBokZpet2(int pocet_desek_stred, vystup_prizma2 v, int index)
        {
            // Second ZPET board set. It shares the thickness field with the first set, because
            // BokZpet gives both sets the same thicknesses.
            double[] delka_bok_zpet2 = (double[])v.delka_bok_zpet2[index];
            double[] sirka_bok_zpet2 = (double[])v.sirka_bok_zpet2[index];

            double x = 0;
            for (int i = 0; i < 4; i++)
            {
                if(sirka_bok_zpet2[i] > 0)
                x += 2 * SNadmirou(tloustka_bok_zpet[i]) * SNadmirou(sirka_bok_zpet2[i]) * delka_bok_zpet2[i] * (Math.Pow(10.0, -6.0)) - 2 * tloustka_bok_zpet[i] * sirka_bok_zpet2[i] * delka_bok_zpet2[i] * (Math.Pow(10.0, -6.0));
            }
            return x / (double)v.objem_vyrezu[index];
        }
        //_______________________________________________________________________________________________
        private double nadmerky(int pocet_desek_stred, vystup_prizma2 v, int index)
        {
            // Total allowance-loss share for one diameter across the four board groups.
            return NadmerkyStred(pocet_desek_stred, v, index) + NadmerkyBokTam(v, index) + NadmerkyBokZpet(pocet_desek_stred, v, index) + NadmerkyBokZpet2(pocet_desek_stred, v, index);
        }
        //_______________________________________________________________________________________________
        private double Stepky(int pocet_desek_stred, vystup_prizma2 v, int index)
        {
            // Chips are the remainder after centre boards, all side boards, sawdust and
            // allowances. vytez_stred, vytez_bok (with both passes added) and vytez_piliny must be
            // filled for this index first. The value is not clamped, so it is negative if the
            // other shares exceed 1.
            return 1 - (double)v.vytez_stred[index] - (double)v.vytez_bok[index] - (double)v.vytez_piliny[index] - nadmerky(pocet_desek_stred, v,index);
        }
        //_______________________________________________________________________________________________
        private void constructor_tloustkybok(technologie Technologie)
        {
            // Reads the two user-table flags that decide in Vypocet whether side thicknesses are
            // searched.
            bTabTlBTamUser = Technologie.booTabTlBTamUser;
            bTabTlBZpetUser = Technologie.booTabTlBZpetUser;

            // Starts from four zero slots, so any slot not set below means no board.
            tloustka_bok_tam = new double[4];
            tloustka_bok_zpet = new double[4];
            for (int i = 0; i < 4; i++)//pro sikmu pilu, kde musi byt tloustka nulova
            {
                tloustka_bok_tam[i] = 0;
                tloustka_bok_zpet[i] = 0;
            } 
			// nacteni tabulek boku

            double tloustka_uzivatel = 0;
            int pos = -1;
            // Copies the user TAM thicknesses in order and repeats the last one into the remaining
            // slots. E.g. {30, 25} becomes {30, 25, 25, 25}; an empty table leaves all zeros.
            for (int i = 0; i < Technologie.TlBUser.TlT.Count; i++)
            {
                pos = i;
                tloustka_uzivatel = (double)Technologie.TlBUser.TlT[i];
                tloustka_bok_tam[i] = tloustka_uzivatel;
            }
            if (pos >= 0)
            {
                for (int i = pos + 1; i < 4; i++)
                {
                    tloustka_bok_tam[i] = tloustka_uzivatel;
                }
            }
            tloustka_uzivatel = 0;
            pos = -1;
            // Same filling for the ZPET thicknesses.
            for (int i = 0; i < Technologie.TlBUser.TlZ.Count; i++)
            {
                pos = i;
                tloustka_uzivatel = (double)Technologie.TlBUser.TlZ[i];
                tloustka_bok_zpet[i] = tloustka_uzivatel;
            }
            if (pos >= 0)
            {
                for (int i = pos + 1; i < 4; i++)
                {
                    tloustka_bok_zpet[i] = tloustka_uzivatel;
                }
            }

            TlBComp = new tab_tloustky();

            TlBComp.TlT = new ArrayList();
            TlBComp.TlZ = new ArrayList();

            //seradim si tloustky boku od nejvetsiho po nejmensi
            double max = 10000000,
                   min;
            // Sorts by repeated maximum: each round takes the largest value strictly between 0 and
            // the previous pick, so the list descends. Equal values are picked once, but the
            // number of rounds equals the source count, so {30, 30, 25} becomes {30, 25, 0}.
            // Non-positive entries also end up as 0 padding, and values at or above the starting
            // 10000000 are never picked.
            while (TlBComp.TlT.Count < Technologie.TlBComp.TlT.Count)
            {
                min = 0;
                for (int r = 0; r < Technologie.TlBComp.TlT.Count; r++)
                {
                    if (min < (double)Technologie.TlBComp.TlT[r] && (double)Technologie.TlBComp.TlT[r] < max)//mensi nez posledni nastavena, ale vetsi nez prave nalezena - ==> 2. nejtlustsi
                        min = (double)Technologie.TlBComp.TlT[r];
                }
                TlBComp.TlT.Add(min);
                max = min;
            }
            max = 10000000;
            // Same sorting for the ZPET thicknesses.
            while (TlBComp.TlZ.Count < Technologie.TlBComp.TlZ.Count)
            {
                min = 0;
                for (int r = 0; r < Technologie.TlBComp.TlZ.Count; r++)
                {
                    if (min < (double)Technologie.TlBComp.TlZ[r] && (double)Technologie.TlBComp.TlZ[r] < max)//mensi nez posledni nastavena, ale vetsi nez prave nalezena - ==> 2. nejtlustsi
                        min = (double)Technologie.TlBComp.TlZ[r];
                }
                TlBComp.TlZ.Add(min);
                max = min;
            }
        }
        //_______________________________________________________________________________________________
        private void constructor_surovina(porezovavarianta Varianta, technologie Technologie, surovina Surovina)
        {
            // Starts with fresh empty lists, so a choice other than uzivatel or projekt leaves
            // them empty, which KomplexnostDatOK reports.
            cep = new ArrayList();
            procentocep = new ArrayList();
            delka = Varianta.delka;
            sbihavost = Technologie.Sbihav;
            // A user diameter stands alone with weight 1.0, so weighted totals equal the
            // single-diameter values.
            if (Varianta.vyber_cep == vyber.uzivatel)
            {
                cep.Add(Varianta.cep);
                procentocep.Add(1.0);
            }
            if (Varianta.vyber_cep == vyber.projekt)
            {
                if (Varianta.vyber_cep == vyber.projekt)
                {
                    ArrayList y1;
                    // cep and procentocep are replaced by the lists
                    // PVBasic.InfoSkupinyDetailTrideni returns for the chosen group; the second
                    // out list is discarded.
                    PVBasic.InfoSkupinyDetailTrideni(Surovina, Varianta.index_skupiny_trideni, out cep, out y1, out procentocep);
                }
            }
        }
        //_______________________________________________________________________________________________
        private void constructor_base(porezovavarianta Varianta, technologie Technologie)
        {
            // Copies the scalar settings. Negative Q1, Q2 and wane coefficients become 0, 1, 0 and
            // 0. Side counts and lengths are kept as given and are checked only by
            // KomplexnostDatOK.
            tloustka_stred = Varianta.tloustka_stred;
            sirka_stred = Varianta.sirka_stred;
            sirka_stred2 = Varianta.sirka_stred2;
            Q1 = Technologie.Q1;
            if (Q1 < 0) Q1 = 0;
            Q2 = Technologie.Q2;
            if (Q2 < 0) Q2 = 1;
            koef_obliny_stred = Technologie.OblStr;
            if (koef_obliny_stred < 0) koef_obliny_stred = 0;
            koef_obliny_bok = Technologie.OblBok;
            if (koef_obliny_bok < 0) koef_obliny_bok = 0;
            max_pocet_stred = Technologie.MxSt;
            max_pocet_bok_tam = Technologie.MxBT;
            max_pocet_bok_zpet = Technologie.MxBZ;
            min_delka_bok = Technologie.MinBok;
            fragment_delka_bok = Technologie.BoKrok;
            bTabRST = Technologie.booTabRSTam;
            bTabRSZ = Technologie.booTabRSZpet;
            rezna_spara_tam = Technologie.ReSpT;
            rezna_spara_zpet = Technologie.ReSpZ;
            rezna_spara_omitani = Technologie.ReSpOmit;

            // Copies the kerf tables row by row into new lists, reading spara at each rozmer
            // index, so spara needs at least as many entries as rozmer.
            sparyT = new tab_spary();
            sparyT.rozmer = new ArrayList();
            sparyT.spara = new ArrayList();
            for (int i = 0; i < Technologie.sparyT.rozmer.Count; i++)
            {
                sparyT.rozmer.Add(Technologie.sparyT.rozmer[i]);
                sparyT.spara.Add(Technologie.sparyT.spara[i]);
            }
            sparyZ = new tab_spary();
            sparyZ.rozmer = new ArrayList();
            sparyZ.spara = new ArrayList();
            for (int i = 0; i < Technologie.sparyZ.rozmer.Count; i++)
            {
                sparyZ.rozmer.Add(Technologie.sparyZ.rozmer[i]);
                sparyZ.spara.Add(Technologie.sparyZ.spara[i]);
            }
        }
        //_______________________________________________________________________________________________
        public
        Prizma22005(PVProjekt projekt)
        {
            // Fills the fields from the project: base settings, diameters and shares, side
            // thickness tables, then allowance and width tables copied by PVBasic. Vypocet reads
            // all of these.
            constructor_base(projekt.PorezovaVariantaProjektu, projekt.Technologie);
            constructor_surovina(projekt.PorezovaVariantaProjektu, projekt.Technologie, projekt.Surovina);
            constructor_tloustkybok(projekt.Technologie);
            Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
            SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);
            objem = projekt.PorezovaVariantaProjektu.objem;
            vyber_objemu = projekt.PorezovaVariantaProjektu.vyber_objemu;
        }
        //_______________________________________________________________________________________________
        public string RenderData()
        {
            // Builds a plain-text dump of the settings, one label and value per line, including
            // both kerf tables and both side thickness tables; it changes no field.
            string s = "";
            for (int a = 0; a < cep.Count; a++)
            {
                s += "cep" + a.ToString() + ":  " + cep[a] + "  " + procentocep[a] + " %\n";
            }
            s += "delka:  " + delka + "\n";
            s += "sbihavost:  " + sbihavost + "\n";
            s += "tloustka stred: " + tloustka_stred + "\n";
            s += "sirka stred: " + sirka_stred + "\n";
            s += "druha sirka stred: " + sirka_stred2 + "\n";
            s += "Q1: " + Q1 + "\n";
            s += "Q2: " + Q2 + "\n";
            s += "koeficient obliny stred: " + koef_obliny_stred + "\n";
            s += "koeficient obliny bok: " + koef_obliny_bok + "\n";
            s += "maximum desek stred: " + max_pocet_stred + "\n";
            s += "maximum desek bok TAM: " + max_pocet_bok_tam + "\n";
            s += "maximum desek bok ZPET: " + max_pocet_bok_zpet + "\n";
            s += "minimalni delka boku: " + min_delka_bok + "\n";
            s += "krok kraceni boku: " + fragment_delka_bok + "\n";
            s += "\nRezne spary TAM dle tabulek: " + bTabRST + "\n";
            s += "Rezne spary ZPET dle tabulek: " + bTabRSZ + "\n";
            s += "Rezne spara TAM: " + rezna_spara_tam + "\n";
            s += "Rezne spara ZPET: " + rezna_spara_zpet + "\n";
            s += "Rezne spara OMITANI: " + rezna_spara_omitani + "\n";
            s += "\nTabulka reznych spar TAM:\n\n";
            for (int i = 0; i < sparyT.rozmer.Count; i++) s += "do cepu: " + sparyT.rozmer[i] + "  spara: " + sparyT.spara[i] + "\n";
            s += "\nTabulka reznych spar ZPET:\n\n";
            for (int i = 0; i < sparyZ.rozmer.Count; i++) s += "do vysky prizmy: " + sparyZ.rozmer[i] + "  spara: " + sparyZ.spara[i] + "\n";
            s += "\nTabulky tloustek bok TAM uzivatel: " + bTabTlBTamUser + "\n";
            s += "Tabulky tloustek bok ZPET uzivatel: " + bTabTlBZpetUser + "\n";
            s += "\nBok TAM dle uzivatele: " + tloustka_bok_tam[0] + "," + tloustka_bok_tam[1] + "," + tloustka_bok_tam[2] + "," + tloustka_bok_tam[3] + "\n";
            s += "\nBok ZPET dle uzivatele: " + tloustka_bok_zpet[0] + "," + tloustka_bok_zpet[1] + "," + tloustka_bok_zpet[2] + "," + tloustka_bok_zpet[3] + "\n";
            s += "\nBok TAM dle pocitace:  \n\n";
            for (int i = 0; i < TlBComp.TlT.Count; i++)
            {
                s += TlBComp.TlT[i] + ",";
            }
            s += "\n";
            s += "\nBok ZPET dle pocitace:  \n\n";
            for (int i = 0; i < TlBComp.TlZ.Count; i++)
            {
                s += TlBComp.TlZ[i] + ",";
            }
            s += "\n";
            s += "\nobjem: " + objem + "  typ objemu: " + vyber_objemu;
            return s;
        }
        //_______________________________________________________________________________________________
        public
        vystup_prizma2 Vypocet()
        {
           vystup_prizma2 v2;
           // Builds the result in stages, each reading what earlier stages stored in v2. The
           // stages are: volumes and kerfs, centre board count and yield, TAM sides, ZPET sides,
           // sawdust, chips, then the volume conversion.
           v2 = new vystup_prizma2();
           v2.cep = new ArrayList();
           v2.procentocep = new ArrayList();
           v2.objem_vyrezu = new ArrayList();
           for (int i = 0; i < cep.Count; i++)
           {
                v2.cep.Add(cep[i]);
                v2.procentocep.Add(procentocep[i]);
                // Log volume per diameter; every share computed below divides by it.
                v2.objem_vyrezu.Add(PVBasic.ObjemVyrezu((double)cep[i], delka, zpusob_vypoctu.vzorec));
            }
            v2.delka = delka;
            v2.tloustka_stred = tloustka_stred;
            v2.sirka_stred = sirka_stred;
            v2.sirka_stred2 = sirka_stred2;
            v2.rezna_spara_tam = rezna_spara_tam;
            // The table kerf for the TAM pass is looked up by the last diameter in the list; the
            // ZPET kerf is looked up by the prism width.
            if (bTabRST && cep.Count > 0) v2.rezna_spara_tam = RenderRST((double)cep[cep.Count-1]);
            v2.rezna_spara_zpet = rezna_spara_zpet;
            if (bTabRSZ) v2.rezna_spara_zpet = RenderRSZ(v2.sirka_stred + v2.sirka_stred2);


			//zpet  - prizma
            v2.pocet_desek_stred = max_pocet_stred;
            // The count depends only on cep[0] and is then used for every diameter.
            v2.pocet_desek_stred = PocetDesekStred(v2,(double)cep[0], v2.pocet_desek_stred, v2.rezna_spara_zpet);
            // A count of 0, or the -1 from the Q1/Q2 check, ends the run with zero yields; the
            // per-diameter lists are not created.
            if (v2.pocet_desek_stred <= 0)
            {
                v2.celkem_vytez_stred = 0;
                v2.celkem_vytez_bok = 0;
                return v2;
            }

            v2.vytez_stred = new ArrayList();
            double vyt;
            
            for (int i = 0; i < v2.cep.Count; i++)//cyklus pro ruzne cepy
            {
                vyt = VytezStred(v2.pocet_desek_stred, v2, i);
                v2.vytez_stred.Add(vyt);
                v2.celkem_vytez_stred += vyt * (double)v2.procentocep[i];
            }
       
            // With computer tables the search result replaces the tloustka_bok_tam field, which
            // BokTam, NadmerkyBokTam and RenderData then use.
            if (!bTabTlBTamUser)
            {
                OptimalniBokTam(v2, out tloustka_bok_tam);
            }
            v2.delka_bok_tam = new ArrayList();
            v2.tloustka_bok_tam = new ArrayList();
            v2.sirka_bok_tam = new ArrayList();
            int pocet_bok=0;
            double vyt2=0;
            // Stores one thickness, width and length array per diameter, in the same order as cep.
            for (int i = 0; i < cep.Count; i++)
            {
                double[] t1, t2, t3;
                pocet_bok = BokTam(v2, tloustka_bok_tam, i, out t1, out t2, out t3);
                v2.tloustka_bok_tam.Add(t1);
                v2.sirka_bok_tam.Add(t2);
                v2.delka_bok_tam.Add(t3);
            }
            v2.vytez_bok = new ArrayList();
            v2.vytez_bok_tam = new ArrayList();
            // vytez_bok starts as the TAM share; the ZPET share is added to it below.
            for (int i = 0; i < cep.Count; i++)
            {
                vyt2 = VytezBokTam(v2, i);
                v2.vytez_bok_tam.Add(vyt2);
                v2.vytez_bok.Add(vyt2);
            }

            // Same search for the ZPET pass, which needs pocet_desek_stred from above.
            if (!bTabTlBZpetUser)
            {
                OptimalniBokZpet(v2, out tloustka_bok_zpet);
            }
            v2.delka_bok_zpet = new ArrayList();
            v2.tloustka_bok_zpet = new ArrayList();
            v2.sirka_bok_zpet = new ArrayList();
            v2.delka_bok_zpet2 = new ArrayList();
            v2.tloustka_bok_zpet2 = new ArrayList();
            v2.sirka_bok_zpet2 = new ArrayList();
            for (int i = 0; i < cep.Count; i++)
            {
                double[] t1, t2, t3, t4, t5, t6;
                BokZpet(v2.pocet_desek_stred, v2, tloustka_bok_zpet, i, out t1, out t2, out t3, out t4, out t5, out t6);
                v2.tloustka_bok_zpet.Add(t1);
                v2.sirka_bok_zpet.Add(t2);
                v2.delka_bok_zpet.Add(t3);
                v2.tloustka_bok_zpet2.Add(t4);
                v2.sirka_bok_zpet2.Add(t5);
                v2.delka_bok_zpet2.Add(t6);
            }
            v2.vytez_bok_zpet = new ArrayList();
            for (int i = 0; i < cep.Count; i++)
            {
                vyt2 = VytezBokZpet(v2, i);
                v2.vytez_bok_zpet.Add(vyt2);
                // Completes vytez_bok for each diameter; Stepky relies on it holding both passes.
                v2.vytez_bok[i] = (double)v2.vytez_bok[i] + vyt2;
            }

            v2.celkem_vytez_bok_tam = 0;
            v2.celkem_vytez_bok_zpet = 0;
            // Totals for each pass are weighted by the diameter shares.
            for (int i = 0; i < cep.Count; i++)
            {
                v2.celkem_vytez_bok_tam+=(double)v2.vytez_bok_tam[i] * (double)procentocep[i];
                v2.celkem_vytez_bok_zpet += (double)v2.vytez_bok_zpet[i] * (double)procentocep[i];
            }
            v2.celkem_vytez_bok = v2.celkem_vytez_bok_tam + v2.celkem_vytez_bok_zpet;

            // Sawdust shares must be stored before Stepky, which subtracts them.
            v2.vytez_piliny = new ArrayList();
            for (int i = 0; i < cep.Count; i++)
            {
                vyt2 = Piliny(v2.pocet_desek_stred, v2, i);
                v2.vytez_piliny.Add(vyt2);
                v2.celkem_vytez_piliny += vyt2 * (double)v2.procentocep[i];
            }

            v2.vytez_stepky = new ArrayList();
            for (int i = 0; i < cep.Count; i++)
            {
                vyt2 = Stepky(v2.pocet_desek_stred, v2, i);
                v2.vytez_stepky.Add(vyt2);
                v2.celkem_vytez_stepky += vyt2 * (double)v2.procentocep[i];
            }

            // The given volume is either raw material or centre lumber. Raw material times the
            // centre yield gives centre lumber (objem 100 at yield 0.5 gives 50); centre lumber
            // divided by the yield gives raw material (50 at 0.5 gives 100), and a zero yield
            // gives 0. Any other choice leaves both volumes unset.
            if (vyber_objemu == vyber.surovina)
            {
                v2.objem_suroviny = objem;
                v2.objem_stredoveho_reziva = v2.objem_suroviny * v2.celkem_vytez_stred;
            }
            if (vyber_objemu == vyber.rezivo)
            {
                v2.objem_stredoveho_reziva = objem;
                if (v2.celkem_vytez_stred > 0)
                {
                    v2.objem_suroviny = v2.objem_stredoveho_reziva / v2.celkem_vytez_stred;
                }
                else
                {
                    v2.objem_suroviny = 0;
                }
            }
            return v2;
        }

    }
}

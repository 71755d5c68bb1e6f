/*
 * Computes, for one log, a cutting pattern of center boards plus two series of side boards, and
 * the percentage of the log volume that goes to boards, sawdust, allowances and the rest. Vypocet
 * copies the log and center sizes from the input into the output object and gets the log volume
 * from PVBasic. It then runs the placement and volume steps in a fixed order, because each step
 * reads counts, sizes or yields that an earlier step wrote into dta. Every dimension passes
 * through SNadmirou before it is fitted against the log circle, so fitting always uses
 * allowance-inclusive sizes.
 */
using System;

namespace VeltaLia
{
    public class PVPrizma2
    {
        /// <summary>
        /// Input set; it is only read here.
        /// </summary>
        private VstupniData data;
        /// <summary>
        /// Output object filled step by step by Vypocet and returned from it; every call writes
        /// into and returns this same instance.
        /// </summary>
        private VystupniData dta;

        /// <summary>
        /// The side-board arrays have four slots, so data.max_pocet_bok_tam and
        /// data.max_pocet_bok_zpet must not exceed 4, or the placement loops index past the end.
        /// </summary>
        public PVPrizma2(VstupniData Data)
        {
            data = Data;
            dta = new VystupniData();
            dta.porez = druh_porezu.dvojita_prizma;
            dta.tloustka_bok_tam = new double[4];
            dta.sirka_bok_tam = new double[4];
            dta.delka_bok_tam = new double[4];
            dta.tloustka_bok_zpet = new double[4];
            dta.sirka_bok_zpet = new double[4];
            dta.delka_bok_zpet = new double[4];
            dta.tloustka_bok_zpet2 = new double[4];
            dta.sirka_bok_zpet2 = new double[4];
            dta.delka_bok_zpet2 = new double[4];
        }

        /// <summary>
        /// Adds to a dimension the allowance that PVBasic.Nadmira returns for that dimension and
        /// data.drevina.
        /// </summary>
        private double SNadmirou(double rozmer)
        {
            return rozmer + PVBasic.Nadmira(rozmer, data.drevina);
        }

        /// <summary>
        /// Returns the widest width that is data.min_sirka_bok plus a whole number of
        /// data.fragment_sirka_bok steps and, with its allowance, still fits in R, or 0 when even
        /// the minimum does not fit. Example with a flat allowance of 3, minimum 80, step 20, R
        /// 130: 83 and 103 fit and 123 fits, but 143 does not, so the result is 120.
        /// </summary>
        private double VhodnaSirkaBok(double R)
        {
            double sirka;
            sirka = data.min_sirka_bok;
            if (SNadmirou(sirka) > R) return 0;
            // With no positive step the width cannot grow, and the loop below would never end, so
            // the minimum is returned as is.
            if (data.fragment_sirka_bok <= 0) return sirka;
            while (SNadmirou(sirka + data.fragment_sirka_bok) <= R)
            {
                sirka += +data.fragment_sirka_bok;
            }
            return sirka;
        }

        /// <summary>
        /// Places side boards layer by layer outward from the two center widths, across the first
        /// cutting direction, and records each board's thickness, width and length.
        /// </summary>
        private void BokTam()
        {
            double a, P;
            double C1;
            double i, Rp;

            dta.pocet_desek_bok_tam = 0;
            // No side board can be made when its minimum length exceeds the log, so the count
            // stays 0.
            if (data.min_delka_bok > data.delka) return;
            
            // C1 starts as the combined width of both center pieces with allowance plus the kerf
            // between them, and each layer widens it on both sides.
            C1 = (SNadmirou(data.sirka_stred) + SNadmirou(data.sirka_stred2) + data.rezna_spara_tam);

            for (int j = 0; j < data.max_pocet_bok_tam; j++)
            {
                dta.delka_bok_tam[j] = 0;
                dta.sirka_bok_tam[j] = 0;
                dta.tloustka_bok_tam[j] = 0;
                // The first non-positive thickness ends placement, so only the leading run of
                // positive thicknesses becomes boards.
                if (data.tloustka_bok_tam[j] <= 0) return;
                dta.tloustka_bok_tam[j] = data.tloustka_bok_tam[j];

                C1 += 2 * (SNadmirou(data.tloustka_bok_tam[j]) + data.rezna_spara_tam);
                // The wane coefficient times the thickness is subtracted on each side, so a board
                // may reach slightly past the circle.
                Rp = C1 - 2 * data.koef_obliny_bok * data.tloustka_bok_tam[j];
                
                // With C1 as one side of a rectangle in a circle of diameter 10 * data.cep, the
                // square root gives the other side, which is the width room for a full-length
                // board at the thin end.
                if ((100 * Math.Pow(data.cep,2) - Math.Pow(Rp,2)) > 0)
                {
                    P = Math.Sqrt((100 * Math.Pow(data.cep,2) - Math.Pow(Rp,2)));
                    a = VhodnaSirkaBok(P);
                    if (a > 0)
                    {
                        dta.delka_bok_tam[j] = data.delka;
                        dta.sirka_bok_tam[j] = a;
                    }
                }

                // Shorter boards are also tried, from data.min_delka_bok upward in
                // data.fragment_delka_bok steps, as long as they stay below data.delka.
                if ((data.min_delka_bok < data.delka) & (data.fragment_delka_bok > 0))
                {
                    i = data.min_delka_bok;
                    do
                    {
                        // The diameter data.delka - i from the thin end, widened by data.sbihavost
                        // per unit length, is where a board of length i cut from the thick end has
                        // its thin end.
                        a = data.cep + data.sbihavost * (data.delka - i);
                        if ((100 * Math.Pow(a,2) - Math.Pow(Rp,2)) > 0)
                        {
                            P = Math.Sqrt((100 * Math.Pow(a,2) - Math.Pow(Rp,2)));
                            a = VhodnaSirkaBok(P);
                            // The candidate with the largest width times length wins; with >= a
                            // tie goes to the later, longer candidate.
                            if ((a > 0) & (a * i >= dta.sirka_bok_tam[j] * dta.delka_bok_tam[j]))
                            {
                                dta.sirka_bok_tam[j] = a;
                                dta.delka_bok_tam[j] = i;
                            }
                        }
                        i += +data.fragment_delka_bok;
                    } while (i < data.delka);
                }
                // Only boards that got a width are counted.
                if (dta.sirka_bok_tam[j] > 0) dta.pocet_desek_bok_tam++;
            }
        }

        /// <summary>
        /// Each layer yields two boards. Multiplying by 10^-4 equals 100 * 10^-6, so the result is
        /// a percentage of the log volume like the other yields.
        /// </summary>
        private void VytezBokTam()
        {
            dta.vytez_bok_tam = 0;
            for (int i = 0; i < dta.pocet_desek_bok_tam; i++)
            {
                dta.vytez_bok_tam = dta.vytez_bok_tam + 2 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i];
            }
            dta.vytez_bok_tam = dta.vytez_bok_tam * Math.Pow(10 , -4) / dta.objem_vyrezu;
        }

        /// <summary>
        /// Places side boards across the second cutting direction, beside the stack of center
        /// boards. Each layer gives one board under data.sirka_stred, kept in the _zpet arrays, and
        /// one under data.sirka_stred2, kept in the _zpet2 arrays.
        /// </summary>
        private void BokZpet()
        {
            double a;
            double i, j;
            double P;
            double C1, C2, Rp;

            j = data.cep;
            // C2 is the combined width of both center pieces, which caps the width available to
            // these boards.
            C2 = (SNadmirou(data.sirka_stred) + SNadmirou(data.sirka_stred2) + data.rezna_spara_tam);

            dta.pocet_desek_bok_zpet = 0;
            dta.pocet_desek_bok_zpet2 = 0;
            if (data.min_delka_bok > data.delka) return;

            // C1 starts as the height of the center stack: pocet_desek_stred boards with allowance
            // and one kerf fewer than boards. It needs pocet_desek_stred from Vypocet.
            C1 = dta.pocet_desek_stred * SNadmirou(data.tloustka_stred) + (dta.pocet_desek_stred - 1) * data.rezna_spara_zpet;

            for (int k = 0; k < data.max_pocet_bok_zpet; k++)
            {
                dta.sirka_bok_zpet[k] = 0;
                dta.delka_bok_zpet[k] = 0;
                dta.sirka_bok_zpet2[k] = 0;
                dta.delka_bok_zpet2[k] = 0;
                // Unlike BokTam, a non-positive thickness skips only this layer, and later layers
                // are still tried.
                if (data.tloustka_bok_zpet[k] > 0)
                {
                    dta.tloustka_bok_zpet[k] = data.tloustka_bok_zpet[k];
                    dta.tloustka_bok_zpet2[k] = data.tloustka_bok_zpet[k];
                    C1 = C1 + 2 * (SNadmirou(data.tloustka_bok_zpet[k]) + data.rezna_spara_zpet);
                    Rp = C1 - 2 * data.koef_obliny_bok * data.tloustka_bok_zpet[k];
                    if ((100 * Math.Pow(data.cep,2)) > Math.Pow(Rp,2))
                    {
                        // When the chord reaches C2, the full center width with allowance is used.
                        // Otherwise half the shortfall is taken off each side. Example: C2 200,
                        // chord 180, center width with allowance 103 gives min(103 - 10, 180) =
                        // 93.
                        P = Math.Min(C2, Math.Sqrt(100 * data.cep * data.cep - Rp * Rp));
                        if (P == C2)
                        {
                            a = SNadmirou(data.sirka_stred);
                        }
                        else
                        {
                            a = Math.Min(SNadmirou(data.sirka_stred) - 0.5 * (C2 - P), P);
                        }
                        if (VhodnaSirkaBok(a) > 0)
                        {
                            dta.delka_bok_zpet[k] = data.delka;
                            dta.sirka_bok_zpet[k] = VhodnaSirkaBok(a);
                        }
                        if (P == C2)
                        {
                            a = SNadmirou(data.sirka_stred2);
                        }
                        else
                        {
                            a = Math.Min(SNadmirou(data.sirka_stred2) - 0.5 * (C2 - P), P);
                        }
                        if (VhodnaSirkaBok(a) > 0)
                        {
                            dta.delka_bok_zpet2[k] = data.delka;
                            dta.sirka_bok_zpet2[k] = VhodnaSirkaBok(a);
                        }

                        // The same shorter-length search as in BokTam, run separately for each of
                        // the two boards of the layer, each keeping its own largest width times
                        // length.
                        if ((data.min_delka_bok >= 0) & (data.fragment_delka_bok > 0))
                        {
                            i = data.min_delka_bok;
                            do
                            {
                                j = data.cep + data.sbihavost * (data.delka - i);
                                if ((100 * Math.Pow(j,2)) > Math.Pow(Rp,2))
                                {
                                    P = Math.Min(C2, Math.Sqrt(100 * j * j - Rp * Rp));
                                    if (P == C2)
                                    {
                                        a = SNadmirou(data.sirka_stred);
                                    }
                                    else
                                    {
                                        a = Math.Min(SNadmirou(data.sirka_stred) - 0.5 * (C2 - P), P);
                                    }

                                    if ((VhodnaSirkaBok(a) > 0) & ((VhodnaSirkaBok(a) * i) >= (dta.sirka_bok_zpet[k] * dta.delka_bok_zpet[k])))
                                    {
                                        dta.delka_bok_zpet[k] = i;
                                        dta.sirka_bok_zpet[k] = VhodnaSirkaBok(a);
                                    }

                                    if (P == C2)
                                    {
                                        a = SNadmirou(data.sirka_stred2);
                                    }
                                    else
                                    {
                                        a = Math.Min(SNadmirou(data.sirka_stred2) - 0.5 * (C2 - P), P);
                                    }

                                    if ((VhodnaSirkaBok(a) > 0) & ((VhodnaSirkaBok(a) * i) >= (dta.sirka_bok_zpet2[k] * dta.delka_bok_zpet2[k])))
                                    {
                                        dta.delka_bok_zpet2[k] = i;
                                        dta.sirka_bok_zpet2[k] = VhodnaSirkaBok(a);
                                    }
                                }
                                i += data.fragment_delka_bok;
                            }
                            while (i < data.delka);
                        }
                    }
                }
                // The two series are counted separately, so either one can have fewer boards than
                // there are layers.
                if (dta.sirka_bok_zpet[k] > 0) dta.pocet_desek_bok_zpet++;
                if (dta.sirka_bok_zpet2[k] > 0) dta.pocet_desek_bok_zpet2++;
            }
        }

        /// <summary>
        /// Sums two boards per entry of both series and converts the volume to a percentage of the
        /// log volume.
        /// </summary>
        private void VytezBokZpet()
        {
            double V;
            V = 0;
            for (int i = 0; i < dta.pocet_desek_bok_zpet; i++)
            {
                V = V + 2 * dta.tloustka_bok_zpet[i] * dta.sirka_bok_zpet[i] * dta.delka_bok_zpet[i] * Math.Pow(10,-6);
            }
            for (int i = 0; i < dta.pocet_desek_bok_zpet2; i++)
            {
                V = V + 2 * dta.tloustka_bok_zpet2[i] * dta.sirka_bok_zpet2[i] * dta.delka_bok_zpet2[i] * Math.Pow(10,-6);
            }
            dta.vytez_bok_zpet = (100 * V) / dta.objem_vyrezu;
        }

        /// <summary>
        /// Estimates the sawdust of one full-length cut in the first direction at a distance from
        /// the center. Rp is the thick-end diameter scaled by 10, and a cut outside it yields
        /// nothing.
        /// </summary>
        private double PilinyTam(double distance)
        {
            double W, P;
            double Rp;
            double p;

            Rp = 10 * (dta.cep + data.sbihavost * dta.delka);
            if (Rp <= (distance + data.rezna_spara_tam)) return 0;

            P = Math.Sqrt(Rp * Rp - (distance + data.rezna_spara_tam) * (distance + data.rezna_spara_tam));
            if (data.sbihavost > 0)
            {
                // W is the length over which the cut lies inside the log. It is set to 0 when
                // there is no taper, because dividing by a zero taper is not possible.
                W = (Rp - (distance + data.rezna_spara_tam)) / (10 * data.sbihavost);
            }
            else W = 0;

            // The cut face is taken as two thirds of the W by P rectangle, the area of a parabolic
            // segment. When the cut also crosses the thin end, the part beyond the log's length,
            // with chord p there, is subtracted.
            if (distance + data.rezna_spara_tam >= 10 * dta.cep)
            {
                return 0.6666666666666666 * W * P * data.rezna_spara_tam * Math.Pow(10 ,-6);
            }
            else
            {
                p = Math.Sqrt((100 * Math.Pow(data.cep,2)) - Math.Pow(distance + data.rezna_spara_tam,2));
                return 0.6666666666666666 * data.rezna_spara_tam * (W * P - (W - dta.delka) * p) * Math.Pow(10 ,-6);
            }
        }

        /// <summary>
        /// Estimates the sawdust of one cut in the second direction at a distance, across a face of
        /// height vyska.
        /// </summary>
        private double PilinyZpet(double distance, double vyska)
        {
            double W;
            double Rp;
            double p;

            Rp = 10 * (dta.cep + data.sbihavost * dta.delka);
            if (Rp <= (distance + data.rezna_spara_zpet)) return 0;

            // When the diagonal of vyska and the offset fits inside 10 * data.cep, the cut passes
            // through wood over its full height and length, so its area is a plain rectangle.
            if (Math.Sqrt(Math.Pow(vyska , 2) + Math.Pow((distance + data.rezna_spara_zpet) , 2)) <= (10 * dta.cep) )
            {
                return vyska * dta.delka * data.rezna_spara_zpet * Math.Pow(10 , -6);
            }

            if (data.sbihavost > 0)
            {
                W = (Math.Sqrt(Math.Pow(distance + data.rezna_spara_zpet , 2) + Math.Pow(vyska , 2)) - (distance + data.rezna_spara_zpet)) / (10 * data.sbihavost);
            }
            else W = 0;

            // Otherwise the face is split into a parabolic part of length W and a rectangular part
            // over the rest of the length, shortened by p, which is derived from the taper.
            if (distance + data.rezna_spara_zpet <= 10 * data.cep)
            {
                if (data.sbihavost > 0)
                {
                    p = ((10 * dta.cep) - (distance + data.rezna_spara_zpet)) / (10 * data.sbihavost);
                }
                else p = 0;

                return (0.6666666666666666 * data.rezna_spara_zpet * (W * vyska - p * Math.Sqrt(Math.Pow(10 * dta.cep , 2) - Math.Pow(distance + data.rezna_spara_zpet , 2))) + (data.delka - W + p) * vyska * data.rezna_spara_zpet) * Math.Pow(10 , -6);
            }
            else
            {
                if (data.sbihavost > 0)
                {
                    p = (Math.Sqrt(Math.Pow(distance + data.rezna_spara_zpet , 2) + Math.Pow(vyska , 2)) - (10 * data.cep)) / (10 * data.sbihavost);
                }
                else
                {
                    p = 0;
                }
                return (0.6666666666666666 * W * vyska * data.rezna_spara_zpet + data.rezna_spara_zpet * vyska * (data.delka - p)) * Math.Pow(10 , -6);
            }
        }

        /// <summary>
        /// Adds up the kerf volume of every cut and stores it as a percentage. It reads the
        /// side-board counts and sizes, so it must run after BokTam and BokZpet.
        /// </summary>
        private void Piliny()
        {
            double V;
            double Distance;
            V = 0;
            Distance = SNadmirou(dta.sirka_stred) + SNadmirou(dta.sirka_stred2) + data.rezna_spara_tam;
            // Two first-direction cuts flank the center pieces.
            V += 2 * PilinyTam(Distance);

            double vyska = Distance;
            for (int i = 0; i < dta.pocet_desek_bok_tam; i++)
            {
                vyska += 2 * (SNadmirou(dta.tloustka_bok_tam[i]) + data.rezna_spara_tam);
                V += 2 * PilinyTam(vyska);
                // Two edging cuts per board, on two boards per layer, give the factor 4.
                V += 4 * SNadmirou(dta.tloustka_bok_tam[i]) * dta.delka_bok_tam[i] * data.rezna_spara_omitani * Math.Pow(10 , -6);
            }
            // The second-direction cuts through the center pieces: one fewer than the boards
            // between them, plus one on each outer side, gives pocet_desek_stred + 1.
            V += (dta.pocet_desek_stred + 1) * data.rezna_spara_zpet * data.delka * Distance * Math.Pow(10 , -6);

            vyska = dta.pocet_desek_stred * SNadmirou(dta.tloustka_stred) + (dta.pocet_desek_stred - 1) * data.rezna_spara_zpet;

            for (int i = 0; i < data.max_pocet_bok_zpet; i++)
            {
                if (dta.tloustka_bok_zpet[i] <= 0) continue;
                vyska += 2 * (SNadmirou(dta.tloustka_bok_zpet[i]) + data.rezna_spara_zpet);
                V += 2 * PilinyZpet(vyska, Distance);
                // Edging cuts are counted only for boards narrower than the center width Distance.
                if (dta.sirka_bok_zpet[i] < Distance) V += 4 * SNadmirou(dta.tloustka_bok_zpet[i]) * dta.delka_bok_zpet[i] * data.rezna_spara_omitani * Math.Pow(10 , -6);
            }
            dta.vytez_piliny = 100 * (V / dta.objem_vyrezu);
        }

        /// <summary>
        /// The allowance volume is the allowance-inclusive cross-section minus the nominal one,
        /// over the full length, for both center widths and every center board.
        /// </summary>
        private double NadmerkyStred()
        {
            double V;
            V = SNadmirou(dta.tloustka_stred) * SNadmirou(dta.sirka_stred) * dta.delka * Math.Pow(10 ,-6) - dta.tloustka_stred * dta.sirka_stred * dta.delka * Math.Pow(10 ,-6);
            V += SNadmirou(dta.tloustka_stred) * SNadmirou(dta.sirka_stred2) * dta.delka * Math.Pow(10 , -6) - dta.tloustka_stred * dta.sirka_stred2 * dta.delka * Math.Pow(10 , -6);
            return dta.pocet_desek_stred * V / dta.objem_vyrezu;
        }

        private double NadmerkyBokTam()
        {
            double V;
            V = 0;
            for (int i = 0; i < dta.pocet_desek_bok_tam; i++)
            {
                V += 2 * SNadmirou(dta.tloustka_bok_tam[i]) * SNadmirou(dta.sirka_bok_tam[i]) * dta.delka_bok_tam[i] * Math.Pow(10 , -6) - 2 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i] * Math.Pow(10 , -6);
            }
            return V / dta.objem_vyrezu;
        }

        private double NadmerkyBokZpet()
        {
            double V;
            V = 0;
            for (int i = 0; i < dta.pocet_desek_bok_zpet; i++)
            {
                V += 2 * SNadmirou(dta.tloustka_bok_zpet[i]) * SNadmirou(dta.sirka_bok_zpet[i]) * dta.delka_bok_zpet[i] * Math.Pow(10 , -6) - 2 * dta.tloustka_bok_zpet[i] * dta.sirka_bok_zpet[i] * dta.delka_bok_zpet[i] * Math.Pow(10 , -6);
            }
            for (int i = 0; i < dta.pocet_desek_bok_zpet2; i++)
            {
                V += 2 * SNadmirou(dta.tloustka_bok_zpet2[i]) * SNadmirou(dta.sirka_bok_zpet2[i]) * dta.delka_bok_zpet2[i] * Math.Pow(10 , -6) - 2 * dta.tloustka_bok_zpet2[i] * dta.sirka_bok_zpet2[i] * dta.delka_bok_zpet2[i] * Math.Pow(10 , -6);
            }
            return V / dta.objem_vyrezu;
        }

        /// <summary>
        /// Combines the allowance shares of center boards and both side series into one percentage.
        /// </summary>
        private void Nadmerky()
        {
            dta.vytez_nadmerky = 100 * (NadmerkyStred() + NadmerkyBokTam() + NadmerkyBokZpet());
        }

        /// <summary>
        /// The remainder after boards, sawdust and allowances. It needs vytez_celkem, vytez_piliny
        /// and vytez_nadmerky, so it must run last.
        /// </summary>
        private void Stepky()
        {
            dta.vytez_stepky = 100 - dta.vytez_celkem - dta.vytez_piliny - dta.vytez_nadmerky;
        }

        /// <summary>
        /// Returns -1 unless the combined center width lies between data.Q1 and data.Q2 times 10 *
        /// data.cep.
        /// </summary>
        private int PocetDesekStred()
        {
            if (((data.Q1 * 10 * data.cep) > (SNadmirou(data.sirka_stred) + SNadmirou(data.sirka_stred2) + data.rezna_spara_tam)) || ((data.Q2 * 10 * data.cep) < (SNadmirou(data.sirka_stred) + SNadmirou(data.sirka_stred2) + data.rezna_spara_tam))) return -1;

            // The chord of the circle for that width, plus the wane allowance, is the height
            // available for the stack of center boards.
            double P = Math.Sqrt((100 * data.cep * data.cep) - Math.Pow((SNadmirou(data.sirka_stred) + SNadmirou(data.sirka_stred2) + data.rezna_spara_tam) , 2)) + 2 * data.koef_obliny_stred * data.tloustka_stred;
            // Adding one kerf makes the height count whole board-plus-kerf units. Example: height
            // 223.6, kerf 4, thickness with allowance 50 gives 227.6 / 54 = 4.21, so 4 boards.
            P = (P + data.rezna_spara_zpet) / (SNadmirou(data.tloustka_stred) + data.rezna_spara_zpet);
            
            // The cast truncates, and the count is then lowered to data.max_pocet_stred if it is
            // larger.
            int a = (int)P;

            while (a > data.max_pocet_stred) a--;
            return a;
        }

        /// <summary>
        /// Nominal volume of all center boards across both widths, as a percentage of the log
        /// volume.
        /// </summary>
        private void VytezStred()
        {
            double V;
            V = 0;

            V = dta.pocet_desek_stred * dta.tloustka_stred * dta.sirka_stred * dta.delka * Math.Pow(10 , -6);
            V += dta.pocet_desek_stred * dta.tloustka_stred * dta.sirka_stred2 * dta.delka * Math.Pow(10 , -6);

            dta.vytez_stred = 100 * V / dta.objem_vyrezu;
        }

        /// <summary>
        /// Runs the whole computation and returns dta.
        /// </summary>
        public VystupniData Vypocet()
        {
            dta.cep = data.cep;
            dta.delka = data.delka;
            dta.drevina = data.drevina;
            dta.tloustka_stred = data.tloustka_stred;
            dta.sirka_stred = data.sirka_stred;
            dta.sirka_stred2 = data.sirka_stred2;

            dta.objem_vyrezu = PVBasic.ObjemVyrezu(dta.cep, dta.delka, VeltaLia.zpusob_vypoctu.vzorec);
            dta.pocet_desek_stred = PocetDesekStred();

            // When no center board fits, or the width test fails, the result carries only the
            // copied sizes, the log volume and this count, and no yields.
            if (dta.pocet_desek_stred <= 0) return dta;

            // BokZpet must follow the center count. The yields must come before Piliny, and Stepky
            // must come after vytez_celkem, Piliny and Nadmerky.
            BokTam();
            BokZpet();
            VytezStred();
            VytezBokTam();
            VytezBokZpet();
            dta.vytez_bok = dta.vytez_bok_tam + dta.vytez_bok_zpet;
            dta.vytez_celkem = dta.vytez_stred + dta.vytez_bok;
            Piliny();
            Nadmerky();
            Stepky();
            return dta;
        }
    }
}

/*
 * Computes a sawing result for one log of type druh_porezu.na_ostro and returns it in one
 * VystupniData. Vypocet copies the inputs, counts the boards of tloustka_stred that fit and stores
 * their widths in desky_stred_ostro. It then fits side-board pairs outside that stack and derives
 * board yields, sawdust (Piliny), allowance share (Nadmerky) and the remainder (Stepky). Each
 * stage reads values that earlier stages left in dta, so the call order in Vypocet must be kept.
 */
using System;
using System.Collections;

namespace VeltaLia
{
	public class PVOstro
	{
		private VstupniData data;
		/// <summary>
		/// Output record created once by the constructor, filled in stages by the private methods
		/// and returned by Vypocet.
		/// </summary>
		private VystupniData dta;

		public PVOstro(VstupniData Data)
		{
			data = Data;
			dta = new VystupniData();
			dta.porez = druh_porezu.na_ostro;
			dta.tloustka_bok_tam = new double[4];
			dta.sirka_bok_tam = new double[4];
			dta.delka_bok_tam = new double[4];
			// Gets one width per board pair of the central stack, outermost first, from
			// PocetDesekStred; the ArrayList holds boxed doubles, hence the (double) casts.
			dta.desky_stred_ostro = new ArrayList();
		}

		/// <summary>
		/// Dimension plus the allowance PVBasic.Nadmira gives for it and data.drevina; every fit
		/// test uses this enlarged size.
		/// </summary>
		double SNadmirou(double rozmer)
		{
			return rozmer + PVBasic.Nadmira(rozmer, data.drevina);
		}

		/// <summary>
		/// Extra volume from allowances on side boards as a fraction of objem_vyrezu: per pair,
		/// enlarged thickness × enlarged width minus nominal thickness × width, times length,
		/// doubled for both sides.
		/// </summary>
		double NadmerkyBokTam()
		{
			double x = 0;
			for (int i = 0; i < dta.pocet_desek_bok_tam; i++)
			{
				x += 2.0 * SNadmirou(dta.tloustka_bok_tam[i])
					* SNadmirou(dta.sirka_bok_tam[i]) * dta.delka_bok_tam[i] * Math.Pow(10, -6)
					- 2.0 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i] 
					* Math.Pow(10, -6);
			}
			return x / dta.objem_vyrezu;
		}

		/// <summary>
		/// Central boards get allowance on thickness only. half = ceil(num/2) is the entry count of
		/// desky_stred_ostro, so entry half-1 is the innermost: for num = 5 it is the single middle
		/// board, counted once; for num = 4 it is the inner pair, so it is doubled. Earlier entries
		/// are outer pairs, each counted twice.
		/// </summary>
		double NadmerkyStred()
		{
			int num = dta.pocet_desek_stred;
			int half = num / 2 + num % 2;
			double x = SNadmirou(dta.tloustka_stred) * (double) dta.desky_stred_ostro[half - 1]
				* dta.delka * Math.Pow(10, -6)
				- dta.tloustka_stred * (double) dta.desky_stred_ostro[half - 1] * dta.delka * Math.Pow(10, -6);
			if (num % 2 == 0) x += x;
			for (int i = 0; i < half - 1; i++)
			{
				x += 2.0 * SNadmirou(dta.tloustka_stred) * (double) dta.desky_stred_ostro[i] * dta.delka * Math.Pow(10, -6)
					- 2.0 * dta.tloustka_stred * (double) dta.desky_stred_ostro[i] 
					* dta.delka * Math.Pow(10, -6);

			}
			return x / dta.objem_vyrezu;
		}

		void Nadmerky()
		{
			dta.vytez_nadmerky = 100.0 * (NadmerkyStred() + NadmerkyBokTam());
		}

		/// <summary>
		/// Remainder after boards, sawdust and allowances, so it must run after vytez_celkem,
		/// vytez_piliny and vytez_nadmerky are set.
		/// </summary>
		void Stepky()
		{
			dta.vytez_stepky = 100.0 - dta.vytez_celkem - dta.vytez_piliny
				- dta.vytez_nadmerky;
		}

		/// <summary>
		/// Kerf volume of one cut at span s = distance + rezna_spara_tam, compared with the scaled
		/// large-end diameter D. l1 is the chord at that end and l2 the length over which the cut
		/// lies inside the log; the area is taken as 2/3 of l2 × l1. A span at or beyond D gives 0,
		/// and with sbihavost 0 l2 is 0.
		/// </summary>
		double PilinyTam(double distance)
		{
			double l1, l2;
			double D;
			D = 10.0 * (dta.cep + data.sbihavost * dta.delka);
			if (D <= distance + data.rezna_spara_tam) return 0.0;
			l1 = Math.Sqrt(D * D - (distance + data.rezna_spara_tam) * (distance + data.rezna_spara_tam));
			if (data.sbihavost > 0)
			{
				l2 = (D - (distance + data.rezna_spara_tam)) / (10.0 * data.sbihavost);
			}
			else
				l2 = 0.0;
			// Span beyond the small end: nothing to subtract; otherwise the part past the small
			// end, (l2 - delka) times the small-end chord x, is removed.
			if (distance + data.rezna_spara_tam >= 10.0 * dta.cep)
			{
				return (2.0 / 3.0) * l2 * l1 * data.rezna_spara_tam * Math.Pow(10.0, -6.0);
			}
			else
			{
				double x = Math.Sqrt(100.0 * Math.Pow(data.cep, 2.0)
					- Math.Pow(distance + data.rezna_spara_tam, 2.0));
				return (2.0 / 3.0) * data.rezna_spara_tam
					* (l2 * l1 - (l2 - dta.delka) * x) * Math.Pow(10.0, -6.0);
			}
		}

		/// <summary>
		/// Adds kerf volumes of the central stack and side boards; vyrez is the running full span
		/// handed to PilinyTam.
		/// </summary>
		void Piliny()
		{
			double offset;
			double vyrez;
			int num = dta.pocet_desek_stred;
			// Even count: one cut runs through the centre, and vyrez starts at minus one kerf so
			// that after one step it is 2t + kerf. Odd count: the middle board is flanked by two
			// cuts at span t.
			if (num % 2 == 0)
			{
				offset = PilinyTam(0);
				vyrez = -1 * data.rezna_spara_tam;
			}
			else
			{
				offset = 2.0 * PilinyTam(SNadmirou(dta.tloustka_stred));
				vyrez = SNadmirou(dta.tloustka_stred);
			}
			if (num > 1)
			{
				for (int i = (num % 2); i < (num + 1) / 2; i++)
				{
					vyrez += 2.0 * (SNadmirou(dta.tloustka_stred) + data.rezna_spara_tam);
					offset += 2.0 * PilinyTam(vyrez);
				}
			}
			int iby_bok = dta.pocet_desek_bok_tam;
			for (int i = 0; i < iby_bok; i++)
			{
				vyrez += 2.0 * SNadmirou(dta.tloustka_bok_tam[i] + data.rezna_spara_tam);
				offset += 2.0 * PilinyTam(vyrez);
				// Edging cuts: two per board, two boards per pair, over the board's chosen length.
				offset += 4.0 * SNadmirou(dta.tloustka_bok_tam[i]) * dta.delka_bok_tam[i]
					* data.rezna_spara_omitani * Math.Pow(10, -6);
			}
			dta.vytez_piliny = 100.0 * offset / dta.objem_vyrezu;
		}

		/// <summary>
		/// Largest width min_sirka_bok + k·fragment_sirka_bok whose enlarged size fits R; 0 if the
		/// minimum does not fit. If SNadmirou added 3, with R = 125, minimum 80 and step 20: 83,
		/// 103 and 123 fit, 143 does not, so 120 is returned.
		/// </summary>
		double VhodnaSirkaBok(double R)
		{
			double x = data.min_sirka_bok;
			if (SNadmirou(x) > R) return 0.0;
			if (data.fragment_sirka_bok <= 0) return x;
			while (SNadmirou(x + data.fragment_sirka_bok) <= R)
			{
				x += data.fragment_sirka_bok;
			}
			return x;
		}

		/// <summary>
		/// Fits one pair per slot, outward from the central stack; the first non-positive input
		/// thickness ends the scan. Full length is tried first, then shorter lengths that use the
		/// larger diameter further along, kept when width × length is not smaller.
		/// </summary>
		void BokTam()
		{
			dta.pocet_desek_bok_tam = 0;
			if (data.min_delka_bok > data.delka) return;
			double d, R, width;
			double offset = dta.pocet_desek_stred * SNadmirou(dta.tloustka_stred)
				+ (dta.pocet_desek_stred - 1) * data.rezna_spara_tam;
			double distance, length;
			for (int i = 0; i < data.max_pocet_bok_tam; i++)
			{
				dta.delka_bok_tam[i] = 0;
				dta.sirka_bok_tam[i] = 0;
				dta.tloustka_bok_tam[i] = 0;
				if (data.tloustka_bok_tam[i] <= 0) return;
				dta.tloustka_bok_tam[i] = data.tloustka_bok_tam[i];
				offset += 2.0 * (SNadmirou(data.tloustka_bok_tam[i]) + data.rezna_spara_tam);
				distance = offset - 2.0 * data.koef_obliny_bok * data.tloustka_bok_tam[i];
				if (100.0 * Math.Pow(data.cep, 2.0) - Math.Pow(distance, 2.0) > 0.0)
				{
					R = Math.Sqrt(100.0 * Math.Pow(data.cep, 2.0) - Math.Pow(distance, 2.0));
					width = VhodnaSirkaBok(R);
					if (width > 0)
					{
						dta.delka_bok_tam[i] = data.delka;
						dta.sirka_bok_tam[i] = width;
					}
				}
				if (data.min_delka_bok < data.delka && data.fragment_delka_bok > 0)
				{
					length = data.min_delka_bok;
					do
					{
						d = data.cep + data.sbihavost * (data.delka - length);
						if (100.0 * Math.Pow(d, 2.0) - Math.Pow(distance, 2) > 0.0)
						{
							R = Math.Sqrt(100.0 * Math.Pow(d, 2.0) - Math.Pow(distance, 2.0));
							width = VhodnaSirkaBok(R);
							if (width > 0 & width * length >=
								dta.sirka_bok_tam[i] * dta.delka_bok_tam[i])
							{
								dta.sirka_bok_tam[i] = width;
								dta.delka_bok_tam[i] = length;
							}
						}
						length += data.fragment_delka_bok;
					} while (length < data.delka);
				}
				// A slot that got no width still keeps its thickness and widens offset for the
				// next one.
				if (dta.sirka_bok_tam[i] > 0) dta.pocet_desek_bok_tam++;
			}
		}

		void VytezBokTam()
		{
			dta.vytez_bok_tam = 0;
			for (int i = 0; i < dta.pocet_desek_bok_tam; i++)
			{
				dta.vytez_bok_tam += 2.0 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i];
			}
			// 10^-4 equals 100 × 10^-6, so the result is already a percentage.
			dta.vytez_bok_tam = dta.vytez_bok_tam * Math.Pow(10.0, -4.0) / dta.objem_vyrezu;
		}

		/// <summary>
		/// Nearest multiple of 10; Math.Round rounds halves to even, so 125 gives 120 and 135 gives
		/// 140.
		/// </summary>
		double Okrouhle(double x)
		{
			double y = Math.Round(x / 10.0);
			return 10.0 * y;
		}

		/// <summary>
		/// Returns the central board count (0 if max_pocet_stred allows none, -1 if none fit) and
		/// fills desky_stred_ostro. With R = 200, kerf 4 and enlarged thickness 36, (200 + 4) / 40
		/// = 5.1 gives 5 boards. The count is then capped, and rozriznout_dren makes an odd count
		/// even.
		/// </summary>
		int PocetDesekStred()
		{
			if (data.max_pocet_stred <= 0) return 0;
			if (SNadmirou(data.min_sirka_stred) >= 10.0 * data.cep) return -1;
			double R, R1, r;
			R = Math.Sqrt(100.0 * Math.Pow(data.cep, 2.0)
				- Math.Pow(SNadmirou(data.min_sirka_stred), 2.0));
			int desky = (int) ((R + data.rezna_spara_tam) / (SNadmirou(data.tloustka_stred)
				+ data.rezna_spara_tam));
			while (desky > data.max_pocet_stred)
			{
				desky--;
			}
			if (desky <= 0) return -1;
			if (desky % 2 == 1 && data.rozriznout_dren) desky--;
			if (desky <= 0) return -1;
			R = desky * SNadmirou(data.tloustka_stred)
				+ (desky - 1) * data.rezna_spara_tam;
			int num = desky;
			double Srednq_Vistochnost_DELxPOLOVINA = (data.cep + data.sbihavost * data.delka / 2.0);
			while (num > 0)
			{
				// Chord at the stack's outer face. For thickness 40 and more, the width is the
				// rounded mean of the chords at the pair's outer and inner faces. After each pair,
				// R shrinks by two boards and two kerfs.
				R1 = Math.Sqrt(100.0 * Srednq_Vistochnost_DELxPOLOVINA * Srednq_Vistochnost_DELxPOLOVINA
					- R * R);
				if (num > 1)
				{
					r = R1;
					if (data.tloustka_stred >= 40.0)
					{
						r = Math.Sqrt(100.0 * Srednq_Vistochnost_DELxPOLOVINA * Srednq_Vistochnost_DELxPOLOVINA
							- (R-2.0*SNadmirou(data.tloustka_stred))*(R-2.0*SNadmirou(data.tloustka_stred)));
					}
					double r1 = Okrouhle((R1 + r) / 2.0);
					dta.desky_stred_ostro.Add(r1);
					R -= 2.0 * (SNadmirou(data.tloustka_stred) + data.rezna_spara_tam);
					num -= 2;
				}
				else
				{
					double r1 = Okrouhle(R1);
					dta.desky_stred_ostro.Add(r1);
					num = 0;
				}
			}
			return desky;
		}

		/// <summary>
		/// The n2 pairs count twice; with an odd count the middle board is entry n2 + n4 - 1 = n2.
		/// </summary>
		void VytezStred()
		{
			double V= 0;
			double tl = dta.tloustka_stred;
			int nDesky = dta.pocet_desek_stred;
			int n2 = nDesky / 2; int n4 = nDesky % 2;
			for (int i = 0; i < n2; i++)
			{
				V += 2.0 * tl
					* (double) dta.desky_stred_ostro[i] * dta.delka *
					Math.Pow(10, -6);
			}
			if (n4 > 0)
				V += tl * (double) dta.desky_stred_ostro[n2 + n4 - 1] * dta.delka *
					Math.Pow(10, -6);
			dta.vytez_stred = 100.0 * V / dta.objem_vyrezu;
		}

		/// <summary>
		/// A count of 0 or -1 returns early, with only inputs, volume and count stored.
		/// </summary>
		public VystupniData Vypocet()
		{
			dta.cep = data.cep;
			dta.delka = data.delka;
			dta.drevina = data.drevina;
			dta.tloustka_stred = data.tloustka_stred;
			dta.sirka_stred = data.sirka_stred;
			dta.objem_vyrezu = PVBasic.ObjemVyrezu(dta.cep, dta.delka,
				zpusob_vypoctu.vzorec);
			dta.pocet_desek_stred = PocetDesekStred();
			if (dta.pocet_desek_stred <= 0)
				return dta;

			BokTam();
			VytezStred();
			VytezBokTam();
			dta.vytez_bok = dta.vytez_bok_tam;
			dta.vytez_celkem = dta.vytez_stred + dta.vytez_bok;
			Piliny();
			Nadmerky();
			Stepky();
			return dta;
		}
	}
}

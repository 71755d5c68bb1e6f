/*
 * Computes a two-pass sawing result for one log of type druh_porezu.prizma. The first pass cuts
 * out a central block of width sirka_stred, with side-board pairs outside it (BokTam). The second
 * pass cuts that block into pocet_desek_stred boards of tloustka_stred, with further side pairs
 * (BokZpet) whose widths are capped at the block width. Vypocet copies the inputs into dta and
 * counts the boards. It then fits both sets of side boards and derives yields, sawdust, allowance
 * share and remainder in that order, each step reading what earlier steps stored in dta.
 */
using System;

namespace VeltaLia
{
	public class PVPrizma
	{
		private VstupniData data;
		private VystupniData dta;

		/// <summary>
		/// Dimension plus the allowance PVBasic.Nadmira gives for it and data.drevina.
		/// </summary>
		double SNadmirou(double rozmer)
		{
			return rozmer + PVBasic.Nadmira(rozmer, data.drevina);
		}

		/// <summary>
		/// Returns -1 when the enlarged block width lies outside Q1 to Q2 times the scaled
		/// diameter, and 0 when max_pocet_stred allows none. h is the block height at that width
		/// plus 2·koef_obliny_stred·thickness. n boards with n-1 kerfs fit when n(t + kerf) - kerf
		/// ≤ h, giving floor((h + kerf)/(t + kerf)): for h = 196, kerf 4 and enlarged t 36, 200/40
		/// gives 5. The result is then capped at max_pocet_stred.
		/// </summary>
		int PocetDesekStred()
		{
			if (data.max_pocet_stred <= 0) return 0;
			if (data.Q1 * 10.0 * data.cep > SNadmirou(data.sirka_stred) ||
				data.Q2 * 10.0 * data.cep < SNadmirou(data.sirka_stred))
			{
				return -1;
			}
			double h;
			h = Math.Sqrt(100.0 * Math.Pow(data.cep, 2.0) - Math.Pow(SNadmirou(data.sirka_stred), 2.0))
				+ 2.0 * data.koef_obliny_stred * data.tloustka_stred;
			h = (h + data.rezna_spara_zpet) / (SNadmirou(data.tloustka_stred) + data.rezna_spara_zpet);
			int x = (int) h;
			if (x > data.max_pocet_stred) x = data.max_pocet_stred;
			return x;
		}

		/// <summary>
		/// Largest width on the min_sirka_bok + k·fragment_sirka_bok grid whose enlarged size fits
		/// R. Returns 0 if the minimum does not fit, and the minimum itself if the step is not
		/// positive.
		/// </summary>
		double VhodnaSirkaBok(double R)
		{
			double x = data.min_sirka_bok;
			if (SNadmirou(x) > R) return 0;
			if (data.fragment_sirka_bok <= 0) return x;
			while (SNadmirou(x + data.fragment_sirka_bok) <= R)
			{
				x += data.fragment_sirka_bok;
			}
			return x;
		}

		/// <summary>
		/// Fits one pair per slot outward from the block. offset starts at the enlarged block width
		/// and grows by two enlarged thicknesses plus kerfs, and distance subtracts
		/// 2·koef_obliny_bok·thickness. Full length is tried first, then shorter lengths; the
		/// largest width × length is kept. A non-positive thickness ends the scan.
		/// </summary>
		void BokTam()
		{
			dta.pocet_desek_bok_tam = 0;
			if (data.min_delka_bok > data.delka) return;
			double d, R, width;
			double offset = SNadmirou(data.sirka_stred);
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
						// Diameter at the inner end of a board of this length lying against the
						// large end, so shorter boards may be wider.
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
				if (dta.sirka_bok_tam[i] > 0) 
					dta.pocet_desek_bok_tam++;
			}
		}

		/// <summary>
		/// Second-pass side boards: distance starts at the height of the central stack with
		/// rezna_spara_zpet kerfs, and every chord is capped at max_width. Unlike BokTam, the
		/// length loop also tries length equal to delka.
		/// </summary>
		void BokZpet()
		{
			dta.pocet_desek_bok_zpet = 0;
			if (data.min_delka_bok > data.delka) return;
			double d, R, width;
			double max_width = SNadmirou(data.sirka_stred);
			double distance, length, reach;
			distance = dta.pocet_desek_stred * SNadmirou(data.tloustka_stred)
				+ (dta.pocet_desek_stred - 1) * data.rezna_spara_zpet;
			for (int i = 0; i < data.max_pocet_bok_zpet; i++)
			{
				dta.delka_bok_zpet[i] = 0;
				dta.sirka_bok_zpet[i] = 0;
				dta.tloustka_bok_zpet[i] = 0;
				if (data.tloustka_bok_zpet[i] <= 0) return;
				dta.tloustka_bok_zpet[i] = data.tloustka_bok_zpet[i];
				distance += 2.0 * (SNadmirou(data.tloustka_bok_zpet[i]) + data.rezna_spara_zpet);
				reach = distance - 2.0 * data.koef_obliny_bok * data.tloustka_bok_zpet[i];
				if (100.0 * Math.Pow(data.cep, 2.0) - Math.Pow(reach, 2.0) > 0.0)
				{
					R = Math.Sqrt(100.0 * Math.Pow(data.cep, 2.0) - Math.Pow(reach, 2.0));
					R = Math.Min(R, max_width);
					width = VhodnaSirkaBok(R);
					if (width > 0)
					{
						dta.delka_bok_zpet[i] = data.delka;
						dta.sirka_bok_zpet[i] = width;
					}
				}
				if (data.min_delka_bok < data.delka && data.fragment_delka_bok > 0)
				{
					length = data.min_delka_bok;
					do
					{
						d = data.cep + data.sbihavost * (data.delka - length);
						if (100.0 * Math.Pow(d, 2.0) - Math.Pow(reach, 2.0) > 0.0)
						{
							R = Math.Sqrt(100.0 * Math.Pow(d, 2.0) - Math.Pow(reach, 2.0));
							R = Math.Min(R, max_width);
							width = VhodnaSirkaBok(R);
							if (width > 0 && width * length >=
								dta.sirka_bok_zpet[i] * dta.delka_bok_zpet[i])
							{
								dta.sirka_bok_zpet[i] = width;
								dta.delka_bok_zpet[i] = length;
							}
						}
						length += data.fragment_delka_bok;
					} while (length <= data.delka);
				}
				if (dta.sirka_bok_zpet[i] > 0) 
					dta.pocet_desek_bok_zpet++;
			}
		}

		/// <summary>
		/// All central boards share the block width, so yield is count × t × w × length; 10^-4 =
		/// 100 × 10^-6 gives a percentage directly.
		/// </summary>
		void VytezStred()
		{
			dta.vytez_stred = dta.pocet_desek_stred * dta.tloustka_stred * dta.sirka_stred
				* dta.delka * Math.Pow(10, -4) / dta.objem_vyrezu;
		}

		void VytezBokTam()
		{
			dta.vytez_bok_tam = 0;
			for (int i = 0; i < dta.pocet_desek_bok_tam; i++)
			{
				dta.vytez_bok_tam += 2.0 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i];
			}
			dta.vytez_bok_tam = dta.vytez_bok_tam * Math.Pow(10.0, -4.0) / dta.objem_vyrezu;
		}

		void VytezBokZpet()
		{
			dta.vytez_bok_zpet = 0;
			for (int i = 0; i < dta.pocet_desek_bok_zpet; i++)
			{
				dta.vytez_bok_zpet += 2.0 * dta.tloustka_bok_zpet[i] * dta.sirka_bok_zpet[i] * dta.delka_bok_zpet[i];
			}
			dta.vytez_bok_zpet = dta.vytez_bok_zpet * Math.Pow(10.0, -4.0) / dta.objem_vyrezu;
		}

		/// <summary>
		/// Kerf volume of one first-pass cut at span distance + rezna_spara_tam, taken as 2/3 of l2
		/// × l1 minus the part past the small end when the cut reaches it. Returns 0 when the span
		/// reaches the large-end diameter D.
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
			if (distance + data.rezna_spara_tam >= 10.0 * dta.cep)
			{
				return (2.0 / 3.0) * l2 * l1 * data.rezna_spara_tam * Math.Pow(10.0, -6.0);
			}
			else
			{
				double x = Math.Sqrt(100.0 * Math.Pow(data.cep, 2.0)
					- Math.Pow(distance + data.rezna_spara_tam, 2.0));
				return (2.0 / 3.0) * data.rezna_spara_tam * (l2 * l1 - (l2 - dta.delka) * x) * Math.Pow(10.0, -6.0);
			}
		}

		/// <summary>
		/// Kerf volume of one second-pass cut of height vyska at span s = distance +
		/// rezna_spara_zpet. If the corner point (s, vyska) lies inside the small-end diameter, the
		/// cut is a full rectangle vyska × delka. Otherwise l1 is the length over which the
		/// diameter, rising 10·sbihavost per unit, grows from s to sqrt(s² + vyska²). The result
		/// combines a 2/3 term over l1 with full-height rectangle terms over the remaining length.
		/// </summary>
		double PilinyZpet(double distance, double vyska)
		{
			double l1, l2;
			double D;
			D = 10.0 * (dta.cep + data.sbihavost * dta.delka);
			if (D <= distance + data.rezna_spara_zpet) return 0.0;
			if (Math.Sqrt(Math.Pow(vyska, 2.0) + Math.Pow(distance + data.rezna_spara_zpet, 2.0)) <= 10 * dta.cep) 
				return vyska * dta.delka * data.rezna_spara_zpet * Math.Pow(10.0, -6.0);
			if (data.sbihavost > 0)
			{
				l1 = (Math.Sqrt(Math.Pow(distance + data.rezna_spara_zpet, 2.0) + Math.Pow(vyska, 2.0)) 
					- (distance + data.rezna_spara_zpet)) / (10.0 * data.sbihavost);
			}
			else
				l1 = 0.0;
			if(distance+data.rezna_spara_zpet <= 10*data.cep)
			{
				if (data.sbihavost > 0)
				{
					l2 = (10.0 * dta.cep - (distance + data.rezna_spara_zpet)) / (10.0 * data.sbihavost);
				}
				else
					l2 = 0.0;
				return ((2.0 / 3.0) * data.rezna_spara_zpet * (l1 * vyska 
					- l2 * Math.Sqrt(Math.Pow(10.0 * dta.cep, 2.0) - Math.Pow(distance + data.rezna_spara_zpet, 2.0)))
					+ (data.delka - l1 + l2) * vyska * data.rezna_spara_zpet) * Math.Pow(10.0, -6.0);
			}
			else
			{
				if (data.sbihavost > 0)
				{
					l2 = (Math.Sqrt(Math.Pow(distance + data.rezna_spara_zpet, 2.0) + Math.Pow(vyska, 2.0)) 
						- 10.0*data.cep) / (10.0 * data.sbihavost);
				}
				else
					l2 = 0.0;

				return ((2.0 / 3.0) * l1 * vyska * data.rezna_spara_zpet
					+ data.rezna_spara_zpet * vyska * (data.delka - l2)) * Math.Pow(10.0, -6.0);
			}
		}

		/// <summary>
		/// Adds kerf volume in pass order: the two cuts bounding the block, the first-pass side
		/// boards with edging, cross cuts through the block, then second-pass side boards. Both
		/// side loops stop at the first non-positive thickness rather than using the board counts.
		/// </summary>
		void Piliny()
		{
			double offset = SNadmirou(dta.sirka_stred);
			double vyrez = 0.0;
			vyrez += 2.0 * PilinyTam(offset);
			double distance = offset;
			for (int i = 0; i < data.max_pocet_bok_tam; i++)
			{
				if (dta.tloustka_bok_tam[i] <= 0) break;
				distance += 2.0 * (SNadmirou(dta.tloustka_bok_tam[i]) + data.rezna_spara_tam);
				vyrez += 2.0 * PilinyTam(distance);
				vyrez += 4.0 * SNadmirou(dta.tloustka_bok_tam[i]) * dta.delka_bok_tam[i]
					* data.rezna_spara_omitani * Math.Pow(10, -6);
			}

			// pocet_desek_stred + 1 cross cuts, each a full rectangle of block width × delka ×
			// rezna_spara_zpet.
			vyrez += (dta.pocet_desek_stred + 1) * data.rezna_spara_zpet 
				* data.delka * offset * Math.Pow(10.0, -6.0);
			distance = dta.pocet_desek_stred * SNadmirou(dta.tloustka_stred)
				+ (dta.pocet_desek_stred - 1) * data.rezna_spara_zpet;
			for (int i = 0; i < data.max_pocet_bok_zpet; i++)
			{
				if (dta.tloustka_bok_zpet[i] <= 0) break;
				distance += 2.0 * (SNadmirou(dta.tloustka_bok_zpet[i]) + data.rezna_spara_zpet);
				vyrez += 2.0 * PilinyZpet(distance, offset);
				// Edging is added only for a second-pass board narrower than the block width.
				if (dta.sirka_bok_zpet[i] < offset)
					vyrez += 4.0 * SNadmirou(dta.tloustka_bok_zpet[i])
						* dta.delka_bok_zpet[i] * data.rezna_spara_omitani
						* Math.Pow(10.0, -6.0);
			}
			dta.vytez_piliny = 100.0 * (vyrez / dta.objem_vyrezu);
		}

		/// <summary>
		/// Central boards carry allowance on both thickness and width; one board's extra volume
		/// times the count.
		/// </summary>
		double NadmerkyStred()
		{
			double V1 = SNadmirou(dta.tloustka_stred) * SNadmirou(dta.sirka_stred) * dta.delka * Math.Pow(10, -6)
				- dta.tloustka_stred * dta.sirka_stred * dta.delka * Math.Pow(10, -6);
			return dta.pocet_desek_stred * V1 / dta.objem_vyrezu;
		}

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
		/// Per pair: enlarged cross-section minus nominal, times length, for both sides.
		/// </summary>
		double NadmerkyBokZpet()
		{
			double x = 0;
			for (int i = 0; i < dta.pocet_desek_bok_zpet; i++)
			{
				x += 2.0 * SNadmirou(dta.tloustka_bok_zpet[i])
					* SNadmirou(dta.sirka_bok_zpet[i]) * dta.delka_bok_zpet[i] * Math.Pow(10, -6)
					- 2.0 * dta.tloustka_bok_zpet[i] * dta.sirka_bok_zpet[i] * dta.delka_bok_zpet[i] 
					* Math.Pow(10, -6);
			}
			return x / dta.objem_vyrezu;
		}

		void Nadmerky()
		{
			dta.vytez_nadmerky = 100.0 *
				(NadmerkyStred() + NadmerkyBokTam() + NadmerkyBokZpet());
		}

		/// <summary>
		/// Remainder percentage, valid only after Piliny and Nadmerky have set their shares.
		/// </summary>
		void Stepky()
		{
			dta.vytez_stepky = 100.0 - dta.vytez_celkem - dta.vytez_piliny
				- dta.vytez_nadmerky;
		}

		/// <summary>
		/// Each side array has four slots, one per board pair written by BokTam or BokZpet.
		/// </summary>
		public PVPrizma(VstupniData Data)
		{
			data = Data;
			dta = new VystupniData();
			dta.porez = druh_porezu.prizma;
			dta.tloustka_bok_tam = new double[4];
			dta.sirka_bok_tam = new double[4];
			dta.delka_bok_tam = new double[4];
			dta.tloustka_bok_zpet = new double[4];
			dta.sirka_bok_zpet = new double[4];
			dta.delka_bok_zpet = new double[4];
		}

		public VystupniData Vypocet()
		{
			dta.cep = data.cep;
			dta.delka = data.delka;
			dta.drevina = data.drevina;
			dta.tloustka_stred = data.tloustka_stred;
			dta.sirka_stred = data.sirka_stred;
			dta.objem_vyrezu = PVBasic.ObjemVyrezu(dta.cep, dta.delka, zpusob_vypoctu.vzorec);
			// A count of 0 or -1 returns before any yield is computed.
			dta.pocet_desek_stred = PocetDesekStred();
			if (dta.pocet_desek_stred <= 0)
				return dta;

			BokTam();
			// BokZpet needs pocet_desek_stred, Piliny reads both side arrays, and Stepky needs
			// vytez_celkem, sawdust and allowances.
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

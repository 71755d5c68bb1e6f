/*
 * Computes how logs of a given length and taper, described by one or more top diameters with
 * percentage weights, divide into centre boards, side boards, sawdust, oversize allowance and
 * chips, each as a share of log volume. The constructors copy project and variant parameters into
 * private fields. Vypocet then runs the calculation in a fixed order: centre boards, side boards,
 * sawdust, and finally chips as the remainder. Each helper reads the shared fields and the
 * vystup_ostro being filled, so a later step depends on lists that an earlier step has already
 * stored. The result also converts a given raw or lumber volume into the other.
 */
using System;

using System.Collections;

namespace VeltaLia
{
	public class Ostrota2005
	{
		// vstupni data
		ArrayList cep;
		/// <summary>
		/// Weight of each diameter in cep, used to average per-diameter yields. The two lists are
		/// kept index-aligned.
		/// </summary>
		ArrayList procentocep;
		double objem;
		vyber vyber_objemu;

		/// <summary>
		/// Oversize table: ascending thresholds in mira paired with allowances in nadmira, read by
		/// SNadmirou.
		/// </summary>
		nadmerky Nadmerky;
		/// <summary>
		/// Standard side-board widths, searched in list order by VhodnaSirkaBok.
		/// </summary>
		sirkyB SirkyBok;

		double delka;
		/// <summary>
		/// Taper: how much the diameter grows per unit of length, measured from the cep end.
		/// </summary>
		double sbihavost;
		double tloustka_stred;
		double min_sirka_stred;
		/// <summary>
		/// When true, the kerf comes from the sparyT table via RenderRST; otherwise the constant
		/// rezna_spara_tam is used.
		/// </summary>
		bool bTabRST;
		double rezna_spara_tam;
		double rezna_spara_omitani;
		tab_spary sparyT;

		double koef_obliny_bok;
		int max_pocet_stred;
		int max_pocet_bok_tam;
		double min_delka_bok;
		double fragment_delka_bok;
		/// <summary>
		/// Four side-board thicknesses, ordered from the centre outward. A zero ends the sequence
		/// early. Vypocet overwrites this array with the optimiser's choice unless the user table
		/// is selected.
		/// </summary>
		double[] tloustka_bok_tam;
		bool rozriznout_dren;

		/// <summary>
		/// Candidate side thicknesses, sorted in descending order by constructor_tloustkybok.
		/// </summary>
		tab_tloustky TlBComp;
		bool bTabTlBTamUser;


		/// <summary>
		/// Collects one message line for each missing or out-of-range input and returns true only
		/// when no message was added. The caller shows errmsg.
		/// </summary>
		public bool KomplexnostDatOK(out string errmsg)
		{
			errmsg = "";

			if (cep.Count <= 0) errmsg += "- čepové průměry výřezů\n";
			if (delka <= 0) errmsg += "- délka výřezu\n";
			if (sbihavost < 0) errmsg += "- sbíhavost výřezů\n";

			if (tloustka_stred <= 0) errmsg += "- tloušťka středového řeziva\n";
			if (min_sirka_stred <= 0) errmsg += "- nejmenší šířka středového řeziva\n";
			if (bTabRST && sparyT.rozmer.Count <= 0)
				errmsg += "- tabulka tlouštěk řezných spár při pořezu TAM\n";
			if (!bTabRST && rezna_spara_tam < 0)
				errmsg += "- tloušťka řezné spáry při pořezu TAM\n";
			if (rezna_spara_omitani < 0)
				errmsg += "- tloušťka řezné spáry při omítání\n";
			if (max_pocet_stred <= 0)
				errmsg += "- maximální počet středových desek\n";

			if (max_pocet_bok_tam < 0) errmsg += "- maximální počet desek boku při pořezu TAM\n";
			if (min_delka_bok <= 0) errmsg += "- minimální přípustná délka boku\n";
			if (fragment_delka_bok <= 0) errmsg += "- interval změny délky boku při krácení\n";

			return errmsg.Length == 0;
		}

		/// <summary>
		/// Runs the same checks as KomplexnostDatOK, except those for diameters, length, centre
		/// thickness and centre width.
		/// </summary>
		public bool KomplexnostDatSimplexuOK(out string errmsg)
		{
			errmsg = "";

			if (sbihavost < 0) errmsg += "- sbíhavost výřezů\n";

			if (bTabRST && sparyT.rozmer.Count <= 0)
				errmsg += "- tabulka tlouštěk řezných spár při pořezu TAM\n";
			if (!bTabRST && rezna_spara_tam < 0)
				errmsg += "- tloušťka řezné spáry při pořezu TAM\n";
			if (rezna_spara_omitani < 0)
				errmsg += "- tloušťka řezné spáry při omítání\n";
			if (max_pocet_stred <= 0)
				errmsg += "- maximální počet středových desek\n";

			if (max_pocet_bok_tam < 0) errmsg += "- maximální počet desek boku při pořezu TAM\n";
			if (min_delka_bok <= 0) errmsg += "- minimální přípustná délka boku\n";
			if (fragment_delka_bok <= 0) errmsg += "- interval změny délky boku při krácení\n";

			return errmsg.Length == 0;
		}


		public double Tloustka
		{
			get { return tloustka_stred; }
			set { tloustka_stred = value; }
		}
		public double Sirka
		{
			get { return min_sirka_stred; }
			set { min_sirka_stred = value; }
		}
		public double Delka
		{
			get { return delka; }
			set { delka = value; }
		}
		public bool RozriznoutDren
		{
			get { return rozriznout_dren; }
			set { rozriznout_dren = value; }
		}


		/// <summary>
		/// Adds the allowance of the last threshold that S reaches, so the table's mira values must
		/// be ascending. Example: mira [0, 50] with nadmira [1, 2]. For S = 40, the first entry
		/// applies, 40 &lt; 50 stops the loop, and the result is 41. A value below the first
		/// threshold, or an empty table, gets no allowance.
		/// </summary>
		double SNadmirou(double S)
		{
			int i;
			double nadmira = 0;

			for (i = 0; i < Nadmerky.mira.Count; i++)
			{
				if (S >= (double)Nadmerky.mira[i])
				{
					nadmira = (double)Nadmerky.nadmira[i];
				}
				else
				{
					return S + nadmira;
				}
			}
			return S + nadmira;
		}


		/// <summary>
		/// Returns the widest standard width whose oversized value still fits in R. The list is
		/// scanned in order and stops at the first width that is too wide, so it must be ascending.
		/// Returns 0 if even the first width does not fit.
		/// </summary>
		double VhodnaSirkaBok(double R)
		{
			int i;
			double vhodnaSirka = 0;

			for (i = 0; i < SirkyBok.sirka.Count; i++)
			{
				if (SNadmirou((double)SirkyBok.sirka[i]) > R)
				{
					return vhodnaSirka;
				}
				else
				{
					vhodnaSirka = (double)SirkyBok.sirka[i];
				}
			}
			return vhodnaSirka;
		}



		/// <summary>
		/// Rounds to the nearest multiple of 10. Math.Round rounds a midpoint to even, so 245 gives
		/// 240 but 255 gives 260.
		/// </summary>
		double Okrouhle(double x)
		{
			double y;
			y = Math.Round(x / 10);
			return 10 * y;
		}


		/// <summary>
		/// Returns the kerf of the first table row whose rozmer is at least cep, so rozmer must be
		/// ascending. If no row matches, or the table is empty, the kerf is 4.
		/// </summary>
		double RenderRST(double cep)
		{
			int i;
			double s = 4;

			for (i = 0; i < sparyT.rozmer.Count; i++)
			{
				if (cep <= (double)sparyT.rozmer[i])
				{
					s = (double)sparyT.spara[i];
					return s;
				}
			}
			return s;
		}


		/// <summary>
		/// Returns the number of centre boards and appends their rounded widths to v: first one
		/// entry per symmetric pair from the outside in, then the single middle board when the
		/// count is odd. Returns 0 when max_pocet_stred ≤ 0 and −1 when no board fits.
		/// </summary>
		int PocetDesekStred(int max_pocet_stred, double cep, ArrayList v)
		{
			double a, c, d, i;
			int m;

			double R;
			double K;

			int N;

			// The kerf is always taken for the last diameter in the list, even when a different
			// cep is being sawn. The other helpers do the same.
			int j = this.cep.Count - 1;
			if (bTabRST) a = RenderRST((double)this.cep[j]); else a = rezna_spara_tam;
			
			if (max_pocet_stred <= 0)
			{
				return 0;
			}

			// Diameters are scaled by 10 to match board sizes. If the oversized minimum width does
			// not fit across the log, no centre board can be cut.
			if (SNadmirou(this.min_sirka_stred) >= 10 * cep)
			{
				return -1;
			}

			// R is the height of the tallest rectangle of that width inside a circle of diameter
			// 10·cep. Example: cep 30 and width 100 give √(90000 − 10000) ≈ 282.8.
			R = Math.Sqrt(100 * Math.Pow(cep, 2) - Math.Pow(SNadmirou(this.min_sirka_stred), 2));
			// N boards need N − 1 kerfs, hence the +a in the numerator. Example: with R 282.8,
			// thickness 25 and a 4, (282.8 + 4) / 29 = 9.89, which truncates to 9 boards.
			N = (int)((R + a) / (SNadmirou(this.tloustka_stred) + a));

			while (N > max_pocet_stred)
			{
				N--;
			}

			if (N <= 0)
			{
				return -1;
			}

			// When the pith is to be split, an odd count drops to an even one. For example, 9
			// becomes 8, so that a kerf rather than a board lies at the centre.
			if (N % 2 == 1 && rozriznout_dren) N--; // udrzet sudou paritu celkoveho ctu desek

			if (N <= 0)
			{
				return -1;
			}

			// From here R is the real height of the board pack, and K is the diameter at
			// mid-length after adding half the taper over the whole length.
			R = N * SNadmirou(this.tloustka_stred) + (N - 1) * a;
			m = N;
			K = cep + sbihavost * delka * 0.5;

			while (m > 0)
			{
				// c is the width available at the outer faces of the current outermost pair. Each
				// pass removes that pair's boards and kerfs from R, so the pack shrinks toward the
				// centre.
				c = Math.Sqrt(100 * K * K - R * R);

				if (m > 1)
				{
					d = c;
					// Boards 40 thick or more take the mean of the widths at their outer and inner
					// faces, since the width changes noticeably across such a board. Thinner
					// boards use the outer-face width only.
					if (this.tloustka_stred >= 40)
					{
						d = Math.Sqrt(100 * K * K - Math.Pow(R - 2 * SNadmirou(this.tloustka_stred), 2));
					}
					i = Okrouhle((c + d) / 2);
					v.Add(i);
					R -= 2 * (SNadmirou(this.tloustka_stred) + a);
					m -= 2;
				}
				else
				{
					i = Okrouhle(c);
					v.Add(i);
					m = 0;
				}
			}
			return N;
		}


		/// <summary>
		/// Sums thickness × width × length for each centre board, counting each pair entry twice
		/// and the odd middle entry once, then divides by the log volume. The 10⁻⁶ factor matches
		/// the volume scale returned by PVBasic.ObjemVyrezu.
		/// </summary>
		double VytezStred(int pocet_desek_stred, ArrayList desky_stred_ostro, double objem_vyrezu)
		{
			double objem = 0;
			double tloustka = this.tloustka_stred;

			int N = pocet_desek_stred;
			// S counts the pair entries at the front of the width list. When P is 1, the middle
			// board is the entry at index S.
			int S = N / 2;
			int P = N % 2;

			for (int i = 0; i < S; i++)
			{
				objem += 2 * tloustka * (double)desky_stred_ostro[i] * this.delka * Math.Pow(10, -6);
			}

			if (P > 0) objem += tloustka * (double)desky_stred_ostro[S + P - 1] * this.delka * Math.Pow(10, -6);

			return objem / objem_vyrezu;
		}


		/// <summary>
		/// Exhaustively tries every four-thickness combination with non-decreasing indices into
		/// TlBComp.TlT. Because that list is descending, thicknesses never grow outward. The
		/// combination with the highest weighted side-board yield over all diameters wins. For n
		/// candidates there are C(n+3, 4) combinations; n = 5 gives 70.
		/// </summary>
		void OptimalniBokTam(vystup_ostro v, out double[] tloustka_bok_tam)
		{
			tloustka_bok_tam = new double[4];

			int i;

			// With no candidate thicknesses, all four slots stay zero, and BokTam then produces no
			// side boards.
			if (TlBComp.TlT.Count <= 0)
			{
				for (i = 0; i < 4; i++)
				{
					tloustka_bok_tam[i] = 0;
				}
				return;
			}

			double objem_sortimentu_max = 0;
			double[] temp_tloustka_bok_tam = new double[4];
			double cur_procentocep;
			double cur_objem_sortimentu;
			double[] cur_tloustka_bok_tam = new double[4];
			double[] px, py, pz;

			for (int i0 = 0; i0 < TlBComp.TlT.Count; i0++)
			{
				cur_tloustka_bok_tam[0] = (double)TlBComp.TlT[i0];
				for (int i1 = i0; i1 < TlBComp.TlT.Count; i1++)
				{
					cur_tloustka_bok_tam[1] = (double)TlBComp.TlT[i1];
					for (int i2 = i1; i2 < TlBComp.TlT.Count; i2++)
					{
						cur_tloustka_bok_tam[2] = (double)TlBComp.TlT[i2];
						for (int i3 = i2; i3 < TlBComp.TlT.Count; i3++)
						{
							cur_tloustka_bok_tam[3] = (double)TlBComp.TlT[i3];
							cur_objem_sortimentu = 0;
							cur_procentocep = 0;

							for (int j = 0; j < v.cep.Count; j++)
							{
								cur_objem_sortimentu = 0;
								BokTam(v, cur_tloustka_bok_tam, j, out px, out py, out pz);

								for (int k = 0; k < max_pocet_bok_tam; k++)
								{
									cur_objem_sortimentu += 2 * px[k] * py[k] * pz[k];
								}

								cur_objem_sortimentu = cur_objem_sortimentu * Math.Pow(10, -6) / (double)v.objem_vyrezu[j];
								cur_procentocep += cur_objem_sortimentu * (double)v.procentocep[j];
							}

							// The comparison is strict, so the first combination reaching the best
							// yield is kept. If no combination yields anything, the result stays
							// all zeros.
							if (cur_procentocep > objem_sortimentu_max)
							{
								objem_sortimentu_max = cur_procentocep;
								temp_tloustka_bok_tam[0] = cur_tloustka_bok_tam[0];
								temp_tloustka_bok_tam[1] = cur_tloustka_bok_tam[1];
								temp_tloustka_bok_tam[2] = cur_tloustka_bok_tam[2];
								temp_tloustka_bok_tam[3] = cur_tloustka_bok_tam[3];
							}
						}
					}
				}
			}

			tloustka_bok_tam[0] = temp_tloustka_bok_tam[0];
			tloustka_bok_tam[1] = temp_tloustka_bok_tam[1];
			tloustka_bok_tam[2] = temp_tloustka_bok_tam[2];
			tloustka_bok_tam[3] = temp_tloustka_bok_tam[3];

		}


		/// <summary>
		/// Sizes up to max_pocet_bok_tam side boards outside the centre pack for diameter
		/// cep[index]. Each board keeps either the full length or the shortened length with the
		/// largest width × length. The method returns how many boards got a positive width. Slots
		/// after the first zero thickness stay zero.
		/// </summary>
		int BokTam(vystup_ostro v, double[] Tloustka_Bok_Tam, int index, out double[] tl, out double[] sr, out double[] dl)
		{
			//pole tl obsahuje tloustky, pole sr obsahuje sirky, pole dl obsahuje delky desek urcitych rozmeru getTlTam

			double a, c, d, i, j, k, l;
			double[] sirka_bok = new double[4];
			double[] tloustka_bok = new double[4];
			double[] delka_bok = new double[4];
			int pocet_desek;

			int j0 = cep.Count - 1;
			if (bTabRST) a = RenderRST((double)cep[j0]); else a = rezna_spara_tam;

			tl = new double[4];
			sr = new double[4];
			dl = new double[4];

			pocet_desek = 0;

			if (min_delka_bok > delka)
			{
				return pocet_desek;
			}

			// j is the total pack height across both sides: N centre boards plus N − 1 kerfs. Each
			// side board then adds its own thickness and kerf on both sides.
			j = v.pocet_desek_stred * SNadmirou(v.tloustka_stred) + (v.pocet_desek_stred - 1) * a;

			for (int r = 0; r < max_pocet_bok_tam; r++)
			{
				sirka_bok[r] = 0;
				tloustka_bok[r] = 0;
				delka_bok[r] = 0;

				if (Tloustka_Bok_Tam[r] <= 0) break;

				tloustka_bok[r] = Tloustka_Bok_Tam[r];

				j += 2 * (SNadmirou(Tloustka_Bok_Tam[r]) + a);

				// The wane allowance koef_obliny_bok × thickness is removed from each side. This
				// lets the outer face reach slightly beyond the circle before the width is
				// measured.
				l = j - 2 * koef_obliny_bok * Tloustka_Bok_Tam[r];

				// A full-length board is measured at the cep end. If l already exceeds the
				// diameter there, the board has no full-length option.
				if (100 * Math.Pow((double)cep[index], 2) - Math.Pow(l, 2) > 0)
				{
					d = Math.Sqrt(100 * Math.Pow((double)cep[index], 2) - Math.Pow(l, 2));

					i = VhodnaSirkaBok(d);

					if (i > 0)
					{
						delka_bok[r] = delka;
						sirka_bok[r] = i;
					}
				}

				// Tries lengths min_delka_bok, min_delka_bok + fragment_delka_bok, and so on,
				// while below delka. There is no loop when the minimum equals delka or the step is
				// not positive.
				if (min_delka_bok < delka && fragment_delka_bok > 0)
				{
					k = min_delka_bok;
					do
					{
						// A board of length k is measured where cep has been widened by the taper
						// over delka − k, so a shorter board can be wider.
						c = (double)cep[index] + sbihavost * (delka - k);

						if (100 * Math.Pow(c, 2) - Math.Pow(l, 2) > 0)
						{
							d = Math.Sqrt(100 * Math.Pow(c, 2) - Math.Pow(l, 2));

							i = VhodnaSirkaBok(d);

							// Replaces the current choice when width × length is at least as
							// large. Because k grows, a tie goes to the longer board.
							if (i > 0 & i * k >= sirka_bok[r] * delka_bok[r])
							{
								sirka_bok[r] = i;
								delka_bok[r] = k;
							}
						}

						k = k + fragment_delka_bok;
					} while (k < delka);

				}

				if (sirka_bok[r] > 0) pocet_desek++;

			}

			for (int r = 0; r < 4; r++)
			{
				tl[r] = tloustka_bok[r];
				sr[r] = sirka_bok[r];
				dl[r] = delka_bok[r];
			}
			return pocet_desek;
		}


		/// <summary>
		/// Adds up both boards of every side pair for one diameter, as a share of that log's
		/// volume.
		/// </summary>
		double VytezBokTam(vystup_ostro v, int index)
		{
			int i;
			double vytez = 0;
			double[] tlouska = (double[])v.tloustka_bok_tam[index];
			double[] sirka = (double[])v.sirka_bok_tam[index];
			double[] delka = (double[])v.delka_bok_tam[index];
			for (i = 0; i < max_pocet_bok_tam; i++)
			{
				vytez += 2 * tlouska[i] * sirka[i] * delka[i];
			}
			vytez = vytez * Math.Pow(10, -6) / (double)v.objem_vyrezu[index];
			return vytez;
		}
		/// <summary>
		/// Estimates the sawdust of one kerf whose outer edge lies at total height distance + a.
		/// The kerf face is treated as a parabolic segment (2/3 × base × height), multiplied by the
		/// kerf thickness. d is the diameter at the far end, after adding the full taper.
		/// </summary>
		double PilinyTam(double distance, vystup_ostro v, int index)
		{
			double a, b, d;

			int j = cep.Count - 1;
			if (bTabRST) a = RenderRST((double)cep[j]); else a = rezna_spara_tam;

			d = 10 * ((double)v.cep[index] + sbihavost * v.delka);

			// A kerf lying entirely outside the largest cross-section produces no sawdust.
			if (d <= distance + a) return 0;

			double c = Math.Sqrt(d * d - (distance + a) * (distance + a));

			if (sbihavost > 0)
			{
				// b is the length over which the taper keeps the log wider than the kerf height.
				// With no taper, b is 0, and the second formula reduces to (2/3) · a · delka · e.
				b = (d - (distance + a)) / (10 * sbihavost);
			}
			else
				b = 0;

			// If the kerf runs out before reaching the cep end, the whole segment lies within the
			// log length.
			if (distance + a >= 10 * (double)v.cep[index])
			{
				return 0.666666666666666666666666666666666666666666666666666 * b * c * a * Math.Pow(10, -6);
			}

			double e = Math.Sqrt(100 * Math.Pow((double)v.cep[index], 2) - Math.Pow(distance + a, 2));

			// Otherwise, the segment that extends beyond the log, of length b − delka and base e,
			// is subtracted.
			return 0.666666666666666666666666666666666666666666666666666 * a * (b * c - (b - v.delka) * e) * Math.Pow(10, -6);

		}


		/// <summary>
		/// Adds the kerfs of the centre pack, the kerfs outside each side board, edging cuts and
		/// cross-cuts, then divides by the log volume. distance tracks the total pack height in the
		/// same way as in BokTam.
		/// </summary>
		double Piliny(vystup_ostro v, int index)
		{
			double a;

			int i0 = cep.Count - 1;
			if (bTabRST) a = RenderRST((double)cep[i0]); else a = rezna_spara_tam;

			double piliny, distance;
			double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[index];
			double[] delka_bok_tam = (double[])v.delka_bok_tam[index];
			double[] sirka_bok_tam = (double[])v.sirka_bok_tam[index];

			int pocet_stred = v.pocet_desek_stred;
			int i;

			// An even pack has one kerf at the centre. distance starts at −a, so that the first
			// step lands on the outer face of the first pair. An odd pack starts with kerfs on
			// both faces of the middle board.
			if (pocet_stred % 2 == 0)
			{
				piliny = PilinyTam(0, v, index);
				distance = -1 * a;
			}
			else
			{
				piliny = 2 * PilinyTam(SNadmirou(v.tloustka_stred), v, index);
				distance = SNadmirou(v.tloustka_stred);
			}

			if (pocet_stred > 1)
			{
				// One kerf pair is added at the outer face of each remaining pair. Example: N = 4
				// gives 1 + 2 + 2 = 5 kerfs, and N = 3 gives 2 + 2 = 4.
				for (i = pocet_stred % 2; i < (pocet_stred + 1) / 2; i++)
				{
					distance += 2 * (SNadmirou(v.tloustka_stred) + a);
					piliny += 2 * PilinyTam(distance, v, index);
				}
			}

			int nbok = max_pocet_bok_tam;
			for (i = 0; i < nbok; i++)
			{
				if (tloustka_bok_tam[i] <= 0) break;
				distance += 2 * (SNadmirou(tloustka_bok_tam[i]) + a);
				piliny += 2 * PilinyTam(distance, v, index);

				// Edging removes two long edges from each of the two boards. The factor 4 covers
				// them, measured with the oversized thickness and the chosen length.
				piliny += 4 * SNadmirou(tloustka_bok_tam[i]) * delka_bok_tam[i] * rezna_spara_omitani * Math.Pow(10, -6);

				if (delka_bok_tam[i] > 0 & delka_bok_tam[i] < delka)
				{
					// A shortened board also gets a cross-cut. All three factors share one scale,
					// hence 10⁻⁹ instead of 10⁻⁶.
					piliny += 2 * SNadmirou(tloustka_bok_tam[i]) * SNadmirou(sirka_bok_tam[i]) * rezna_spara_omitani * Math.Pow(10, -9);
				}
			}

			return piliny / (double)v.objem_vyrezu[index];
		}


		/// <summary>
		/// Computes the volume added by oversize in both thickness and width for every side board
		/// with a positive width, as a share of log volume.
		/// </summary>
		double NadmerkyBokTam(vystup_ostro v, int index)
		{
			double nadmerky = 0;
			double[] delka_bok_tam = (double[])v.delka_bok_tam[index];
			double[] sirka_bok_tam = (double[])v.sirka_bok_tam[index];
			for (int i = 0; i < 4; i++)
			{
				if (sirka_bok_tam[i] > 0)
				{
					nadmerky += 2 * SNadmirou(tloustka_bok_tam[i]) * SNadmirou(sirka_bok_tam[i]) * delka_bok_tam[i] * Math.Pow(10, -6) - 2 * tloustka_bok_tam[i] * sirka_bok_tam[i] * delka_bok_tam[i] * Math.Pow(10, -6);
				}
			}
			return nadmerky / (double)v.objem_vyrezu[index];
		}


		/// <summary>
		/// Computes the volume added by oversize in thickness only for the centre boards, since
		/// widths are used unchanged.
		/// </summary>
		double NadmerkyStred(vystup_ostro v, int index)
		{
			ArrayList desky_stred_ostro = new ArrayList();
			desky_stred_ostro = (ArrayList)v.desky_stred_ostro[index];

			int pocet_desek_stred = v.pocet_desek_stred;
			// stredova is ceil(N/2), the position of the last width entry. Example: N = 3 counts
			// entry 1 once and entry 0 twice. N = 4 counts both entries twice.
			int stredova = pocet_desek_stred / 2 + pocet_desek_stred % 2;

			double nadmerky = (double)desky_stred_ostro[stredova - 1];
			nadmerky = SNadmirou(v.tloustka_stred) * (double)desky_stred_ostro[stredova - 1];
			nadmerky = SNadmirou(v.tloustka_stred) * (double)desky_stred_ostro[stredova - 1] * v.delka * Math.Pow(10, -6) - v.tloustka_stred * (double)desky_stred_ostro[stredova - 1] * v.delka * Math.Pow(10, -6);
			// pokud je pocet stredovych desek sudy, tak cetnost stredove a desky je dvakrat pokud je pocet stredovych desek lichy, tak cetnost odpovidajici desky je 1

			if (pocet_desek_stred % 2 == 0) nadmerky += nadmerky;

			for (int i = 0; i < stredova - 1; i++) // jede se ode dna dale k vice stranam
			{
				nadmerky += 2 * SNadmirou(v.tloustka_stred) * (double)desky_stred_ostro[i] * v.delka * Math.Pow(10, -6) - 2 * v.tloustka_stred * (double)desky_stred_ostro[i] * v.delka * Math.Pow(10, -6);
			}
			return nadmerky / (double)v.objem_vyrezu[index];
		}


		double nadmerky(vystup_ostro v, int index)
		{
			return NadmerkyStred(v, index) + NadmerkyBokTam(v, index);
		}


		/// <summary>
		/// Chips are whatever part of the log is not centre board, side board, sawdust or oversize.
		/// </summary>
		double Stepky(vystup_ostro v, int index)
		{
			return 1 - (double)v.vytez_stred[index] 
				   - (double)v.vytez_bok[index] 
				   - (double)v.vytez_piliny[index] 
				   - nadmerky(v, index);
		}

		/// <summary>
		/// Fills the four user thicknesses and repeats the last given value in the unused slots.
		/// Example: [32, 25] becomes 32, 25, 25, 25.
		/// </summary>
		private void constructor_tloustkybok(technologie Technologie)
		{
			bTabTlBTamUser = Technologie.booTabTlBTamUser;

			this.tloustka_bok_tam = new double[4];

			int j;
			for (j = 0; j < 4; j++)
			{
				tloustka_bok_tam[j] = 0;
			}

			double x = 0;
			int index = -1;

			for (j = 0; j < Technologie.TlBUser.TlT.Count; j++)
			{
				index = j;
				x = (double)Technologie.TlBUser.TlT[j];
				tloustka_bok_tam[j] = x;
			}

			if (index >= 0)
			{
				for (j = index + 1; j < 4; j++)
				{
					tloustka_bok_tam[j] = x;
				}
			}

			TlBComp = new tab_tloustky();
			TlBComp.TlT = new ArrayList();
			TlBComp.TlZ = new ArrayList();

			// Builds a descending copy of the candidate thicknesses by repeatedly taking the
			// largest value below the previous pick. A repeated or non-positive value is never
			// picked, so its place is filled with 0. Example: [25, 32, 25] becomes 32, 25, 0.
			double max = 10000000;
			while (TlBComp.TlT.Count < Technologie.TlBComp.TlT.Count)
			{
				x = 0;
				for (j = 0; j < Technologie.TlBComp.TlT.Count; j++)
				{
					if (x < (double)Technologie.TlBComp.TlT[j] & (double)Technologie.TlBComp.TlT[j] < max)
					{
						x = (double)Technologie.TlBComp.TlT[j];
					}
				}
				TlBComp.TlT.Add(x);
				max = x;
			}
		}

		/// <summary>
		/// With vyber.uzivatel there is a single diameter with weight 1.0. With vyber.projekt the
		/// lists come from the chosen sorting group. Any other choice leaves cep empty, which
		/// KomplexnostDatOK reports.
		/// </summary>
		private void constructor_surovina(porezovavarianta Varianta, technologie Technologie, surovina Surovina)
		{
			cep = new ArrayList();
			procentocep = new ArrayList();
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
					ArrayList tride;
					PVBasic.InfoSkupinyDetailTrideni(Surovina, Varianta.index_skupiny_trideni, out cep, out tride, out procentocep);
				}
			}
		}

		/// <summary>
		/// Copies the scalar settings and rebuilds the kerf table in new lists. Adding or removing
		/// rows in the project table afterwards does not affect this instance.
		/// </summary>
		private void constructor_base(porezovavarianta Varianta, technologie Technologie)
		{
			this.tloustka_stred = Varianta.tloustka_stred;
			this.min_sirka_stred = Varianta.min_sirka_stred;

			this.koef_obliny_bok = Technologie.OblBok;
			// A negative wane coefficient is treated as zero, so it can never widen the pack
			// height l in BokTam.
			if (this.koef_obliny_bok < 0) this.koef_obliny_bok = 0;

			this.max_pocet_stred = Technologie.MxSt;
			this.max_pocet_bok_tam = Technologie.MxBT;
			this.min_delka_bok = Technologie.MinBok;
			this.fragment_delka_bok = Technologie.BoKrok;

			this.rozriznout_dren = Varianta.rozriznout_dren;

			this.bTabRST = Technologie.booTabRSTam;
			this.rezna_spara_tam = Technologie.ReSpT;
			this.rezna_spara_omitani = Technologie.ReSpOmit;

			this.sparyT = new tab_spary();
			this.sparyT.rozmer = new ArrayList();
			this.sparyT.spara = new ArrayList();

			for (int i = 0; i < Technologie.sparyT.rozmer.Count; i++)
			{
				this.sparyT.rozmer.Add(Technologie.sparyT.rozmer[i]);
				this.sparyT.spara.Add(Technologie.sparyT.spara[i]);
			}
		}


		// parametry se kopiruji z PB
		public Ostrota2005(PVProjekt projekt)
		{
			this.constructor_base(projekt.PorezovaVariantaProjektu, projekt.Technologie);
			this.constructor_surovina(projekt.PorezovaVariantaProjektu, projekt.Technologie, projekt.Surovina);
			this.constructor_tloustkybok(projekt.Technologie);

			this.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
			this.SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);
			this.objem = projekt.PorezovaVariantaProjektu.objem;
			this.vyber_objemu = projekt.PorezovaVariantaProjektu.vyber_objemu;
		}


		/// <summary>
		/// Works like the first constructor but takes its geometry, diameters and volume from the
		/// given variant instead of the project's own.
		/// </summary>
		public Ostrota2005(PVProjekt projekt, porezovavarianta Varianta)
		{
			this.constructor_base(Varianta, projekt.Technologie);
			this.constructor_surovina(Varianta, projekt.Technologie, projekt.Surovina);
			this.constructor_tloustkybok(projekt.Technologie);

			this.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
			this.SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);
			this.objem = Varianta.objem;
			this.vyber_objemu = Varianta.vyber_objemu;
		}


		/// <summary>
		/// Returns the current inputs as readable text, one parameter per line.
		/// </summary>
		public string RenderData()
		{
			string data = "";

			for (int i = 0; i < cep.Count; i++)
			{
				data += "cep" + i + ":  " + cep[i] + "  " + procentocep[i] + " %\n";
			}

			data += "delka:  " + delka + "\n";
			data += "sbihavost:  " + sbihavost + "\n";
			data += "tloustka stred: " + tloustka_stred + "\n";
			data += "min. sirka stred: " + min_sirka_stred + "\n";

			data += "koeficient obliny bok: " + koef_obliny_bok + "\n";
			data += "maximum desek stred: " + max_pocet_stred + "\n";
			data += "maximum desek bok TAM: " + max_pocet_bok_tam + "\n";
			data += "minimalni delka boku: " + min_delka_bok + "\n";
			data += "krok kraceni boku: " + fragment_delka_bok + "\n";

			data += "\nRezne spary TAM dle tabulek: " + bTabRST + "\n";
			data += "Rezne spara TAM: " + rezna_spara_tam + "\n";
			data += "Rezne spara OMITANI: " + rezna_spara_omitani + "\n";

			data += "\nTabulka reznych spar TAM:\n\n";

			for (int i = 0; i < sparyT.rozmer.Count; i++)
			{
				data += "do cepu: " + sparyT.rozmer[i] + "  spara: " + sparyT.spara[i] + "\n";

			}

			data += "\nTabulky tloustek bok TAM uzivatel: " + bTabTlBTamUser + "\n";
			data += "\nBok TAM dle uzivatele: " + tloustka_bok_tam[0] + "," + tloustka_bok_tam[1] + "," + tloustka_bok_tam[2] + "," + tloustka_bok_tam[3] + "\n";

			data += "\nBok TAM dle pocitace:  \n\n";

			for (int i = 0; i < TlBComp.TlT.Count; i++)
			{
				data += TlBComp.TlT[i] + ",";
			}

			data += "\n";

			data += "\nobjem: " + objem + "  typ objemu: " + vyber_objemu;

			return data;
		}

		public void AktualizaceSkupinyTrideni(surovina S, int indexSkupiny)
		{
			cep.Clear();
			procentocep.Clear();

			ArrayList tride = new ArrayList();
			// The out arguments rebind cep and procentocep to the lists PVBasic returns for the
			// new group.
			PVBasic.InfoSkupinyDetailTrideni(S, indexSkupiny, out cep, out tride, out procentocep);
			tride.Clear();
		}


		/// <summary>
		/// Fills a new vystup_ostro for every diameter and builds the weighted totals. cep[0] is
		/// read directly, so at least one diameter is required. If no centre board fits, it returns
		/// early with both total yields set to zero and the per-diameter lists left unset.
		/// </summary>
		public vystup_ostro Vypocet()
		{
			vystup_ostro v;

			v = new vystup_ostro();

			v.cep = new ArrayList();
			v.procentocep = new ArrayList();
			v.objem_vyrezu = new ArrayList();
			for (int i = 0; i < cep.Count; i++)
			{
				v.cep.Add(cep[i]);
				v.procentocep.Add(procentocep[i]);
				v.objem_vyrezu.Add(PVBasic.ObjemVyrezu((double)cep[i], delka, zpusob_vypoctu.vzorec));
			}

			v.delka = this.delka;
			v.tloustka_stred = this.tloustka_stred;
			v.min_sirka_stred = this.min_sirka_stred;
			v.rezna_spara_tam = this.rezna_spara_tam;

			// The reported kerf matches the one every helper uses, which is the table value for
			// the last diameter.
			if (this.bTabRST & cep.Count > 0)
				v.rezna_spara_tam = RenderRST((double)cep[cep.Count - 1]); // poslední prvek - nejtlustší

			v.pocet_desek_stred = this.max_pocet_stred;
			v.desky_stred_ostro = new ArrayList();
			ArrayList desky = new ArrayList();

			// The board count for cep[0] caps every later diameter through the max argument. Only
			// its widths are kept for the others.
			v.pocet_desek_stred = PocetDesekStred(v.pocet_desek_stred, (double)cep[0], desky);
			v.desky_stred_ostro.Add(desky);

			for (int i = 1; i < v.cep.Count; i++)
			{
				desky = new ArrayList();

				PocetDesekStred(v.pocet_desek_stred, (double)cep[i], desky);
				v.desky_stred_ostro.Add(desky);
			}

			if (v.pocet_desek_stred <= 0)
			{
				v.celkem_vytez_stred = 0;
				v.celkem_vytez_bok = 0;
				return v;
			}

			v.vytez_stred = new ArrayList();
			v.celkem_vytez_stred = 0;
			for (int i = 0; i < v.cep.Count; i++)
			{
				double vytez = VytezStred(v.pocet_desek_stred, (ArrayList)v.desky_stred_ostro[i], (double)v.objem_vyrezu[i]);
				v.vytez_stred.Add(vytez);
				v.celkem_vytez_stred += vytez * (double)v.procentocep[i];
			}

			// Unless the user's thickness table is selected, the optimiser replaces the
			// tloustka_bok_tam field, and all later steps use that result.
			if (!bTabTlBTamUser)
			{
				OptimalniBokTam(v, out tloustka_bok_tam);
			}



			// bok TAM
			v.delka_bok_tam = new ArrayList();
			v.tloustka_bok_tam = new ArrayList();
			v.sirka_bok_tam = new ArrayList();

			int max = 0;
			for (int i = 0; i < cep.Count; i++)
			{
				double[] l, sirka, delka;

				// The arrays are stored per diameter, in cep order. VytezBokTam, Piliny and
				// NadmerkyBokTam later read them by index.
				max = BokTam(v, tloustka_bok_tam, i, out l, out sirka, out delka);

				v.tloustka_bok_tam.Add(l);
				v.sirka_bok_tam.Add(sirka);
				v.delka_bok_tam.Add(delka);
			}


			// vytez bok TAM
			v.vytez_bok = new ArrayList();
			v.vytez_bok_tam = new ArrayList();
			double vytezBok = 0;

			for (int i = 0; i < cep.Count; i++)
			{
				vytezBok = VytezBokTam(v, i);
				v.vytez_bok_tam.Add(vytezBok);
				v.vytez_bok.Add(vytezBok);
			}

			v.celkem_vytez_bok_tam = 0;
			for (int i = 0; i < cep.Count; i++)
			{
				v.celkem_vytez_bok_tam += (double)v.vytez_bok_tam[i] * (double)procentocep[i];
			}

			v.celkem_vytez_bok = v.celkem_vytez_bok_tam;

			// piliny
			v.vytez_piliny = new ArrayList();
			v.celkem_vytez_piliny = 0;

			for (int i = 0; i < cep.Count; i++)
			{
				double p = Piliny(v, i);
				v.vytez_piliny.Add(p);
				v.celkem_vytez_piliny += p * (double)v.procentocep[i];
			}

			// stepky
			v.vytez_stepky = new ArrayList();
			for (int i = 0; i < cep.Count; i++)
			{
				double stepky = Stepky(v, i);
				v.vytez_stepky.Add(stepky);
				v.celkem_vytez_stepky += stepky * (double)v.procentocep[i];
			}


			// When the raw volume is given, the centre lumber volume follows from the weighted
			// centre yield.
			if (vyber_objemu == vyber.surovina)
			{
				v.objem_suroviny = objem;
				v.objem_stredoveho_reziva = v.objem_suroviny * v.celkem_vytez_stred;
			}
			// When the lumber volume is given, it is divided by the yield. A zero yield gives a
			// raw volume of 0 instead of a division by zero.
			if (vyber_objemu == vyber.rezivo)
			{
				v.objem_stredoveho_reziva = objem;
				if (v.celkem_vytez_stred > 0)
				{
				    v.objem_suroviny = v.objem_stredoveho_reziva / v.celkem_vytez_stred;
				}
				else
				{
				    v.objem_suroviny = 0;
				}
			}

			return v;
		}

	}
}

/*
 * Computes how the volume of a tapered log class splits into center boards, side boards from the
 * TAM and ZPET passes, sawdust, oversize allowances and leftover chips. Each part is a fraction of
 * each cep's volume, and the fractions are then weighted over all ceps by procentocep. The
 * constructors copy technology and variant parameters into fields, and Vypocet then runs a fixed
 * pipeline: center board count and yield, TAM sides (optionally chosen by exhaustive search), ZPET
 * sides, sawdust, and chips as the remainder. Each stage writes per-cep lists into the
 * vystup_prizma it builds, and later stages read them back, so the order of steps matters.
 * Geometry throughout treats 10 × cep as a circle diameter and gets usable widths as chords
 * sqrt(D² − x²).
 */
using System;
using System.Collections;
using System.Xml.Schema;

namespace VeltaLia
{
	/// <summary>
	/// Vypocet porezu vyrezu na prizmu: stredove rezivo, boky pri pilovani TAM a ZPET,
	/// piliny, nadmerky a stepky.
	/// </summary>
	public class Prizma2005
	{
		/// <summary>
		/// Threshold table: mira holds sizes and nadmira the allowance for each. SNadmirou walks it
		/// in order and stops at the first larger size, so mira is expected ascending.
		/// </summary>
		private nadmerky Nadmerky;
		/// <summary>
		/// Allowed side-board widths. VhodnaSirkaBok scans them in order and stops at the first
		/// that no longer fits, so they are expected ascending.
		/// </summary>
		private sirkyB SirkyBok;
		/// <summary>
		/// A given volume that Vypocet reads either as raw volume or as center-board volume,
		/// depending on vyber_objemu.
		/// </summary>
		private double objem;
		private vyber vyber_objemu;
		/// <summary>
		/// Parallel lists: cep[i] is one diameter class and procentocep[i] its weight. Every
		/// per-cep loop indexes both with the same i, so they must stay equal in length.
		/// </summary>
		private System.Collections.ArrayList cep;
		private System.Collections.ArrayList procentocep;
		private double delka;
		/// <summary>
		/// Taper: the side-board code grows the diameter by sbihavost per unit of length cut off
		/// from the full length, i.e. cep + sbihavost × (delka − board length).
		/// </summary>
		private double sbihavost;
		private double tloustka_stred;
		private double sirka_stred;

		/// <summary>
		/// When set, kerfs come from sparyT/sparyZ through RenderRST/RenderRSZ instead of the fixed
		/// rezna_spara_tam/rezna_spara_zpet.
		/// </summary>
		private bool bTabRST;
		private bool bTabRSZ;
		private double rezna_spara_tam;
		private double rezna_spara_zpet;
		private double rezna_spara_omitani;
		private tab_spary sparyT;
		private tab_spary sparyZ;
		/// <summary>
		/// Bounds on the ratio of oversized center width to 10 × cep. PocetDesekStred rejects the
		/// variant outside them, and constructor_base turns negative inputs into 0 and 1.
		/// </summary>
		private double Q1;
		private double Q2;
		/// <summary>
		/// Wane coefficients. For the center they add 2 × koef × thickness to the usable chord
		/// height; for the sides they subtract it from the offset used for the chord. Either way
		/// boards may reach slightly beyond the circle.
		/// </summary>
		private double koef_obliny_stred;
		private double koef_obliny_bok;
		/// <summary>
		/// Upper limits on board counts. The side limits also bound loops over four-slot arrays, so
		/// they must not exceed 4.
		/// </summary>
		private int max_pocet_stred;
		private int max_pocet_bok_tam;
		private int max_pocet_bok_zpet;
		/// <summary>
		/// Shortest side-board length that may be cut; boards are dropped entirely when delka is
		/// below it.
		/// </summary>
		private double min_delka_bok;
		/// <summary>
		/// Step by which candidate shortened side-board lengths grow from min_delka_bok; zero or
		/// negative disables shortening.
		/// </summary>
		private double fragment_delka_bok;
		/// <summary>
		/// Four side thicknesses per pass, innermost first. constructor_tloustkybok fills them from
		/// user tables, and Vypocet overwrites them with optimizer results unless the user flags
		/// are set. Piliny and the allowance methods read these fields directly.
		/// </summary>
		private double[] tloustka_bok_tam;
		private double[] tloustka_bok_zpet;
		/// <summary>
		/// Candidate thicknesses for the optimizer, sorted descending and deduplicated by
		/// constructor_tloustkybok.
		/// </summary>
		private tab_tloustky TlBComp;
		private bool bTabTlBTamUser;
		private bool bTabTlBZpetUser;
		// metody

		/// <summary>
		/// Nastavi cepy a procentocep dle intervalu v surovine
		/// </summary>
		/// <param name="h1">pocatecni index v surovinadetail</param>
		/// <param name="h2">konecny index v surovinadetail</param>
		/// <param name="S">objekt, surovina</param>
		/// <returns>plm v ohranicenem intervalu</returns>
		public double NastavSurovinu(int h1, int h2, surovina S)
		{
			surovina_detail uzivatel;
			// Two passes: the first totals plm over h1..h2 inclusive, the second stores each cep
			// with its share of that total. Example: plm 2, 3, 5 gives a total of 10 and weights
			// 0.2, 0.3, 0.5.
			double plm_interval = 0;
			// Clearing first makes the lists describe only this interval, replacing whatever the
			// constructor loaded.
			this.cep.Clear();
			this.procentocep.Clear();
			for (int i = h1; i <= h2; i++)
			{
				uzivatel = (surovina_detail)S.surovinadetail[i];
				plm_interval += uzivatel.plm; // celkem po intervalu
			}
			for (int i = h1; i <= h2; i++)
			{
				uzivatel = (surovina_detail)S.surovinadetail[i];
				this.cep.Add(uzivatel.cep);
				// A zero total gives zero weights instead of a division by zero; the returned
				// total is then 0 as well.
				if (plm_interval > 0)
					this.procentocep.Add(uzivatel.plm / plm_interval); //plm je nenormalizovane
				else
					this.procentocep.Add(0.0);
			}
			return plm_interval;
		}

		/// <summary>
		/// Komplexnost dat
		/// </summary>
		/// <returns>je komplexni</returns>
		public bool KomplexnostDatOK(out string errmsg)
		{
			// Each failing check appends one line, so errmsg lists every problem at once and is
			// empty exactly when the method returns true.
			errmsg = "";
			if (this.cep.Count <= 0)
				errmsg = errmsg + "- čepové průměry výřezů\n";
			if (this.delka <= 0)
				errmsg = errmsg + "- délka výřezu\n";
			// Zero taper passes; only negative values are reported. Zero side-board maxima
			// likewise pass the checks below.
			if (this.sbihavost < 0)
				errmsg = errmsg + "- sbíhavost výřezů\n";
			if (this.tloustka_stred <= 0)
				errmsg = errmsg + "- tloušťka středového řeziva\n";
			if (this.sirka_stred <= 0)
				errmsg = errmsg + "- šířka středového řeziva\n";
			if (this.bTabRST && this.sparyT.rozmer.Count <= 0)
				errmsg = errmsg + "- tabulka tlouštěk řezných spár při pořezu TAM\n";
			if (this.bTabRSZ && this.sparyZ.rozmer.Count <= 0)
				errmsg = errmsg + "- tabulka tlouštěk řezných spár při pořezu ZPĚT\n";
			if (!this.bTabRST && this.rezna_spara_tam < 0)
				errmsg = errmsg + "- tloušťka řezné spáry při pořezu TAM\n";
			if (!this.bTabRSZ && this.rezna_spara_zpet < 0)
				errmsg = errmsg + "- tloušťka řezné spáry při pořezu ZPĚT\n";
			if (this.rezna_spara_omitani < 0)
				errmsg = errmsg + "- tloušťka řezné spáry při omítání\n";
			if (this.max_pocet_stred <= 0)
				errmsg = errmsg + "- maximální počet středových desek\n";
			if (this.max_pocet_bok_tam < 0)
				errmsg = errmsg + "- maximální počet desek boku při pořezu TAM\n";
			if (this.max_pocet_bok_zpet < 0)
				errmsg = errmsg + "- maximální počet desek boku při pořezu ZPĚT\n";
			if (this.min_delka_bok <= 0)
				errmsg = errmsg + "- minimální přípustná délka boku\n";
			if (this.fragment_delka_bok <= 0)
				errmsg = errmsg + "- interval změny délky boku při krácení\n";
			if (errmsg.Length == 0)
				return true;
			return false;
		}

		/// <summary>
		/// Komplexnost dat pro simplex
		/// </summary>
		/// <returns>je komplexni</returns>
		public bool KomplexnostDatSimplexuOK(out string errmsg)
		{
			// Same checks as KomplexnostDatOK, minus the cep list, length and center dimensions,
			// which this variant does not validate.
			errmsg = "";
			if (this.sbihavost < 0)
				errmsg = errmsg + "- sbíhavost výřezů\n";
			if (this.bTabRST && this.sparyT.rozmer.Count <= 0)
				errmsg = errmsg + "- tabulka tlouštěk řezných spár při pořezu TAM\n";
			if (this.bTabRSZ && this.sparyZ.rozmer.Count <= 0)
				errmsg = errmsg + "- tabulka tlouštěk řezných spár při pořezu ZPĚT\n";
			if (!this.bTabRST && this.rezna_spara_tam < 0)
				errmsg = errmsg + "- tloušťka řezné spáry při pořezu TAM\n";
			if (!this.bTabRSZ && this.rezna_spara_zpet < 0)
				errmsg = errmsg + "- tloušťka řezné spáry při pořezu ZPĚT\n";
			if (this.rezna_spara_omitani < 0)
				errmsg = errmsg + "- tloušťka řezné spáry při omítání\n";
			if (this.max_pocet_stred <= 0)
				errmsg = errmsg + "- maximální počet středových desek\n";
			if (this.max_pocet_bok_tam < 0)
				errmsg = errmsg + "- maximální počet desek boku při pořezu TAM\n";
			if (this.max_pocet_bok_zpet < 0)
				errmsg = errmsg + "- maximální počet desek boku při pořezu ZPĚT\n";
			if (this.min_delka_bok <= 0)
				errmsg = errmsg + "- minimální přípustná délka boku\n";
			if (this.fragment_delka_bok <= 0)
				errmsg = errmsg + "- interval změny délky boku při krácení\n";
			if (errmsg.Length == 0)
				return true;
			return false;
		}

		/// <summary>
		/// Rozmer s pridanou nadmerkou
		/// </summary>
		/// <param name="S">uvazovany rozmer</param>
		/// <returns> rozmer s pridanou nadmerkou</returns>
		private double SNadmirou(double S)
		{
			// The allowance stays 0 if S is below the first threshold or the table is empty.
			double nadmerka = 0;
			for (int i = 0; i < Nadmerky.mira.Count; i++)
			{
				// Keeps the allowance of the last threshold not above S and returns at the first
				// larger one. Example: mira 0, 100 with nadmira 2, 3 gives 82 for 80 and 153 for
				// 150.
				if (S >= (double)Nadmerky.mira[i])
				{
					nadmerka = (double)Nadmerky.nadmira[i];
				}
				else
				{
					return S + nadmerka;
				}
			}
			return S + nadmerka;
		}

		/// <summary>
		/// Vhodna sirka boku
		/// </summary>
		/// <param name="R">dostupna sirka</param>
		/// <returns> sirka boku, jejiz sirka s nadmirou nepresahuje R</returns>
		private double VhodnaSirkaBok(double R)
		{
			// Returns the last width before the first one whose oversized size exceeds R. Returns
			// 0 when even the first width does not fit or the list is empty.
			double sirka = 0;

			for (int i = 0; i < SirkyBok.sirka.Count; i++)
			{
				if (SNadmirou((double)SirkyBok.sirka[i]) > R)
				{
					return sirka;
				}
				else
				{
					sirka = (double)SirkyBok.sirka[i];
				}
			}
			return sirka;
		}

		/// <summary>
		/// Pocet stredovych desek
		/// </summary>
		/// <param name="cep">cep</param>
		/// <param name="maxpocetstred">maximum</param>
		/// <param name="reznasparazpet">rezna spara ZPET</param>
		/// <returns>kolik desek; -1 pro nesmyslny pomer sirky a cepu, 0 pro nulove maximum</returns>
		private int PocetDesekStred(double cep, int maxpocetstred, double reznasparazpet)
		{
			// Zero maximum gives 0, kept apart from the −1 returned for a rejected width-to-cep
			// ratio.
			if (maxpocetstred <= 0)
				return 0;
			else if ((this.Q1 * 10 * cep) > this.SNadmirou(this.sirka_stred) ||
			         (this.Q2 * 10 * cep) < this.SNadmirou(this.sirka_stred))
			{
				// Rejected when the oversized center width is below Q1 or above Q2 times 10 × cep.
				// Vypocet treats −1 like 0 and stops early.
				return -1;
			}
			else
			{
				// Chord height available for the oversized width in a circle of diameter 10 × cep,
				// plus the wane allowance 2 × koef_obliny_stred × tloustka_stred.
				double polknuti = Math.Sqrt(100 * Math.Pow(cep, 2)
				                            - Math.Pow(SNadmirou(sirka_stred), 2))
				                  + 2 * koef_obliny_stred * tloustka_stred;
				// n boards need n × t' + (n − 1) × kerf ≤ H, hence n ≤ (H + kerf)/(t' + kerf).
				// Example: diameter 300 and width 200 give H ≈ 223.6; with t' 52 and kerf 4 this
				// is 227.6/56 ≈ 4.06.
				polknuti = (polknuti + reznasparazpet) / (SNadmirou(tloustka_stred) + reznasparazpet);
				// The cast truncates, so 4.06 becomes 4 boards before the cap by the maximum.
				int pocetdesekstred = (int)polknuti;
				if (pocetdesekstred > maxpocetstred)
					pocetdesekstred = maxpocetstred;
				return pocetdesekstred;
			}
		}

		/// <summary>
		/// rezna spara TAM z tabulky dle cepu
		/// </summary>
		/// <param name="cep">cep</param>
		/// <returns>rezna spara</returns>
		private double RenderRST(double cep)
		{
			// Takes the kerf of the first row whose rozmer is at least cep, so rozmer is expected
			// ascending. Beyond the last row, or with an empty table, the kerf is 4.
			double REZSP = 4; // default
			for (int i = 0; i < this.sparyT.rozmer.Count; i++)
			{
				if (cep <= (double)this.sparyT.rozmer[i])
				{
					REZSP = (double)this.sparyT.spara[i];
					return REZSP;
				}
			}
			return REZSP;
		}

		/// <summary>
		/// rezna spara ZPET z tabulky dle vysky prizmy
		/// </summary>
		/// <param name="prizma">vyska prizmy</param>
		/// <returns>rezna spara</returns>
		private double RenderRSZ(double prizma)
		{
			// Same lookup, keyed by prism height; every caller passes sirka_stred without its
			// allowance.
			double REZSP = 4; // default
			for (int i = 0; i < this.sparyZ.rozmer.Count; i++)
			{
				if (prizma <= (double)this.sparyZ.rozmer[i])
				{
					REZSP = (double)this.sparyZ.spara[i];
					return REZSP;
				}
			}
			return REZSP;
		}

		/// <summary>
		/// Vypocet vytezku stredovych desek
		/// </summary>
		/// <param name="pocet_desek_stred">parametr pocet desek stred</param>
		/// <param name="v">predem nastavena data vystupu</param>
		/// <param name="celkem">vazeny vytez pres vsechny cepy</param>
		private void VytezStred(int pocet_desek_stred, vystup_prizma v, out double celkem)
		{
			double vytez_stred = 0;
			for (int i = 0; i < cep.Count; i++)
			{
				// Nominal center volume (no allowance) scaled by 1e-6 and divided by that cep's
				// volume. The board count is the same for every cep, so only the volume differs.
				vytez_stred = pocet_desek_stred * tloustka_stred * sirka_stred * delka
					* (Math.Pow(10, -6)) / (double) v.objem_vyrezu[i];
				v.vytez_stred.Add(vytez_stred);
			}
			celkem = 0;
			// Weighted total over ceps, with procentocep as the weights.
			for (int i = 0; i < cep.Count; i++)
			{
				celkem = celkem + (double) v.vytez_stred[i]
					* (double) v.procentocep[i];
			}
		}

		/// <summary>
		/// Optimalni boky pri pilovani TAM
		/// </summary>
		/// <param name="v">gen. struktura</param>
		/// <param name="tloustka_bok_tam">parametr</param>
		private void OptimalniBokTam(vystup_prizma v, out double[] tloustka_bok_tam)
		{
			tloustka_bok_tam = new double[4];
			// An empty candidate list yields four zeros, which makes BokTam stop at the first
			// slot, so no TAM side boards are cut.
			if (TlBComp.TlT.Count <= 0)
			{
				for (int i = 0; i < 4; i++) { tloustka_bok_tam[i] = 0; }
				return;
			}
			// Starting at 0 with a strict comparison keeps the first best combination on ties. It
			// leaves all zeros when no combination gives a positive yield.
			double NejvetsiVytez = 0;
			double[] NejlepsiBoky = new double[4];
			double VytezVCepech = 0;
			double[] VariantaBoku = new double[4];
			double[] tloustka_bok_tam2, sirka_bok_tam2, delka_bok_tam2;
			// Indices never decrease from slot to slot and TlT is sorted descending, so each tried
			// set has thicknesses that do not grow outward. With n candidates that is C(n+3, 4)
			// sets, each evaluated for every cep.
			for (int i0 = 0; i0 < TlBComp.TlT.Count; ++i0)
			{
				VariantaBoku[0] = (double) TlBComp.TlT[i0];
				for (int i1 = i0; i1 < TlBComp.TlT.Count; ++i1)
				{
					VariantaBoku[1] = (double) TlBComp.TlT[i1];
					for (int i2 = i1; i2 < TlBComp.TlT.Count; ++i2)
					{
						VariantaBoku[2] = (double) TlBComp.TlT[i2];
						for (int i3 = i2; i3 < TlBComp.TlT.Count; ++i3)
						{
							VariantaBoku[3] = (double) TlBComp.TlT[i3];
							// vytez boku pri dane kombinaci tloustek
							VytezVCepech = 0;
							for (int i = 0; i < v.cep.Count; i++)
							{
								int pocet_desek_bok_tam = BokTam(v,
								                                 VariantaBoku,
								                                 i,
								                                 out tloustka_bok_tam2,
								                                 out sirka_bok_tam2,
								                                 out delka_bok_tam2);
								double pom = 0;
								// Only the first max_pocet_bok_tam slots count, and each slot is
								// doubled for the mirrored board on the far side of the prism.
								for (int j = 0; j < max_pocet_bok_tam; j++)
								{
									pom +=
										// dvoji boky
										2 * tloustka_bok_tam2[j]
										* sirka_bok_tam2[j]
										* delka_bok_tam2[j];
								}
								// Same yield measure as VytezBokTam, weighted by procentocep, so
								// the search maximises the weighted TAM side yield of a thickness
								// set.
								pom = pom * (Math.Pow(10, -6))
									/ (double) v.objem_vyrezu[i];
								VytezVCepech += pom * (double) v.procentocep[i];
							}
							if (VytezVCepech > NejvetsiVytez)
							{
								NejvetsiVytez = VytezVCepech;
								NejlepsiBoky[0] = VariantaBoku[0];
								NejlepsiBoky[1] = VariantaBoku[1];
								NejlepsiBoky[2] = VariantaBoku[2];
								NejlepsiBoky[3] = VariantaBoku[3];
							}
						}
					}
				}
			}
			tloustka_bok_tam[0] = NejlepsiBoky[0];
			tloustka_bok_tam[1] = NejlepsiBoky[1];
			tloustka_bok_tam[2] = NejlepsiBoky[2];
			tloustka_bok_tam[3] = NejlepsiBoky[3];
			return;
		}

		/// <summary>
		/// Optimalni boky pri pilovani ZPET
		/// </summary>
		/// <param name="v">gen. struktura</param>
		/// <param name="tloustka_bok_zpet">parametr</param>
		private void OptimalniBokZpet(vystup_prizma v, out double[] tloustka_bok_zpet)
		{
			tloustka_bok_zpet = new double[4];
			// Mirrors OptimalniBokTam over TlZ with BokZpet. It reads v.pocet_desek_stred, so the
			// center count must be set before this is called.
			if (TlBComp.TlZ.Count <= 0)
			{
				for (int i = 0; i < 4; i++) { tloustka_bok_zpet[i] = 0; }
				return;
			}
			double NejvetsiVytez = 0;
			double[] NejlepsiBoky = new double[4];
			
			double VytezVCepech = 0;
			double[] VariantaBoku = new double[4];
			double[] tloustka_bok_zpet2, sirka_bok_zpet2, delka_bok_zpet2;

			for (int i0 = 0; i0 < TlBComp.TlZ.Count; i0 = i0 + 1)
			{
				VariantaBoku[0] = (double) TlBComp.TlZ[i0];
				for (int i1 = i0; i1 < TlBComp.TlZ.Count; i1 = i1 + 1)
				{
					VariantaBoku[1] = (double) TlBComp.TlZ[i1];
					for (int i2 = i1; i2 < TlBComp.TlZ.Count; i2 = i2 + 1)
					{
						VariantaBoku[2] = (double) TlBComp.TlZ[i2];
						for (int i3 = i2; i3 < TlBComp.TlZ.Count; i3 = i3 + 1)
						{
							VariantaBoku[3] = (double) TlBComp.TlZ[i3];
							// vytez boku pri dane kombinaci tloustek
							VytezVCepech = 0.0;

							for (int i = 0; i < v.cep.Count; i++)
							{
								// ZPET side layers stack on top of the center boards, so their
								// chords depend on the center count passed here.
								int pocet_desek_bok_zpet = BokZpet(v.pocet_desek_stred,
								                                   v,
								                                   VariantaBoku,
								                                   i,
								                                   out tloustka_bok_zpet2,
								                                   out sirka_bok_zpet2,
								                                   out delka_bok_zpet2);
								double pom = 0;
								for (int j = 0; j < max_pocet_bok_zpet; j++)
								{
									pom +=
										// dvoji boky
										2 * tloustka_bok_zpet2[j]
										* sirka_bok_zpet2[j]
										* delka_bok_zpet2[j];
								}
								pom = pom * (Math.Pow(10, -6))
									/ (double) v.objem_vyrezu[i];
								VytezVCepech += pom * (double) v.procentocep[i];
							}
							// Strict comparison again: the first best set wins ties, and all zeros
							// remain when no set yields anything.
							if (VytezVCepech > NejvetsiVytez)
							{
								NejvetsiVytez = VytezVCepech;
								NejlepsiBoky[0] = VariantaBoku[0];
								NejlepsiBoky[1] = VariantaBoku[1];
								NejlepsiBoky[2] = VariantaBoku[2];
								NejlepsiBoky[3] = VariantaBoku[3];
							}
						}
					}
				}
			}
			tloustka_bok_zpet[0] = NejlepsiBoky[0];
			tloustka_bok_zpet[1] = NejlepsiBoky[1];
			tloustka_bok_zpet[2] = NejlepsiBoky[2];
			tloustka_bok_zpet[3] = NejlepsiBoky[3];
			return;
		}

		/// <summary>
		/// Boky pro pilovani TAM pro cep s danym indexem
		/// </summary>
		/// <param name="v">gen. struktura</param>
		/// <param name="Tloustka_Bok_Tam">tloustky boku</param>
		/// <param name="index">index cepu</param>
		/// <param name="tl">tloustky</param>
		/// <param name="sr">sirky</param>
		/// <param name="dl">delky</param>
		/// <returns>pocet boku</returns>
		private int BokTam(vystup_prizma v,
		                   double[] Tloustka_Bok_Tam, int index,
		                   out double[] tl, out double[] sr, out double[] dl)
		{
			double rezsp;
			// In table mode the kerf is looked up with the cep at the last list position, so one
			// kerf serves every cep index.
			int index_max_cepu = cep.Count - 1;
			if (bTabRST)
				rezsp = RenderRST((double) cep[index_max_cepu]);
			else
				rezsp = rezna_spara_tam;
			double radius, sirka, vzdalenost, sirka_prav, delka_kracena;
			double[] Tloustka_Bok = new double[4];
			double[] Sirka_Bok = new double[4];
			double[] Delka_Bok = new double[4];
			tl = new double[4];
			sr = new double[4];
			dl = new double[4];
			int PocetDesek = 0;
			// With delka shorter than the minimum side length, zero boards are returned and all
			// three arrays stay zero.
			if (this.min_delka_bok > this.delka) // neexistuji boky
				return PocetDesek;
			// vzdalenost is the full width across both sides of the prism, starting from its
			// oversized width. Each layer adds two oversized thicknesses and two kerfs.
			vzdalenost = SNadmirou(sirka_stred);
			for (int i = 0; i < max_pocet_bok_tam; i++)
			{
				Tloustka_Bok[i] = 0.0;
				Sirka_Bok[i] = 0.0;
				Delka_Bok[i] = 0.0;
				// A zero or negative thickness ends the layer list; later slots keep their zeros.
				if (Tloustka_Bok_Tam[i] <= 0)
					break;
				Tloustka_Bok[i] = Tloustka_Bok_Tam[i];
				vzdalenost = vzdalenost + 2 * (SNadmirou(Tloustka_Bok_Tam[i]) + rezsp);
				// The wane allowance lowers the width used for the chord, giving a wider board.
				// Example: diameter 300, prism 200, t' 27, kerf 4, no wane: vzdalenost 262, chord
				// sqrt(90000 − 68644) ≈ 146.1, then the widest table width fitting 146.1 is
				// chosen.
				sirka_prav = vzdalenost - 2
					* koef_obliny_bok
					* Tloustka_Bok_Tam[i];
				// deska boku v plne delce
				if (100.0 * Math.Pow((double) cep[index], 2)
				    - Math.Pow(sirka_prav, 2) > 0)
				{
					radius = Math.Sqrt(100 * Math.Pow((double) cep[index],
					                                  2.0) - Math.Pow(sirka_prav, 2));
					sirka = VhodnaSirkaBok(radius);
					if (sirka > 0.0)
					{
						Delka_Bok[i] = delka;
						Sirka_Bok[i] = sirka;
					}
				}
				// kracena deska boku
				if (this.min_delka_bok < this.delka && this.fragment_delka_bok > 0)
				{
					// Shorter boards are tried from min_delka_bok in fragment_delka_bok steps
					// while below delka. The diameter used grows by sbihavost × (delka − length),
					// so shorter boards can be wider.
					delka_kracena = this.min_delka_bok;
					do
					{
						radius = (double) cep[index] + this.sbihavost * (this.delka - delka_kracena);
						if ((100.0 * Math.Pow(radius, 2) - Math.Pow(sirka_prav, 2)) > 0)
						{
							radius = Math.Sqrt(100.0 * Math.Pow(radius, 2) - Math.Pow(sirka_prav, 2));
							sirka = VhodnaSirkaBok(radius);
							// A candidate replaces the current board when its width × length is at
							// least as large, so ties go to the candidate tried later.
							if ((sirka > 0.0) && ((sirka * delka_kracena) >= (Sirka_Bok[i] * Delka_Bok[i])))
							{
								Sirka_Bok[i] = sirka;
								Delka_Bok[i] = delka_kracena;
							}
						}
						delka_kracena = delka_kracena + fragment_delka_bok;
					} while (delka_kracena < delka);
				}
				// Only slots with a chosen width count toward the returned number.
				if (Sirka_Bok[i] > 0.0)
					PocetDesek += 1;
			}
			// Copies all four slots, so callers always get four-element arrays, with zeros past
			// the last layer.
			for (int i = 0; i < 4; i++)
			{
				tl[i] = Tloustka_Bok[i];
				sr[i] = Sirka_Bok[i];
				dl[i] = Delka_Bok[i];
			}
			return PocetDesek;
		}

		/// <summary>
		/// Vytez boku TAM v cepu
		/// </summary>
		/// <param name="v"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private double VytezBokTam(vystup_prizma v, int index)
		{
			double pom = 0;
			double[] tloustka_bok_tam = (double[]) v.tloustka_bok_tam[index];
			double[] sirka_bok_tam = (double[]) v.sirka_bok_tam[index];
			double[] delka_bok_tam = (double[]) v.delka_bok_tam[index];
			// Sums the slots up to max_pocet_bok_tam from the per-cep arrays Vypocet stored.
			// Absent boards have zero width and length and add nothing.
			for (int i = 0; i < max_pocet_bok_tam; i++)
			{
				pom = pom
					+ 2
					* tloustka_bok_tam[i]
					* sirka_bok_tam[i]
					* delka_bok_tam[i];
			}
			// Doubled for mirrored boards, scaled by 1e-6 and divided by the cep's volume,
			// matching the measure the optimizer maximised.
			pom = pom * (Math.Pow(10, -6)) / (double) v.objem_vyrezu[index];
			return pom;
		}

		/// <summary>
		/// Boky pro pilovani ZPET pro cep s danym indexem
		/// </summary>
		/// <param name="pocet_desek_stred">ze stredu prizmatu</param>
		/// <param name="v">gen. struktura</param>
		/// <param name="Tloustka_Bok_Zpet">tloustky boku</param>
		/// <param name="index">index cepu</param>
		/// <param name="tl">tloustky</param>
		/// <param name="sr">sirky</param>
		/// <param name="dl">delky</param>
		/// <returns>pocet boku</returns>
		private int BokZpet(int pocet_desek_stred,
		                    vystup_prizma v,
		                    double[] Tloustka_Bok_Zpet, int index,
		                    out double[] tl, out double[] sr, out double[] dl)
		{
			double rezsp;
			// Unlike BokTam the kerf key is sirka_stred, the same for every cep.
			if (bTabRSZ)
				rezsp = RenderRSZ(sirka_stred);
			else
				rezsp = rezna_spara_zpet;
			double radius, sirka, radius1, vzdalenost, sirka_prizmy, delka_kracena;
			double[] Tloustka_Bok = new double[4];
			double[] Sirka_Bok = new double[4];
			double[] Delka_Bok = new double[4];
			tl = new double[4];
			sr = new double[4];
			dl = new double[4];
			int PocetDesek = 0;
			if (this.min_delka_bok > this.delka) // neexistuji boky
				return PocetDesek;
			// ZPET boards lie across the prism face, so their width is capped below at the
			// oversized prism width.
			sirka_prizmy = SNadmirou(sirka_stred);
			// Starts from the height of the stacked center boards, n × t' + (n − 1) × kerf.
			// Example: 4 boards of t' 52 with kerf 4 give 220; a layer of t' 27 makes 282, and for
			// diameter 300 the chord is sqrt(90000 − 79524) ≈ 102.4, below the 200 cap.
			vzdalenost = pocet_desek_stred * SNadmirou(tloustka_stred) + (pocet_desek_stred - 1) * rezsp;
			for (int i = 0; i < max_pocet_bok_zpet; i++)
			{
				Tloustka_Bok[i] = 0.0;
				Sirka_Bok[i] = 0.0;
				Delka_Bok[i] = 0.0;
				if (Tloustka_Bok_Zpet[i] <= 0)
					break;
				Tloustka_Bok[i] = Tloustka_Bok_Zpet[i];
				vzdalenost = vzdalenost + 2 * (SNadmirou(Tloustka_Bok_Zpet[i]) + rezsp);
				radius1 = vzdalenost - 2
					* this.koef_obliny_bok
					* Tloustka_Bok_Zpet[i];
				if (100.0 * Math.Pow((double) cep[index], 2) - Math.Pow(radius1, 2) > 0)
				{
					radius = Math.Sqrt(100 * Math.Pow((double) cep[index], 2) - Math.Pow(radius1, 2));
					// The chord cannot exceed the prism width, since the board is sawn from the
					// prism's face.
					radius = Math.Min(radius, sirka_prizmy);
					sirka = this.VhodnaSirkaBok(radius);
					if (sirka > 0.0)
					{
						Delka_Bok[i] = this.delka;
						Sirka_Bok[i] = sirka;
					}
				}

				// kracena deska boku
				if (this.min_delka_bok < this.delka && this.fragment_delka_bok > 0)
				{
					delka_kracena = this.min_delka_bok;
					do
					{
						// Same shortened-length search as in BokTam, with the width still capped
						// by the prism.
						radius = (double) cep[index] + sbihavost * (delka - delka_kracena);
						if ((100.0 * Math.Pow(radius, 2) - Math.Pow(radius1, 2)) > 0)
						{
							radius = Math.Sqrt(100.0 * Math.Pow(radius, 2) - Math.Pow(radius1, 2));
							radius = Math.Min(radius, sirka_prizmy);
							sirka = this.VhodnaSirkaBok(radius);
							if ((sirka > 0.0) && ((sirka * delka_kracena) >= (Sirka_Bok[i] * Delka_Bok[i])))
							{
								Sirka_Bok[i] = sirka;
								Delka_Bok[i] = delka_kracena;
							}
						}
						delka_kracena = delka_kracena + this.fragment_delka_bok;
					} while (delka_kracena < this.delka);
				}
				if (Sirka_Bok[i] > 0.0)
					PocetDesek += 1;
			}
			for (int i = 0; i < 4; i++)
			{
				tl[i] = Tloustka_Bok[i];
				sr[i] = Sirka_Bok[i];
				dl[i] = Delka_Bok[i];
			}
			return PocetDesek;
		}

		/// <summary>
		/// Vytez boku ZPET v cepu
		/// </summary>
		/// <param name="v"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private double VytezBokZpet(vystup_prizma v, int index)
		{
			// Same measure as VytezBokTam, using the ZPET arrays and max_pocet_bok_zpet.
			double pom = 0;
			double[] tloustka_bok_zpet = (double[]) v.tloustka_bok_zpet[index];
			double[] sirka_bok_zpet = (double[]) v.sirka_bok_zpet[index];
			double[] delka_bok_zpet = (double[]) v.delka_bok_zpet[index];
			for (int i = 0; i < max_pocet_bok_zpet; i++)
			{
				pom = pom
					+ 2
					* tloustka_bok_zpet[i]
					* sirka_bok_zpet[i]
					* delka_bok_zpet[i];
			}
			pom = pom * (Math.Pow(10, -6)) / (double) v.objem_vyrezu[index];
			return pom;
		}

		/// <summary>
		/// Piliny jednoho rezu pri pilovani TAM
		/// </summary>
		/// <param name="distance">vzdalenost rezu od osy prizmatu</param>
		/// <param name="index">index cepu u ktereho se vypocet piliny provadi</param>
		/// <returns></returns>
		private double PilinyTam(double distance, int index)
		{
			double rezsp;
			int index_max_cepu = cep.Count - 1;
			if (bTabRST)
				rezsp = RenderRST((double) cep[index_max_cepu]);
			else
				rezsp = rezna_spara_tam;
			// The local objem hides the field of the same name.
			double objem, polomer2, polomer, objem1, pom;

			// Diameter after taper over the full length. A cut whose position plus kerf reaches it
			// lies outside the log and gives 0.
			polomer2 = 10 * ((double) cep[index] + sbihavost * delka);
			if (polomer2 <= distance + rezsp) // rez mimo vyrez
				return 0;
			objem = Math.Sqrt(polomer2 * polomer2 - (distance + rezsp) * (distance + rezsp));
			if (sbihavost > 0)
			{
				// Length from the thick end over which the diameter still exceeds the cut
				// position; 0 when there is no taper.
				objem1 = (polomer2 - (distance + rezsp)) / (10 * sbihavost);
			}
			else
			{
				objem1 = 0;
			}
			// When the cut misses the cep-end circle it only touches the thicker part. Its face is
			// then taken as 2/3 × length × chord × kerf, the parabolic-segment rule.
			if (distance + rezsp >= 10 * (double) cep[index])
			{
				return (2 / 3.0 * objem1 * objem * rezsp * (Math.Pow(10, -6)));
			}
			polomer = Math.Sqrt(100 * Math.Pow((double) cep[index], 2) - Math.Pow(distance + rezsp, 2));
			// Otherwise it uses objem1 × the thick-end chord minus (objem1 − delka) × the cep-end
			// chord, weighted by 2/3 × kerf. With sbihavost 0, objem1 is 0 and this becomes 2/3 ×
			// kerf × delka × cep-end chord.
			pom = (objem1 * objem - (objem1 - this.delka) * polomer);
			return 2 / 3.0 * rezsp * pom * (Math.Pow(10, -6));
		}

		/// <summary>
		/// Piliny jednoho rezu pri pilovani ZPET
		/// </summary>
		/// <param name="distance">vzdalenost rezu od osy prizmatu</param>
		/// <param name="vyska">vyska prizmatu</param>
		/// <param name="index">index cepu u ktereho se vypocet piliny provadi</param>
		private double PilinyZpet(double distance, double vyska, int index)
		{
			double rezsp;
			if (bTabRSZ)
				rezsp = RenderRSZ(sirka_stred);
			else
				rezsp = rezna_spara_zpet;
			double obsah, objem, objem1, polomer, polomer2, pom;
			// Same outside-the-log test as PilinyTam; vyska is the height of the cut face, the
			// prism width passed by Piliny.
			polomer2 = 10 * ((double) cep[index] + sbihavost * delka);
			if (polomer2 <= distance + rezsp) // rez mimo vyrez
				return 0;
			// When the cut's corner, at distance sqrt(vyska² + x²), lies inside the cep-end
			// circle, the cut spans the whole length as a rectangle vyska × delka × kerf.
			if (Math.Sqrt(Math.Pow(vyska, 2) + Math.Pow(distance + rezsp, 2)) <= 10 * (double) cep[index])
				// rez v plne delce
				return vyska * delka * rezsp * (Math.Pow(10, -6));
			if (sbihavost > 0)
			{
				// Length over which the diameter grows from the cut position to the corner
				// distance, the stretch where the cut is only partly inside the log.
				objem1 = (Math.Sqrt(Math.Pow(distance + rezsp, 2) + Math.Pow(vyska, 2)) - (distance + rezsp)) / (10 * sbihavost);
			}
			else
			{
				objem1 = 0;
			}
			// The cut position is inside the cep-end circle. objem is the extrapolated length past
			// the cep end to where the diameter would shrink to x. The 2/3-weighted transition
			// piece is reduced by that part, and the remaining delka − objem1 + objem is a full
			// rectangle.
			if (distance + rezsp <= 10 * (double) cep[index])
			{
				if (sbihavost > 0)
				{
					objem = (10 * (double) cep[index] - (distance + rezsp)) / (10 * sbihavost);
				}
				else
				{
					objem = 0;
				}
				obsah = 2 / 3.0 * rezsp * (objem1 * vyska - objem * Math.Sqrt(Math.Pow(10 * (double) cep[index], 2) - Math.Pow(distance + rezsp, 2)));
				obsah = obsah + (delka - objem1 + objem) * vyska * rezsp;
				return obsah * (Math.Pow(10, -6));
			}
			// The cut position is outside the cep-end circle. objem is the length from the cep end
			// until the diameter reaches the corner distance. The full rectangle covers delka −
			// objem, plus a 2/3-weighted transition of length objem1.
			if (sbihavost > 0)
			{
				objem = (Math.Sqrt(Math.Pow(distance + rezsp, 2) + Math.Pow(vyska, 2)) - 10 * (double) cep[index]) / (10 * sbihavost);
			}
			else
			{
				objem = 0;
			}
			pom = (2 / 3.0 * objem1 * vyska * rezsp + rezsp * vyska * (delka - objem));
			return pom * (Math.Pow(10, -6));
		}

		/// <summary>
		/// Piliny pri pilovani TAM-ZPET vcetne omitani
		/// </summary>
		/// <param name="pocet_desek_stred">stred</param>
		/// <param name="v">s vypocitanymi boky</param>
		/// <param name="index">index cepu</param>
		/// <returns></returns>
		private double Piliny(int pocet_desek_stred, vystup_prizma v, int index)
		{
			double rezsp;
			int index_max_cepu = cep.Count - 1;
			if (bTabRST)
				rezsp = RenderRST((double) cep[index_max_cepu]);
			else
				rezsp = rezna_spara_tam;
			double rezsp_zpet;
			if (bTabRSZ)
				rezsp_zpet = RenderRSZ(sirka_stred);
			else
				rezsp_zpet = rezna_spara_zpet;
			double[] delka_bok_tam = (double[]) v.delka_bok_tam[index];
			double[] delka_bok_zpet = (double[]) v.delka_bok_zpet[index];
			double[] sirka_bok_zpet = (double[]) v.sirka_bok_zpet[index];
			double sirka_prizmy = SNadmirou(sirka_stred);
			double pom = 0;
			// The two cuts forming the prism faces, at the oversized prism width.
			pom += 2 * PilinyTam(sirka_prizmy, index);
			double vzdalenost = sirka_prizmy;
			// Reads the thickness fields, not v, so Vypocet must have stored the chosen
			// thicknesses first. Each layer adds two cuts and edging of 4 × t' × length ×
			// rezna_spara_omitani, two edges on each of the two boards. Missing boards have length
			// 0 and add no edging.
			for (int i = 0; i < max_pocet_bok_tam; i++) // BokTam
			{
				if (tloustka_bok_tam[i] <= 0)
					break;
				vzdalenost = vzdalenost + 2 * (this.SNadmirou(tloustka_bok_tam[i]) + rezsp);
				pom += 2 * PilinyTam(vzdalenost, index);
				pom += 4 * this.SNadmirou(tloustka_bok_tam[i])
					* delka_bok_tam[i] * rezna_spara_omitani
					* (Math.Pow(10, -6));
			}
			// n center boards need n + 1 full cuts across the prism width over the whole length.
			pom += (pocet_desek_stred + 1) * rezsp_zpet * delka * sirka_prizmy
				* (Math.Pow(10, -6));
			// Same starting offset as BokZpet, so the cut positions match the boards it laid out.
			vzdalenost = pocet_desek_stred * this.SNadmirou(tloustka_stred) + (pocet_desek_stred - 1) * rezsp_zpet;
			for (int i = 0; i < max_pocet_bok_zpet; i++) // BokZpet
			{
				if (tloustka_bok_zpet[i] <= 0)
					break;
				vzdalenost =
					vzdalenost + 2 * (this.SNadmirou(tloustka_bok_zpet[i]) + rezsp_zpet);
				pom +=
					2 * PilinyZpet(vzdalenost, sirka_prizmy, index);
				// A board as wide as the prism needs no edging.
				if (sirka_bok_zpet[i] < sirka_prizmy)
				{
					pom += 4 * this.SNadmirou(tloustka_bok_zpet[i])
						* delka_bok_zpet[i] * rezna_spara_omitani
						* (Math.Pow(10, -6));
				}
			}
			// Dividing by the cep's volume turns the sawdust into a fraction comparable with the
			// yields.
			return pom / (double) v.objem_vyrezu[index];
		}

		/// <summary>
		/// Nadmerky stredoveho reziva
		/// </summary>
		/// <param name="pocet_desek_stred">stred</param>
		/// <param name="v">gen. struktura</param>
		/// <param name="index">index cepu</param>
		/// <returns>objem nadmerek</returns>

		private double NadmerkyStred(int pocet_desek_stred, vystup_prizma v, int index)
		{
			// Allowance volume per center board: oversized cross-section minus nominal
			// cross-section, times length, scaled by 1e-6.
			double nad = this.SNadmirou(tloustka_stred) * this.SNadmirou(sirka_stred)
				* this.delka * (Math.Pow(10, -6))
				- tloustka_stred * sirka_stred * delka * (Math.Pow(10, -6));
			return pocet_desek_stred * nad / (double) v.objem_vyrezu[index];
		}

		/// <summary>
		/// Nadmerky boku TAM
		/// </summary>
		/// <param name="v">gen. struktura</param>
		/// <param name="index">index cepu</param>
		/// <returns>objem nadmerek</returns>

		private double NadmerkyBokTam(vystup_prizma v, int index)
		{
			double pom = 0;
			double[] delka_bok_tam = (double[]) v.delka_bok_tam[index];
			double[] sirka_bok_tam = (double[]) v.sirka_bok_tam[index];
			for (int i = 0; i < 4; i++)
			{
				// Each slot with a width stands for a mirrored pair of boards, hence the factor 2
				// on the allowance difference.
				if (sirka_bok_tam[i] > 0)
				{
					pom += 2
						* this.SNadmirou(tloustka_bok_tam[i])
						* this.SNadmirou(sirka_bok_tam[i])
						* delka_bok_tam[i]
						* (Math.Pow(10, -6))
						- 2 * tloustka_bok_tam[i]
						* sirka_bok_tam[i]
						* delka_bok_tam[i]
						* (Math.Pow(10, -6));
				}
			}
			return pom / (double) v.objem_vyrezu[index];
		}

		/// <summary>
		/// Nadmerky boku ZPET
		/// </summary>
		/// <param name="pocet_desek_stred">stred</param>
		/// <param name="v">gen. struktura</param>
		/// <param name="index">index cepu</param>
		/// <returns>objem nadmerek</returns>
		private double NadmerkyBokZpet(int pocet_desek_stred, vystup_prizma v, int index)
		{
			double pom = 0;
			double[] delka_bok_zpet = (double[]) v.delka_bok_zpet[index];
			double[] sirka_bok_zpet = (double[]) v.sirka_bok_zpet[index];
			// Same as NadmerkyBokTam over the ZPET arrays; pocet_desek_stred does not enter the
			// result.
			for (int i = 0; i < 4; i++)
			{
				if (sirka_bok_zpet[i] > 0)
				{
					
					pom += 2 * this.SNadmirou(tloustka_bok_zpet[i])
						* this.SNadmirou(sirka_bok_zpet[i])
						* delka_bok_zpet[i]
						* (Math.Pow(10, -6))
						- 2 * tloustka_bok_zpet[i] * sirka_bok_zpet[i]
						* delka_bok_zpet[i]
						* (Math.Pow(10, -6));
				}
			}
			return pom / (double) v.objem_vyrezu[index];
		}

		/// <summary>
		/// Celkove nadmerky u cepu
		/// </summary>
		/// <param name="pocet_desek_stred">stred</param>
		/// <param name="v">gen.struktura</param>
		/// <param name="index">index cepu</param>
		/// <returns></returns>

		private double nadmerky(int pocet_desek_stred, vystup_prizma v, int index)
		{
			// Center, TAM and ZPET allowances as one fraction of the cep's volume, the term Stepky
			// subtracts.
			return NadmerkyStred(pocet_desek_stred, v, index)
				+ NadmerkyBokTam(v, index)
				+ NadmerkyBokZpet(pocet_desek_stred, v, index);
		}

		/// <summary>
		/// Objem stepek
		/// </summary>
		/// <param name="pocet_desek_stred">stredove desky</param>
		/// <param name="v">s vypocitanymi vytezy</param>
		/// <param name="index">index cepu</param>
		private double Stepky(int pocet_desek_stred, vystup_prizma v, int index)
		{
			// Chips are the remainder: 1 minus center, side, sawdust and allowance fractions. It
			// needs vytez_stred, vytez_bok and vytez_piliny already filled, so Vypocet calls it
			// last. Example: 0.45 center, 0.2 sides, 0.1 sawdust and 0.05 allowance leave 0.2.
			return 1 - ((double) v.vytez_stred[index] + (double) v.vytez_bok[index])
				- (double) v.vytez_piliny[index] - this.nadmerky(pocet_desek_stred, v, index);
		}

		/// <summary>
		/// Nastaveni tloustek boku
		/// </summary>
		/// <param name="Technologie">parametry tloustek boku</param>
		private void constructor_tloustkybok(technologie Technologie)
		{
			bTabTlBTamUser = Technologie.booTabTlBTamUser;
			bTabTlBZpetUser = Technologie.booTabTlBZpetUser;
			// Fresh zero arrays. With no user entries both passes keep zeros, and Vypocet uses
			// them as-is when the matching user flag is set.
			tloustka_bok_tam = new double[4];
			tloustka_bok_zpet = new double[4];
			for (int i = 0; i < 4; i++)
			{
				tloustka_bok_tam[i] = 0;
				tloustka_bok_zpet[i] = 0;
			}
			double last = 0;
			int last_index = -1;
			// User entries fill slots in order, and the last value is repeated into the remaining
			// slots. More than four entries would overrun the four-slot array. Example: 32, 25
			// becomes 32, 25, 25, 25.
			for (int i = 0; i < Technologie.TlBUser.TlT.Count; i++)
			{
				last_index = i;
				last = (double) Technologie.TlBUser.TlT[i];
				tloustka_bok_tam[i] = last;
			}
			if (last_index >= 0)
			{
				for (int i = last_index + 1; i < 4; i++)
				{
					tloustka_bok_tam[i] = last;
				}
			}
			last = 0;
			last_index = -1;
			for (int i = 0; i < Technologie.TlBUser.TlZ.Count; i++)
			{
				last_index = i;
				last = (double) Technologie.TlBUser.TlZ[i];
				tloustka_bok_zpet[i] = last;
			}
			if (last_index >= 0)
			{
				for (int i = last_index + 1; i < 4; i++)
				{
					tloustka_bok_zpet[i] = last;
				}
			}
			// Builds TlT and TlZ in descending order without duplicates, each with as many entries
			// as its source list.
			TlBComp = new tab_tloustky();
			TlBComp.TlT = new ArrayList();
			TlBComp.TlZ = new ArrayList();
			double end = 10000000;
			double last1 = 0;
			// Each pass picks the largest value strictly below the previous pick. Once the
			// distinct positive values run out, a pass finds nothing and adds 0. Example: 25, 32,
			// 25 gives 32, 25, 0. Values ≤ 0 or ≥ 10000000 are never picked.
			while (TlBComp.TlT.Count < Technologie.TlBComp.TlT.Count)
			{
				last1 = 0;
				for (int i = 0; i < Technologie.TlBComp.TlT.Count; i++)
				{
					if (last1 < (double) Technologie.TlBComp.TlT[i] && (double) Technologie.TlBComp.TlT[i] < end)
					{
						last1 = (double) Technologie.TlBComp.TlT[i];
					}
				}
				// A 0 candidate makes BokTam/BokZpet stop at that slot, so the optimizer tries
				// sets with fewer layers only when such zeros are present.
				TlBComp.TlT.Add(last1);
				end = last1;
			}
			end = 10000000;
			last1 = 0;
			while (TlBComp.TlZ.Count < Technologie.TlBComp.TlZ.Count)
			{
				last1 = 0;
				for (int i = 0; i < Technologie.TlBComp.TlZ.Count; i++)
				{
					if (last1 < (double) Technologie.TlBComp.TlZ[i] && (double) Technologie.TlBComp.TlZ[i] < end)
					{
						last1 = (double) Technologie.TlBComp.TlZ[i];
					}
				}
				TlBComp.TlZ.Add(last1);
				end = last1;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Varianta"></param>
		/// <param name="Technologie"></param>
		/// <param name="Surovina"></param>
		private void constructor_surovina(porezovavarianta Varianta, technologie Technologie, surovina Surovina)
		{
			// Fresh lists. If vyber_cep is neither uzivatel nor projekt they stay empty, which
			// KomplexnostDatOK reports.
			this.cep = new ArrayList();
			this.procentocep = new ArrayList();
			this.delka = Varianta.delka;
			this.sbihavost = Technologie.Sbihav;
			if (Varianta.vyber_cep == vyber.uzivatel)
			{
				// A single user cep carries the whole weight 1.0.
				this.cep.Add(Varianta.cep);
				this.procentocep.Add(1.0);
			}
			if (Varianta.vyber_cep == vyber.projekt)
			{
				ArrayList prem;
				// Ceps and weights come from the sorting group chosen by index_skupiny_trideni;
				// the second out list is not used here.
				PVBasic.InfoSkupinyDetailTrideni(Surovina, Varianta.index_skupiny_trideni, out cep, out prem, out procentocep);
				prem.Clear();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Varianta"></param>
		/// <param name="Technologie"></param>
		private void constructor_base(porezovavarianta Varianta, technologie Technologie)
		{
			this.tloustka_stred = Varianta.tloustka_stred;
			this.sirka_stred = Varianta.sirka_stred;
			// Negative Q1 becomes 0, which removes the lower bound. Negative Q2 becomes 1,
			// allowing the width up to the full diameter.
			this.Q1 = Technologie.Q1;
			if (Q1 < 0) Q1 = 0;
			this.Q2 = Technologie.Q2;
			if (Q2 < 0) Q2 = 1;
			this.koef_obliny_stred = Technologie.OblStr;
			if (koef_obliny_stred < 0) koef_obliny_stred = 0;
			this.koef_obliny_bok = Technologie.OblBok;
			if (koef_obliny_bok < 0) koef_obliny_bok = 0;
			this.max_pocet_stred = Technologie.MxSt;
			this.max_pocet_bok_tam = Technologie.MxBT;
			this.max_pocet_bok_zpet = Technologie.MxBZ;
			this.min_delka_bok = Technologie.MinBok;
			this.fragment_delka_bok = Technologie.BoKrok;
			this.bTabRST = Technologie.booTabRSTam;
			this.bTabRSZ = Technologie.booTabRSZpet;
			this.rezna_spara_tam = Technologie.ReSpT;
			this.rezna_spara_zpet = Technologie.ReSpZ;
			this.rezna_spara_omitani = Technologie.ReSpOmit;
			// The kerf tables are copied row by row into new lists held by this object.
			this.sparyT = new tab_spary();
			this.sparyT.rozmer = new ArrayList();
			this.sparyT.spara = new ArrayList();
			for (int i = 0; i < Technologie.sparyT.rozmer.Count; i++)
			{
				this.sparyT.rozmer.Add(Technologie.sparyT.rozmer[i]);
				this.sparyT.spara.Add(Technologie.sparyT.spara[i]);
			}
			this.sparyZ = new tab_spary();
			this.sparyZ.rozmer = new ArrayList();
			this.sparyZ.spara = new ArrayList();
			for (int i = 0; i < Technologie.sparyZ.rozmer.Count; i++)
			{
				this.sparyZ.rozmer.Add(Technologie.sparyZ.rozmer[i]);
				this.sparyZ.spara.Add(Technologie.sparyZ.spara[i]);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public double Tloustka
		{
			get { return this.tloustka_stred; }
			// Setting does not recompute anything; the new value is read by the next Vypocet call.
			set { this.tloustka_stred = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public double Sirka
		{
			get { return this.sirka_stred; }
			set { this.sirka_stred = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public double Delka
		{
			get { return this.delka; }
			set { this.delka = value; }
		}

		/// <summary>
		/// Prizma pro porezovou variantu projektu
		/// </summary>
		/// <param name="projekt">projekt</param>
		public Prizma2005(PVProjekt projekt)
		{
			// Order: base parameters, then ceps and weights, then side thicknesses. Allowances and
			// side widths come from PVBasic copies of the project's tables.
			constructor_base(projekt.PorezovaVariantaProjektu, projekt.Technologie);
			constructor_surovina(projekt.PorezovaVariantaProjektu, projekt.Technologie, projekt.Surovina);
			constructor_tloustkybok(projekt.Technologie);
			this.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
			this.SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);
			this.objem = projekt.PorezovaVariantaProjektu.objem;
			this.vyber_objemu = projekt.PorezovaVariantaProjektu.vyber_objemu;
		}

		/// <summary>
		/// Same as the constructor above, but for a given variant instead of the project's own.
		/// Technology, raw material and tables still come from the project.
		/// </summary>
		public Prizma2005(PVProjekt projekt, porezovavarianta Varianta)
		{
			constructor_base(Varianta, projekt.Technologie);
			constructor_surovina(Varianta, projekt.Technologie, projekt.Surovina);
			constructor_tloustkybok(projekt.Technologie);
			this.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
			this.SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);
			this.objem = Varianta.objem;
			this.vyber_objemu = Varianta.vyber_objemu;
		}

		public string RenderData()
		{
			// Text listing of the current inputs, one value per line; it computes nothing and
			// changes no state.
			string pom = "";
			for (int i = 0; i < this.cep.Count; i++)
				pom = pom + "cep" + i.ToString() + ":  " + this.cep[i].ToString() + "  "
					+ this.procentocep[i].ToString() + " %\n";
			pom = pom + "delka:  " + this.delka.ToString() + "\n";
			pom = pom + "sbihavost:  " + this.sbihavost.ToString() + "\n";
			pom = pom + "tloustka stred: " + this.tloustka_stred.ToString() + "\n";
			pom = pom + "sirka stred: " + this.sirka_stred.ToString() + "\n";
			pom = pom + "Q1: " + this.Q1.ToString() + "\n";
			pom = pom + "Q2: " + this.Q2.ToString() + "\n";
			pom = pom + "koeficient obliny stred: " + this.koef_obliny_stred.ToString() + "\n";
			pom = pom + "koeficient obliny bok: " + this.koef_obliny_bok.ToString() + "\n";
			pom = pom + "maximum desek stred: " + this.max_pocet_stred.ToString() + "\n";
			pom = pom + "maximum desek bok TAM: " + this.max_pocet_bok_tam.ToString() + "\n";
			pom = pom + "maximum desek bok ZPET: " + this.max_pocet_bok_zpet.ToString() + "\n";
			pom = pom + "minimalni delka boku: " + this.min_delka_bok.ToString() + "\n";
			pom = pom + "krok kraceni boku: " + this.fragment_delka_bok.ToString() + "\n";

			pom = pom + "\nRezne spary TAM dle tabulek: " + this.bTabRST.ToString() + "\n";
			pom = pom + "Rezne spary ZPET dle tabulek: " + this.bTabRSZ.ToString() + "\n";
			pom = pom + "Rezne spara TAM: " + this.rezna_spara_tam.ToString() + "\n";
			pom = pom + "Rezne spara ZPET: " + this.rezna_spara_zpet.ToString() + "\n";
			pom = pom + "Rezne spara OMITANI: " + this.rezna_spara_omitani.ToString() + "\n";

			pom += "\nTabulka reznych spar TAM:\n\n";
			for (int i = 0; i < this.sparyT.rozmer.Count; i++)
				pom = pom + "do cepu: " + this.sparyT.rozmer[i].ToString() + "  spara: " + this.sparyT.spara[i].ToString() + "\n";

			pom += "\nTabulka reznych spar ZPET:\n\n";
			for (int i = 0; i < this.sparyZ.rozmer.Count; i++)
				pom = pom + "do vysky prizmy: " + this.sparyZ.rozmer[i].ToString() + "  spara: " + this.sparyZ.spara[i].ToString() + "\n";

			pom = pom + "\nTabulky tloustek bok TAM uzivatel: " + this.bTabTlBTamUser.ToString() + "\n";
			pom = pom + "Tabulky tloustek bok ZPET uzivatel: " + this.bTabTlBZpetUser.ToString() + "\n";
			pom = pom
				+ "\nBok TAM dle uzivatele: " + this.tloustka_bok_tam[0] + ","
				+ this.tloustka_bok_tam[1] + "," + this.tloustka_bok_tam[2] + ","
				+ this.tloustka_bok_tam[3] + "\n";
			pom = pom
				+ "\nBok ZPET dle uzivatele: " + this.tloustka_bok_zpet[0] + ","
				+ this.tloustka_bok_zpet[1] + "," + this.tloustka_bok_zpet[2] + ","
				+ this.tloustka_bok_zpet[3] + "\n";

			pom += "\nBok TAM dle pocitace:  \n\n";
			for (int i = 0; i < this.TlBComp.TlT.Count; i++)
				pom = pom + this.TlBComp.TlT[i].ToString() + ",";
			pom += "\n";

			pom += "\nBok ZPET dle pocitace:  \n\n";
			for (int i = 0; i < this.TlBComp.TlZ.Count; i++)
				pom = pom + this.TlBComp.TlZ[i].ToString() + ",";
			pom += "\n";
			pom = pom + "\nobjem: " + this.objem.ToString() + "  typ objemu: " + this.vyber_objemu.ToString();

			return pom;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="S"></param>
		/// <param name="indexSkupiny"></param>
		public void AktualizaceSkupinyTrideni(surovina S, int indexSkupiny)
		{
			// Replaces the ceps and weights with those of another sorting group. All other
			// settings stay, so the next Vypocet runs the same cutting pattern on the new group.
			cep.Clear();
			procentocep.Clear();
			System.Collections.ArrayList ob = new System.Collections.ArrayList();
			PVBasic.InfoSkupinyDetailTrideni(S, indexSkupiny, out cep, out ob, out procentocep);
			ob.Clear();
		}

		/// <summary>
		/// 
		/// </summary>
		public vystup_prizma Vypocet()
		{
			vystup_prizma v;

			v = new vystup_prizma();
			v.cep = new ArrayList();
			v.procentocep = new ArrayList();
			v.objem_vyrezu = new ArrayList();
			// Copies the ceps and weights into v and computes each cep's volume with
			// PVBasic.ObjemVyrezu. Every later fraction divides by these volumes.
			for (int i = 0; i < cep.Count; i++)
			{
				v.cep.Add(cep[i]);
				v.procentocep.Add(procentocep[i]);
				v.objem_vyrezu.Add(PVBasic.ObjemVyrezu((double) cep[i], this.delka, zpusob_vypoctu.vzorec));
			}
			v.delka = this.delka;
			v.tloustka_stred = tloustka_stred;
			v.sirka_stred = sirka_stred;
			v.rezna_spara_tam = rezna_spara_tam;
			// Table kerfs replace the fixed ones with the same keys BokTam and BokZpet use, so v
			// reports the kerfs the calculation applies.
			if (bTabRST && cep.Count > 0)
				v.rezna_spara_tam = this.RenderRST((double)cep[cep.Count - 1]);
			v.rezna_spara_zpet = rezna_spara_zpet;
			if (bTabRSZ)
				v.rezna_spara_zpet = this.RenderRSZ(v.sirka_stred);
			// pocet desek stred s ohledem na tloustku
			v.pocet_desek_stred = max_pocet_stred;
			// The count uses cep[0] only, so a non-empty cep list is required; the same count then
			// applies to every cep.
			v.pocet_desek_stred = this.PocetDesekStred((double) cep[0], v.pocet_desek_stred, v.rezna_spara_zpet);
			// On a zero or rejected count only the two totals are set. The per-cep lists after
			// objem_vyrezu are not created by this method.
			if (v.pocet_desek_stred <= 0)
			{
				v.celkem_vytez_stred = 0;
				v.celkem_vytez_bok = 0;
				return v;
			}
			// vypocet vytezku
			v.vytez_stred = new ArrayList();
			double vytez_stred;
			this.VytezStred(v.pocet_desek_stred, v, out vytez_stred);
			v.celkem_vytez_stred = vytez_stred;
			// vypocet boku TAM
			if (!this.bTabTlBTamUser)
			{
				// The optimizer writes into the field, so its choice replaces the previous
				// thicknesses and is what Piliny and NadmerkyBokTam read later.
				this.OptimalniBokTam(v, out this.tloustka_bok_tam);
			}

			v.delka_bok_tam = new ArrayList();
			v.tloustka_bok_tam = new ArrayList();
			v.sirka_bok_tam = new ArrayList();
			int PocetDesekBokTam = 0;
			double VytezBokTam = 0;
			double[] tloustkyboku, sirkyboku, delkyboku;
			// One TAM layout per cep with the same thickness set; widths and lengths differ with
			// each cep's diameter.
			for (int i = 0; i < cep.Count; i++)
			{
				PocetDesekBokTam = this.BokTam(v,
				                               tloustka_bok_tam,
				                               i,
				                               out tloustkyboku,
				                               out sirkyboku,
				                               out delkyboku);
				v.tloustka_bok_tam.Add(tloustkyboku);
				v.sirka_bok_tam.Add(sirkyboku);
				v.delka_bok_tam.Add(delkyboku);
			}
			// vytez boku
			v.vytez_bok = new ArrayList();
			v.vytez_bok_tam = new ArrayList();
			// vytez_bok starts as the TAM yield, and the ZPET loop below adds its part per cep.
			for (int i = 0; i < cep.Count; i++)
			{
				VytezBokTam = this.VytezBokTam(v, i);
				v.vytez_bok_tam.Add(VytezBokTam);
				v.vytez_bok.Add(VytezBokTam);
			}
			// vypocet boku ZPET
			if (!this.bTabTlBZpetUser)
			{
				// Runs after pocet_desek_stred is set, since BokZpet stacks side layers on the
				// center boards.
				this.OptimalniBokZpet(v, out this.tloustka_bok_zpet);
			}

			v.delka_bok_zpet = new ArrayList();
			v.tloustka_bok_zpet = new ArrayList();
			v.sirka_bok_zpet = new ArrayList();
			for (int i = 0; i < cep.Count; i++)
			{
				PocetDesekBokTam = this.BokZpet(v.pocet_desek_stred,
				                                v,
				                                tloustka_bok_zpet,
				                                i,
				                                out tloustkyboku,
				                                out sirkyboku,
				                                out delkyboku);
				v.tloustka_bok_zpet.Add(tloustkyboku);
				v.sirka_bok_zpet.Add(sirkyboku);
				v.delka_bok_zpet.Add(delkyboku);
			}
			// vytez boku 
			v.vytez_bok_zpet = new ArrayList();
			for (int i = 0; i < cep.Count; i++)
			{
				VytezBokTam = this.VytezBokZpet(v, i);
				v.vytez_bok_zpet.Add(VytezBokTam);
				// Adds the ZPET yield to the TAM value stored earlier at the same index.
				v.vytez_bok[i] = ((double) v.vytez_bok[i]) + VytezBokTam;
			}
			// celkem
			v.celkem_vytez_bok_tam = 0;
			v.celkem_vytez_bok_zpet = 0;
			// Weighted totals per pass; their sum is the overall side yield.
			for (int i = 0; i < cep.Count; i++)
			{
				v.celkem_vytez_bok_tam = v.celkem_vytez_bok_tam
					+ (double) v.vytez_bok_tam[i] * (double) procentocep[i];
				v.celkem_vytez_bok_zpet = v.celkem_vytez_bok_zpet
					+ (double) v.vytez_bok_zpet[i] * (double) procentocep[i];
			}

			v.celkem_vytez_bok = v.celkem_vytez_bok_tam
				+ v.celkem_vytez_bok_zpet;

			// vypocet pilin
			v.vytez_piliny = new ArrayList();
			// Runs after both side passes because Piliny reads their arrays. Each result is also
			// added, weighted, onto v.celkem_vytez_piliny.
			for (int i = 0; i < cep.Count; i++)
			{
				double vytez = this.Piliny(v.pocet_desek_stred, v, i);
				v.vytez_piliny.Add(vytez);
				v.celkem_vytez_piliny = v.celkem_vytez_piliny + vytez * (double) v.procentocep[i];
			}
			// stepky
			v.vytez_stepky = new ArrayList();
			// Chips last, since Stepky needs every other per-cep fraction.
			for (int i = 0; i < cep.Count; i++)
			{
				double vytez = Stepky(v.pocet_desek_stred, v, i);
				v.vytez_stepky.Add(vytez);
				v.celkem_vytez_stepky = v.celkem_vytez_stepky + vytez * (double) v.procentocep[i];
			}
			// For surovina, objem is raw volume and center volume is objem × weighted center
			// yield. For rezivo, objem is center volume and raw volume is objem / yield, or 0 when
			// the yield is 0. Example: a yield of 0.5 turns 10 raw into 5 center, or 5 center into
			// 10 raw.
			if (vyber_objemu == vyber.surovina)
			{
				v.objem_suroviny = this.objem;
				v.objem_stredoveho_reziva = v.objem_suroviny * (v.celkem_vytez_stred);
			}
			if (vyber_objemu == vyber.rezivo)
			{
				v.objem_stredoveho_reziva = this.objem;
				if (v.celkem_vytez_stred > 0.0)
				{
					v.objem_suroviny = (v.objem_stredoveho_reziva) / (v.celkem_vytez_stred);
				}
				else
				{
					v.objem_suroviny = 0.0;
				}
			}
			return v;
		}
	}
}

/*
 * Computes yields for a log whose centre boards are edged individually and kept as boards of
 * varying width, plus side boards, all written into one VystupniData instance. PocetDesekStred
 * chooses the board count and fills desky_stred_ostro with widths from the outermost pair inward,
 * the centre board or innermost pair last. Vypocet runs BokTam, the yield methods, Piliny,
 * Nadmerky and Stepky only when that count is positive, and in that order, because later steps
 * read fields set by earlier ones and Stepky takes the remainder of 100 percent.
 */
using System;
using System.Collections;

namespace VeltaLia
{
	public class PVOstroOmitane
	{
		private VstupniData data; // vstupni data, ktera se budou pouzivat
		private VystupniData dta; // promenna, do ktere se zapise vystup z modulu

		public PVOstroOmitane( VstupniData Data ) //konstruktor tridy
		{
			data = Data;
			dta = new VystupniData();
			dta.porez = druh_porezu.ostro_s_omitanim;
			// BokTam indexes these arrays up to data.max_pocet_bok_tam, so that setting must not
			// exceed 4.
			dta.tloustka_bok_tam = new double[4];
			dta.sirka_bok_tam = new double[4];
			dta.delka_bok_tam = new double[4];
			dta.desky_stred_ostro = new ArrayList();
		}

		private double SNadmirou( double rozmer ) //privatni metoda pricita nadmiru k rozmeru a vraci vysledek
		{
			return rozmer + PVBasic.Nadmira( rozmer, data.drevina );
		}

		/// <summary>
		/// Paired side boards: sawn volume minus nominal volume, as a fraction of the log volume.
		/// </summary>
		private double NadmerkyBokTam() // metoda, pomoci niz se vypocitaji nadmerky pro jednotlive boky
		{
			double nadmerky = 0.0;

			for ( int i = 0; i < dta.pocet_desek_bok_tam; ++i )
				nadmerky += ( 2 * SNadmirou( dta.tloustka_bok_tam[i] ) * SNadmirou( dta.sirka_bok_tam[i] ) * dta.delka_bok_tam[i] * Math.Pow( 10, -6 ) - 2 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i] * Math.Pow( 10, -6 ) );

			return nadmerky / dta.objem_vyrezu;
		}

		private double NadmerkyStred() // vypocet nadmerku pro stredove podkladnicky
		{

			int pocet_desek_stred = dta.pocet_desek_stred;
			// stred_desek - 1 is the last list entry, the centre board for odd counts or the
			// innermost pair for even ones.
			int stred_desek = pocet_desek_stred / 2 + pocet_desek_stred % 2;
			double nadmerky = 0.0;

			nadmerky = SNadmirou( dta.tloustka_stred ) * SNadmirou( ( (double)dta.desky_stred_ostro[stred_desek - 1] ) ) * dta.delka * Math.Pow( 10, -6 ) - dta.tloustka_stred * ( (double)dta.desky_stred_ostro[stred_desek - 1] ) * dta.delka * Math.Pow( 10, -6 );

			// For an even count the innermost entry stands for two boards, so its figure is
			// doubled.
			if ( pocet_desek_stred % 2 == 0 ) nadmerky += nadmerky;

			// Entries before the last are symmetric pairs, hence the factor 2.
			for ( int i = 0; i < stred_desek - 1; ++i )
			{
				nadmerky += ( 2 * SNadmirou( dta.tloustka_stred ) * SNadmirou( (double)dta.desky_stred_ostro[i] ) * dta.delka * Math.Pow( 10, -6 ) - 2 * dta.tloustka_stred * ( (double)dta.desky_stred_ostro[i] ) * dta.delka * Math.Pow( 10, -6 ) ) ;
			}

			return nadmerky / dta.objem_vyrezu;
		}

		private void Nadmerky() // celkove nadmerky v pripade jednoduchych omitani
		{
			dta.vytez_nadmerky = 100 * ( NadmerkyStred() + NadmerkyBokTam() );
		}

		private double PilinyTam( double distance ) // piliny pri rezani kmene s obliny do mista oddaleneho o "distance" od dreni kmene
		{
			double ctverec_mys;
			double taper_line = 10 * (dta.cep + data.sbihavost * dta.delka);

			if ( taper_line <= distance + data.rezna_spara_tam ) return 0;

			double d = Math.Sqrt( taper_line * taper_line - ( distance + data.rezna_spara_tam ) * ( distance + data.rezna_spara_tam ) );

			if ( data.sbihavost > 0 )
			{
				ctverec_mys = ( taper_line - ( distance + data.rezna_spara_tam ) ) / ( 10 * data.sbihavost );
			}
			else
				ctverec_mys = 0;

			if ( distance + data.rezna_spara_tam >= 10 * dta.cep )
			{
				return ( (double)2/3 ) * ctverec_mys * d * data.rezna_spara_tam * Math.Pow( 10, -6 );
			}
			else
			{
				double y = Math.Sqrt( 100 * Math.Pow( data.cep, 2 ) - Math.Pow( distance + data.rezna_spara_tam, 2 ) );
				return ((double)2/3) * data.rezna_spara_tam * ( ctverec_mys * d - ( ctverec_mys - dta.delka ) * y ) * Math.Pow( 10, -6 );
			}
		}

		/// <summary>
		/// Walks cut positions outward as the Hranolky variant does, but with edging on every
		/// centre board and no re-saw kerfs.
		/// </summary>
		private void Piliny() // Celkove velikosti pilin pro jednoduche omitani v procentech
		{
			double celkem_piliny = 0.0;
			double distance = 0.0;

			int pocet_desek_stred = dta.pocet_desek_stred;

			if ( pocet_desek_stred % 2 == 0 ) // pocet desek a kmene sudy
			{
				celkem_piliny = PilinyTam( 0 );
				distance = -1 * data.rezna_spara_tam;
			}
			else // pocet stredovych podkladnic je lichy, na strane spickatu a buttu se pouzije podkladnice se stejnymi rozmery
			{
				celkem_piliny = 2 * PilinyTam( SNadmirou( dta.tloustka_stred ) );
				distance = SNadmirou( dta.tloustka_stred );
			}

			if ( pocet_desek_stred > 1 )
			{
				int i;

				if ( pocet_desek_stred % 2 == 0 ) i = 0;
				else i = 1;

				// Example: 4 boards run i = 0 and 1; 5 boards run i = 1 and 2, since the centre
				// board was counted above.
				for ( ; i < ( pocet_desek_stred + 1 ) / 2; ++i )
				{
					distance += 2 * ( SNadmirou( dta.tloustka_stred ) + data.rezna_spara_tam );
					celkem_piliny += 2 * PilinyTam( distance );
				}

                // Reznost
				celkem_piliny += 2 * pocet_desek_stred * SNadmirou( dta.tloustka_stred ) * dta.delka * data.rezna_spara_omitani * Math.Pow( 10, -6 );
			}

			int n = dta.pocet_desek_bok_tam;
			for ( int i = 0; i < n; ++i )
			{
				distance += 2 * ( SNadmirou( dta.tloustka_bok_tam[i] ) + data.rezna_spara_tam );
				celkem_piliny += 2 * PilinyTam( distance );
                // Reznost
				celkem_piliny += 4 * SNadmirou( dta.tloustka_bok_tam[i] ) * dta.delka_bok_tam[i] * data.rezna_spara_omitani * Math.Pow( 10, -6 );
			}

			dta.vytez_piliny = 100 * celkem_piliny / ( dta.objem_vyrezu );
		}

		/// <summary>
		/// Returns the widest minimum plus whole fragment steps whose sawn width fits in R, or 0
		/// when the minimum does not fit; a non-positive step returns the minimum.
		/// </summary>
		private double VhodnaSirkaBok( double R )
		{
			double s_max = data.min_sirka_bok;

			if ( ( SNadmirou( s_max ) > R ) ) return 0;
			if ( data.fragment_sirka_bok <= 0 ) return s_max;

			while ( SNadmirou( s_max + data.fragment_sirka_bok ) <= R )
			{
				s_max += data.fragment_sirka_bok;
			}

			return s_max;
		}

		private void BokTam() // vypocet plat na bocich
		{
			dta.pocet_desek_bok_tam = 0;
			if ( data.min_delka_bok > data.delka ) return;

			int n = data.max_pocet_bok_tam;

			double d, R, s, cep;

			// The centre block thickness: n boards with n - 1 kerfs.
			d = dta.pocet_desek_stred * SNadmirou( dta.tloustka_stred ) +
				( dta.pocet_desek_stred - 1 ) * data.rezna_spara_tam;

			for ( int i = 0; i < n; ++i )
			{
				dta.delka_bok_tam[i] = 0;
				dta.sirka_bok_tam[i] = 0;
				dta.tloustka_bok_tam[i] = 0;

				if ( data.tloustka_bok_tam[i] <= 0 ) return;

				dta.tloustka_bok_tam[i] = data.tloustka_bok_tam[i];

				d += 2 * ( SNadmirou( data.tloustka_bok_tam[i] ) + data.rezna_spara_tam );
				double a = d - 2 * data.koef_obliny_bok * data.tloustka_bok_tam[i];

				if ( 100 * Math.Pow( data.cep, 2 ) - Math.Pow( a, 2 ) > 0 )
				{
					R = Math.Sqrt( 100 * Math.Pow( data.cep, 2 ) - Math.Pow( a, 2 ) );
					s = this.VhodnaSirkaBok( R );

					if ( s > 0 )
					{
						dta.delka_bok_tam[i] = data.delka;
						dta.sirka_bok_tam[i] = s;
					}
				}

				// Tries shorter lengths where the taper gives a larger cep and keeps the candidate
				// with the largest width times length.
				if ( data.min_delka_bok < data.delka && data.fragment_delka_bok > 0 )
				{
					double delka_bok = data.min_delka_bok;
					do
					{
						cep = data.cep + data.sbihavost * ( data.delka - delka_bok );

						if ( 100 * Math.Pow( cep, 2 ) - Math.Pow( a, 2 ) > 0 )
						{
							R = Math.Sqrt( 100 * Math.Pow( cep, 2 ) - Math.Pow( a, 2 ) );
							s = this.VhodnaSirkaBok( R );

							if ( s > 0 && s * delka_bok >= dta.sirka_bok_tam[i] * dta.delka_bok_tam[i] )
							{
								dta.sirka_bok_tam[i] = s;
								dta.delka_bok_tam[i] = delka_bok;
							}
						}

						delka_bok += data.fragment_delka_bok;
					} while ( delka_bok < data.delka );
				}

				if ( dta.sirka_bok_tam[i] > 0 )
					dta.pocet_desek_bok_tam += 1;
			}

		}

		private void VytezBokTam() // vypocet vytezku pro boky
		{
			dta.vytez_bok_tam = 0;

			for ( int i = 0; i < dta.pocet_desek_bok_tam; ++i )
			{
				dta.vytez_bok_tam += 2 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i];
			}

			dta.vytez_bok_tam = dta.vytez_bok_tam * Math.Pow( 10, -4 ) / dta.objem_vyrezu;
		}

		private void VytezStred() // vypocet vytezku ve stredu
		{
			double vytez_stred = 0;
			double ts = dta.tloustka_stred;
			int ds = dta.pocet_desek_stred;

			int i1 = ds / 2;
			int i2 = ds % 2;
			// i1 pairs sit at indices 0 to i1 - 1, each counted twice; for an odd count, index i1
			// holds the centre board.
			for ( int i = 0; i < i1; ++i )
			{
				vytez_stred += 2 * ts * ( (double)dta.desky_stred_ostro[i] ) * dta.delka * Math.Pow( 10, -6 );
			}

			if ( i2 > 0 ) vytez_stred += ts * ( (double)dta.desky_stred_ostro[i1 + i2 - 1] ) * dta.delka * Math.Pow( 10, -6 );

			dta.vytez_stred = 100 * vytez_stred / dta.objem_vyrezu;
		}

		/// <summary>
		/// Returns 0 when no centre boards are wanted or the widths fail, and -1 when the minimum
		/// width or count cannot fit.
		/// </summary>
		private int PocetDesekStred()
		{
			double R, s;
			int q, desek, fragmentu;

			if ( data.max_pocet_stred <= 0 ) return 0;

			if ( SNadmirou( data.min_sirka_stred ) >= 10 * data.cep ) return -1;

			R = Math.Sqrt( 100 * Math.Pow( data.cep, 2 ) - Math.Pow( SNadmirou( data.min_sirka_stred ), 2 ) );

			// n boards need n - 1 kerfs; example: R 200, sawn thickness 48, kerf 4 give 204 / 52,
			// so q is 3.
			q = (int)( ( R + data.rezna_spara_tam ) / ( SNadmirou( data.tloustka_stred ) + data.rezna_spara_tam ) );
			while ( q > data.max_pocet_stred )
				q--;

			if ( q <= 0 ) return -1;
			if ( q % 2 == 1 && data.rozriznout_dren ) q--; if ( q <= 0 ) return -1;

			desek = q;
			while ( desek > 0 )
			{
				// desek is the size of the current block; its full thickness less the wane
				// allowance sets the chord, and its outer pair's width goes to the list.
				R = Math.Sqrt( 100 * Math.Pow( data.cep, 2 ) - Math.Pow( desek * SNadmirou( data.tloustka_stred ) + ( desek - 1 ) * data.rezna_spara_tam - 2 * data.koef_obliny_stred * data.tloustka_stred, 2 ) );

				fragmentu = (int)( R / data.fragment_sirky_stred );
				s = fragmentu * data.fragment_sirky_stred;

				while ( SNadmirou( s ) > R ) s -= data.fragment_sirky_stred;

				// If the outer pair is too narrow, two boards are dropped and the search restarts
				// from the smaller count.
				if ( s < data.min_sirka_stred || s <= 0 ) // pokud neni, musi se odeber posledni pridana deska
				{
					q -= 2;
					if ( q <= 0 ) return 0; // nepodkladnicujeme

					desek = q;

					continue;
				}
				else
				{
					dta.desky_stred_ostro.Add( s );
					// Stepping in by two reaches 1, the centre board, for odd q, or 2, the
					// innermost pair, for even q.
					desek = desek - 2;
				}
			}

			return q;
		}

		private void Stepky() // privatni metoda, ktera vypocte procenta stepky
		{
			dta.vytez_stepky = 100 - dta.vytez_celkem - dta.vytez_piliny - dta.vytez_nadmerky;
		}

		public VystupniData Vypocet() // hlavni metoda, ktera vraci vystupni data
		{
			dta.cep = data.cep;
			dta.delka = data.delka;
			dta.drevina = data.drevina;

			dta.tloustka_stred = data.tloustka_stred;
			// The output reports the minimum width as the centre width.
			dta.sirka_stred = data.min_sirka_stred;

			dta.objem_vyrezu = PVBasic.ObjemVyrezu( dta.cep, dta.delka, zpusob_vypoctu.vzorec );

			dta.pocet_desek_stred = PocetDesekStred();

			// A zero or negative count returns the output with no yields computed.
			if ( dta.pocet_desek_stred <= 0 ) return dta;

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
	} // trida
} // jmenny prostor

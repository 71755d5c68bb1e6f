/*
 * Computes a sawing plan and yield percentages for a log whose centre boards are re-sawn into
 * square pieces, with optional pith cut and side boards, all written into one VystupniData
 * instance. Vypocet copies the log dimensions and volume into the output, then PocetDesekStred
 * fixes the centre board count and the pieces per board in desky_stred_hranolky. Only when that
 * count is positive do BokTam, the yield methods, Piliny, Nadmerky and Stepky run, in that order,
 * because each reads fields that earlier steps wrote. Stepky takes whatever remains of 100
 * percent.
 */
using System;
using System.Collections;

namespace VeltaLia
{
	public class PVLateHranolky
	{
		private VstupniData data; // vstupni data, ktera se budou pouzivat
		private VystupniData dta; // promenna, do ktere se zapise vystup z modulu

		/// <summary>
		/// The four-slot arrays are indexed by BokTam up to data.max_pocet_bok_tam, so that setting
		/// must not exceed 4.
		/// </summary>
		public PVLateHranolky( VstupniData Data ) //konstruktor tridy
		{
			data = Data;
			dta = new VystupniData();
			dta.porez = druh_porezu.hranolky;
			dta.tloustka_vyrezu_drene = data.tloustka_vyrezu_drene;
			dta.tloustka_bok_tam = new double[4];
			dta.sirka_bok_tam = new double[4];
			dta.delka_bok_tam = new double[4];
			dta.desky_stred_hranolky = new ArrayList();
		}

		/// <summary>
		/// Every geometric fit and kerf position uses this sawn size (nominal plus species oversize
		/// from PVBasic.Nadmira), while yields use nominal sizes; Nadmerky is the difference
		/// between the two.
		/// </summary>
		private double SNadmirou( double rozmer ) //privatni metoda pricita nadmiru k rozmeru a vraci vysledek
		{
			return rozmer + PVBasic.Nadmira( rozmer, data.drevina );
		}

		/// <summary>
		/// Estimates kerf volume for a cut at distance plus kerf from the pith: d is the half-chord
		/// at the butt value taper_line, ctverec_mys is the length over which the cut stays inside
		/// the taper, and the area is taken as two thirds of length times half-chord, times kerf.
		/// </summary>
		private double PilinyTam( double distance ) // piliny pri rezani kmene s obliny do mista oddaleneho o "distance" od dreni kmene
		{
			double ctverec_mys;
			double taper_line = 10 * (dta.cep + data.sbihavost * dta.delka);

			// Example: cep 20, sbihavost 1, delka 4 gives taper_line 240, so any cut whose
			// distance plus kerf reaches 240 contributes nothing.
			if ( taper_line <= distance + data.rezna_spara_tam ) return 0;

			double d = Math.Sqrt( taper_line * taper_line - ( distance + data.rezna_spara_tam ) * ( distance + data.rezna_spara_tam ) );

			// With zero taper ctverec_mys is 0, so the first branch returns 0 and the second
			// reduces to 2/3 · kerf · delka · y.
			if ( data.sbihavost > 0 )
			{
				ctverec_mys = ( taper_line - ( distance + data.rezna_spara_tam ) ) / ( 10 * data.sbihavost );
			}
			else
				ctverec_mys = 0;

			// At or beyond 10 * cep the cut misses the top end and the full taper length counts;
			// inside it, the part lying past the log length (ctverec_mys minus delka, with top
			// half-chord y) is subtracted.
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
		/// distance tracks the current cut position outward from the pith, so the centre block must
		/// be walked before the side boards, whose cuts continue from where the centre ends.
		/// </summary>
		private void Piliny() // Celkove velikosti pilin pro jednoduche omitani v procentech
		{
			double celkem_piliny = 0.0;
			double distance = 0.0;

			int pocet_desek_stred = dta.pocet_desek_stred;

			// With an even count and no pith cut there is one cut through the pith; distance
			// starts at minus one kerf so the first loop step adds board and kerf widths from the
			// pith face.
			if ( dta.tloustka_vyrezu_drene <= 0 && pocet_desek_stred % 2 == 0 ) // pocet desek a kmene je sudy
			{
				celkem_piliny = PilinyTam( 0 );
				distance = -1 * data.rezna_spara_tam;
			}
			else
				if ( data.tloustka_vyrezu_drene <= 0 && pocet_desek_stred % 2 > 0 ) // pocet stredovych podkladnic je lichy, na strane spickatu a buttu se pouzije podkladnice se stejnymi rozmery
				{
					celkem_piliny = 2 * PilinyTam( SNadmirou( data.tloustka_stred ) );
					distance = SNadmirou( data.tloustka_stred );
				}
				else
					if ( data.tloustka_vyrezu_drene > 0 )
					{
						celkem_piliny = 2 * PilinyTam( SNadmirou( data.tloustka_vyrezu_drene ) );
                        // Reznost
						celkem_piliny += 2 * SNadmirou( data.tloustka_vyrezu_drene ) * data.rezna_spara_omitani * data.delka * Math.Pow( 10, -6 );

						distance = SNadmirou( data.tloustka_vyrezu_drene );
					}

			// For odd counts index 0 is the centre board already counted, so the loop starts at 1;
			// example: 5 boards run i = 1 and 2, 4 boards run i = 0 and 1, each step adding a
			// symmetric pair of cuts.
			for ( int i = pocet_desek_stred % 2 ; i < pocet_desek_stred / 2 + pocet_desek_stred % 2; ++i )
			{
				distance += 2 * ( SNadmirou( data.tloustka_stred ) + data.rezna_spara_tam );
				celkem_piliny += 2 * PilinyTam( distance );
			}

			if ( pocet_desek_stred % 2 > 0 ) // kmen je lichy ...
			{
				// A board split into n pieces needs n + 1 lengthwise cuts, so the centre board
				// adds (n + 1) re-saw kerfs over its thickness.
				celkem_piliny += ( ( (int)dta.desky_stred_hranolky[0] ) + 1 ) * data.rezna_spara_zpet * SNadmirou( data.tloustka_stred ) * data.delka * Math.Pow( 10, -6 );
			}

			for ( int i = pocet_desek_stred % 2; i < pocet_desek_stred / 2 + pocet_desek_stred % 2; ++i )
			{
				// Boards off the centre come in symmetric pairs, hence the factor 2.
				celkem_piliny += 2 * ( ( (int)dta.desky_stred_hranolky[i] ) + 1 ) * data.rezna_spara_zpet * SNadmirou( data.tloustka_stred ) * data.delka * Math.Pow( 10, -6 );
			}


			// Each side board adds one cut on each side of the log and edging on four edges, two
			// boards times two edges.
			for ( int i = 0 ; i < dta.pocet_desek_bok_tam; ++i )
			{
				distance += 2 * ( SNadmirou( dta.tloustka_bok_tam[i] ) + data.rezna_spara_tam );
				celkem_piliny += 2 * PilinyTam( distance );
                // Reznost
				celkem_piliny += 4 * SNadmirou( dta.tloustka_bok_tam[i] ) * dta.delka_bok_tam[i] * data.rezna_spara_omitani * Math.Pow( 10, -6 );
			}

			dta.vytez_piliny = 100 * celkem_piliny / ( dta.objem_vyrezu );
		}

		private void Nadmerky()
		{
			double nadmerky = 0.0;
			int pocet_hranolku = dta.pocet_hranolku;

			// Volume of all pieces at sawn size minus the same at nominal size.
			nadmerky = ( pocet_hranolku * SNadmirou( data.tloustka_stred ) * SNadmirou( data.sirka_stred ) * data.delka * Math.Pow( 10, -6 ) - pocet_hranolku * data.tloustka_stred * data.sirka_stred * data.delka * Math.Pow( 10, -6 ) );

			for ( int i = 0; i < dta.pocet_desek_bok_tam; ++i )
				nadmerky += ( 2 * SNadmirou( dta.tloustka_bok_tam[i] ) * SNadmirou( dta.sirka_bok_tam[i] ) * dta.delka_bok_tam[i] * Math.Pow( 10, -6 ) - 2 * dta.tloustka_bok_tam[i] * dta.sirka_bok_tam[i] * dta.delka_bok_tam[i] * Math.Pow( 10, -6 ) );

			dta.vytez_nadmerky = 100 * nadmerky / dta.objem_vyrezu;

		}

		private void Stepky() // privatni metoda, ktera vypocte procenta stepky
		{
			// Remainder of 100 percent, so it must run after vytez_celkem, vytez_piliny and
			// vytez_nadmerky are set.
			dta.vytez_stepky = 100 - dta.vytez_celkem - dta.vytez_piliny - dta.vytez_nadmerky;
		}

		/// <summary>
		/// Returns the widest min_sirka_bok plus whole fragment steps whose sawn width fits in R,
		/// or 0 when even the minimum does not fit; example: minimum 80, step 20, R 125 and no
		/// oversize give 80, 100, 120, then 140 fails, so 120; a non-positive step returns the
		/// minimum and skips the loop.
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

		/// <summary>
		/// Places side boards outward from the centre block, one index per board, stopping at the
		/// first non-positive thickness in data.tloustka_bok_tam; only boards that get a width are
		/// counted.
		/// </summary>
		private void BokTam() // vypocet plat na bocich
		{
			dta.pocet_desek_bok_tam = 0;

			if ( data.min_delka_bok > data.delka ) return;

			int n = data.max_pocet_bok_tam;

			double a, d, R, s, cep;
			double pds = dta.pocet_desek_stred;

			// d starts as the centre block thickness, n boards with n - 1 kerfs, plus the pith
			// piece and its kerf when there is one.
			d = pds * SNadmirou( dta.tloustka_stred ) + ( pds - 1 ) * data.rezna_spara_tam;
			if ( dta.tloustka_vyrezu_drene > 0 ) d += SNadmirou( data.tloustka_vyrezu_drene ) + data.rezna_spara_tam;

			for ( int i = 0; i < n; ++i )
			{
				dta.delka_bok_tam[i] = 0;
				dta.sirka_bok_tam[i] = 0;
				dta.tloustka_bok_tam[i] = 0;

				if ( data.tloustka_bok_tam[i] <= 0 ) return;

				dta.tloustka_bok_tam[i] = data.tloustka_bok_tam[i];

				d += 2 * ( SNadmirou( data.tloustka_bok_tam[i] ) + data.rezna_spara_tam );
				// a is the board position reduced by the wane allowance, so the board may carry
				// some rounded edge.
				a = d - 2 * data.koef_obliny_bok * data.tloustka_bok_tam[i];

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

				// Shorter lengths sit where the taper gives a larger cep, so a wider board may
				// fit; the length and width with the largest width times length are kept, ties
				// going to the later, longer candidate.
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
			double vytez_hranolky = 0;
			
			vytez_hranolky = dta.pocet_hranolku * data.tloustka_stred * data.sirka_stred * data.delka * Math.Pow( 10, -6 );

			dta.vytez_stred = 100 * ( vytez_hranolky / dta.objem_vyrezu );
		}

		/// <summary>
		/// Finds the centre board count h and the pieces per board, or returns -1 when nothing
		/// fits. sn is the width the centre must give: the minimum, one sawn piece width, or two
		/// pieces plus a kerf when quadrants are cut.
		/// </summary>
		private int PocetDesekStred()
		{
			int s, q, i, h = 0, desek;
			double R, d;


			double min_s = data.min_sirka_stred;
			double sn = min_s;

			if ( SNadmirou( data.sirka_stred ) > sn ) sn = SNadmirou( data.sirka_stred );
			if ( data.porez_kvadrantu && ( 2.0 * SNadmirou( data.sirka_stred ) + data.rezna_spara_zpet ) > min_s ) sn = 2.0 * SNadmirou( data.sirka_stred ) + data.rezna_spara_zpet;

			if ( sn >= 10 * data.cep ) return -1; // min_sirka_stred neni zakryta pruhlabkem
			if ( SNadmirou( data.tloustka_vyrezu_drene ) >= 10 * data.cep ) return -1; // z nejakeho dovodu je stredova podkladnice silnejsi nez cep, existuje 3 moznosti:
			// 1. Brano_nadmerky a pridel je menesi nez d2.
			// 2. Nastaveno vse spatne
			// 3. Cep je malinkej

			R = Math.Sqrt( 100 * data.cep * data.cep - sn * sn );

			if ( data.tloustka_vyrezu_drene <= 0 )
			{
				// n boards need n - 1 kerfs, hence the kerf added to R; example: R 200, sawn
				// thickness 48, kerf 4 give 204 / 52 = 3.92, so q is 3, or 2 when rozriznout_dren
				// is set.
				R = ( R + data.rezna_spara_tam ) / ( SNadmirou( data.tloustka_stred ) + data.rezna_spara_tam );
				q = (int)R;

				while ( q > data.max_pocet_stred ) q--;
				if ( q <= 0 ) return -1;

				if ( q % 2 > 0 && data.rozriznout_dren ) q--;
				if ( q <= 0 ) return -1;

				h = q;
			}
			else
			{
				// The pith piece is taken from R first; the remaining boards must pair around it,
				// so q is made even and q + 1, counting the pith piece, is kept within
				// max_pocet_stred.
				R = R - SNadmirou( data.tloustka_vyrezu_drene );
                R = R / ( SNadmirou( data.tloustka_stred ) + data.rezna_spara_tam );
                q = (int)R;

                if ( q % 2 > 0 ) q--;
                if ( q <= 0 ) return -1;

                while ( q + 1 > data.max_pocet_stred ) q -= 2;
				if ( q <= 0 ) return -1;

				h = q;

			}

			if ( h <= 0 ) return -1;

			if ( data.tloustka_vyrezu_drene <= 0 )
			{
				desek = h / 2 + h % 2;

				// Index 0 of desky_stred_hranolky is always the innermost board: the centre board
				// when h is odd, else the first of the pair next to the pith.
				if ( h % 2 > 0 )
				{
					R = Math.Sqrt( 100 * data.cep * data.cep - Math.Pow( SNadmirou( data.tloustka_stred ) - 2 * data.koef_obliny_stred * data.tloustka_stred, 2 ) );
					
					// Pieces per board: m pieces need m - 1 re-saw kerfs, hence the kerf added
					// before dividing; with quadrant cutting the count is made even.
					R = ( R + data.rezna_spara_zpet ) / ( SNadmirou( data.sirka_stred ) + data.rezna_spara_zpet );

					q = (int)R;
					if ( data.porez_kvadrantu && q % 2 > 0 ) q--;

					dta.desky_stred_hranolky.Add( q );

                    d = SNadmirou( data.tloustka_stred );
                    q = 2;
				}
				else
				{
					d = -1 * data.rezna_spara_tam;
					q = 1;
				}

				for ( i = q; i <= desek; ++i )
				{
					d += 2 * ( SNadmirou( data.tloustka_stred ) + data.rezna_spara_tam );
					R = Math.Sqrt( 100 * data.cep * data.cep - Math.Pow( d - 2 * data.koef_obliny_stred * data.tloustka_stred, 2 ) );

					R = ( R + data.rezna_spara_zpet ) / ( SNadmirou( data.sirka_stred ) + data.rezna_spara_zpet );

					q = (int)R;

					if ( data.porez_kvadrantu && q % 2 > 0 ) q--;
					dta.desky_stred_hranolky.Add( q );
				}
			}
			else
			{
				desek = h / 2;
				d = SNadmirou( data.tloustka_vyrezu_drene );

				for ( i = 0; i < desek; ++i )
				{
					d += 2 * ( SNadmirou( data.tloustka_stred ) + data.rezna_spara_tam );
					R = Math.Sqrt( 100 * data.cep * data.cep - Math.Pow( d - 2 * data.koef_obliny_stred * data.tloustka_stred, 2 ) );
					R = ( R + data.rezna_spara_zpet ) / ( SNadmirou( data.sirka_stred ) + data.rezna_spara_zpet );
					q = (int)R;

					if ( data.porez_kvadrantu && q % 2 > 0 ) q--;
					dta.desky_stred_hranolky.Add( q );
				}
			}

			// Total pieces: the centre board once when h is odd, otherwise index 0 doubled, then
			// every further index doubled for its mirror board.
			int prvni = 0;

			if ( h % 2 > 0 )
			{
				prvni = (int)dta.desky_stred_hranolky[0];
			}
			else
			{
				prvni = 2 * ( (int)dta.desky_stred_hranolky[0] );
			}

			for ( i = 1; i < desek; ++i )
			{
				prvni += 2 * ( (int)dta.desky_stred_hranolky[i] );
			}

			dta.pocet_hranolku = prvni;

			if ( data.tloustka_vyrezu_drene <= 0 )
			{
				dta.vytez_dren = 0;
				dta.sirka_vyrezu_drene = 0;
			}
			else
			{
				R = Math.Sqrt( 100 * data.cep * data.cep - Math.Pow( SNadmirou( data.tloustka_vyrezu_drene ) - 2 * data.koef_obliny_stred * data.tloustka_vyrezu_drene, 2 ) );
				// The pith piece width is rounded down to whole fragment steps, then reduced until
				// its sawn width fits in R.
				s = (int)( R / data.fragment_sirky_stred );

				dta.sirka_vyrezu_drene = s * data.fragment_sirky_stred;

				while ( SNadmirou( dta.sirka_vyrezu_drene ) > R )
				{
					dta.sirka_vyrezu_drene -= data.fragment_sirky_stred;
				}

				dta.vytez_dren = 100 * data.tloustka_vyrezu_drene * dta.sirka_vyrezu_drene * data.delka * Math.Pow( 10, -6 ) / dta.objem_vyrezu;
			}

			// Set only on success, and BokTam and Piliny read it.
			dta.pocet_desek_stred = h;

			return prvni;
		}

		public VystupniData Vypocet() // hlavni metoda, ktera vraci vystupni data
		{
			// Copied first because PilinyTam and other steps read cep and delka from the output
			// object.
			dta.cep = data.cep;
			dta.delka = data.delka;
			dta.drevina = data.drevina;

			dta.tloustka_stred = data.tloustka_stred;

			// Computed before PocetDesekStred, which divides by it for vytez_dren.
			dta.objem_vyrezu = PVBasic.ObjemVyrezu( dta.cep, dta.delka, zpusob_vypoctu.vzorec );

			int result = PocetDesekStred();

			// On failure the partly filled output is returned with no yields computed.
			if ( result <= 0 ) return dta;

			BokTam();
			VytezStred();

			VytezBokTam();

			// There is only one side figure, so the side total equals vytez_bok_tam.
			dta.vytez_bok = dta.vytez_bok_tam;
			dta.vytez_celkem = dta.vytez_stred + dta.vytez_bok;

			Piliny();

			Nadmerky();

			Stepky();

			return dta;
		}
	} // trida
} // jmenny prostor

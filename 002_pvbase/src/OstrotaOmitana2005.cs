using System;
using System.Collections;
using VeltaLia;

namespace VeltaLia
{
	/// <summary>
	/// Výpočet výtěže pořádného paprsku se středovými deskami ostrotou a boky nad stř. 
	/// série tenkých desek stejné tloušťky + ostřížení tlouštěk boků (boky TAM nastavitelné.
	/// 
	/// přídavné informace: 
	/// -počty TAM se stanovují podle čtyř kombinací stř. desk a boků TAM (jedna bez bk) 
	/// -čtyři série tlouštěk desek boků TAM (stejné, zaokrouhlovat nahoru,dolů, zváž. na dop.) 
	/// -pozor výše omítání bude záležet na sděleném počtu reziva, je tedy poté nejasná
	///  šířka stř. desek na dalších pořezech
	/// -cep vždy posouzen z hlediska délek s jejím využitím
	/// -může s směle vycházet, že ostrotu ani bokem nelze využít pokud cep bude malý a bok bude větší, 
	///  než s přijatelným stř. 
	/// -podoblinování a podkorek(rozměry) aplikován na všechny řezy
	/// -ostrotní boky - na tabulku v závislosti na tloušťce a délce koř. části ostrotního boku(masky cep-stř.)
	///  (kolejto půjde jen nad řeznou spárou???)
	/// -kamínkovitost nebere v potaz
	/// </summary>
	public class OstrotaOmitana2005
	{
		
		#region atributy
		private ArrayList cep;					// průměr v čepě (cm)
		private ArrayList procentocep;			// syntetická distribuce cepu v surovině...
		
		private double objem;					// množství reziva nebo suroviny (m3)
		private vyber vyber_objemu;				// input objemu
		
		private nadmerky Nadmerky;				// tabulka nadměrků
		private sirkyB SirkyBok;				// tabulka šířek desek boků
		
		
		private double delka;					// délka pořezu (m)
		private double sbihavost;				// sbíhavost... cm/m
		
		private double tloustka_stred;			// fixní tlouštka desky (cm)
		private double min_sirka_stred;			// minimální šířka středové desky (cm)
		private double fragment_sirky_stred;	// fragment změny šířky středu (cm)
		
		private bool bTabRST;					// TRUE...tabulka řezných spár, FALSE...jedna řezná spara
		private double rezna_spara_tam;			// řezná spára (mm)
		private double rezna_spara_omitani;		// řezná spára (mm)
		private tab_spary sparyT;				// tabulka řezných spár při TAM
		
		private double koef_obliny_stred;		// koef. obliny, resp. podkorky pro uvažování na desce středu(cm)
		private double koef_obliny_bok;			// koef. obliny pro u. na desce boku (cm)
		
		private int max_pocet_stred;			// maximální počet desek středu
		private int max_pocet_bok_tam;			// maximální počet desek boků
		private double min_delka_bok;			// minimální délka bok. desky (m)
		private double fragment_delka_bok;		// interval změny délky boku při pořezu TAM
		
		private double[] tloustka_bok_tam;		// tlouštky desek ve sloupci TAM
		
		private bool rozriznout_dren;			// TRUE ... rozlisovat středy
		
		private tab_tloustky TlBComp;			// TlT mezi vyzkoušenými (ex post doplňovaná)
		private bool bTabTlBTamUser;			// TRUE...uživatel určuje tlouštky boků...FALSE...automaticky (ex ante)
		
		#endregion		
		
			#region properties

			public double Tloustka
			{
				get{return this.tloustka_stred;}
				set{this.tloustka_stred = value;}
			}
			public double Sirka
			{
				get{return this.min_sirka_stred;}
				set{this.min_sirka_stred = value;}
			}
			public double FragmentSirky
			{
				get{return this.fragment_sirky_stred;}
				set{this.fragment_sirky_stred = value;}
			}
			public double Delka
			{
				get{return this.delka;}
				set{this.delka = value;}
			}
			public bool RozriznoutDren
			{
				get
				{
					return this.rozriznout_dren;
				}
				set
				{
					this.rozriznout_dren = value;
				}
			}
			#endregion
		
		#region konzistence datove
		
		
		
		/// <summary>
		/// Collects every missing or invalid input into errmsg and returns true only when nothing
		/// was added.
		/// </summary>
		public bool KomplexnostDatOK(out string errmsg)
		{
			errmsg = "";

			if(!(this.cep.Count > 0)) errmsg += "- čepové průměry výřezů\n";
			if(this.delka <= 0) errmsg += "- délka výřezu\n";
			if(this.sbihavost < 0) errmsg += "- sbíhavost výřezů\n";

			if(this.tloustka_stred <= 0) errmsg += "- tloušťka středového řeziva\n";
			if(this.min_sirka_stred <= 0) errmsg +="- nejmenší šířka středového řeziva\n";
			if(this.fragment_sirky_stred <= 0)errmsg += "- interval změny šířky středové desky\n";

			if(this.bTabRST && this.sparyT.rozmer.Count <= 0)errmsg += "- tabulka tlouštěk řezných spár při pořezu TAM\n";
			if(!this.bTabRST && this.rezna_spara_tam < 0)errmsg += "- tloušťka řezné spáry při pořezu TAM\n";
			
			if(this.rezna_spara_omitani < 0)errmsg += "- tloušťka řezné spáry při omítání\n";

			

			if(!(this.max_pocet_stred > 0))errmsg += "- maximální počet středových desek\n";
			if(this.max_pocet_bok_tam < 0)errmsg += "- maximální počet desek boku při pořezu TAM\n";

			if(this.min_delka_bok <= 0)errmsg += "- minimální přípustná délka boku\n";
			if(this.fragment_delka_bok <= 0)errmsg += "- interval změny délky boku při krácení\n";
		
			return (errmsg.Length == 0);
		}

		/// <summary>
		/// These are the same checks without the diameters, the log length and the centre-board
		/// sizes.
		/// </summary>
		public bool KomplexnostDatSimplexuOK(out string errmsg)
		{
			errmsg = "";

			if(this.sbihavost < 0) errmsg += "- sbíhavost výřezů\n";

			if(this.bTabRST && this.sparyT.rozmer.Count <= 0)errmsg += "- tabulka tlouštěk řezných spár při pořezu TAM\n";
			if(!this.bTabRST && this.rezna_spara_tam < 0)errmsg += "- tloušťka řezné spáry při pořezu TAM\n";
			
			if(this.rezna_spara_omitani < 0)errmsg += "- tloušťka řezné spáry při omítání\n";

			

			if(!(this.max_pocet_stred > 0))errmsg += "- maximální počet středových desek\n";
			
			if(this.max_pocet_bok_tam < 0)errmsg += "- maximální počet desek boku při pořezu TAM\n";

			if(this.min_delka_bok <= 0)errmsg += "- minimální přípustná délka boku\n";
			if(this.fragment_delka_bok <= 0)errmsg += "- interval změny délky boku při krácení\n";

			return (errmsg.Length == 0);
		}


	
		#endregion

		#region privátní verze výpočtu

		
		/// <summary>
		/// Adds the oversize of the last threshold in mira that is not above S. The scan stops at
		/// the first larger threshold, so the table is read as ascending. With mira {0, 100} and
		/// nadmira {2, 3}: 80 gives 82 and 120 gives 123. Below the first threshold, or with an
		/// empty table, S is returned unchanged.
		/// </summary>
		private double SNadmirou(double S)
		{
			double nad = 0;
			for(int i = 0; i<this.Nadmerky.mira.Count;i++)
			{
				if(S >= (double)this.Nadmerky.mira[i])
				{
					nad = (double)this.Nadmerky.nadmira[i];
				}
				else
				{
					return (S+nad);
				}
			}
			return (S+nad);
		}


		/// <summary>
		/// Returns the kerf of the first row whose rozmer is at least cep. Past the last row, or
		/// with an empty table, it falls back to 4.0. Callers always pass the last entry of cep.
		/// </summary>
		private double RenderRST(double cep)
		{
			double spara = 4.0;	// default spara by mél být 4 v tab(0,X)

			for(int r=0; r<this.sparyT.rozmer.Count; r++)
			{
				if(cep <= (double)this.sparyT.rozmer[r])
				{
					spara = (double)this.sparyT.spara[r];
					return spara;
				}
			}
			return spara;
		}

		/// <summary>
		/// Returns the largest table width whose oversized size stays within R, or 0 when even the
		/// first does not fit. The scan stops at the first width that is too large.
		/// </summary>
		private double VhodnaSirkaBok(double R)
		{
			double sir = 0;
			for(int i = 0; i<this.SirkyBok.sirka.Count;i++)
			{
				if(SNadmirou((double)this.SirkyBok.sirka[i]) > R)
				{
					return sir;
				}
				else
				{
					sir = (double)this.SirkyBok.sirka[i];
				}
			}
			return sir;
		}

		/// <summary>
		/// Určení výtěže stř. dle metodiky 2003
		/// </summary>
		private double VytezStred(int pocet_desek_stred, ArrayList desky_stred_ostro, double objem_vyrezu)
		{
			double vytez = 0;
			double tloust = this.tloustka_stred;
			int pocet_desek = pocet_desek_stred;
			int pocet_stred = pocet_desek_stred/2;
			int pocet_stred_mod = pocet_desek_stred%2;

			for(int i = 0; i<pocet_stred; i++)
			{
				vytez +=2*tloust*(double)desky_stred_ostro[i]*this.delka*Math.Pow(10,-6);
			}
			// For an odd count the single centre board is the last entry. With five boards,
			// entries 0 and 1 count as pairs and entry 2 counts once. Dividing by the log volume
			// gives m3/m3.
			if(pocet_stred_mod>0)vytez +=tloust*(double)desky_stred_ostro[pocet_stred+pocet_stred_mod-1]*this.delka*Math.Pow(10,-6);
			return vytez/objem_vyrezu;
		}
		
		
		private int PocetDesekStred(int max_pocet_stred, double cep, ArrayList v)
		{
			double Rezna_spara;
			int cep_max_index = this.cep.Count-1;

			if(this.bTabRST) // za maximalni cep je razna spara
				Rezna_spara = RenderRST((double)this.cep[cep_max_index]);		// brani chybe prazdne tabulky
			else
				Rezna_spara = this.rezna_spara_tam;

			
			if(!(max_pocet_stred > 0))return 0;
			else
			{
				// Return codes: −1 when even the oversized minimum width does not fit the diameter
				// or no board fits the height, and 0 when no board is allowed or all pairs were
				// dropped. Otherwise the result is the number of centre boards.
				if(SNadmirou(this.min_sirka_stred) >= 10*cep)return -1;	// nejmensi treba stred se do cepu nevleze
				else	//				-1  vedlo by to k chybe /nedivit se/ vypoctu
				{
					// This is the inscribed-rectangle rule: in a circle of diameter D, a board of
					// width w leaves at most sqrt(D² − w²) for the stacked thickness. 10*cep puts
					// the top diameter in board units, so a 20 cm top with a 100 minimum width
					// gives sqrt(200² − 100²) ≈ 173.2.
					double podmínka = Math.Sqrt(100*Math.Pow(cep,2) - Math.Pow(SNadmirou(this.min_sirka_stred),2));
				
					// n boards and n − 1 kerfs fit when n·t + (n − 1)·s ≤ H, that is n ≤ (H +
					// s)/(t + s). With H 173.2, oversized t 25 and s 4: 177.2/29 ≈ 6.1, so 6.
					int desek_max = (int)((podmínka+Rezna_spara)/(SNadmirou(this.tloustka_stred)+Rezna_spara));

					while(desek_max > max_pocet_stred)
					{
						desek_max -= 1;
					}

					if(!(desek_max > 0))return -1;
					else							//	-1 vede k chybe ve vypoctu techn.
					{

						// With rozriznout_dren an odd count loses one board, so the boards stay
						// paired about the axis and a kerf runs through the centre.
						if(desek_max%2 == 1 && this.rozriznout_dren)desek_max-=1;

						if(!(desek_max > 0))return -1;
						else							//	-1 vede k chybe ve vypoctu techn.
						{
								
							// Widths are found outermost first. Each pass uses the whole block of
							// desek_zkouseno boards and then steps inward by two, so v ends with
							// the centre board(s). Four boards give two entries and five give
							// three.
							int desek_zkouseno = desek_max;
							while(desek_zkouseno > 0)
							{
								
								// The allowance 2·koef_obliny_stred·thickness shortens the block
								// height, so the outer faces may carry that much wane.
								podmínka = Math.Sqrt(100*Math.Pow(cep,2) - Math.Pow(SNadmirou(this.tloustka_stred)*desek_zkouseno+(desek_zkouseno-1)*Rezna_spara-2*this.koef_obliny_stred*this.tloustka_stred,2));
								int pocet_sirek = (int)(podmínka/this.fragment_sirky_stred);
								double sirka = pocet_sirek*this.fragment_sirky_stred;
								while(SNadmirou(sirka) > podmínka)sirka-=this.fragment_sirky_stred;
								if(sirka < this.min_sirka_stred || sirka <= 0)
								{
									// If the outer pair cannot reach the minimum width, two boards
									// are dropped and the search restarts with the smaller block.
									// Reaching zero returns 0.
									desek_max-= 2;	//strediva se nevleze o 2 ks vice
									
									if(!(desek_max > 0))return 0;
										
									desek_zkouseno = desek_max;
								}
								else
								{
									v.Add(sirka);
									desek_zkouseno -= 2;
								}
							}

							return desek_max;
						}
					}
				} 
			}
		}

		private void OptimalniBokTam(vystup_ostro_omitane v, out double[] tloustka_bok_tam)
		{
			tloustka_bok_tam = new double[4];

			if(!(this.TlBComp.TlT.Count > 0))
			{
				for(int i=0; i<4; i++)tloustka_bok_tam[i] = 0;
				return;
			}


			double best_vytez = 0;

			//simplex

			double[] alt_tabs= new double[4];	//best alt

			double celkem = 0;
			double temp;
			double[] sirka;
			double[] delka;
			double[] tloustka;
			//temp simplex
			double[] simplex_Bok_Tam = new double[4];

			

			// Indices never decrease across the four loops, and TlBComp.TlT is sorted descending,
			// so side boards stay equal or get thinner outward. n thicknesses give C(n+3,4)
			// combinations (70 for n = 5), each evaluated for every diameter.
			for(int a1=0; a1<this.TlBComp.TlT.Count; a1++ )
			{
				simplex_Bok_Tam[0]= (double)this.TlBComp.TlT[a1];
			
				for(int a2 = a1; a2<this.TlBComp.TlT.Count; a2++)
				{
					simplex_Bok_Tam[1]= (double)this.TlBComp.TlT[a2];
				
					for(int a3 = a2; a3<this.TlBComp.TlT.Count; a3++)
					{
						simplex_Bok_Tam[2]= (double)this.TlBComp.TlT[a3];

						for(int a4 = a3; a4<this.TlBComp.TlT.Count; a4++)
						{
							simplex_Bok_Tam[3]= (double)this.TlBComp.TlT[a4];
						
					

					
							temp = 0;
							celkem = 0;
							

							
							for(int i = 0; i < v.cep.Count; i++)
							{
						
								temp = 0;
								BokTam(v, simplex_Bok_Tam, i, out tloustka, out sirka, out delka);
						
								// BokTam returns arrays of length 4, so this assumes
								// max_pocet_bok_tam is at most 4.
								for(int j = 0; j<this.max_pocet_bok_tam; j++)
								{
									temp += 2*tloustka[j]*sirka[j]*delka[j];	//tloustka zarovnana
								}
	

								temp = temp*Math.Pow(10,-6)/((double)v.objem_vyrezu[i]); //suma vytezu z jednotkoveho pruseku??????????//m3/m3
								celkem += temp*(double)v.procentocep[i];
							}
									
						
							// The strict comparison keeps the first combination on ties. If none
							// yields more than 0, all four thicknesses stay 0 and no side boards
							// are cut.
							if(celkem > best_vytez)
							{
								best_vytez = celkem;
								alt_tabs[0] = simplex_Bok_Tam[0];
								alt_tabs[1] = simplex_Bok_Tam[1];
								alt_tabs[2] = simplex_Bok_Tam[2];
								alt_tabs[3] = simplex_Bok_Tam[3];
							}
						}
					}
				}
			}
			
			tloustka_bok_tam[0] = alt_tabs[0];
			tloustka_bok_tam[1] = alt_tabs[1];
			tloustka_bok_tam[2] = alt_tabs[2];
			tloustka_bok_tam[3] = alt_tabs[3];
		}

		/// <summary>
		/// Parametry boku TAM pro daný cep
		/// </summary>
		/// <returns>Počet boků na pořezu TAM</returns>
		private int BokTam(vystup_ostro_omitane v, double[] Tloustka_Bok_Tam, int index, out double[] tl, out double[] sr, out double[] dl)
		{
			

			double Rezna_spara;
			int cep_max_index = this.cep.Count-1;

			if(this.bTabRST) // za maximalni cep je razna spara
				Rezna_spara = RenderRST((double)this.cep[cep_max_index]);		// brani chybe prazdne tabulky
			else
				Rezna_spara = this.rezna_spara_tam;
			

			double delka_hrubsi_soucasna;
			double delka_hrubsi_min;
			double podm;
			double vhodna_sirka;

			

			double[] sirka_hrubsi_max = new double[4];
			double[] delka_hrubsi_max = new double[4];
			double[] tloustka = new double[4];

			tl = new double[4];
			sr = new double[4];
			dl = new double[4];

			

			int bk = 0;


			// If the minimum side-board length exceeds the log length, all outputs stay 0 and 0 is
			// returned.
			if(this.min_delka_bok <= this.delka)
			{
				
				double sirka_stred = v.pocet_desek_stred*SNadmirou(v.tloustka_stred)+(v.pocet_desek_stred-1)*Rezna_spara;

				for(int i=0; i<max_pocet_bok_tam; i++)
				{
					sirka_hrubsi_max[i] = 0;
					delka_hrubsi_max[i] = 0;
					tloustka[i] = 0;

					// The first non-positive thickness ends the side boards, and the remaining
					// slots stay 0.
					if(!(Tloustka_Bok_Tam[i] > 0))
					{
						break;
					}
					tloustka[i] = Tloustka_Bok_Tam[i];

					// sirka_stred grows outward. It starts as the centre block, and each side
					// board adds its oversized thickness plus a kerf on both sides.
					sirka_stred += 2*(SNadmirou(Tloustka_Bok_Tam[i])+Rezna_spara);
					
					// This is the block width at the board's outer face, reduced by the side-board
					// wane allowance.
					delka_hrubsi_soucasna = sirka_stred-2*this.koef_obliny_bok*Tloustka_Bok_Tam[i];//minus odecet oblin.

					podm = 100*Math.Pow(((double)this.cep[index]),2)-Math.Pow(delka_hrubsi_soucasna,2);

					if(podm > 0)
					{
						delka_hrubsi_min = Math.Sqrt(podm);
						
						//pokus o basicke nalezeni
						vhodna_sirka = this.VhodnaSirkaBok(delka_hrubsi_min);	//vhodna_sirka = 0 nalezena
						if(vhodna_sirka > 0)
						{
							// Here sirka_hrubsi_max holds the board length and delka_hrubsi_max
							// its width. The copy loop below puts widths in sr and lengths in dl.
							sirka_hrubsi_max[i] = this.delka;
							delka_hrubsi_max[i] = vhodna_sirka;
							
						}
					}
					{
						// This block runs even when a full-length board was found. Shorter lengths
						// are tried from min_delka_bok in steps while below delka. A shorter board
						// replaces the current one when width × length is at least as large, so a
						// tie goes to the later, longer board.
						double delka_bok;

						// pokud je minimalni delka stejna jako delka a nelze vybrat sirku...tak vubec nemůeme uvazovat

						if(this.min_delka_bok < this.delka && this.fragment_delka_bok > 0)
						{
							delka_bok = this.min_delka_bok;
							do
							{
								// A board of length delka_bok cut from the butt ends where the log
								// is thicker by the taper over the cut-off part. With cep 20,
								// taper 1 cm/m, log 4 m and board 3 m, the diameter is 21.
								double cep_new = (double)this.cep[index]+this.sbihavost*(this.delka-delka_bok);
								podm = 100*Math.Pow(cep_new,2)-Math.Pow(delka_hrubsi_soucasna,2);

								if(podm > 0)
								{
									delka_hrubsi_min = Math.Sqrt(podm);
						
									//pokus o basicke nalezeni
									vhodna_sirka = this.VhodnaSirkaBok(delka_hrubsi_min);	//vhodna_sirka = 0 nalezena
									if(vhodna_sirka > 0 & vhodna_sirka*delka_bok >= delka_hrubsi_max[i]*sirka_hrubsi_max[i])
									{
										delka_hrubsi_max[i] = vhodna_sirka;
										sirka_hrubsi_max[i] = delka_bok;
									}
								}
								delka_bok += this.fragment_delka_bok;
							}while(delka_bok < this.delka);
						}
					}

					if(delka_hrubsi_max[i] > 0)bk++;					
				}

				// PRETOCENI	
				for(int index1=0; index1 < 4; index1++)
				{
					tl[index1] = tloustka[index1]*1;
					sr[index1] = delka_hrubsi_max[index1]*1;
					dl[index1] = sirka_hrubsi_max[index1]*1;
				}
			}
			return bk;
		}
		
		/// <summary>
		/// Especially for Bok TAM
		/// </summary>
		private double VytezBokTam(vystup_ostro_omitane v, int index)
		{

			double m3 = 0;
			double[] tl = (double[])v.tloustka_bok_tam[index];
			double[] sr = (double[])v.sirka_bok_tam[index];
			double[] dl = (double[])v.delka_bok_tam[index];

			for(int i = 0; i<this.max_pocet_bok_tam; i++)
			{
				m3 += 2*tl[i]*sr[i]*dl[i];	//tloustka zarovnana
			}
			m3 = m3*Math.Pow(10,-6)/((double)v.objem_vyrezu[index]); //suma vytezu m3/m3

			return m3;
		}
	



		/// <summary>
		/// Konstruktivní chyby a chybětky:
		/// koeficient 2/3 je zde pro posouzení nejdelší desky TAM tak aby se dala vzít i napřímo.
		/// nesmi se to opakovat na dalším boku TAM
		/// -první bok TAM je zde zahrnut do výpočtu pilin dvakrát, pokud je brán ve výpočtu a není sudý počet
		/// -v poslední iteraci se nepočítají (na to by spíš zapomenuté už)
		/// 
		/// Spec.: Snadno přecenovatelná na počet boků TAM (NEspotřebuje více času)
		/// </summary>
		private double PilinyTam(double distance, vystup_ostro_omitane v, int index)
		{
			double Rezna_spara;
			int cep_max_index = this.cep.Count-1;

			if(this.bTabRST) // za maximalni cep je razna spara
				Rezna_spara = RenderRST((double)this.cep[cep_max_index]);		// brani chybe prazdne tabulky
			else
				Rezna_spara = this.rezna_spara_tam;



			double x;


			// rozmer is the butt diameter in mm. distance + Rezna_spara is the width across the
			// outer faces of a kerf pair, and height is its chord at the butt.
			double rozmer = 10*((double)v.cep[index]+this.sbihavost*v.delka);

			if(rozmer <= distance+Rezna_spara)return 0;

			double height =  Math.Sqrt(rozmer*rozmer-(distance+Rezna_spara)*(distance+Rezna_spara));
			if(this.sbihavost > 0)
			{
				// x is the length in m over which the kerf stays inside the log, from the butt to
				// where the diameter shrinks to the kerf width. With no taper it is 0.
				x = (rozmer-(distance+Rezna_spara))/(10*sbihavost);
			}
			else x = 0;

			if(distance+Rezna_spara >= 10*(double)v.cep[index])
			{
				// When the kerf leaves the log before the top, its face is taken as a parabolic
				// segment of base x and height. Its area is 2/3·x·height, multiplied by the kerf
				// thickness.
				return 2.0/3*x*height*Rezna_spara*Math.Pow(10,-6);
			}
			else
			{
				double delka = Math.Sqrt(100*Math.Pow((double)v.cep[index],2) - Math.Pow(distance+Rezna_spara,2));
				// Otherwise the part of that segment beyond the top, (x − delka) long with the top
				// chord, is subtracted.
				return 2.0/3.0*Rezna_spara*(x*height - (x-v.delka)*delka)*Math.Pow(10,-6);
			}
		}

		private double Piliny(vystup_ostro_omitane v, int index)
		{
			double Rezna_spara;
			int cep_max_index = this.cep.Count-1;

			if(this.bTabRST) // za maximalni cep je razna spara
				Rezna_spara = RenderRST((double)this.cep[cep_max_index]);		// brani chybe prazdne tabulky
			else
				Rezna_spara = this.rezna_spara_tam;



			double pocet = 0;
			double distance;
			double[] tloustka_bok_tam, delka_bok_tam, sirka_bok_tam;
				
			tloustka_bok_tam = (double[])v.tloustka_bok_tam[index];
			delka_bok_tam = (double[])v.delka_bok_tam[index];
			sirka_bok_tam = (double[])v.sirka_bok_tam[index];

			
			
			int pocet_desek_stred = v.pocet_desek_stred;

			// distance is the width enclosed by a kerf pair. For an even count there is one centre
			// kerf, and starting at −spara makes the next pair enclose two boards and that kerf
			// (2t + s). For an odd count the first pair encloses the centre board and is counted
			// twice.
			if(pocet_desek_stred%2 == 0)
			{
				pocet =  PilinyTam(0, v, index);
				distance = -1*Rezna_spara;
			}
			else
			{
				pocet =  2*PilinyTam(SNadmirou(v.tloustka_stred), v, index);
				distance = SNadmirou(v.tloustka_stred);
			}


			if(pocet_desek_stred > 1)
			{
				// This adds one kerf pair per two boards going outward. For 3 boards the pairs
				// enclose t and 3t + 2s.
				for(int i = pocet_desek_stred%2; i < (pocet_desek_stred+1)/2;i++)
				{
					distance +=2*(SNadmirou(v.tloustka_stred)+Rezna_spara);
					pocet += 2*PilinyTam(distance, v, index);
				}
			}
			

			//koeficient 2/3 je zde pro posouzení nejdelší desky TAM tak aby se dala vzít i napřímo.
			//nesmi se to opakovat na dalším boku TAM
			//první bok TAM je zde zahrnut do výpočtu pilin dvakrát, pokud je brán ve výpočtu a není sudý počet
			
			pocet +=  2*pocet_desek_stred*SNadmirou(v.tloustka_stred)*v.delka*rezna_spara_omitani*Math.Pow(10,-6);
			//aspon jedna deska musi byt upraveno u omitani

				int bk = this.max_pocet_bok_tam;
				// Each side board adds both kerfs of its pair and four edging cuts along its
				// length, two per board.
				for(int i = 0; i<bk;i++)
				{
					if(!(tloustka_bok_tam[i] > 0)) break;
					distance +=2*SNadmirou(tloustka_bok_tam[i]+Rezna_spara);

					//aplikuj bok TAM
					pocet +=  2*PilinyTam(distance, v, index);

					//Rezna spara omitani
					pocet += 4*SNadmirou(tloustka_bok_tam[i])*delka_bok_tam[i]*rezna_spara_omitani*Math.Pow(10,-6);
					// A shortened board also gets a cross-cut: thickness × width × kerf in mm³,
					// hence the 1e-9.
					if(delka_bok_tam[i] > 0 & delka_bok_tam[i] < this.delka)
					{
						pocet += 2*SNadmirou(tloustka_bok_tam[i])*SNadmirou(sirka_bok_tam[i])*rezna_spara_omitani*Math.Pow(10,-9);
					}
				}

			return pocet/(double)v.objem_vyrezu[index];
		}

		private double NadmerkyBokTam(vystup_ostro_omitane v, int index)
		{
			double nadmerky = 0;

			double[] L = new double[4]; //bude pocitat pouze s realnymi boky TAM
			L = (double[])v.delka_bok_tam[index];

			double[] B = (double[])v.sirka_bok_tam[index];


			for(int r=0; r<4;r++)
				if(B[r] > 0)
				{
					// Oversize is the oversized board volume minus the nominal one, counted for
					// both sides. Slots with zero width are skipped.
					nadmerky += 2*SNadmirou(this.tloustka_bok_tam[r])*SNadmirou(B[r])*L[r]*Math.Pow(10,-6)
						-2*this.tloustka_bok_tam[r]*B[r]*L[r]*Math.Pow(10,-6);
				}

			return nadmerky/(double)v.objem_vyrezu[index];
		}
		
		private double NadmerkyStred(vystup_ostro_omitane v, int index)
		{
			
			ArrayList desky_zdola = new ArrayList();
			desky_zdola = (ArrayList)v.desky_stred_ostro[index];

			int pocet_desek = v.pocet_desek_stred;

			int pocet_stred = pocet_desek/2 + pocet_desek%2;

			double nad = SNadmirou(v.tloustka_stred)*SNadmirou((double)desky_zdola[pocet_stred-1])*v.delka*Math.Pow(10,-6)
				-v.tloustka_stred*(double)desky_zdola[pocet_stred-1]*v.delka*Math.Pow(10,-6);

			// An even count has two centre boards of the same width, so the centre term is
			// doubled.
			if(pocet_desek%2 == 0)nad += nad;	// protoze stred je obsazen 2 deskami

			for(int i = 0; i<pocet_stred-1;i++)
			{
				nad += 2*SNadmirou(v.tloustka_stred)*SNadmirou((double)desky_zdola[i])*v.delka*Math.Pow(10,-6)
					-2*v.tloustka_stred*(double)desky_zdola[i]*v.delka*Math.Pow(10,-6);
			}
			return nad/(double)v.objem_vyrezu[index];
		}
		
		private double nadmerky(vystup_ostro_omitane v, int index)
		{
			return NadmerkyStred(v, index)+NadmerkyBokTam(v, index);
		}
		
		
		/// <summary>
		/// očištění od stř, bok (tam), pily, nadměrků
		/// </summary>
		private double Stepky(vystup_ostro_omitane v, int index)
		{
			// Chips are whatever remains of the log after boards, sawdust and oversize, as a
			// fraction of its volume.
			return 1-(double)v.vytez_stred[index]-(double)v.vytez_bok[index]-(double)v.vytez_piliny[index]-this.nadmerky(v, index);
		}
		#endregion

		#region konstruktory

		private void constructor_tloustkybok(technologie Technologie)
		{
			this.bTabTlBTamUser = Technologie.booTabTlBTamUser;
			this.tloustka_bok_tam = new double[4];
			for(int i=0; i<4; i++)this.tloustka_bok_tam[i] = 0;

			double zaloha = 0;
			int i_max = -1;
			for(int i=0; i<Technologie.TlBUser.TlT.Count; i++)
			{
				i_max = i;
				zaloha = (double)Technologie.TlBUser.TlT[i];
				// More than four user thicknesses would index past the array. Missing slots repeat
				// the last value, so {32, 25} becomes {32, 25, 25, 25}.
				this.tloustka_bok_tam[i] = zaloha;
			}
			if(!(i_max<0))
			{
				for(int i = i_max;i<4;i++)
					this.tloustka_bok_tam[i] = zaloha;
			}


			//dopočítání tabulky s TlBComp

			this.TlBComp = new tab_tloustky();
			this.TlBComp.TlT = new ArrayList();
			this.TlBComp.TlZ = new ArrayList();
			double pom = 10000000;//velke cislo
			double temp = 0;


			// Each pass takes the largest value below the previous one, giving distinct values in
			// descending order. Duplicates leave trailing zeros: {25, 32, 25} gives {32, 25, 0}.
			while(this.TlBComp.TlT.Count < Technologie.TlBComp.TlT.Count)
			{
				temp = 0;
				for(int i=0; i<Technologie.TlBComp.TlT.Count; i++)
				{
					if(temp < (double)Technologie.TlBComp.TlT[i] & (double)Technologie.TlBComp.TlT[i] < pom)
					{
						temp  = (double)Technologie.TlBComp.TlT[i];
					}
				}
				this.TlBComp.TlT.Add(temp);
				pom = temp;
			}
		}

		private void constructor_surovina(porezovavarianta Varianta, technologie Technologie, surovina Surovina)	// hodnoty této surovina jasně budou záviset na výběru na 
		{
			this.cep = new ArrayList();
			this.procentocep = new ArrayList();
			
			this.delka = Varianta.delka;
			this.sbihavost = Technologie.Sbihav;

			// A user-given diameter becomes a single class with weight 1.0.
			if(Varianta.vyber_cep == vyber.uzivatel)
			{
				cep.Add(Varianta.cep);
				procentocep.Add(1.0);
			}
			if(Varianta.vyber_cep == vyber.projekt)
			{
				if(Varianta.vyber_cep == vyber.projekt)
				{
					ArrayList skupina;

					
					PVBasic.InfoSkupinyDetailTrideni(Surovina, Varianta.index_skupiny_trideni, out this.cep, out skupina, out this.procentocep);
				}
			}

		}

		private void constructor_base(porezovavarianta Varianta, technologie Technologie)
		{
			
			this.tloustka_stred = Varianta.tloustka_stred;
			this.min_sirka_stred = Varianta.min_sirka_stred;
			this.fragment_sirky_stred = Varianta.fragment_sirky_stred;
			this.koef_obliny_stred = Technologie.OblStr;
			// Negative wane coefficients are clamped to 0, so the allowance never adds height.
			if(this.koef_obliny_stred<0)this.koef_obliny_stred = 0;
			this.koef_obliny_bok = Technologie.OblBok;
			if(this.koef_obliny_bok<0)this.koef_obliny_bok = 0;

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
			// Rows are copied one by one, so later edits to the project table do not reach this
			// instance.
			for(int i = 0; i<Technologie.sparyT.rozmer.Count; i++)
			{
				this.sparyT.rozmer.Add(Technologie.sparyT.rozmer[i]);
				this.sparyT.spara.Add(Technologie.sparyT.spara[i]);
			}
		}

		public OstrotaOmitana2005(PVProjekt projekt)
		{
			this.constructor_base(projekt.PorezovaVariantaProjektu, projekt.Technologie);
			this.constructor_surovina(projekt.PorezovaVariantaProjektu, projekt.Technologie, projekt.Surovina);
			this.constructor_tloustkybok(projekt.Technologie);


			//Deklarace kopií...v rámci ochrany před změnama v přímé variantě...
			this.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
			this.SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);

			//Vstupní objem suroviny či reziva (m3)
			
			objem = projekt.PorezovaVariantaProjektu.objem;
			vyber_objemu = projekt.PorezovaVariantaProjektu.vyber_objemu;
		}

		public OstrotaOmitana2005(PVProjekt projekt, porezovavarianta Varianta)
		{
			this.constructor_base(Varianta, projekt.Technologie);
			this.constructor_surovina(Varianta, projekt.Technologie, projekt.Surovina);
			this.constructor_tloustkybok(projekt.Technologie);


			//Deklarace kopií...v rámci ochrany před změnama v přímé variantě...
			this.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
			this.SirkyBok = PVBasic.KopieSirkyB(projekt.SirkyBok);

			//Vstupní objem suroviny či reziva (m3)
			
			objem = Varianta.objem;
			vyber_objemu = Varianta.vyber_objemu;
		}
		#endregion


		#region					VSTUPY

		public string RenderData()
		{
			string a = "";
			for(int i = 0; i<this.cep.Count;i++)
			{
				a+="cep"+i.ToString()+":  "+this.cep[i].ToString()+"  "+this.procentocep[i].ToString()+" %\n";
			}
			a += "delka:  "+this.delka.ToString()+"\n";
			a += "sbihavost:  "+this.sbihavost.ToString()+"\n";
			a += "tloustka stred: "+this.tloustka_stred.ToString()+"\n";
			a += "min. sirka stred: "+this.min_sirka_stred.ToString()+"\n";
			a += "fragment sirky stred: "+this.fragment_sirky_stred.ToString()+"\n";
			a += "koeficient obliny stred: "+this.koef_obliny_stred.ToString()+"\n";
			a += "koeficient obliny bok: "+this.koef_obliny_bok.ToString()+"\n";
			a += "maximum desek stred: "+this.max_pocet_stred.ToString()+"\n";
			a += "maximum desek bok TAM: "+this.max_pocet_bok_tam.ToString()+"\n";
			a += "minimalni delka boku: "+this.min_delka_bok.ToString()+"\n";
			a += "krok kraceni boku: "+this.fragment_delka_bok.ToString()+"\n";
			a += "\nRezne spary TAM dle tabulek: "+this.bTabRST.ToString()+"\n";
			a += "Rezne spara TAM: "+this.rezna_spara_tam.ToString()+"\n";
			a += "Rezne spara OMITANI: "+this.rezna_spara_omitani.ToString()+"\n";

			a += "\nTabulka reznych spar TAM:\n\n";
			for(int i = 0; i<this.sparyT.rozmer.Count;i++)
			{
				a+="do cepu: "+this.sparyT.rozmer[i].ToString()+"  spara: "+this.sparyT.spara[i].ToString()+"\n";
			}
			a += "\nTabulky tloustek bok TAM uzivatel: "+this.bTabTlBTamUser.ToString()+"\n";
			a += "\nBok TAM dle uzivatele: "+this.tloustka_bok_tam[0]+",";
			a += this.tloustka_bok_tam[1]+",";
			a += this.tloustka_bok_tam[2]+",";
			a += this.tloustka_bok_tam[3]+"\n";

			a += "\nBok TAM dle pocitace:  \n\n";
			for(int i = 0; i<this.TlBComp.TlT.Count;i++)
			{
				a+=this.TlBComp.TlT[i].ToString()+",";
			}
			a +="\n";
			


			a += "\nobjem: "+this.objem.ToString()+"  typ objemu: "+this.vyber_objemu.ToString();
			
			return a;
		}

		/// <summary>
		/// Updatuje ceps a detail trideni e na základě indexu skupiny...Používá se u kalkulačky aktualizující výsledky po změně třídící operace
		/// </summary>
		/// <param name="S"></param>
		/// <param name="indexSkupiny"></param>
		public void AktualizaceSkupinyTrideni(surovina S, int indexSkupiny)
		{
			this.cep.Clear();
			this.procentocep.Clear();
			ArrayList ahleskupina = new ArrayList();

			PVBasic.InfoSkupinyDetailTrideni(S, indexSkupiny, out this.cep, out ahleskupina, out this.procentocep);

			ahleskupina.Clear();
		}

		#endregion
	

		#region					AKCE
		public vystup_ostro_omitane Vypocet()
		{
			
			
			vystup_ostro_omitane v;
			v = new vystup_ostro_omitane();
			v.cep = new ArrayList();
			v.procentocep = new ArrayList();
			v.objem_vyrezu = new ArrayList();
			for(int i=0; i<this.cep.Count;i++)
			{
				v.cep.Add(this.cep[i]);
				v.procentocep.Add(this.procentocep[i]);
				v.objem_vyrezu.Add(PVBasic.ObjemVyrezu((double)this.cep[i], this.delka, zpusob_vypoctu.vzorec));
			}

			v.delka = this.delka;

			v.tloustka_stred = this.tloustka_stred;
			v.min_sirka_stred = this.min_sirka_stred;

			v.rezna_spara_tam = this.rezna_spara_tam;

			// With a kerf table, the reported kerf is the one for the last diameter, the same
			// value the calculations use.
			if(this.bTabRST & this.cep.Count>0)
				v.rezna_spara_tam = this.RenderRST((double)this.cep[this.cep.Count-1]);
			
			v.pocet_desek_stred = this.max_pocet_stred;
			v.desky_stred_ostro = new ArrayList();
			ArrayList desky_stred_ostro_temp = new ArrayList();
			// The board count is fixed by the first diameter and reused for every other one. For
			// the others only the width lists are kept, not the return value.
			v.pocet_desek_stred = this.PocetDesekStred(v.pocet_desek_stred, (double)this.cep[0], desky_stred_ostro_temp);
			v.desky_stred_ostro.Add(desky_stred_ostro_temp);
			for(int i=1; i<v.cep.Count; i++)
			{
				desky_stred_ostro_temp = new ArrayList();
				this.PocetDesekStred(v.pocet_desek_stred, (double)this.cep[i], desky_stred_ostro_temp);
				v.desky_stred_ostro.Add(desky_stred_ostro_temp);
			}
			// With no centre boards, the per-diameter lists stay null and only the two totals are
			// set.
			if(v.pocet_desek_stred <= 0)
			{
				v.celkem_vytez_stred = 0;
				v.celkem_vytez_bok = 0;
				return v;
			}
			v.vytez_stred = new ArrayList();
			v.celkem_vytez_stred = 0;
			for(int i=0; i<v.cep.Count;i++)
			{
				double m = VytezStred(v.pocet_desek_stred, (ArrayList)v.desky_stred_ostro[i], (double)v.objem_vyrezu[i]);	//m3/m3
				v.vytez_stred.Add(m);
				v.celkem_vytez_stred += m*(double)v.procentocep[i];
			}

			if(!this.bTabTlBTamUser)
			{
				// The chosen thicknesses overwrite the field, so later BokTam and NadmerkyBokTam
				// calls use them.
				this.OptimalniBokTam(v, out this.tloustka_bok_tam);
			}

			v.delka_bok_tam = new ArrayList();
			v.tloustka_bok_tam = new ArrayList();
			v.sirka_bok_tam = new ArrayList();
			
			int boky = 0;
			double min_celkem = 0;
			
			for(int i = 0; i<this.cep.Count;i++)
			{
				double[] tl;
				double[] sr;
				double[] dl;
				boky = this.BokTam(v,this.tloustka_bok_tam, i, out tl, out sr, out dl);
				v.tloustka_bok_tam.Add(tl);
				v.sirka_bok_tam.Add(sr);
				v.delka_bok_tam.Add(dl);
				
			}

			v.vytez_bok = new ArrayList();
			v.vytez_bok_tam = new ArrayList();
			for(int i=0; i< this.cep.Count; i++)
			{

				min_celkem = VytezBokTam(v, i);	//m3/m3
				v.vytez_bok_tam.Add(min_celkem);

				v.vytez_bok.Add(min_celkem);
			}

			
			v.celkem_vytez_bok_tam = 0;
			for(int i = 0; i< cep.Count; i++)
			{
				v.celkem_vytez_bok_tam+=((double)v.vytez_bok_tam[i])*((double)procentocep[i]);
			}

			v.celkem_vytez_bok = v.celkem_vytez_bok_tam;




			v.vytez_piliny = new ArrayList();
			v.celkem_vytez_piliny = 0;
			for(int i=0; i<this.cep.Count;i++)
			{
				double celkem = Piliny(v,i);	
				v.vytez_piliny.Add(celkem);
				v.celkem_vytez_piliny+=celkem*(double)v.procentocep[i];
					
			}
			v.vytez_stepky =  new ArrayList();
			for(int i=0; i<this.cep.Count;i++)
			{

				double celkem = Stepky(v,i);	
				v.vytez_stepky.Add(celkem);
				v.celkem_vytez_stepky+=celkem*(double)v.procentocep[i];
			}

			if(this.vyber_objemu == vyber.surovina)
			{
				v.objem_suroviny = this.objem;
				v.objem_stredoveho_reziva = v.objem_suroviny*v.celkem_vytez_stred;
			}
	
			if(this.vyber_objemu == vyber.rezivo)
			{
				v.objem_stredoveho_reziva = this.objem;
				// A zero centre yield gives a raw volume of 0 instead of dividing by zero.
				if(v.celkem_vytez_stred > 0)
				{
					v.objem_suroviny = v.objem_stredoveho_reziva/v.celkem_vytez_stred;
				}
				else
				{
					v.objem_suroviny = 0;
				}
			}
			return v;
		}
		#endregion
	}	

}

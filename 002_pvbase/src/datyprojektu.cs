using System.Collections;

namespace VeltaLia
{
	public enum drevina
	{
		/// <summary>
		/// smrk_jedle is 0 and so is the value of any unset drevina field. borovice is 1 and modrin
		/// 2.
		/// </summary>
		smrk_jedle=0,
		borovice,
		modrin
	}
	
	public enum druh_porezu
	{
		/// <summary>
		/// none is -1, so a default druh_porezu, such as a field of a new struct, is prizma, not
		/// none. Code meaning "no cut" must set none explicitly.
		/// </summary>
		none=-1,
		prizma =0,
		dvojita_prizma =1,
		na_ostro=2,
		ostro_s_omitanim=3,
		hranolky=4
	}

	public enum zpusob_zpracovani
		{
			/// <summary>
			/// none is -1, so the default zpusob_zpracovani is omitane. That is also the value of
			/// zpracovani in a default cena_desky.
			/// </summary>
			none =-1,
			omitane=0,
			neomitane=1
		}
	
	public enum druh_reziva
	{
		stred=0,
		bok=1,
		stredbok=2
	}
	
	public enum druh_vyteze
	{
		stred=0,
		celkem=1
	}
	
	/// <summary>
	/// Values are explicit, so reordering members keeps the stored numbers. A default typ_simplexu
	/// is minimalizacesuroviny.
	/// </summary>
	public enum typ_simplexu
	{
		minimalizacesuroviny=0,
		maximalizacestredu=1,
		maximalizacecelkem=2,
		maximalizaceceny=3
	}
	
	public enum zpusob_vypoctu
	{
		komoly_kuzel=0,
		vzorec=1
	}


	/// <summary>
	/// Assigning this struct copies its fields, but the ArrayList and array fields are references,
	/// so the copies share the same lists and arrays. In a default value they are all null and must
	/// be allocated before use.
	/// </summary>
	public struct VystupniData
	{
		public drevina drevina;
		public druh_porezu porez;
		// vyrezar
		public double cep;			// cílový prùmìr na delší stranì výezu
		public double delka;		// délka výrezu

		public double objem_vyrezu;

		// stredove rezivo
		public double tloustka_stred;		// tlou¹Ùka støedových prken
		public double sirka_stred;			// ¹íøka støedových prken
		public double sirka_stred2;
		public int pocet_desek_stred;		// poèet støedových prken z výrezu vypoèítaný aplikací
		public int pocet_hranolku;			// poèet hranolkù pro pøípad ostøe na bedny

		public ArrayList desky_stred_ostro; // pole objemù jednotlivých prken zpracovávaných na ostro
		public ArrayList desky_stred_hranolky; // pole objemù jednotlivých prken zpracovávaných na hranolky

		// teoreticky pocatecni vyrez dreny
		public double tloustka_vyrezu_drene;	// tlou¹Ùka poèáteèního výøezu drene
		public double sirka_vyrezu_drene;		// ¹íøka poèáteèního výøezu drene

		// vstupní polièka pro prkna vyøezávaná na pøední stranì výøezu - pouze pro porez prizma
		public double[] tloustka_bok_tam;			// tlou¹Ùky bokových prken pøední
		public double[] sirka_bok_tam;			    // ¹íøky bokových prken pøední
		public double[] delka_bok_tam;			    // délky bokových prken pøední

		// vstupní polièka pro prkna vyøezávaná na zadní stranì výøezu
		public double[] tloustka_bok_zpet;		// tlou¹Ùky bokových prken zadní
		public double[] sirka_bok_zpet;			// ¹íøky bokových prken zadní
		public double[] delka_bok_zpet;			// délky bokových prken zadní

		public double[] tloustka_bok_zpet2;		// tlou¹Ùky bokových prken zadní
		public double[] sirka_bok_zpet2;			// ¹íøky bokových prken zadní
		public double[] delka_bok_zpet2;			// délky bokových prken zadní
	
		// výstupní polièka
		public int pocet_desek_bok_tam;		    // poèet v poli vygenerován aplikací
		public int pocet_desek_bok_zpet;		// poèet v poli vygenerován aplikací
		public int pocet_desek_bok_zpet2;		// poèet v poli vygenerován aplikací

		// celkova vyteze
		//% Celková výroba stfedních prken pro užit³ objem suroviny => stfed celkem [m3]
		public double vytez_stred; 
		//% Celková výroba pidrevních prken pro užit³ objem suroviny => dreò bok tam [m3]
		public double vytez_dren;
		//% Celková výroba bokových prken se øeže tam pro užit³ objem suroviny => bok tam [m3]
		public double vytez_bok_tam;
		//% Celková výroba bokových prken se øeže zpìt pro užit³ objem suroviny => bok zpìt [m3]		
		public double vytez_bok_zpet;
		// celkem bok - vstupi do optimalizace
		public double vytez_bok;
		//% Celková výroba v¹ech prken pro užit³ objem suroviny => celkem [m3]
		public double vytez_celkem;

		//% Celková výroba pilin [m3]
		public double vytez_piliny;
		//% Celková výroba støepek [m3]
		public double vytez_stepky;
		//% Celková výroba nadmerkù [m3]
		public double vytez_nadmerky;
	}

	public struct rezivoBok
	{
		public double tloustka;
		public double sirka;
		public double delka;
		public double objem;
		public double pocet;
	}

	/// <summary>
	/// The two thickness arrays are null in a default value. Copying the struct shares them rather
	/// than duplicating them.
	/// </summary>
	public struct VstupniData
	{
		public	drevina drevina;
		public	druh_porezu porez;

		public double cep;						// cílový prùmìr z delší strany na øezné jednotce

		public double	delka;					// délka výøezu
		public double	sbihavost;				//% sbìh po øez. jed. * 100, prim. udaj = nula
		public double	tloustka_stred;			//% tlou¹Ùka støedu
			
		//% ----- Sifty pro stfední prkna -----
		public double	sirka_stred;			//% tab. lineární ¹íøky støedu
		public double	sirka_stred2;			//% tab. lineární ¹íøky støedu
		public double	min_sirka_stred;		//% minimální ¹íøka støedového prkna
		public double	fragment_sirky_stred;	//% minimální násobek ¹íøky	
	
		//% -----Sifty pro predrevni prkna -----
		public double	tloustka_vyrezu_drene;	//% tloustka puvodniho vyrezu drene
		//% -----Sifty pro bokova prkna -----
		// pøední
		public double	rezna_spara_tam;		//% velikost pilová pro vyøezávání bokù na pøední stranì
		// zadní
		public double	rezna_spara_zpet;		//% velikost pilová pro vyøezávání bokù na zadní stranì
		// obecnì
        public double   rezna_spara_omitani;    // velikost pilové pro vyøezávání ostøe omítaných boèních prken

		public double	Q1;						//% hodnota prvního dalekého roze¾ení hranolu	
		public double	Q2;						//% hodnota druhého dalekého roze¾ení hranolu
		public double	koef_obliny_stred;		//konst. urèující rozsah obliny stø. prken 
		public double	koef_obliny_bok;		//konst. urèující rozsah obliny boè. prken 
    	public int		max_pocet_stred;		//max. poèet støedových prken
		public int		max_pocet_bok_tam;		//max. poèet bokových prken øezaných tam
		public int		max_pocet_bok_zpet;		//max. poèet bokových prken øezaných zpìt

		public double	min_delka_bok;			//% minimální délka bokového prkna
		public double	fragment_delka_bok;		//% minimální násobek délky bok. prken																					
												
		public double[] tloustka_bok_tam;		//tl.bok.prken øezaných tam
		public double[] tloustka_bok_zpet;		//tl.bok.prken øezaných zpìt

												
		public double	min_sirka_bok;			//% minimální ¹íøka bokového prkna
		public double	fragment_sirka_bok;		//% minimální násobek ¹íøky bok. prken
		public bool		rozriznout_dren;
		public bool		porez_kvadrantu;

	}
	
	/// <summary>
	/// rezivo and drevina are untyped ArrayLists, so elements come back as object and must be cast.
	/// A struct element is unboxed into a copy, and a changed copy has to be stored back into the
	/// list.
	/// </summary>
	public struct vysledek_simplex
	{
		public PVProjekt dataprojektu;
		public typ_simplexu typsimplexu;
		public string nazev;
		public double delka;
		public bool ocenit;
		public double minimumprizma;
		public double maximumprizma;
		public double minimumostro;
		public double maximumostro;
		public ArrayList rezivo; // ArrayList vysledek_detail
		public ArrayList drevina;
	}

	public struct  rezivoT
	{
		public double delka;
		public druh_vyteze druhvyteze;
		public int rozsahskupiny;
		public int	pocetskladek;
		public ArrayList stredoverezivo;
	}

	/// <summary>
	/// sparyT, sparyZ, TlBUser and TlBComp are structs held by value, but each holds ArrayList
	/// references that are null in a default technologie.
	/// </summary>
	public struct technologie
	{
		public double	ReSpT;				// øezná spára pøi zpracování støedových prken
		public double	ReSpZ;				// øezná spára pøi zpracování boèních prken
		public double	ReSpOmit;			// øezná spára pøi zpracování prkna omítáním na ostro
		public double	Q1;						//% hodnota prvního dalekého roze¾ení hranolu	
		public double	Q2;						//% hodnota druhého dalekého roze¾ení hranolu
		public double	OblStr;		//konst. urèující rozsah obliny stø. prken 
		public double	OblBok;		//konst. urèující rozsah obliny boè. prken 
    	public int		MxSt;		//max. poèet støedových prken
		public int		MxBT;		//max. poèet bokových prken øezaných tam
		public int		MxBZ;		//max. poèet bokových prken øezaných zpìt
												
		public double 	BoKrok;	
		public double	MinBok;			//% minimální ¹íøka bokového prkna
		public double	Sbihav;
		
		public tab_spary sparyT;
		public tab_spary sparyZ;
		public tab_tloustky TlBUser;
		public tab_tloustky TlBComp;
		
		public bool booTabRSTam;
		public bool booTabRSZpet;
		
		public bool booTabTlBTamUser;
		public bool booTabTlBZpetUser;
	}

	public enum typ_promenne
	{
		zakladni=0,
		vyrovnavaci=1
	}

	/// <summary>
	/// Values are implicit: surovina 0, rezivo 1, uzivatel 2, projekt 3. Inserting a member
	/// renumbers those after it. A default vyber is surovina.
	/// </summary>
	public enum vyber
	{
		surovina,
		rezivo,
		uzivatel,
		projekt
	}


	/// <summary>
	/// In a default value vyber_objemu and vyber_cep are surovina, porez is prizma, and both lists
	/// inside cepy are null.
	/// </summary>
	public struct porezovavarianta
	{
		public druh_porezu porez;
		public double tloustka_stred;
		public double delka;
 
		public bool porez_bok;
		public double sirka_stred;
		public double sirka_stred2;
		public double min_sirka_stred;
		public double fragment_sirky_stred;
		public bool rozriznout_dren;
		public double tloustka_vyrezu_drene;
		public bool porez_kvadrantu;
		// -------
		public double objem;
		public vyber vyber_objemu;
		public double cep;
		public cepytrideni cepy;
		public vyber vyber_cep;
		public int index_skupiny_trideni;
	}

	public struct nadmerky
	{
		public ArrayList mira;
		public ArrayList nadmira;
	}
	
	public struct  cenova_vytez
	{
		public double stred;
		public double bokTAM;
		public double bokZPET;
		public double piliny;
		public double stepky;
		public string	mena;
		public double dren;
	}


	public struct vystup_prizma
	{
		public ArrayList cep;
		public ArrayList procentocep;
		
		public double	delka;						// délka výøezu

		public ArrayList objem_vyrezu;
		
		// stredove rezivo
		public double	tloustka_stred;			// tlou¹Ùka støedových prken
		public double	sirka_stred;				// ¹íøka støedových prken
		public int		pocet_desek_stred;		// poèet støedových prken z výøezu vypoèítaný aplikací

		//parametry zpracovani
		public double	rezna_spara_tam;			// øezná spára pøi zpracování bokových prken z pøedu
		public double	rezna_spara_zpet;			// øezná spára pøi zpracování bokových prken ze zadu

		// polièka
		// vstupní polièka pro prkna vyøezávaná na přední straně výøezu - pouze pro porez prizma
		public ArrayList tloustka_bok_tam;			// tlou¹Ùky bokových prken pøední
		public ArrayList sirka_bok_tam;			    // ¹íøky bokových prken pøední
		public ArrayList delka_bok_tam;			    // délky bokových prken pøední

		// vstupní polièka pro prkna vyøezávaná na zadní straně výøezu
		public ArrayList tloustka_bok_zpet;		// tlou¹Ùky bokových prken zadní
		public ArrayList sirka_bok_zpet;			// ¹íøky bokových prken zadní
		public ArrayList delka_bok_zpet;			// délky bokových prken zadní

		//	celkova vyteze
		//% Celková výroba støedních prken pro u¾itý objem suroviny => støed celkem [m3]
		public ArrayList vytez_stred; 
		//% Celková výroba bokových prken se øeže tam pro u¾itý objem suroviny => bok tam [m3]
		public ArrayList vytez_bok_tam;
		//% Celková výroba bokových prken se øeže zpìt pro u¾itý objem suroviny => bok zpìt [m3]		
		public ArrayList vytez_bok_zpet;
		// celkem bok - vstupi do optimalizace
		public ArrayList vytez_bok;
		
		public double	celkem_vytez_stred;
		public double	celkem_vytez_bok_tam;
		public double	celkem_vytez_bok_zpet;
		public double	celkem_vytez_bok;
		
		//% Celková výroba pilin [m3]
		public ArrayList vytez_piliny;
		public double celkem_vytez_piliny;
		//% Celková výroba shozù [m3]
		public ArrayList vytez_stepky;
		public double	celkem_vytez_stepky;
		//% Celková výroba nadmerkù [m3]
		public ArrayList vytez_nadmerky;
		public double	celkem_nadmerky;
		public double objem_suroviny;
		public double objem_stredoveho_reziva;

	}



	public struct vystup_prizma2
	{
		public ArrayList cep;
		public ArrayList procentocep;
		
		public double	delka;						// délka výøezu

		public ArrayList objem_vyrezu;
		
		// stredove rezivo
		public double	tloustka_stred;			// tlou¹Ùka støedových prken
		public double	sirka_stred;				// ¹íøka støedových prken
		public double	sirka_stred2;				// ¹íøka støedových prken
		public int		pocet_desek_stred;		// poèet støedových prken z výøezu vypoèítaný aplikací

		//parametry zpracovani
		public double	rezna_spara_tam;			// øezná spára pøi zpracování bokových prken z pøedu
		public double	rezna_spara_zpet;			// øezná spára pøi zpracování bokových prken ze zadu

		// polièka
		// vstupní polièka pro prkna vyøezávaná na přední straně výøezu - pouze pro porez prizma
		public ArrayList tloustka_bok_tam;			// tlou¹Ùky bokových prken pøední
		public ArrayList sirka_bok_tam;			    // ¹íøky bokových prken pøední
		public ArrayList delka_bok_tam;			    // délky bokových prken pøední

		// vstupní polièka pro prkna vyøezávaná na zadní straně výøezu
		public ArrayList tloustka_bok_zpet;		// tlou¹Ùky bokových prken zadní
		public ArrayList sirka_bok_zpet;			// ¹íøky bokových prken zadní
		public ArrayList delka_bok_zpet;			// délky bokových prken zadní

		public ArrayList tloustka_bok_zpet2;		// tlou¹Ùky bokových prken zadní
		public ArrayList sirka_bok_zpet2;			// ¹íøky bokových prken zadní
		public ArrayList delka_bok_zpet2;			// délky bokových prken zadní
		
		// výstupní polièka
		public int		pocet_desek_bok_tam;		// poèet v poli vygenerován aplikací
		public int		pocet_desek_bok_zpet;		// poèet v poli vygenerován aplikací
		public int		pocet_desek_bok_zpet2;		// poèet v poli vygenerován aplikací

		// celkova vyteze
		//% Celková výroba støedních prken pro u¾itý objem suroviny => støed celkem [m3]
		public ArrayList vytez_stred; 
		//% Celková výroba bokových prken se øeže tam pro u¾itý objem suroviny => bok tam [m3]
		public ArrayList vytez_bok_tam;
		//% Celková výroba bokových prken se øeže zpìt pro u¾itý objem suroviny => bok zpìt [m3]		
		public ArrayList vytez_bok_zpet;
		// celkem bok - vstupi do optimalizace
		public ArrayList vytez_bok;
		
		public double	celkem_vytez_stred;
		public double	celkem_vytez_bok_tam;
		public double	celkem_vytez_bok_zpet;
		public double	celkem_vytez_bok;
		
		//% Celková výroba pilin [m3]
		public ArrayList vytez_piliny;
		public double celkem_vytez_piliny;

		//% Celková výroba shozù [m3]
		public ArrayList vytez_stepky;

		public double	celkem_vytez_stepky;
		//% Celková výroba nadmerkù [m3]
		public ArrayList vytez_nadmerky;
		public double	celkem_nadmerky;
		public double objem_suroviny;
		public double objem_stredoveho_reziva;
	}


	public struct vystup_ostro
	{
		public ArrayList cep;
		public ArrayList procentocep;
		
		public double	delka;						// délka výøezu

		public ArrayList objem_vyrezu;
		
		// stredove rezivo
		public double	tloustka_stred;			// tlou¹Ùka støedových prken
		public double	min_sirka_stred;				// minimalni ¹íøka støedových prken
		public bool rozriznout_dren;
		public int		pocet_desek_stred;		// poèet støedových prken z výøezu vypoèítaný aplikací

		public ArrayList desky_stred_ostro; // pole objemù jednotlivych prken zpracovaných na ostro

		public ArrayList tloustka_bok_tam;			// tlou¹Ùky bokových prken pøední
		public ArrayList sirka_bok_tam;			    // ¹íøky bokových prken pøední
		public ArrayList delka_bok_tam;			    // délky bokových prken pøední
	
		//parametry zpracovani
		public double	rezna_spara_tam;			// øezná spára pøi zpracování bokových prken z pøedu

		
		
		//	celkova vyteze
		//% Celková výroba støedních prken pro u¾itý objem suroviny => støed celkem [m3]
		public ArrayList vytez_stred; 
		//% Celková výroba bokových prken se øeže tam pro u¾itý objem suroviny => bok tam [m3]
		public ArrayList vytez_bok_tam;
		// celkem bok - vstupi do optimalizace
		public ArrayList vytez_bok;
		
		public double	celkem_vytez_stred;
		public double	celkem_vytez_bok_tam;
		public double	celkem_vytez_bok;
		
		//% Celková výroba pilin [m3]
		public ArrayList vytez_piliny;
		public double celkem_vytez_piliny;
		//% Celková výroba shozù [m3]
		public ArrayList vytez_stepky;
		public double	celkem_vytez_stepky;
		//% Celková výroba nadmerkù [m3]
		public ArrayList vytez_nadmerky;
		public double	celkem_nadmerky;
		public double objem_suroviny;
		public double objem_stredoveho_reziva;

	}

	public struct vystup_ostro_omitane
	{
		public ArrayList cep;
		public ArrayList procentocep;
		
		public double	delka;						// délka výøezu

		public ArrayList objem_vyrezu;
		
		// stredove rezivo
		public double	tloustka_stred;			// tlou¹Ùka støedových prken
		public double	min_sirka_stred;				// minimalni ¹íøka støedových prken
		public bool rozriznout_dren;
		public int		pocet_desek_stred;		// poèet støedových prken z výøezu vypoèítaný aplikací

		public ArrayList desky_stred_ostro; // pole objemù jednotlivych prken zpracovaných na ostro

		public ArrayList tloustka_bok_tam;			// tlou¹Ùky bokových prken pøední
		public ArrayList sirka_bok_tam;			    // ¹íøky bokových prken pøední
		public ArrayList delka_bok_tam;			    // délky bokových prken pøední
	
		//parametry zpracovani
		public double	rezna_spara_tam;			// øezná spára pøi zpracování bokových prken z pøedu

		//	celkova vyteze
		//% Celková výroba støedních prken pro u¾itý objem suroviny => støed celkem [m3]
		public ArrayList vytez_stred; 
		//% Celková výroba bokových prken se øeže tam pro u¾itý objem suroviny => bok tam [m3]
		public ArrayList vytez_bok_tam;
		// celkem bok - vstupi do optimalizace
		public ArrayList vytez_bok;
		
		public double	celkem_vytez_stred;
		public double	celkem_vytez_bok_tam;
		public double	celkem_vytez_bok;
		
		//% Celková výroba pilin [m3]
		public ArrayList vytez_piliny;
		public double celkem_vytez_piliny;
		//% Celková výroba shozù [m3]
		public ArrayList vytez_stepky;
		public double	celkem_vytez_stepky;
		//% Celková výroba nadmerkù [m3]
		public ArrayList vytez_nadmerky;
		public double	celkem_nadmerky;
		public double objem_suroviny;
		public double objem_stredoveho_reziva;

	}



public struct vystup_late_hranolky
	{
		public ArrayList cep;
		public ArrayList procentocep;
		
		public double	delka;						// délka výøezu

		public ArrayList objem_vyrezu;
		
		// stredove rezivo
		public double	tloustka_stred;			// tlou¹Ùka støedových prken
		public double	sirka_stred;				// ¹íøka støedových prken
		public int		pocet_desek_stred;		// poèet støedových prken z výøezu vypoèítaný aplikací
		public ArrayList pocet_hranolku;			// pocet hranolku pripadajicich na kazdy sortimet

		//parametry zpracovani

		public ArrayList desky_stred_ostro; // pole objemù jednotlivych prken zpracovaných na ostro
		public ArrayList desky_stred_hranolky; // pole objemù jednotlivych prken zpracovaných do hranolku

		public double	tloustka_vyrezu_drene;			// tlou¹Ùka dreòového prkna
		public ArrayList sirka_vyrezu_drene;			    // ¹íøky dreòových prken
		public ArrayList tloustka_bok_tam;			// tlou¹Ùky bokových prken pøední
		public ArrayList sirka_bok_tam;			    // ¹íøky bokových prken pøední
		public ArrayList delka_bok_tam;			    // délky bokových prken pøední

		
		//parametry zpracovani
		public double	rezna_spara_tam;			// øezná spára pøi zpracování bokových prken z pøedu
		public double	rezna_spara_zpet;			// øezná spára pøi zpracování bokových prken ze zadu
		
		//	celkova vyteze
		//% Celková výroba støedních prken pro u¾itý objem suroviny => støed celkem [m3]
		public ArrayList vytez_stred; 
		//% Celková výroba dreòových prken pro u¾itý objem suroviny => dreò celkem [m3]
		public ArrayList vytez_dren;
		//% Celková výroba bokových prken se øeže tam pro u¾itý objem suroviny => bok tam [m3]
		public ArrayList vytez_bok_tam;
		// celkem bok - vstupi do optimalizace
		public ArrayList vytez_bok;
		
		public double	celkem_vytez_stred;
		public double	celkem_vytez_dren;
		public double	celkem_vytez_bok_tam;
		public double	celkem_vytez_bok;
		
		//% Celková výroba pilin [m3]
		public ArrayList vytez_piliny;
		public double celkem_vytez_piliny;
		//% Celková výroba shozù [m3]
		public ArrayList vytez_stepky;
		public double	celkem_vytez_stepky;
		//% Celková výroba nadmerkù [m3]
		public ArrayList vytez_nadmerky;
		public double	celkem_nadmerky;
		public double objem_suroviny;
		public double objem_stredoveho_reziva;

	}

	/// <summary>
	/// cenovavytez is held by value, so copying a vysledek_detail copies the price figures too.
	/// Only the mena string is shared.
	/// </summary>
	public struct vysledek_detail
	{
		public typ_promenne typ;
		public int index_sloupce;
		public double velikost_promenne;
		public int index_reziva;
		public druh_porezu porez;
		public double fragmentsirky;
		public bool rozriznutadren;
		public double tloustka;
		public double sirka;
		public double minimum;
		public double maximum;
		public double vytezstred;
		public double vytezbok;
		public double vytezpiliny;
		public double vytezstepky;
		public cenova_vytez cenovavytez;
		public int index_suroviny;
		public double mincep;
		public double maxcep;
	}


	public struct dynsort
	{
		// rozmery suroviny
		public double	mincep;
		public double	maxcep;
		public double	tloustka;
		public double	sirka;
		public double	plm;
		public double vytez_stred;
		public double vytez_celkem;
	}

	public struct rezivo
	{
		public ArrayList rezivosimplex;
	}

	public struct tab_tloustky
	{
		public ArrayList TlT;
		public ArrayList TlZ;
	}

	public struct tab_spary
	{
		public ArrayList rozmer;
		public ArrayList spara;
	}

	public struct sirkyB
	{
		public ArrayList sirka;				//% vektor ¹íøek u ÈS
	}

	public struct stredove_rezivo
	{
		public double tloustka;
		public double sirka;
	}
	
	public struct surovina_detail
	{
		public double cep;
		public double plm;
		public bool hranice;
	}

	public struct surovina
	{
		public ArrayList surovinaorig;
		public ArrayList surovinadetail;
	}
	
	public struct surovina_orig
	{
		public double mincep;
		public double maxcep;
		public double plm;
	}

	public struct auxdynsort
	{
		public int mincep;
		public int maxcep;
		public int rezivo;
	}

	public struct rezivo_simplex
	{
		public double tloustka;
		public double sirka;
		public double fragmentsirky;
		public druh_porezu porez;
		public bool rozriznutadren;
		public double minimum;
		public double maximum;
	}

	public struct cepytrideni
	{
		public ArrayList rozmer;
		public ArrayList procento;
	}

	public struct cenik
	{
		public double	cena_pilin;						// cena pilin
		public double	cena_stepek;						// cena stepek
		public string	mena;
		public ArrayList ceny;
	}

	/// <summary>
	/// In a default value zpracovani is omitane, druh is stred, and every range bound is 0.
	/// </summary>
	public struct cena_desky
	{
		public double tloustka_od;
		public double tloustka_do;
		public double sirka_od;
		public double sirka_do;
		public double delka_od;
		public double delka_do;
		public zpusob_zpracovani zpracovani;
		public druh_reziva druh;
		public double cena;
	}
}

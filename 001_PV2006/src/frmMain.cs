/*
 * Main MDI window that owns one PVProjekt in dataprojektu, loads its components from files, opens
 * editors for them, and saves or reopens the project as a .pro file. On Load a licence check
 * chooses exit, licensed mode or demo mode; in demo mode the raw-material rows are replaced by a
 * fixed sample. Optimisation builds one column per lumber item and raw-material group from yield
 * calculations, writes a binary linear program to the temp folder, runs PVSimplex and reads the
 * chosen column values back into Simplex. A dynamic program splits detailed raw-material classes
 * into sorting groups and keeps the result in DynSort; menu and toolbar handlers route into these
 * paths.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// Besides the user interface, the form keeps all working state: the project, the last
	/// optimisation result in Simplex and the last sorting result in DynSort. Because of this,
	/// result windows can be reopened from the menus without recomputing.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem mnuSoubory;
		private System.Windows.Forms.MenuItem mnuNovy;
		private System.Windows.Forms.MenuItem mnuOtevrit;
		private System.Windows.Forms.MenuItem mnuNovyProjekt;
		private System.Windows.Forms.MenuItem mnuNovySoubor;
		private System.Windows.Forms.MenuItem mnuNovaTechnologie;
		private System.Windows.Forms.MenuItem mnuNovaSurovina;
		private System.Windows.Forms.MenuItem mnuNovaRezivo;
		private System.Windows.Forms.MenuItem mnuNovaCenikReziva;
		private System.Windows.Forms.MenuItem mnuSoubor;
		private System.Windows.Forms.MenuItem mnuTechnologie;
		private System.Windows.Forms.MenuItem mnuSurovina;
		private System.Windows.Forms.MenuItem mnuRezivo;
		private System.Windows.Forms.MenuItem mnuCenikReziva;
		private System.Windows.Forms.MenuItem mnuZavrit;
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolBarExit;
		private System.Windows.Forms.ContextMenu contextMenuProjekt;
		private System.Windows.Forms.ToolBarButton toolBarProjekt;
		private System.Windows.Forms.ToolBarButton toolBarSoubor;
		private System.Windows.Forms.ContextMenu contextMenuSoubor;
		private System.Windows.Forms.ToolBarButton Separator1;
		private System.Windows.Forms.ToolBarButton Separator2;
		private System.Windows.Forms.MenuItem mnuDialogNovySoubor;
		private System.Windows.Forms.MenuItem mnuDialogOtevritSoubor;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem mnuNoveNadmerky;
		private System.Windows.Forms.MenuItem mnuNadmerky;
		private System.Windows.Forms.MenuItem mnuNoveSirkyBoku;
		private System.Windows.Forms.MenuItem mnuSirkyBoku;
		private System.Windows.Forms.MenuItem mnuNProjekt;
		private System.Windows.Forms.MenuItem mnuOProjekt;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mnuOtevritProjekt;
		private System.Windows.Forms.MenuItem mnuProjekt;
		private System.Windows.Forms.MenuItem mnuUlozitProjekt;
		private System.Windows.Forms.MenuItem mnuUlozitProjektJako;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuPriraditPolozku;
		private System.Windows.Forms.ToolBarButton toolBarHelp;
		/// <summary>
		/// Created when the field is initialised, so VytvorOknoProjektu can dispose it and the
		/// toolbar handler can test IsDisposed before any project window was shown. It becomes an
		/// MDI child and is shown only inside VytvorOknoProjektu.
		/// </summary>
		private frmProjekt formaprojektu=new frmProjekt();
		private System.Windows.Forms.MenuItem mnuObjemSuroviny;
		private System.Windows.Forms.MenuItem mnuObjemReziva;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.MenuItem mnuVypocty;
		private System.Windows.Forms.ToolBarButton toolBarVarianta;
		private System.Windows.Forms.MenuItem mnuVarianty;
		private System.Windows.Forms.MenuItem mnuOrigSort;
		private System.Windows.Forms.MenuItem mnuUserSort;
		private System.Windows.Forms.MenuItem mnuNovaRezivoT;
		private System.Windows.Forms.MenuItem mnuRezivoT;
		private System.Windows.Forms.MenuItem mnuOptimalizace;
		private System.Windows.Forms.MenuItem mnuVypocetOptimalizace;
		private System.Windows.Forms.MenuItem mnuOptimalniRezivo;
		private System.Windows.Forms.MenuItem mnuOptimalniSurovina;
		private System.Windows.Forms.ContextMenu mnuVypocet;
		private System.Windows.Forms.MenuItem mnuPorezoveVarianty;
		private System.Windows.Forms.MenuItem mnuOptimalizaceContext;
		private System.Windows.Forms.MenuItem mnuOptimVypocet;
		private System.Windows.Forms.MenuItem mnuResRez;
		private System.Windows.Forms.MenuItem mnuResRawMat;
		private System.Windows.Forms.MenuItem mnuDynamo;
		private System.Windows.Forms.MenuItem mnuDynamoVypocet;
		private System.Windows.Forms.MenuItem mnuDynamoResult;
		private System.Windows.Forms.MenuItem mnuDynamo2;
		private System.Windows.Forms.MenuItem mnuDynamoVypocet2;
		private System.Windows.Forms.MenuItem mnuDynamoVysledek;
		private System.Windows.Forms.MenuItem mnuOptimBok;
		private System.Windows.Forms.MenuItem mnuOptimaBok;
		private System.Windows.Forms.MenuItem mnusep1;
		private System.Windows.Forms.MenuItem mnuSep2;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuSep4;

		/// <summary>
		/// Starts true. Only SecurityTest clears it, after a stored key matches or after the
		/// licence dialog returns "ostro". OtevritProjekt and AddSurovina read it through DEMOVERZE
		/// to swap in the sample raw material.
		/// </summary>
		bool Demo=true;
		public bool DEMOVERZE {get {return this.Demo;} }

		/// <summary>
		/// definice aplikace pro vypocet vnejsiho licencniho klice
		/// </summary>
		public static ApplicationDefinition DefiniceAplikace()
		{
			// SecurityTest passes these values, together with the machine ID, to
			// WApplication.GetExternalKey, so the key it accepts is derived from them. Changing
			// any of them can make keys stored earlier stop matching.
			ApplicationDefinition ad=new ApplicationDefinition();
			ad.application=100;
			ad.options=9;
			ad.version=0;
			ad.database=1;
			ad.users=21;
			ad.expire=65535;
			ad.module=157;
			ad.custom=0;
			return ad;
		}

		/// <summary>
		/// test licence pro produkt
		/// </summary>
		/// <returns></returns>
		private bool SecurityTest()
		{
			// kontrola pritomnosti a spravneho naplneni konfiguracniho souboru, definice produktu
			XMLConfig.CreateConfigFile("",false); //kontrola jen pro aplikaci - ostatni nedelat
			// Runs first on every start, whatever the outcome of the key test below: the
			// configuration file is ensured and the current machine ID is written into it.
			XMLConfig.SetValueInConfig("","ApplicationID",WApplication.GetID().ToString(),true);

			// nacteni data pro vypocet vnejsiho klice
			string tempFilePath=System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "PV2006.exe");
			// OpenExeConfiguration below takes an executable path and reads the settings file with
			// .config appended to it. This placeholder under the user's application-data folder
			// gives that call a path. It is written once with a single text line and then left in
			// place.
			if (!System.IO.File.Exists(tempFilePath))
			{
				System.IO.StreamWriter sw = System.IO.File.CreateText(tempFilePath);
				sw.WriteLine("Nemazat!!!");
				sw.Close();
				sw.Dispose();
			}

			// kontrola hodnoty externiho klice
			System.Configuration.Configuration Config=System.Configuration.ConfigurationManager.OpenExeConfiguration(tempFilePath);
			string ApplicationKeyValue;
			// Two guards: the ApplicationKey entry may be absent or may have no value, and in both
			// cases the code falls through to the licence dialog. The comparison is exact and
			// case-sensitive. On a match the program runs licensed without any dialog; on a
			// mismatch the stored entry is removed before the dialog appears.
			if (Config.AppSettings.Settings["ApplicationKey"]!=null)
			{
				ApplicationKeyValue=Config.AppSettings.Settings["ApplicationKey"].Value;	
				if (ApplicationKeyValue!=null)
				{
					// porovnani externiho klice s definici aplikace
					ApplicationDefinition ad=DefiniceAplikace();
					ulong machineID=WApplication.GetID();
					string ExternalKey=WApplication.GetExternalKey(machineID,ad);
					if (string.Compare(ExternalKey,ApplicationKeyValue,false)==0) 
					{
						Demo = false;
						return true; //vse v poradku
					}
					else
						XMLConfig.RemoveKeyFromConfig("","ApplicationKey"); //externi klic ztratil platnost
				}
			}
			// dialog pro provedeni akce
			frmSecurity fs=new frmSecurity();
			// The dialog's Action string decides the outcome. "stop" makes SecurityTest return
			// false, so frmMain_Load queues Application.Exit. "ostro" switches to licensed mode
			// and stores the entered key. "demo" keeps demo mode and tags the window title. Any
			// other value returns true with Demo still at its initial true and the title
			// unchanged. Action and ProductKey are read before the dialog is disposed.
			fs.ShowDialog();
			string action=fs.Action;
			string pk=fs.ProductKey;
			fs.Dispose();

			if (action=="stop") 
				return false; // ukoncit aplikaci
			else
			{
				if (action=="ostro")
				{
					// licencovana verze ulozit novy licencni klic
					Demo = false;
					// The key is stored as typed and is not compared here. On the next start, the
					// first branch compares it with the key computed for this machine and removes
					// it if they differ.
					XMLConfig.SetValueInConfig("","ApplicationKey",pk,true);
				}
				if (action=="demo")
				{
					// demo verze
					this.Text += " - DEMO verze";
					Demo = true;
				}
				return true;
			}

		}


		/// <summary>
		/// Every successful Add* import sets it to true; a save, a successful open or a new project
		/// clears it. NovyProjekt, OtevritProjekt and Dispose offer to save only when it is true
		/// and the project has a name.
		/// </summary>
		public bool projectchanged=false;

		public bool ProjectChanged
		{
			get{return this.projectchanged;}
			set{this.projectchanged=value;}
		}

		/// <summary>
		/// Empty means the project was never saved to or opened from disk, so ZapisProjekt asks for
		/// a file name; otherwise saves overwrite this path. It holds the name with backslashes
		/// doubled, in the same form the save and open paths store it.
		/// </summary>
		private string adresaprojektu="";
		public string AdresaProjektu
		{
			get{return this.adresaprojektu;}
			set{this.adresaprojektu=value;}
		}

		/// <summary>
		/// Replaces the project window. The old window is disposed first; the new one is titled
		/// with the project name, placed at the top, 10 pixels in from the main window's right
		/// edge, and shown as an MDI child. It also enables mnuProjekt and mnuVypocty and shows
		/// toolbar button 5. In the order set in InitializeComponent that button is
		/// toolBarVarianta, which frmMain_Load hides, so computations become reachable only once a
		/// project window exists.
		/// </summary>
		private void VytvorOknoProjektu()
		{
			this.formaprojektu.Dispose();
			this.formaprojektu=new frmProjekt();
			this.formaprojektu.Text = "Projekt " + this.dataprojektu.Nazev;
			this.formaprojektu.Left = this.Width - this.formaprojektu.Width - 10;
			this.formaprojektu.Top = 0;
			this.mnuProjekt.Enabled = true;
			this.mnuVypocty.Enabled = true;
			this.formaprojektu.MdiParent= this;	
			this.formaprojektu.Show();
			this.toolBarMain.Buttons[5].Visible=true;		
		}

		/// <summary>
		/// dataprojektu is created in the constructor and never reassigned afterwards; only its
		/// fields change. Simplex holds the last optimisation result: frmMain_Load first creates it
		/// and each PripravitDataVypoctuOK call replaces it.
		/// </summary>
		public VeltaLia.PVProjekt dataprojektu;
		VeltaLia.vysledek_simplex Simplex;


		/// <summary>
		/// Zapis projektu na disk
		/// </summary>
		public void ZapisProjekt()
		{
			// When AdresaProjektu is blank, the save dialog opens with the project name and
			// StartupPath\data as the start folder; cancelling returns with ProjectChanged
			// untouched. Every backslash in the chosen name is doubled, so C:\p\a.pro becomes
			// C:\\p\\a.pro, and that form is passed to ZapisSouborProjektOK and kept in
			// AdresaProjektu. On failure the address and change flag stay as they were, so a
			// project that was never saved is asked for a name again next time.
			string NazevSouboru="";
			
			// test, zda byl projekt nekdy ulozen, pokud ne jako, pokud ano uloz do stejneho
			string chybaProjekt="";
			if (this.AdresaProjektu.Trim().Length==0)
			{
                this.saveFileDialog1.FileName = this.dataprojektu.Nazev;
                this.saveFileDialog1.Filter = "projekty(*.pro)|*.pro";
                this.saveFileDialog1.AddExtension = true;
				string path = Application.StartupPath+"\\data" ;
				this.saveFileDialog1.InitialDirectory = path;

                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    NazevSouboru = this.saveFileDialog1.FileName.Replace("\\", "\\\\");
                }
                else
                {
                    return;
                }
			}
			else
			{
				NazevSouboru=this.AdresaProjektu;
			}

            if (this.dataprojektu.ZapisSouborProjektOK(NazevSouboru, out chybaProjekt))
            {
                MessageBox.Show(Form.ActiveForm, "Data projektu byla úspěšně zapsána na disk", "Zápis projektu", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.AdresaProjektu=NazevSouboru;
                this.ProjectChanged=false;
            }
            else
            {
                MessageBox.Show(Form.ActiveForm, "Problémy při zápisu projektu na disk:\n\n" + chybaProjekt, "Zápis projektu", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Zapis projektu na disk pod novym nazvem
		/// </summary>
		public void ZapisProjektJako()
		{
			// Always asks for a name, even when the project already has an address, and uses that
			// address as the dialog's start location. Success and failure are handled exactly as
			// in ZapisProjekt, so later plain saves go to the new file.
			string NazevSouboru="";
			
			string chybaProjekt="";
			
            {
                this.saveFileDialog1.FileName = "";
                this.saveFileDialog1.Filter = "projekty (*.pro)|*.pro";
                this.saveFileDialog1.AddExtension = true;
                this.saveFileDialog1.InitialDirectory = this.AdresaProjektu;

                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    NazevSouboru = this.saveFileDialog1.FileName.Replace("\\", "\\\\");
                }
                else
                {
                    return;
                }
            }

            if (this.dataprojektu.ZapisSouborProjektOK(NazevSouboru, out chybaProjekt))
            {
                MessageBox.Show(Form.ActiveForm, "Data projektu byla úspěšně zapsána na disk", "Zápis projektu", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.AdresaProjektu = NazevSouboru;
                this.ProjectChanged = false;
            }
            else
            {
                MessageBox.Show(Form.ActiveForm, "Problémy při zápisu projektu na disk:\n\n" + chybaProjekt, "Zápis projektu", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
		}

		/// <summary>
		/// Novy projekt
		/// </summary>
		private void NovyProjekt()
		{
			// The order matters. First comes the save prompt for the current project, where Cancel
			// aborts. Then comes the name dialog, whose Cancel also leaves the current project
			// untouched. Only after both does every component get an empty value from PVBasic and
			// have its loaded flag cleared, so DataKompletni and the sorting computation treat all
			// components as missing.
			DialogResult odpoved;
			// zjisteni, zda je aktualni projekt jiz naplnen a nasledne pripadne zapsan na disk
			if (this.dataprojektu.Nazev.Length > 0 && this.ProjectChanged)
			{
                odpoved = MessageBox.Show(Form.ActiveForm, "Chcete uložit změny aktuálního projektu ?", "Zápis projektu na disk", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (odpoved == DialogResult.Cancel) return;
                if (odpoved == DialogResult.Yes) ZapisProjekt();
			}

			ProjektNazev dlg=new ProjektNazev();
			DialogResult odpoved1=dlg.ShowDialog(this);

			if (odpoved1==DialogResult.Cancel) return;

			// inicializace dat
			this.dataprojektu.Nazev="";

			this.dataprojektu.booTechnologie=false;
			this.dataprojektu.Technologie=VeltaLia.PVBasic.PrazdnaTechnologie();

			this.dataprojektu.booSurovina=false;
			this.dataprojektu.Surovina=VeltaLia.PVBasic.PrazdnaSurovina();

			this.dataprojektu.booRezivo=false;
			this.dataprojektu.Rezivo=VeltaLia.PVBasic.PrazdneRezivo();

			this.dataprojektu.booRezivoT=false;
			this.dataprojektu.RezivoT=VeltaLia.PVBasic.PrazdneRezivoT();

			this.dataprojektu.booCenik=false;
			this.dataprojektu.Cenik=VeltaLia.PVBasic.PrazdnyCenik();

			this.dataprojektu.booSirkyB=false;
			this.dataprojektu.SirkyBok=VeltaLia.PVBasic.PrazdneSirkyB();

			this.dataprojektu.booNadmerky=false;
			this.dataprojektu.Nadmerky=VeltaLia.PVBasic.PrazdneNadmerky();

			// The name is assigned after the reset, replacing the blank set above. AdresaProjektu
			// is cleared so the first save asks for a file, and the project window is rebuilt with
			// the new title.
			this.dataprojektu.Nazev=dlg.Nazev;
			dlg.Dispose();
			this.AdresaProjektu="";
			this.ProjectChanged=false;
			this.VytvorOknoProjektu();
		}


		/// <summary>
		/// Per-user working folder under the Personal special folder. kopirujVzory fills it with
		/// template files, and the open dialogs for projects and components start there.
		/// </summary>
		private string DataPath()
		{
			return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"Optimalizace pořezu");
		}

		/// <summary>
		/// Otevrit projekt
		/// </summary>
		private void OtevritProjekt()
		{
			// Same save prompt as NovyProjekt, followed by an open dialog that starts in DataPath.
			// The selected path has its backslashes doubled before it is read. Only a successful
			// read updates the address, clears ProjectChanged and rebuilds the project window. On
			// failure the error text from CtiSouborProjektOK is shown and the project window is
			// not rebuilt.
			DialogResult odpoved;
			// zjisteni, zda je aktualni projekt jiz naplnen
			if (this.dataprojektu.Nazev.Length > 0 && this.ProjectChanged)
			{
                odpoved = MessageBox.Show(Form.ActiveForm, "Chcete uložit změny aktuálního projektu ?", "Zápis projektu na disk", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (odpoved == DialogResult.Cancel) return;
                if (odpoved == DialogResult.Yes) ZapisProjekt();
			}

			// vyhledat vstupni soubor v adresari userdata
			openFileDialog1.InitialDirectory = DataPath();
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "projekty (*.pro)|*.pro";
            openFileDialog1.AddExtension = true;
            openFileDialog1.Multiselect = false;
            string nazevsouboru;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                nazevsouboru = this.openFileDialog1.FileName.Replace("\\", "\\\\");
            }
            else
            {
                return;
            }

			string chybaprojekt = "";
			if (this.dataprojektu.CtiSouborProjektOK(nazevsouboru, out chybaprojekt))
			{
				// In demo mode the raw-material rows read from the file are replaced by the fixed
				// sample before the project window appears.
				if (DEMOVERZE) DEMOSurovina(); 

				this.AdresaProjektu=nazevsouboru;
				this.ProjectChanged=false;
				this.VytvorOknoProjektu();
			}
			else
			{
                MessageBox.Show(Form.ActiveForm, "Problémy při čtení projektu z disku:\n\n" + chybaprojekt, "Čtení projektu", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Fills surovinaorig with six fixed bands, from 22–24 up to 36–40, whose plm values add up
		/// to 67+780+459+789+760+340 = 3195. PVBasic.Aproximace turns these bands into detail rows
		/// inside a temporary surovina. Those rows are then copied one by one into the project's
		/// cleared surovinadetail. booSurovina is set so the data count as loaded for DataKompletni
		/// and for the sorting computation.
		/// </summary>
		private void DEMOSurovina() 
		{
			this.dataprojektu.Surovina.surovinaorig.Clear();

			VeltaLia.surovina_orig so;

			so=new VeltaLia.surovina_orig();
			so.mincep=22;so.maxcep=24;
			so.plm=67;
			this.dataprojektu.Surovina.surovinaorig.Add(so);

			so=new VeltaLia.surovina_orig();
			so.mincep=25;so.maxcep=27;
			so.plm=780;
			this.dataprojektu.Surovina.surovinaorig.Add(so);

			so=new VeltaLia.surovina_orig();
			so.mincep=28;so.maxcep=29;
			so.plm=459;
			this.dataprojektu.Surovina.surovinaorig.Add(so);

			so=new VeltaLia.surovina_orig();
			so.mincep=30;so.maxcep=32;
			so.plm=789;
			this.dataprojektu.Surovina.surovinaorig.Add(so);

			so=new VeltaLia.surovina_orig();
			so.mincep=33;so.maxcep=35;
			so.plm=760;
			this.dataprojektu.Surovina.surovinaorig.Add(so);

			so=new VeltaLia.surovina_orig();
			so.mincep=36;so.maxcep=40;
			so.plm=340;
			this.dataprojektu.Surovina.surovinaorig.Add(so);

			VeltaLia.surovina sursur=new VeltaLia.surovina();
			sursur.surovinadetail=VeltaLia.PVBasic.Aproximace(this.dataprojektu.Surovina.surovinaorig);

			// natvrdo vygenerovat surovinu
			this.dataprojektu.Surovina.surovinadetail.Clear();
			for (int i=0;i<sursur.surovinadetail.Count;i++)
			{
				VeltaLia.surovina_detail sd = new VeltaLia.surovina_detail();
				sd = (VeltaLia.surovina_detail) sursur.surovinadetail[i];
				this.dataprojektu.Surovina.surovinadetail.Add(sd);
			}
			
			this.dataprojektu.booSurovina=true;
		}

		/// <summary>
		/// Opens the raw-material editor modally for the given file. Callers pass an empty string
		/// for a new component and a chosen path to edit an existing one. This method itself does
		/// not touch dataprojektu.
		/// </summary>
		public void Surovina(string soubor, bool aktualizace_projektu)
		{
			frmSurovina vy=new frmSurovina();
			vy.NazevSouboru=soubor;
			DialogResult vyber=vy.ShowDialog(this);
			vy.Close();
		}
	
		/// <summary>
		/// Same as Surovina but opens the detail editor. mnuUserSort_Click uses it, while
		/// mnuOrigSort_Click uses Surovina for the same file type.
		/// </summary>
		public void SurovinaDetail(string soubor, bool aktualizace_projektu)
		{
			frmSurovinaDetail vy=new frmSurovinaDetail();
			vy.NazevSouboru=soubor;
			DialogResult vyber=vy.ShowDialog(this);
			vy.Close();
		}

		/// <summary>
		/// Imports a raw-material file into the project. openFileDialog1 is shared by all imports
		/// and only its filter is set here, so it keeps its last InitialDirectory and FileName. The
		/// replace prompt appears only when raw material is already loaded. The two format checks
		/// are independent substring tests, not if/else: a path containing .srv goes to
		/// CtiSouborSurovinyOK and one containing .xml to CtiXMLSouborSurovinyOK. A failed .srv
		/// read returns before the XML test.
		/// </summary>
		public void AddSurovina()
		{
			string vstupsur="";
			string chybasur="";

			//aktualizace surovinasurovina
			this.openFileDialog1.Filter="pilařská surovina (*.srv)|*.srv|pilařská surovina v XML formátu(*.xml)|*.xml";  
			this.openFileDialog1.AddExtension=true;
			this.openFileDialog1.Multiselect=false;
			DialogResult od;
			VeltaLia.surovina inputsur = new VeltaLia.surovina();

			if (this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				vstupsur=this.openFileDialog1.FileName.Replace("\\","\\\\");
				if (this.dataprojektu.booSurovina)
				{
					od=MessageBox.Show("Stávající údaje o surovině budou v projektu nahrazeny novými údaji. Mám pokračovat?",
						"Surovina",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (od==DialogResult.No) return;
				}
				// provedeni aktualizace surovinadetail
				if (vstupsur.IndexOf(".srv")>0)
				{
					if (VeltaLia.PVBasic.CtiSouborSurovinyOK(vstupsur,out inputsur, out chybasur))
					{
						// The result is copied with KopieSuroviny before it is stored, then the
						// loaded and changed flags are set. In demo mode DEMOSurovina then
						// overwrites the rows just imported.
						this.dataprojektu.Surovina=VeltaLia.PVBasic.KopieSuroviny(inputsur);
						this.dataprojektu.booSurovina=true;
						this.ProjectChanged=true;
						if (DEMOVERZE)
						{
							DEMOSurovina();
						}
						Activate();
					}
					else
					{
						MessageBox.Show("Chyba při čtení souboru s údaji o surovině:\n\n" + chybasur, "Chybný soubor suroviny",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}
				}
				if (vstupsur.IndexOf(".xml")>0)
				{
					if (VeltaLia.PVBasic.CtiXMLSouborSurovinyOK(vstupsur,out inputsur, out chybasur))
					{
						this.dataprojektu.Surovina=VeltaLia.PVBasic.KopieSuroviny(inputsur);
						this.dataprojektu.booSurovina=true;
						this.ProjectChanged=true;
						if (DEMOVERZE)
						{
							DEMOSurovina();
						}
						Activate();
					}
					else
					{
						MessageBox.Show("Chyba při čtení souboru s údaji o surovině:\n\n" + chybasur, "Chybný soubor suroviny",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				return;
			}		
		}

		/// <summary>
		/// Rezivo, RezivoT, Cenik, Technologie, Nadmerky and SirkyBoku follow the same pattern as
		/// Surovina. Each opens its editor modally with the given file name (empty for a new
		/// component) and closes it when the dialog returns. None of them changes dataprojektu;
		/// only the Add* methods do.
		/// </summary>
		public void Rezivo(string soubor, bool aktualizace_projektu)
		{
			frmRezivo fr=new frmRezivo();
			fr.NazevSouboru=soubor; 
			DialogResult vyber=fr.ShowDialog(this);
			fr.Close();
		}

		/// <summary>
		/// Same flow as AddSurovina, applied to the lumber list used by the optimisation. A .rez
		/// path is read by CtiSouborRezivaOK and an .xml path by CtiXMLSouborRezivaOK, and each
		/// result is copied with KopieReziva. There is no demo override for this component.
		/// </summary>
		public void AddRezivo()
		{
			string  vstup="";
			string chyba="";

			//aktualizace rezivo
			this.openFileDialog1.Filter="řezivo pro optimalizaci (*.rez)|*.rez|řezivo pro optimalizaci v XML formátu (*.xml)|*.xml"; 
			this.openFileDialog1.AddExtension=true;
			this.openFileDialog1.Multiselect=false;
			DialogResult o;
			VeltaLia.rezivo novrezivo = new VeltaLia.rezivo();
			if (this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				vstup=this.openFileDialog1.FileName.Replace("\\","\\\\");
				if (this.dataprojektu.booRezivo)
				{
					o=MessageBox.Show("Stávající údaje o řezivu budou v projektu nahrazeny novými údaji. Mám pokračovat?",
						"Řezivo optimalizace",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (o==DialogResult.No) return;
				}
				// provedeni aktualizace rezivosimplex
				if (vstup.IndexOf(".rez")>0)
				{
					if (VeltaLia.PVBasic.CtiSouborRezivaOK(vstup,out novrezivo,out chyba))
					{
						this.dataprojektu.Rezivo=VeltaLia.PVBasic.KopieReziva(novrezivo);
						this.dataprojektu.booRezivo=true;
						this.ProjectChanged=true;
						Activate();
					}
					else
					{
						MessageBox.Show("Chyba při čtení souboru s údaji o řezivu:\n\n" + chyba, "Chybný soubor řeziva",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}
				}

				if (vstup.IndexOf(".xml")>0)
				{
					if (VeltaLia.PVBasic.CtiXMLSouborRezivaOK(vstup,out novrezivo,out chyba))
					{
						this.dataprojektu.Rezivo=VeltaLia.PVBasic.KopieReziva(novrezivo);
						this.dataprojektu.booRezivo=true;
						this.ProjectChanged=true;
						Activate();
					}
					else
					{
						MessageBox.Show("Chyba při čtení souboru s údaji o řezivu:\n\n" + chyba, "Chybný soubor řeziva",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				return;
			}		
		}

		public void RezivoT(string soubor, bool aktualizace_projektu)
		{
			frmRezivoT fr=new frmRezivoT();
			fr.NazevSouboru=soubor; 
			DialogResult vyber=fr.ShowDialog(this);
			fr.Close();
		}

		/// <summary>
		/// Single-format import of the lumber list used by the sorting computation. The selected
		/// file is read by CtiSouborRezivaTOK whatever its extension. Only a successful read
		/// replaces RezivoT and marks the project changed; a failure leaves the previous list and
		/// flag in place.
		/// </summary>
		public void AddRezivoT()
		{
			string  vstup="";
			string chyba="";

			//aktualizace rezivo
			this.openFileDialog1.Filter="řezivo pro optimalizaci třídění výřezů (*.rzt)|*.rzt"; 
			this.openFileDialog1.AddExtension=true;
			this.openFileDialog1.Multiselect=false;
			DialogResult o;
			VeltaLia.rezivoT novrezivo = new VeltaLia.rezivoT();
			if (this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				vstup=this.openFileDialog1.FileName.Replace("\\","\\\\");
				if (this.dataprojektu.booRezivoT)
				{
					o=MessageBox.Show("Stávající údaje o řezivu budou v projektu nahrazeny novými údaji. Mám pokračovat?",
						"Řezivo optimalizace třídění výřezů",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (o==DialogResult.No) return;
				}
				// provedeni aktualizace rezivosimplex
				if (VeltaLia.PVBasic.CtiSouborRezivaTOK(vstup,out novrezivo,out chyba))
				{
					this.dataprojektu.RezivoT=VeltaLia.PVBasic.KopieRezivaT(novrezivo);
					this.dataprojektu.booRezivoT=true;
					this.ProjectChanged=true;
					Activate();
				}
				else
				{
					MessageBox.Show("Chyba při čtení souboru s údaji o řezivu pro optimalizaci třídění výřezů:\n\n" + chyba,
						"Chybný soubor řeziva optimalizace třídění výřezů",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				return;
			}		
		}

		public void Cenik(string soubor, bool aktualizace_projektu)
		{
			frmCenik fr=new frmCenik();
			fr.NazevSouboru=soubor; 
			DialogResult vyber=fr.ShowDialog(this);
			fr.Close();
		}

		/// <summary>
		/// Imports the price list used by the RenderVytez* methods and by the pricing in the
		/// cut-schema methods. The replace prompt, the copy through KopieCeniku and the flag
		/// handling follow the same pattern as the other imports.
		/// </summary>
		public void AddCenik()
		{
			string  vstup="";
			string chyba="";

			//aktualizace cenik
			this.openFileDialog1.Filter="ceník řeziva (*.cen)|*.cen"; 
			this.openFileDialog1.AddExtension=true;
			this.openFileDialog1.Multiselect=false;
			DialogResult o;
			VeltaLia.cenik novycenik = new VeltaLia.cenik();
			if (this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				vstup=this.openFileDialog1.FileName.Replace("\\","\\\\");
				if (this.dataprojektu.booCenik)
				{
					o=MessageBox.Show("Stávající údaje v ceníku řeziva budou v projektu nahrazeny novými údaji. Mám pokračovat?",
						"Ceník řeziva",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (o==DialogResult.No) return;
				}
				// provedeni aktualizace ceniku
				if (VeltaLia.PVBasic.CtiSouborCenikuOK(vstup,out novycenik,out chyba))
				{
					this.dataprojektu.Cenik=VeltaLia.PVBasic.KopieCeniku(novycenik);
					this.dataprojektu.booCenik=true;
					this.ProjectChanged=true;
					Activate();
				}
				else
				{
					MessageBox.Show("Chyba při čtení souboru s údaji ceníku řeziva:\n\n" + chyba, "Chybný soubor ceníku řeziva",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				return;
			}		
		}

		public void Technologie(string soubor, bool aktualizace_projektu)
		{
			frmTechnologie ft=new frmTechnologie();
			ft.NazevSouboru=soubor;
			ft.ShowDialog(this);
			ft.Close();
		}

		/// <summary>
		/// DataKompletni and VypocetDynamickehoTrideniVyrezu both refuse to run while
		/// booTechnologie is false, and this import is how this window sets that flag.
		/// </summary>
		public void AddTechnologie()
		{
			string  vstup="";
			string chyba="";

			//aktualizace technologie
			this.openFileDialog1.Filter="technologie|*.tch";  
			this.openFileDialog1.AddExtension=true;
			this.openFileDialog1.Multiselect=false;
			DialogResult o;
			VeltaLia.technologie vstuptech = new VeltaLia.technologie();
			if (this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				vstup=this.openFileDialog1.FileName.Replace("\\","\\\\");

				if (this.dataprojektu.booTechnologie)
				{
					o=MessageBox.Show("Stávající technologické údaje budou v projektu nahrazeny novými údaji. Mám pokračovat?",
						"Technologie",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (o==DialogResult.No) return;
				}
				// provedeni aktualizace technologie
				if (VeltaLia.PVBasic.CtiSouborTechnologieOK(vstup,out vstuptech,out chyba))
				{
					this.dataprojektu.Technologie=VeltaLia.PVBasic.KopieTechnologie(vstuptech);
					this.dataprojektu.booTechnologie=true;
					this.ProjectChanged=true;
					Activate();
				}
				else
				{
					MessageBox.Show("Chyba při čtení souboru s technologickými údaji:\n\n" + chyba, "Chybný soubor technologie",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				return;
			}	
		}

		public void Nadmerky(string soubor, bool aktualizace_projektu)
		{
			frmNadmerky ft=new frmNadmerky();
			ft.NazevSouboru=soubor;
			ft.ShowDialog(this);
			ft.Close();
		}

		/// <summary>
		/// Import for the Nadmerky component. Unlike the technology, a missing Nadmerky component
		/// only triggers a continue-or-stop question in DataKompletni and in the cut-schema
		/// methods.
		/// </summary>
		public void AddNadmerky()
		{
			string  vstup="";
			string chyba="";

			//aktualizace nadmerky
			this.openFileDialog1.Filter="nadměrky|*.ndm";  
			this.openFileDialog1.AddExtension=true;
			this.openFileDialog1.Multiselect=false;
			DialogResult o;
			VeltaLia.nadmerky vstuptech = new VeltaLia.nadmerky();
			if (this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				vstup=this.openFileDialog1.FileName.Replace("\\","\\\\");
				if (this.dataprojektu.booNadmerky)
				{
					o=MessageBox.Show("Stávající údaje o nadměrcích budou v projektu nahrazeny novými údaji. Mám pokračovat?",
						"Nadměrky",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (o==DialogResult.No) return;
				}
				// provedeni aktualizace nadmerky
				if (VeltaLia.PVBasic.CtiSouborNadmerkyOK(vstup,out vstuptech,out chyba))
				{
					this.dataprojektu.Nadmerky=VeltaLia.PVBasic.KopieNadmerku(vstuptech);
					this.dataprojektu.booNadmerky=true;
					this.ProjectChanged=true;
					Activate();
				}
				else
				{
					MessageBox.Show("Chyba při čtení souboru s nadměrky:\n\n" + chyba, "Chybný soubor nadměrků",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				return;
			}	
		}

		public void SirkyBoku(string soubor, bool aktualizace_projektu)
		{
			SirkyBoku sb=new SirkyBoku();
			sb.NazevSouboru=soubor;
			sb.ShowDialog(this);
			sb.Close();
		}

		/// <summary>
		/// Import for the SirkyBok component. Like Nadmerky it is optional for the computations,
		/// which ask before continuing without it.
		/// </summary>
		public void AddSirkyBok()
		{
			string  vstup="";
			string chyba="";

			//aktualizace sirky boku
			this.openFileDialog1.Filter="šířky boku|*.srb";  
			this.openFileDialog1.AddExtension=true;
			this.openFileDialog1.Multiselect=false;
			DialogResult o;
			VeltaLia.sirkyB vstuptech = new VeltaLia.sirkyB();
			if (this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				vstup=this.openFileDialog1.FileName.Replace("\\","\\\\");
				if (this.dataprojektu.booSirkyB)
				{
					o=MessageBox.Show("Stávající údaje o šířkách boku budou v projektu nahrazeny novými údaji. Mám pokračovat?",
						"Šířky boku",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (o==DialogResult.No) return;
				}
				// provedeni aktualizace sirkyBok
				if (VeltaLia.PVBasic.CtiSouborSirkyBokOK(vstup,out vstuptech,out chyba))
				{
					this.dataprojektu.SirkyBok=VeltaLia.PVBasic.KopieSirkyB(vstuptech);
					this.dataprojektu.booSirkyB=true;
					this.ProjectChanged=true;
					Activate();
				}
				else
				{
					MessageBox.Show("Chyba při čtení souboru s šířkami boku:\n\n" + chyba, "Chybný soubor šířek boku",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				return;
			}	
		}

		/// <summary>
		/// Builds a new list of new rezivoBok objects, copying the five fields one by one. The
		/// result window therefore gets entries of its own instead of the ones held by the caller's
		/// list.
		/// </summary>
		private ArrayList KopirujBocniRezivo(ArrayList b)
		{
			VeltaLia.rezivoBok aux,rb;
			ArrayList rrr=new ArrayList();
			
			for (int i=0;i<b.Count;i++)
			{
				aux=(VeltaLia.rezivoBok) b[i];
				rb=new VeltaLia.rezivoBok();
				rb.delka=aux.delka;
				rb.objem=aux.objem;
				rb.pocet=aux.pocet;
				rb.sirka=aux.sirka;
				rb.tloustka=aux.tloustka;
				rrr.Add(rb);
			}
			return rrr;
		}

		/// <summary>
		/// Keeps seznam sorted ascending by tloustka, then sirka, then delka, and merges exact
		/// matches. Example: seznam is [(20,100,4),(25,100,4)]. Inserting (22,80,3) skips index 0,
		/// since 22 is neither less than nor equal to 20, and is inserted at index 1 because 22
		/// &lt; 25. Inserting (20,100,4) with pocet 2 matches index 0: its pocet and objem are
		/// added to rb and rb replaces that entry. Matching uses exact double equality.
		/// </summary>
		private void ZaradBok(VeltaLia.rezivoBok rb, ArrayList seznam)
		{
			VeltaLia.rezivoBok aux;
			for (int i=0;i<seznam.Count;i++)
			{
				aux=(VeltaLia.rezivoBok)seznam[i];

				if (rb.tloustka < aux.tloustka || (rb.tloustka==aux.tloustka && rb.sirka < aux.sirka)
					||(rb.tloustka==aux.tloustka && rb.sirka==aux.sirka && rb.delka < aux.delka) )
				{
					// vlozit boky pred polozku
					seznam.Insert(i,rb);
					return;
				}
				
				if (rb.tloustka==aux.tloustka && rb.sirka==aux.sirka && rb.delka==aux.delka)
				{
					// nastavit pocty kusu
					rb.pocet += aux.pocet;
					rb.objem += aux.objem;
					seznam.RemoveAt(i);
					seznam.Insert(i,rb);
					return;
				}
			}
			seznam.Add(rb);
		}

		/// <summary>
		/// Adds the side boards of every cant entry i to seznam. Only the first four slots of each
		/// side array are examined, and the count of positive widths among them is used as the
		/// number of leading slots to take. For example, widths {120,100,0,0} give 2 boards. The
		/// scale is objem × procentocep[i] / objem_vyrezu[i]; for example 10 × 30 / 100 = 3. Each
		/// board then gets pocet 6 and objem 2×3×25×100×4×10⁻⁶ = 0.06 for sizes 25, 100 and 4.
		/// </summary>
		private void ZaradBokOstro(VeltaLia.vystup_ostro v, ArrayList seznam, double objem)
		{
			VeltaLia.rezivoBok aux;
			double procentocep;
			double[] tl,si,de;
			int pocet;

			for (int i=0;i<v.cep.Count;i++)
			{
				tl=(double[]) v.tloustka_bok_tam[i];
				si=(double[]) v.sirka_bok_tam[i];
				de=(double[]) v.delka_bok_tam[i];
				pocet=0;
				for (int m=0;m<4;m++)
				{
					if (si[m]>0)
						pocet++;
				}
				procentocep=((double) objem * (double) v.procentocep[i])/ (double) v.objem_vyrezu[i];
				for (int m=0;m<pocet;m++)
				{
					aux=new VeltaLia.rezivoBok();
					aux.tloustka=tl[m];
					aux.sirka=si[m];
					aux.delka=de[m];
					aux.pocet=2*procentocep;
					aux.objem=2 * procentocep * tl[m] * si[m] * de[m] * Math.Pow(10,-6);
					this.ZaradBok(aux,seznam);    
				}
			}
		}

		/// <summary>
		/// Same accumulation as ZaradBokOstro for the output of the trimmed variant; the two
		/// methods differ only in the parameter type.
		/// </summary>
		private void ZaradBokOstroOmitane(VeltaLia.vystup_ostro_omitane v, ArrayList seznam, double objem)
		{
			VeltaLia.rezivoBok aux;
			double procentocep;
			double[] tl,si,de;
			int pocet;

			for (int i=0;i<v.cep.Count;i++)
			{
				tl=(double[]) v.tloustka_bok_tam[i];
				si=(double[]) v.sirka_bok_tam[i];
				de=(double[]) v.delka_bok_tam[i];
				pocet=0;
				for (int m=0;m<4;m++)
				{
					if (si[m]>0)
						pocet++;
				}
				procentocep=((double) objem * (double) v.procentocep[i])/ (double) v.objem_vyrezu[i];
				for (int m=0;m<pocet;m++)
				{
					aux=new VeltaLia.rezivoBok();
					aux.tloustka=tl[m];
					aux.sirka=si[m];
					aux.delka=de[m];
					aux.pocet=2*procentocep;
					aux.objem=2 * procentocep * tl[m] * si[m] * de[m] * Math.Pow(10,-6);
					this.ZaradBok(aux,seznam);    
				}
			}
		}
		
		/// <summary>
		/// Makes two passes over the same cant entries: first the boards from the tam arrays, then
		/// those from the zpet arrays, both scaled by the same factor. Each board is merged through
		/// ZaradBok, so equal sizes from both passes end up in one list entry.
		/// </summary>
		private void ZaradBokPrizma(VeltaLia.vystup_prizma v, ArrayList seznam, double objem)
		{
			VeltaLia.rezivoBok aux;
			double procentocep;
			double[] tl,si,de;
			int pocet;

			for (int i=0;i<v.cep.Count;i++)
			{
				tl=(double[]) v.tloustka_bok_tam[i];
				si=(double[]) v.sirka_bok_tam[i];
				de=(double[]) v.delka_bok_tam[i];
				pocet=0;
				for (int m=0;m<4;m++)
				{
					if (si[m]>0)
						pocet++;
				}
				procentocep=((double) objem * (double) v.procentocep[i])/ (double) v.objem_vyrezu[i];
				for (int m=0;m<pocet;m++)
				{
					aux=new VeltaLia.rezivoBok();
					aux.tloustka=tl[m];
					aux.sirka=si[m];
					aux.delka=de[m];
					aux.pocet=2*procentocep;
					aux.objem=2 * procentocep * tl[m] * si[m] * de[m] * Math.Pow(10,-6);
					this.ZaradBok(aux,seznam);    
				}
			}

			for (int i=0;i<v.cep.Count;i++)
			{
				tl=(double[]) v.tloustka_bok_zpet[i];
				si=(double[]) v.sirka_bok_zpet[i];
				de=(double[]) v.delka_bok_zpet[i];
				pocet=0;
				for (int m=0;m<4;m++)
				{
					if (si[m]>0)
						pocet++;
				}
				procentocep=((double) objem * (double) v.procentocep[i])/ (double) v.objem_vyrezu[i];
				for (int m=0;m<pocet;m++)
				{
					aux=new VeltaLia.rezivoBok();
					aux.tloustka=tl[m];
					aux.sirka=si[m];
					aux.delka=de[m];
					aux.pocet=2*procentocep;
					aux.objem=2 * procentocep * tl[m] * si[m] * de[m] * Math.Pow(10,-6);
					this.ZaradBok(aux,seznam);    
				}
			}
		}

		/// <summary>
		/// Rebuilds the side lumber of the stored optimisation result. The three calculators are
		/// created from the project snapshot in Simplex.dataprojektu, not from the live project.
		/// Each uses a variant set to a volume of 100 by raw material and the length stored with
		/// the result, so later edits to the project do not change this output.
		/// </summary>
		private ArrayList VratBokOptimalizace()
		{
			VeltaLia.vysledek_detail vd;
			int skupinasuroviny;
			double vp;
			ArrayList boky = new ArrayList();
			
			
			VeltaLia.Prizma2005 p;
			VeltaLia.Ostrota2005 o;
			VeltaLia.OstrotaOmitana2005 oo;

			VeltaLia.porezovavarianta var=VeltaLia.PVBasic.PrazdnaVarianta();
			var.vyber_objemu=VeltaLia.vyber.surovina;
			var.objem=100;

			p=new VeltaLia.Prizma2005(this.Simplex.dataprojektu,var); 
			p.Delka=this.Simplex.delka;

			o=new VeltaLia.Ostrota2005(this.Simplex.dataprojektu,var);
			o.Delka=this.Simplex.delka;

			oo=new VeltaLia.OstrotaOmitana2005(this.Simplex.dataprojektu,var);
			oo.Delka=this.Simplex.delka;

			for (int i=0; i<this.Simplex.rezivo.Count; i++)
			{
				vd=(VeltaLia.vysledek_detail) this.Simplex.rezivo[i];
				// Only basic columns produce boards; slack columns for unmet minimums are skipped.
				// After ZpracovatVysledkyVypoctu only columns with a positive value remain, and
				// velikost_promenne is the scale passed to the Zarad* methods as objem.
				if (vd.typ==VeltaLia.typ_promenne.zakladni)
				{
					skupinasuroviny=vd.index_suroviny;
					vp=vd.velikost_promenne;

					// Any other cut type, such as dvojita_prizma or hranolky, adds no boards.
					// VypocetVyteze never creates columns for those types either.
					switch(vd.porez)
					{
						case VeltaLia.druh_porezu.prizma:
						{
							p.Tloustka=vd.tloustka;
							p.Sirka=vd.sirka;
							p.AktualizaceSkupinyTrideni(this.Simplex.dataprojektu.Surovina,skupinasuroviny);
							VeltaLia.vystup_prizma vp1=p.Vypocet();
							ZaradBokPrizma(vp1,boky,vp);
							break;
						}
						
						case VeltaLia.druh_porezu.na_ostro:
						{
							o.Tloustka=vd.tloustka;
							o.Sirka=vd.sirka;
							o.RozriznoutDren=vd.rozriznutadren;
							o.AktualizaceSkupinyTrideni(this.Simplex.dataprojektu.Surovina,skupinasuroviny);
							VeltaLia.vystup_ostro vp2=o.Vypocet();
							ZaradBokOstro(vp2,boky,vp);
							break;
						}

						case VeltaLia.druh_porezu.ostro_s_omitanim:
						{
							oo.Tloustka=vd.tloustka;
							oo.Sirka=vd.sirka;
							oo.FragmentSirky=vd.fragmentsirky;
							oo.RozriznoutDren=vd.rozriznutadren;
							oo.AktualizaceSkupinyTrideni(this.Simplex.dataprojektu.Surovina,skupinasuroviny);
							VeltaLia.vystup_ostro_omitane vp3=oo.Vypocet();
							ZaradBokOstroOmitane(vp3,boky,vp);
							break;
						}
					}
				}
			}
			return boky;
		}

		/// <summary>
		/// Shows the side lumber in a non-modal MDI child that receives its own copy of the list.
		/// </summary>
		private void ZobrazitBocniRezivoOptimalizace(ArrayList BocniRezivo)
		{
			frmResultSimplexBok fsrs=new frmResultSimplexBok();
			fsrs.MdiParent=this;
			fsrs.Nazev=this.Simplex.nazev;
			fsrs.bok=this.KopirujBocniRezivo(BocniRezivo);
			fsrs.Show();
		}

		/// <summary>
		/// Reports two empty cases separately: no optimisation result at all, and a result whose
		/// cut variants yield no side boards.
		/// </summary>
		private void BocniRezivoOptimalizace() 
		{
			if (this.Simplex.rezivo.Count<=0)
			{
				MessageBox.Show(this,
					"Projekt neobsahuje žádné výsledky optimalizace pořezu !",
					"Optimalizace pořezu",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			ArrayList BocniRezivo=this.VratBokOptimalizace();
			if (BocniRezivo.Count<=0)
			{
				MessageBox.Show(this,
					"Výsledek optimalizace neobsahuje žádné boční řezivo !",
					"Optimalizace pořezu",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			this.ZobrazitBocniRezivoOptimalizace(BocniRezivo);
		}
		
		/// <summary>
		/// Copies the result for a result window. The project goes through KopieProjektu, the
		/// scalar settings are assigned, and drevina and rezivo become new ArrayList objects
		/// holding the same entries. Adding or removing entries in the window's lists therefore
		/// leaves this.Simplex's lists unchanged.
		/// </summary>
		private VeltaLia.vysledek_simplex KopieVysledkuSimplexu(VeltaLia.vysledek_simplex sx)
		{
			VeltaLia.vysledek_simplex t=new VeltaLia.vysledek_simplex();
			VeltaLia.vysledek_detail vd;
			t=new VeltaLia.vysledek_simplex();
			t.dataprojektu=sx.dataprojektu.KopieProjektu();
			t.ocenit=sx.ocenit;
			t.delka=sx.delka;
			t.maximumostro=sx.maximumostro;
			t.maximumprizma=sx.maximumprizma;
			t.minimumostro=sx.minimumostro;
			t.minimumprizma=sx.minimumprizma;
			t.nazev=sx.nazev;
			t.typsimplexu=sx.typsimplexu;

			t.drevina=new ArrayList();
			t.rezivo=new ArrayList();
			for (int i=0;i<sx.drevina.Count;i++)
			{
				vd=new VeltaLia.vysledek_detail();
				vd=(VeltaLia.vysledek_detail) sx.drevina[i];
				t.drevina.Add(vd);
			}

			for (int i=0;i<sx.rezivo.Count;i++)
			{
				vd=new VeltaLia.vysledek_detail();
				vd=(VeltaLia.vysledek_detail) sx.rezivo[i];
				t.rezivo.Add(vd);
			}
			return t;
		}

		/// <summary>
		/// Passes both file paths to PVSimplex, which reads the problem from Vstup and writes the
		/// result to Vystup. Only a non-empty error text is shown. The caller goes on to read
		/// Vystup either way.
		/// </summary>
		private void OptimalizacniVypocet(string Vstup, string Vystup)
		{
			// volani dll s optimalizacnim simplexem
			int vratil;
			string chyba;

			PVSimplex spv=new PVSimplex();
			spv.OptimalizacniVypocet(Vstup,Vystup,out vratil,out chyba);
			if (chyba.Length>0)
				MessageBox.Show(chyba);

		}

		/// <summary>
		/// Evaluates one lumber item from rezivosimplex on one raw-material group. It sets the
		/// item's dimensions and the group on the shared calculator, runs Vypocet and returns the
		/// four yield totals. Every field of cenovavytez gets -1 or an empty currency first,
		/// because a struct out parameter must be fully assigned; any field added to that type
		/// needs a line here. OcenitVariantu overwrites these values and errmsg only when the
		/// variant has centre boards.
		/// </summary>
		private void RenderVytezPrizma(int indexSuroviny, int indexReziva, VeltaLia.Prizma2005 prizma, out double vytezstred, out double vytezbok, out double vytezpiliny, out double vytezstepky, out VeltaLia.cenova_vytez cenovavytez, out string errmsg)
		{
			errmsg="";

			VeltaLia.rezivo_simplex aux=(VeltaLia.rezivo_simplex) this.dataprojektu.Rezivo.rezivosimplex[indexReziva];

			// nastavit prizma pro rozmery v aux
			prizma.Tloustka=aux.tloustka;
			prizma.Sirka=aux.sirka;
			prizma.AktualizaceSkupinyTrideni(this.dataprojektu.Surovina,indexSuroviny); 
			VeltaLia.vystup_prizma vstup=prizma.Vypocet();

			vytezstred=vstup.celkem_vytez_stred;
			vytezbok=vstup.celkem_vytez_bok;
			vytezpiliny=vstup.celkem_vytez_piliny;
			vytezstepky=vstup.celkem_vytez_stepky;

			cenovavytez.bokTAM=-1;
			cenovavytez.bokZPET=-1;
			cenovavytez.mena="";
			cenovavytez.piliny=-1;
			cenovavytez.stepky=-1;
			cenovavytez.stred=-1;
			cenovavytez.dren=-1;

			if (vstup.pocet_desek_stred>0)
				VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstup,out cenovavytez,out errmsg);
		}

		/// <summary>
		/// Same as RenderVytezPrizma for the na_ostro calculator; RozriznoutDren is also taken from
		/// the lumber item.
		/// </summary>
		private void RenderVytezOstrota(int indexSuroviny, int indexReziva, VeltaLia.Ostrota2005 ostrota, out double vytezstred, out double vytezbok, out double vytezpiliny, out double vytezstepky, out VeltaLia.cenova_vytez cenovavytez, out string errmsg)
		{
			errmsg="";

			VeltaLia.rezivo_simplex aux=(VeltaLia.rezivo_simplex) this.dataprojektu.Rezivo.rezivosimplex[indexReziva];

			ostrota.Tloustka=aux.tloustka;
			ostrota.Sirka=aux.sirka;
			ostrota.RozriznoutDren=aux.rozriznutadren;
			ostrota.AktualizaceSkupinyTrideni(this.dataprojektu.Surovina,indexSuroviny); 
			VeltaLia.vystup_ostro vstup=ostrota.Vypocet();

			vytezstred=vstup.celkem_vytez_stred;
			vytezbok=vstup.celkem_vytez_bok;
			vytezpiliny=vstup.celkem_vytez_piliny;
			vytezstepky=vstup.celkem_vytez_stepky;

			cenovavytez.bokTAM=-1;
			cenovavytez.bokZPET=-1;
			cenovavytez.mena="";
			cenovavytez.piliny=-1;
			cenovavytez.stepky=-1;
			cenovavytez.stred=-1;
			cenovavytez.dren=-1;

			if (vstup.pocet_desek_stred>0)
				VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstup,out cenovavytez,out errmsg);
		}

		/// <summary>
		/// Same as RenderVytezOstrota, and it also passes FragmentSirky from the lumber item to the
		/// trimmed calculator.
		/// </summary>
		private void RenderVytezOstrotaOmitana(int indexSuroviny, int indexReziva, VeltaLia.OstrotaOmitana2005 ostrotaomitana, out double vytezstred, out double vytezbok, out double vytezpiliny, out double vytezstepky, out VeltaLia.cenova_vytez cenovavytez, out string errmsg)
		{
			errmsg="";

			VeltaLia.rezivo_simplex aux=(VeltaLia.rezivo_simplex) this.dataprojektu.Rezivo.rezivosimplex[indexReziva];

			ostrotaomitana.Tloustka=aux.tloustka;
			ostrotaomitana.Sirka=aux.sirka;
			ostrotaomitana.RozriznoutDren=aux.rozriznutadren;
			ostrotaomitana.FragmentSirky=aux.fragmentsirky;
			ostrotaomitana.AktualizaceSkupinyTrideni(this.dataprojektu.Surovina,indexSuroviny); 
			VeltaLia.vystup_ostro_omitane vstup=ostrotaomitana.Vypocet();

			vytezstred=vstup.celkem_vytez_stred;
			vytezbok=vstup.celkem_vytez_bok;
			vytezpiliny=vstup.celkem_vytez_piliny;
			vytezstepky=vstup.celkem_vytez_stepky;

			cenovavytez.bokTAM=-1;
			cenovavytez.bokZPET=-1;
			cenovavytez.mena="";
			cenovavytez.piliny=-1;
			cenovavytez.stepky=-1;
			cenovavytez.stred=-1;
			cenovavytez.dren=-1;

			if (vstup.pocet_desek_stred>0)
				VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstup,out cenovavytez,out errmsg);
		}

		/// <summary>
		/// Creates the columns of the linear program in Simplex.rezivo. Each lumber item is paired
		/// with each raw-material group, and a basic column is added when that pair yields centre
		/// boards. Example: take two items and three groups, where item 0 yields only in groups 0
		/// and 2 and has a minimum, and item 1 yields in all groups without one. The columns are
		/// then item0/g0 = 1, item0/g2 = 2, item0 slack = 3, item1/g0 = 4, item1/g1 = 5 and
		/// item1/g2 = 6.
		/// </summary>
		private bool VypocetVyteze(ArrayList Surovina, double delka)
		{
			double vytezstred=-1;
			double vytezbok=-1;
			double vytezpiliny=-1;
			double vytezstepky=-1;
			VeltaLia.cenova_vytez cenovavytez=new VeltaLia.cenova_vytez();
			string cenaerr="";
			VeltaLia.surovina_orig so;
			VeltaLia.vysledek_detail vd;
		
			VeltaLia.Prizma2005 p;
			VeltaLia.Ostrota2005 o;
			VeltaLia.OstrotaOmitana2005 oo;

			VeltaLia.porezovavarianta var=VeltaLia.PVBasic.PrazdnaVarianta();
			var.vyber_objemu=VeltaLia.vyber.surovina;
			var.objem=100;

			p=new VeltaLia.Prizma2005(this.dataprojektu,var); 
			p.Delka=delka;

			o=new VeltaLia.Ostrota2005(this.dataprojektu,var);
			o.Delka=delka;

			oo=new VeltaLia.OstrotaOmitana2005(this.dataprojektu,var);
			oo.Delka=delka;

			// Column numbers start at 1 and run across basic and slack columns together.
			// ZpracovatVysledkyVypoctu matches solver output to entries by this number.
			// ZapisMaticiUlohy writes the columns by walking Simplex.rezivo in the same order, so
			// the two must stay in step.
			int cislostart=1;
			Simplex.rezivo.Clear();
			Simplex.drevina.Clear();
			for (int i=0;i<this.dataprojektu.Rezivo.rezivosimplex.Count;i++)
			{
				VeltaLia.rezivo_simplex rs=(VeltaLia.rezivo_simplex) this.dataprojektu.Rezivo.rezivosimplex[i];

				for (int j=0;j<Surovina.Count;j++)
				{
					// Reset for every pair, so a cut type that none of the three branches handles
					// keeps 0 and creates no column.
					vytezstred=0;
					if (rs.porez==VeltaLia.druh_porezu.prizma)
					{
						RenderVytezPrizma(j,i,p,out vytezstred,out vytezbok,out vytezpiliny,out vytezstepky,out cenovavytez,out cenaerr);
					}

					if (rs.porez==VeltaLia.druh_porezu.na_ostro)
					{
						RenderVytezOstrota(j,i,o,out vytezstred,out vytezbok,out vytezpiliny,out vytezstepky,out cenovavytez,out cenaerr);
					}

					if (rs.porez==VeltaLia.druh_porezu.ostro_s_omitanim)
					{
						RenderVytezOstrotaOmitana(j,i,oo,out vytezstred,out vytezbok,out vytezpiliny,out vytezstepky,out cenovavytez,out cenaerr);
					}						

					if (vytezstred>0)
					{
						vd=new VeltaLia.vysledek_detail();
						vd.typ=VeltaLia.typ_promenne.zakladni;
						vd.index_sloupce=cislostart;
						cislostart++;
						vd.velikost_promenne=-1;
						vd.index_reziva=i;
						vd.porez=rs.porez;
						vd.fragmentsirky=rs.fragmentsirky;
						vd.rozriznutadren=rs.rozriznutadren;
						vd.tloustka=rs.tloustka;
						vd.sirka=rs.sirka;
						vd.minimum=rs.minimum;
						vd.maximum=rs.maximum;
						vd.vytezstred=vytezstred;
						vd.vytezbok=vytezbok;
						vd.vytezpiliny=vytezpiliny;
						vd.vytezstepky=vytezstepky;
						vd.cenovavytez=cenovavytez;
						vd.index_suroviny=j;
						so=(VeltaLia.surovina_orig) Surovina[j];
						vd.mincep=so.mincep;
						vd.maxcep=so.maxcep;
						Simplex.rezivo.Add(vd);
						// Pricing errors are handled by mode. In the volume modes the first error
						// is reported once and pricing is switched off for the rest of the run. In
						// price maximisation the objective needs prices, so any error aborts the
						// preparation with false.
						if (Simplex.typsimplexu != VeltaLia.typ_simplexu.maximalizaceceny)
						{
							if (cenaerr.Length>0 && Simplex.ocenit==true)
							{
								cenaerr="Nelze provést ocenění výsledku výpočtu optimalizační úlohy z následujícího důvodu:\n\n"+cenaerr;
								MessageBox.Show(this, cenaerr, "Ocenění výsledku výpočtu",MessageBoxButtons.OK,MessageBoxIcon.Warning);
								Simplex.ocenit=false;
							}
						}

						if (Simplex.typsimplexu == VeltaLia.typ_simplexu.maximalizaceceny && cenaerr.Length>0)
						{
							cenaerr="Nelze uskutečnit cenovou optimalizaci, protože ceník projektu neobsahuje všechny potřebné údaje:\n\n"+cenaerr;
							MessageBox.Show(this, cenaerr, "Ocenění výsledku výpočtu",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							Simplex.ocenit=false;
							return false;
						}
					}
				}

				// A lumber item with a positive minimum gets one slack column, placed right after
				// its basic columns. ZapisRadekMatice gives it coefficient 1 in the item's minimum
				// row and a large penalty in the objective, so that row can be met through this
				// column at the penalty's cost.
				if (rs.minimum>0)
				{
					vd=new VeltaLia.vysledek_detail();
					vd.typ=VeltaLia.typ_promenne.vyrovnavaci;
					vd.index_sloupce=cislostart;
					cislostart++;
					vd.velikost_promenne=-1;
					vd.index_reziva=i;
					vd.tloustka=rs.tloustka;
					vd.sirka=rs.sirka;
					vd.index_suroviny=-1;
					vd.porez=rs.porez;
					Simplex.rezivo.Add(vd);
				}
			}

			// rendrovani casti drevin
			for (int j=0;j<Surovina.Count;j++)
			{
				// drevina holds the same basic entries as rezivo, regrouped by raw-material group
				// because the group loop is outer. In the example above drevina gets columns 1 and
				// 4 for group 0, column 5 for group 1, and columns 2 and 6 for group 2.
				for (int i=0;i<Simplex.rezivo.Count;i++)
				{
					vd=(VeltaLia.vysledek_detail) Simplex.rezivo[i];
					if (vd.index_suroviny==j && vd.typ==VeltaLia.typ_promenne.zakladni)
						Simplex.drevina.Add(vd);
				}
			}
			return true;
		}

		/// <summary>
		/// Stops on the first missing mandatory component: raw material, lumber, technology, and
		/// the price list when maximising price. When pricing was requested without a price list,
		/// the user may continue, and ocenit is switched off. Missing Nadmerky or SirkyB data only
		/// need confirmation. A No answer anywhere returns false without changing the project.
		/// </summary>
		private bool DataKompletni()
		{
			string chyba="";
			if (!this.dataprojektu.booSurovina)
			{
				MessageBox.Show(this,"Projekt neobsahuje údaje o surovině !", "Pilařská surovina",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

			if (!this.dataprojektu.booRezivo)
			{
				MessageBox.Show(this,"Projekt neobsahuje údaje o řezivu !", "Řezivo",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

			if (Simplex.typsimplexu == VeltaLia.typ_simplexu.maximalizaceceny && !this.dataprojektu.booCenik)
			{
				MessageBox.Show(this,"Nelze realizovat cenovou optimalizaci, protože v projektu chybí ceník !", "Ceník řeziva",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

			if (!this.dataprojektu.booTechnologie)
			{
				MessageBox.Show(this,"Projekt neobsahuje údaje o technologii pořezu !", "Technologie pořezu",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

			VeltaLia.rezivo_simplex rs;
			if (Simplex.typsimplexu != VeltaLia.typ_simplexu.maximalizaceceny)
			{
				if (this.Simplex.ocenit && !this.dataprojektu.booCenik)
				{
					DialogResult odp;
					odp=MessageBox.Show(this,
						"Nelze ocenit výsledek optimalizace, protože v projektu chybí ceník ! Mám pokračovat bez ocenění ?", 
						"Ceník řeziva",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
					if (odp==DialogResult.No) return false;
					Simplex.ocenit=false;
				}
			}

			if (! this.dataprojektu.booNadmerky)
			{
				DialogResult odpNadmerky=MessageBox.Show(this,"Projekt neobsahuje údaje o nadměrcích, mám přesto pokračovat ve výpočtu ?", "Nadměrky",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (odpNadmerky==DialogResult.No) return false;
			}

			if (! this.dataprojektu.booSirkyB)
			{
				DialogResult odpSirky=MessageBox.Show(this,"Projekt neobsahuje údaje o přípustných šířkách bočního řeziva, mám přesto pokračovat ve výpočtu ?", "Šířky boku",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (odpSirky==DialogResult.No) return false;
			}

			// Each cut type in use is checked once. The loop stops at the first lumber item of
			// that type because KomplexnostDatSimplexuOK is built from the whole project and
			// receives nothing about the item.
			for (int i=0;i<this.dataprojektu.Rezivo.rezivosimplex.Count ;i++)
			{
				rs=(VeltaLia.rezivo_simplex) this.dataprojektu.Rezivo.rezivosimplex[i];
				if (rs.porez==VeltaLia.druh_porezu.prizma)
				{
					VeltaLia.Prizma2005 p=new VeltaLia.Prizma2005(this.dataprojektu);
					if (!p.KomplexnostDatSimplexuOK(out chyba))
					{
						chyba="Pro úspěšný výpočet variant pořezu prizmováním chybí v projektu následující údaje:\n\n"+chyba;
						chyba+="\n\nZkontrolujte úplnost údajů o technologii pořezu a případně ještě obecné údaje pořezové varianty!";
						MessageBox.Show(this,chyba, "Prizma",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					break;
				}
			}

			for (int i=0;i<this.dataprojektu.Rezivo.rezivosimplex.Count ;i++)
			{
				rs=(VeltaLia.rezivo_simplex) this.dataprojektu.Rezivo.rezivosimplex[i];
				if (rs.porez==VeltaLia.druh_porezu.na_ostro)
				{
					VeltaLia.Ostrota2005 p=new VeltaLia.Ostrota2005(this.dataprojektu);
					if (!p.KomplexnostDatSimplexuOK(out chyba))
					{
						chyba="Pro úspěšný výpočet variant pořezu na ostro chybí v projektu následující údaje:\n\n"+chyba;
						chyba+="\n\nZkontrolujte úplnost údajů o technologii pořezu a případně ještě obecné údaje pořezové varianty!";
						MessageBox.Show(this,chyba, "Na ostro",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					break;
				}
			}

			for (int i=0;i<this.dataprojektu.Rezivo.rezivosimplex.Count ;i++)
			{
				rs=(VeltaLia.rezivo_simplex) this.dataprojektu.Rezivo.rezivosimplex[i];
				if (rs.porez==VeltaLia.druh_porezu.ostro_s_omitanim)
				{
					VeltaLia.OstrotaOmitana2005 p=new VeltaLia.OstrotaOmitana2005(this.dataprojektu);
					if (!p.KomplexnostDatSimplexuOK(out chyba))
					{
						chyba="Pro úspěšný výpočet variant pořezu na ostro s následným omítáním chybí v projektu následující údaje:\n\n"+chyba;
						chyba+="\n\nZkontrolujte úplnost údajů o technologii pořezu a případně ještě obecné údaje pořezové varianty!";
						MessageBox.Show(this,chyba, "Na ostro s omítáním",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					break;
				}
			}

			return true;
		}

		/// <summary>
		/// Prepares an optimisation run: it stores the settings in a new Simplex, validates the
		/// project, derives the raw-material groups and computes the columns. It returns false when
		/// DataKompletni or VypocetVyteze refuse; Surovina stays null if validation fails.
		/// </summary>
		private bool PripravitDataVypoctuOK(VeltaLia.typ_simplexu typsimplexu, string nazev, double delka, bool ocenit, 
			double minimumprizma, double maximumprizma, double minimumostro, double maximumostro, out ArrayList Surovina)
		{
			Surovina=null;
			// Simplex is replaced before DataKompletni runs, because that method reads
			// Simplex.typsimplexu and Simplex.ocenit and may switch ocenit off. A failed
			// preparation therefore also discards the previous result.
			Simplex=new VeltaLia.vysledek_simplex();
			Simplex.ocenit=ocenit;
			Simplex.dataprojektu=this.dataprojektu.KopieProjektu();
			Simplex.rezivo=new ArrayList();
			Simplex.drevina=new ArrayList();
			Simplex.typsimplexu=typsimplexu;
			if (Simplex.typsimplexu == VeltaLia.typ_simplexu.maximalizaceceny) Simplex.ocenit=true;
			Simplex.nazev=nazev;
			Simplex.delka=delka;
			Simplex.minimumprizma=minimumprizma;
			Simplex.maximumprizma=maximumprizma;
			Simplex.minimumostro=minimumostro;
			Simplex.maximumostro=maximumostro;

			if (!DataKompletni()) return false;

			// Surovina is the list of raw-material groups (surovina_orig entries) derived from the
			// detail rows. Its order defines the group index used in every column and in the group
			// rows of the matrix.
			Surovina=VeltaLia.PVBasic.VratSkupinySurovinyDetailu(this.dataprojektu.Surovina);

			return this.VypocetVyteze(Surovina,delka);
		}

		/// <summary>
		/// Writes one constraint row for lumber item indexReziva, with one double per
		/// Simplex.rezivo column. The item's basic columns get their centre yield, its slack column
		/// gets koef, and all other columns get 0. With the flag set, it also appends one objective
		/// coefficient for each of the item's columns. Since every item is written with the flag
		/// exactly once and Simplex.rezivo is ordered by item, the objective list ends up in column
		/// order.
		/// </summary>
		private void ZapisRadekMatice(System.IO.BinaryWriter sw, int indexReziva, double koef, ArrayList UcelovaFunkce, bool ZapsatUcelovouFunkci)
		{
			VeltaLia.vysledek_detail vd;
			double nulavec=0;
			for (int i=0;i<this.Simplex.rezivo.Count;i++)
			{
				vd=(VeltaLia.vysledek_detail) this.Simplex.rezivo[i];
				if (vd.index_reziva==indexReziva)
				{
					if (vd.typ==VeltaLia.typ_promenne.zakladni)
					{
						sw.Write(vd.vytezstred);
						if (ZapsatUcelovouFunkci)
						{
							double hh;
							switch (Simplex.typsimplexu)
							{
								case VeltaLia.typ_simplexu.minimalizacesuroviny:
								{
									UcelovaFunkce.Add(1.0);
									break;
								}
								case VeltaLia.typ_simplexu.maximalizacestredu:
								{
									UcelovaFunkce.Add(vd.vytezstred);
									break;
								}
								case VeltaLia.typ_simplexu.maximalizacecelkem:
								{
									hh=vd.vytezstred+vd.vytezbok;
									UcelovaFunkce.Add(hh);
									break;
								}
								// The price objective adds stred as it is and each other component
								// only when positive, so the -1 placeholders from RenderVytez*
								// drop out for those components. For example, stred 120, bokTAM 30
								// and dren -1 give 150.
								case VeltaLia.typ_simplexu.maximalizaceceny:
								{
									hh=vd.cenovavytez.stred;
									if (vd.cenovavytez.bokTAM>0) hh=hh+vd.cenovavytez.bokTAM;
									if (vd.cenovavytez.bokZPET>0) hh=hh+vd.cenovavytez.bokZPET;
									if (vd.cenovavytez.dren>0) hh=hh+vd.cenovavytez.dren;
									if (vd.cenovavytez.piliny>0) hh=hh+vd.cenovavytez.piliny;
									if (vd.cenovavytez.stepky>0) hh=hh+vd.cenovavytez.stepky;
									UcelovaFunkce.Add(hh);
									break;
								}
							}
						}
					}
					// The penalty sign follows the direction of optimisation. It is +1000 when
					// minimising and -1000 or -100000 when maximising, so the solver uses a slack
					// only when the minimum cannot be met otherwise.
					if (vd.typ==VeltaLia.typ_promenne.vyrovnavaci)
					{
						sw.Write(koef);
						if (ZapsatUcelovouFunkci)
						{
							switch (Simplex.typsimplexu)
							{
								case VeltaLia.typ_simplexu.minimalizacesuroviny:
								{
									UcelovaFunkce.Add(1000.0);
									break;
								}
								case VeltaLia.typ_simplexu.maximalizacestredu:
								{
									UcelovaFunkce.Add(-1000.0);
									break;
								}
								case VeltaLia.typ_simplexu.maximalizacecelkem:
								{
									UcelovaFunkce.Add(-1000.0);
									break;
								}
								case VeltaLia.typ_simplexu.maximalizaceceny:
								{
									UcelovaFunkce.Add(-100000.0);
									break;
								}
							}
						}
					}
				}
				else
				{
										sw.Write(nulavec);
				}
			}
			// These trailing zeros fill the extra slack columns for the prism and na_ostro
			// minimums, which follow all Simplex.rezivo columns. Every constraint row must include
			// them when they exist, so all rows have the same length.
			if (this.Simplex.minimumprizma>=0) sw.Write(nulavec);
			if (this.Simplex.minimumostro>=0) sw.Write(nulavec);
		}
		
		/// <summary>
		/// Writes a row that totals the centre yield of one cut type across all its basic columns;
		/// ZapisMaticiUlohy uses it for the minimum and maximum rows of that type.
		/// </summary>
		private void ZapisRadekOmezeniStredu(System.IO.BinaryWriter sw, VeltaLia.druh_porezu porez, double index1, double index2)
		{
			VeltaLia.vysledek_detail vd;
			double nula=0;
			for (int i=0;i<this.Simplex.rezivo.Count;i++)
			{
				vd=(VeltaLia.vysledek_detail) this.Simplex.rezivo[i];
				if (vd.typ==VeltaLia.typ_promenne.zakladni && (vd.porez==porez || (porez==VeltaLia.druh_porezu.na_ostro && vd.porez==VeltaLia.druh_porezu.ostro_s_omitanim)))
				{
					// pocitam jen s polotovary jedne skupiny a ne pomocnymi promennymi
					sw.Write(vd.vytezstred);
				}
				// The two conditions are mutually exclusive and together cover every entry, so
				// exactly one value is written per column. For na_ostro, ostro_s_omitanim columns
				// count as well; slack columns and columns of other cut types get 0.
				if (vd.typ==VeltaLia.typ_promenne.vyrovnavaci || (vd.porez != VeltaLia.druh_porezu.ostro_s_omitanim && vd.porez!=porez) || (vd.porez==VeltaLia.druh_porezu.ostro_s_omitanim && porez!=VeltaLia.druh_porezu.na_ostro))
				{
					// pomocne promenne a polotovary jine skupiny nevadi - jen jiz existuji v matici
					sw.Write(nula);
				}
			}
			// index1 and index2 are the coefficients of the prism and na_ostro slack columns.
			// ZapisMaticiUlohy passes 1 for the slack that belongs to a minimum row and 0
			// everywhere else.
			if (this.Simplex.minimumprizma>=0)
				sw.Write(index1);
			if (this.Simplex.minimumostro>=0)
				sw.Write(index2);
		}

		/// <summary>
		/// Writes the header and the matrix, and collects the right-hand sides, the constraint
		/// codes and the objective in the same order. Rows come in this order: item rows, group
		/// rows, then the prism minimum and maximum and the na_ostro minimum and maximum rows for
		/// whichever limits are not negative. PravaStrana and Omezeni get exactly one entry per
		/// row. Code 1 goes with minimums and -1 with maximums and available group volumes.
		/// </summary>
		private void ZapisMaticiUlohy(System.IO.BinaryWriter sw, out ArrayList PravaStrana, out ArrayList Omezeni, out ArrayList UcelovaFunkce, ArrayList Surovina)
		{
			PravaStrana=new ArrayList();
			Omezeni=new ArrayList();
			UcelovaFunkce=new ArrayList();

			VeltaLia.rezivo_simplex rss;
			VeltaLia.vysledek_detail vd;
			// ZAPIS VSTUPNICH DAT
			double nula=0;
			double jedna=1;

			int pocetsloupcu=0;
			int pocetradku=0;
			// The first count written counts constraints and the second counts columns, despite
			// the variable names. With the six basic and one slack column of the VypocetVyteze
			// example, only a prism minimum set and item 0 having both limits, the header is
			// 2+3+1+1 = 7 constraints and 7+1 = 8 columns. Every row written below has those 8
			// values.
			pocetradku=this.Simplex.rezivo.Count;
			if (this.Simplex.minimumprizma>=0) pocetradku++;
			if (this.Simplex.minimumostro>=0) pocetradku++;
			// upravit pocet sloupcu v matici o pridane
			pocetsloupcu=dataprojektu.Rezivo.rezivosimplex.Count+Surovina.Count;
			if (this.Simplex.minimumprizma>=0) pocetsloupcu++;
			if (this.Simplex.maximumprizma>=0) pocetsloupcu++;
			if (this.Simplex.minimumostro>=0) pocetsloupcu++;
			if (this.Simplex.maximumostro>=0) pocetsloupcu++;
			for (int i=0;i<dataprojektu.Rezivo.rezivosimplex.Count ;i++)
			{
				rss=(VeltaLia.rezivo_simplex) dataprojektu.Rezivo.rezivosimplex[i];
				if (rss.minimum>0 && rss.maximum>0)
					pocetsloupcu=pocetsloupcu+1;
			}

			sw.Write(pocetsloupcu);
			sw.Write(pocetradku);

			// An item with a minimum gets a row with its slack at 1, plus a second row with the
			// slack at 0 when it also has a maximum. An item with only a maximum gets one maximum
			// row. An item with neither gets a row with right-hand side 0 and code 1, so it still
			// supplies its objective entries.
			for (int i=0;i<dataprojektu.Rezivo.rezivosimplex.Count ;i++)
			{
				rss=(VeltaLia.rezivo_simplex) dataprojektu.Rezivo.rezivosimplex[i];
				if (rss.minimum>0)
				{
					ZapisRadekMatice(sw,i,1,UcelovaFunkce,true);
					Omezeni.Add(1);
					PravaStrana.Add(rss.minimum);
					if (rss.maximum>0)
					{
						ZapisRadekMatice(sw,i,0,UcelovaFunkce,false);
						Omezeni.Add(-1);
						PravaStrana.Add(rss.maximum);
					}
				}
				else
				{
					if (rss.maximum>0)
					{
						ZapisRadekMatice(sw,i,0,UcelovaFunkce,true);
						Omezeni.Add(-1);
						PravaStrana.Add(rss.maximum);
					}
					else
					{
						ZapisRadekMatice(sw,i,0,UcelovaFunkce,true);
						Omezeni.Add(1);
						PravaStrana.Add(0.0);
					}

				}
			}

			// One row per raw-material group, with 1 for each basic column of that group and 0
			// elsewhere, limited by the group's plm volume from PlmSkupinyDetail.
			for (int i=0;i<Surovina.Count ;i++)
			{
				for (int j=0;j<Simplex.rezivo.Count ;j++)
				{
					vd=(VeltaLia.vysledek_detail) Simplex.rezivo[j];
					if (vd.typ==VeltaLia.typ_promenne.zakladni & vd.index_suroviny==i)
						sw.Write(jedna);
					if (vd.typ==VeltaLia.typ_promenne.zakladni & vd.index_suroviny!=i)
						sw.Write(nula);
					if (vd.typ==VeltaLia.typ_promenne.vyrovnavaci)
						sw.Write(nula);
				}
				Omezeni.Add(-1);
				PravaStrana.Add(VeltaLia.PVBasic.PlmSkupinyDetail(i,dataprojektu.Surovina));
				if (this.Simplex.minimumprizma>=0) sw.Write(nula);
				if (this.Simplex.minimumostro>=0) sw.Write(nula);
			}

			
			// The objective entries for the two extra slack columns are appended here, after all
			// item entries, which matches their position after the Simplex.rezivo columns.
			if (this.Simplex.minimumprizma>=0)
			{
				ZapisRadekOmezeniStredu(sw,VeltaLia.druh_porezu.prizma,1,0);
				switch (Simplex.typsimplexu)
				{
					case VeltaLia.typ_simplexu.minimalizacesuroviny:
					{
						UcelovaFunkce.Add(1000.0);
						break;
					}
					case VeltaLia.typ_simplexu.maximalizacestredu:
					{
						UcelovaFunkce.Add(-1000.0);
						break;
					}
					case VeltaLia.typ_simplexu.maximalizacecelkem:
					{
						UcelovaFunkce.Add(-1000.0);
						break;
					}
					case VeltaLia.typ_simplexu.maximalizaceceny:
					{
						UcelovaFunkce.Add(-100000.0);
						break;
					}
				}
				Omezeni.Add(1);
				PravaStrana.Add(this.Simplex.minimumprizma);
			}
			if (this.Simplex.maximumprizma>=0)
			{
				ZapisRadekOmezeniStredu(sw,VeltaLia.druh_porezu.prizma,0,0);
				Omezeni.Add(-1);
				PravaStrana.Add(this.Simplex.maximumprizma);
			}
			if (Simplex.minimumostro>=0)
			{
				ZapisRadekOmezeniStredu(sw,VeltaLia.druh_porezu.na_ostro,0,1);
				switch (Simplex.typsimplexu)
				{
					case VeltaLia.typ_simplexu.minimalizacesuroviny:
					{
						UcelovaFunkce.Add(1000.0);
						break;
					}
					case VeltaLia.typ_simplexu.maximalizacestredu:
					{
						UcelovaFunkce.Add(-1000.0);
						break;
					}
					case VeltaLia.typ_simplexu.maximalizacecelkem:
					{
						UcelovaFunkce.Add(-1000.0);
						break;
					}
					case VeltaLia.typ_simplexu.maximalizaceceny:
					{
						UcelovaFunkce.Add(-100000.0);
						break;
					}
				}
				Omezeni.Add(1);
				PravaStrana.Add(Simplex.minimumostro);
			}
			if (Simplex.maximumostro>=0)
			{
				ZapisRadekOmezeniStredu(sw,VeltaLia.druh_porezu.na_ostro,0,0);
				Omezeni.Add(-1);
				PravaStrana.Add(Simplex.maximumostro);
			}
		}
	
		/// <summary>
		/// Each element is unboxed with (double), so everything added to PravaStrana must be boxed
		/// as double. A boxed int or float would throw InvalidCastException here.
		/// </summary>
		private void ZapisVektorPravychStran(System.IO.BinaryWriter sw, ArrayList PravaStrana)
		{
			for (int i=0;i<PravaStrana.Count ;i++)
			{
				sw.Write((double)PravaStrana[i]);
			}
		}

		/// <summary>
		/// Omezeni holds boxed ints (1 and -1), and each is written as a 4-byte int.
		/// </summary>
		private void ZapisTypOmezeni(System.IO.BinaryWriter sw, ArrayList Omezeni)
		{
			for (int i=0; i<Omezeni.Count;i++)
			{
				sw.Write((int)Omezeni[i]);
			}
		}

		private void ZapisUcelovouFunkci(System.IO.BinaryWriter sw, ArrayList UcelovaFunkce)
		{
			for (int i=0;i<UcelovaFunkce.Count;i++)
			{
				sw.Write((double)UcelovaFunkce[i]);
			}
		}


		/// <summary>
		/// Layout of the file: two int counts, the matrix rows as doubles, the right-hand sides as
		/// doubles, the constraint codes as ints, the objective as doubles, and finally one double
		/// that is -1 for minimising the raw material and 1 for the three maximising modes.
		/// FileMode.Create overwrites any existing file, and closing the writer also closes the
		/// stream.
		/// </summary>
		private void VytvoritVstupniSouborUlohy(string nazevGuid, ArrayList Surovina)
		{
			string stran=nazevGuid;
			double max=0;
			System.IO.FileStream fso=new System.IO.FileStream(stran,System.IO.FileMode.Create);
			System.IO.BinaryWriter sw=new System.IO.BinaryWriter(fso);
			ArrayList prava, om, uc;
			ZapisMaticiUlohy(sw,out prava,out om,out uc,Surovina);
			ZapisVektorPravychStran(sw,prava);
			ZapisTypOmezeni(sw,om);
			ZapisUcelovouFunkci(sw,uc);
			switch (Simplex.typsimplexu)
			{
				case VeltaLia.typ_simplexu.minimalizacesuroviny:
				{
					max=-1;
					break;
				}
				case VeltaLia.typ_simplexu.maximalizacestredu:
				{
					max=1;
					break;
				}
				case VeltaLia.typ_simplexu.maximalizacecelkem:
				{
					max=1;
					break;
				}
				case VeltaLia.typ_simplexu.maximalizaceceny:
				{
					max=1;
					break;
				}
			}

			sw.Write(max);
			sw.Close();
		}

		/// <summary>
		/// Reads (int column, double value) pairs until the read throws, which is how the end of
		/// the file is detected. A positive value is stored on the matching entries of both lists.
		/// Each changed entry is put back at the same index, so the list order is kept. Columns
		/// numbered beyond Simplex.rezivo, such as the prism and na_ostro slacks, match no entry
		/// and are ignored. The file is opened outside the try, so a missing output file is not
		/// caught here.
		/// </summary>
		private void ZpracovatVysledkyVypoctu(string soubor)
		{
			int m;
			double prom;
			VeltaLia.vysledek_detail vd;
			System.IO.FileStream fsi=new System.IO.FileStream(soubor,System.IO.FileMode.Open);
			System.IO.BinaryReader sr=new System.IO.BinaryReader(fsi);
			try
			{
				while (true)
				{
					m=sr.ReadInt32();
					prom=sr.ReadDouble();
					if (prom>0)
					{
						for (int i=0;i<Simplex.rezivo.Count;i++)
						{
							vd=(VeltaLia.vysledek_detail) Simplex.rezivo[i];
							if (vd.index_sloupce==m)
							{
								vd.velikost_promenne=prom;
								Simplex.rezivo.RemoveAt(i);
								Simplex.rezivo.Insert(i,vd);
							}
						}
						for (int i=0;i<Simplex.drevina.Count;i++)
						{
							vd=(VeltaLia.vysledek_detail) Simplex.drevina[i];
							if (vd.index_sloupce==m)
							{
								vd.velikost_promenne=prom;
								Simplex.drevina.RemoveAt(i);
								Simplex.drevina.Insert(i,vd);
							}
						}
					}
				}
			}
			catch
			{
			}

			finally
			{
				// promenne s hodnotou 0 vyradit - uz ne chceme nulova rizeni
				bool hotovo=false;
				// Every entry whose value was not set keeps the -1 from VypocetVyteze, so this
				// pass removes it together with zero results. The scan restarts after each removal
				// because the indices shift. Slack entries with positive values stay in rezivo.
				while (!hotovo)
				{
					// zatim nic deleteno ;povedlo se vymaz vse
					hotovo=true;
					for (int i=0;i<Simplex.rezivo.Count;i++)
					{
						vd=(VeltaLia.vysledek_detail) Simplex.rezivo[i];
						if (vd.velikost_promenne<=0) 
						{
							Simplex.rezivo.RemoveAt(i);
							hotovo=false;
							break;
						}
					}
				}
				hotovo=false;
				while (!hotovo)
				{
					// zatim nic deleteno ;povedlo se vymaz vse
					hotovo=true;
					for (int i=0;i<Simplex.drevina.Count;i++)
					{
						vd=(VeltaLia.vysledek_detail) Simplex.drevina[i];
						if (vd.velikost_promenne<=0) 
						{
							Simplex.drevina.RemoveAt(i);
							hotovo=false;
							break;
						}
					}
				}

				sr.Close();
				fsi.Close();
			}
		}

		/// <summary>
		/// The sequence is: settings dialog, preparation, input file, solver, result parsing,
		/// removal of both temp files, then the result window. The dialog values are read before it
		/// is disposed, and a "cancel" return leaves the previous result untouched. After a run
		/// with no positive columns, a message is shown instead of the window.
		/// </summary>
		private void OptimalizacePorezu()
		{
			VeltaLia.typ_simplexu typsimplexu;
			string nazevulohy;
			double delka;
			bool ocenit;
			double minimumprizma;
			double maximumprizma;
			double minimumostro;
			double maximumostro;

			frmOptimaSimplex fos=new frmOptimaSimplex();
			fos.Owner=this;

			fos.ShowDialog();
			if (fos.NavratovaHodnota=="cancel")
			{
				fos.Dispose();
				return;
			}

			Cursor.Current=Cursors.WaitCursor;
			typsimplexu=fos.TypOptimalizace;
			nazevulohy=fos.NazevUlohy;
			delka=fos.Delka;
			ocenit=fos.Ocenit;
			minimumprizma=fos.MinimumPrizma;
			maximumprizma=fos.MaximumPrizma;
			minimumostro=fos.MinimumOstro;
			maximumostro=fos.MaximumOstro;
			fos.Dispose();

			ArrayList Surovina;
			if (!this.PripravitDataVypoctuOK(typsimplexu,nazevulohy,delka,ocenit,minimumprizma,maximumprizma,minimumostro,maximumostro,out Surovina)) return;


			// moje aplikace pouziva matici transponovanou Fortranu
			System.Guid g=System.Guid.NewGuid();
			// Both files share a new GUID name in the temp folder, so each run uses fresh file
			// names; both are deleted once the output has been read.
			string guidnazev=System.IO.Path.Combine(System.IO.Path.GetTempPath(),g.ToString());
			this.VytvoritVstupniSouborUlohy(guidnazev+".inp",Surovina);

			this.OptimalizacniVypocet(guidnazev+".inp",guidnazev+".out");

			this.ZpracovatVysledkyVypoctu(guidnazev+".out");

			System.IO.FileInfo fi=new System.IO.FileInfo(guidnazev+".inp");
			if (fi.Exists)
			{
				fi.Delete();
			}
			fi=new System.IO.FileInfo(guidnazev+".out");
			if (fi.Exists)
			{
				fi.Delete();
			}

			Cursor.Current=Cursors.Default;

			if (Simplex.rezivo.Count<=0)
				MessageBox.Show(this," Nulové řešení úlohy !  ","Optimalizace pořezu",MessageBoxButtons.OK,MessageBoxIcon.Information);
			else
				VysledekOptimalizaceRezivo();
		}

		/// <summary>
		/// Opens the results sorted by lumber in an MDI child, with copies of both the result and
		/// the project, so a later run does not change an open window.
		/// </summary>
		private void VysledekOptimalizaceRezivo()
		{
			if (Simplex.rezivo.Count<=0)
			{
				MessageBox.Show(this,"  Projekt neobsahuje žádné výsledky optimalizace pořezu !  ",
					"Optimalizace pořezu řeziva",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				frmResultSimplexRezivo frw=new frmResultSimplexRezivo();
				frw.Owner=this;
				frw.MdiParent=this; 
				
				frw.Simplex=this.KopieVysledkuSimplexu(this.Simplex);
				frw.Projekt=this.dataprojektu.KopieProjektu();

				frw.Show();
			}
		}

		/// <summary>
		/// Same as VysledekOptimalizaceRezivo, using the drevina list ordered by raw-material group
		/// and the window that shows that order.
		/// </summary>
		private void VysledekOptimalizaceDrevina()
		{
			if (Simplex.drevina.Count<=0)
			{
				MessageBox.Show(this,"  Projekt neobsahuje žádné výsledky optimalizace pořezu !  ",
					"Optimalizace pořezu řeziva",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				frmResultSimplexDrevina frs=new frmResultSimplexDrevina();
				frs.Owner=this;
				frs.MdiParent=this; 
				frs.Simplex=this.KopieVysledkuSimplexu(this.Simplex);
				frs.Projekt=this.dataprojektu.KopieProjektu();
				frs.Show();
			}
		}

		/// <summary>
		/// Scores lumber item index on detail classes h1..h2 (0-based, inclusive). NastavSurovinu
		/// returns the log count used as a weight, and the score is that count times the total
		/// centre yield, or the centre plus side yield. vytez receives the first per-log entry,
		/// which VratRezivoOptimalne uses for tie-breaking. If the variant has no centre boards,
		/// the score and vytez are 0.
		/// </summary>
		private double VratRezivo(int h1, int h2, int index, VeltaLia.Prizma2005 prizma, VeltaLia.druh_vyteze druhvyteze, out double vytez)
		{
			vytez=0;

			VeltaLia.stredove_rezivo aux= (VeltaLia.stredove_rezivo) this.dataprojektu.RezivoT.stredoverezivo[index];
			prizma.Sirka=aux.sirka;
			prizma.Tloustka=aux.tloustka;
			double pocetcepu=prizma.NastavSurovinu(h1,h2,this.dataprojektu.Surovina);
			VeltaLia.vystup_prizma vpriz=prizma.Vypocet();

			if (vpriz.pocet_desek_stred <= 0) return 0;

			if (druhvyteze==VeltaLia.druh_vyteze.stred)
			{
				vytez=(double) vpriz.vytez_stred[0];
				return pocetcepu * vpriz.celkem_vytez_stred;
			}
			else
			{
				vytez=(double) vpriz.vytez_stred[0] + (double) vpriz.vytez_bok[0];
				return pocetcepu*(vpriz.celkem_vytez_stred + vpriz.celkem_vytez_bok);
			}
		}

		/// <summary>
		/// Picks the lumber item with the highest score, breaking ties by the higher vytez.
		/// Example: scores 5, 7, 7 with vytez 0.3, 0.4, 0.5 give index 1 on the second item and
		/// index 2 on the third through the tie rule. With an empty list it returns -1 and index
		/// -1; VypocetDynamickehoTrideniVyrezu guards against that case.
		/// </summary>
		private double VratRezivoOptimalne(int h1, int h2, out int index, VeltaLia.Prizma2005 prizma, VeltaLia.druh_vyteze druhvyteze)
		{
			double vytez=0;
			double maxvytez=0;
			double max=-1;
			double test;

			index=-1;

			for (int i=0;i<this.dataprojektu.RezivoT.stredoverezivo.Count;i++)
			{
				test=this.VratRezivo(h1,h2,i,prizma,druhvyteze,out vytez);
				if (test > max)
				{
					max=test;
					maxvytez=vytez;
					index=i;
				}
				if (test == max)
				{
					if (vytez > maxvytez)
					{
						max=test;
						maxvytez=vytez;
						index=i;
					}
				}
			}
			return max;
		}

		/// <summary>
		/// Fills cell a[i,j] with the best total for splitting the first j detail classes into i
		/// groups of at most h classes each; -1 marks an impossible split. For i &gt; 1 the last
		/// group covers classes r-1..j-1 and needs a feasible a[i-1,r-1]. Example with j=5 and h=3:
		/// r is 3, 4 or 5, and r=5 is rejected because a[1,4] is -1. vi keeps r-1, the end of the
		/// previous groups, for the backtrack.
		/// </summary>
		private void Objective(int i, int j, int n, int m, int h, VeltaLia.druh_vyteze druhvyteze,
			double[,] a, int[,] indexreziva, int[,] vi, VeltaLia.Prizma2005 prizma)
		{
			int index;
			double test;
			int Vi=0;

			if (i==1)
			{
				// In the first row an impossible cell gets -1 without computing anything, so its
				// indexreziva keeps the -1 from initialisation.
				a[i,j]=(j > h) ? -1 : this.VratRezivoOptimalne(i-1,j-1,out indexreziva[i,j],prizma,druhvyteze);
				vi[i,j]=0;
			}
			else
			{
				double maxlocal=-1;
				int indexlocal=-1;
	
				for (int r=i;r<=j;r++)
				{
					if ((j-r) < h && a[i-1,r-1] >= 0)
					{
						test=this.VratRezivoOptimalne(r-1,j-1,out index,prizma,druhvyteze) + a[i-1,r-1];
						if (test > maxlocal)
						{
							maxlocal=test;
							indexlocal=index;
							Vi=r-1;
						}
					}
				}

				a[i,j]=maxlocal;
				indexreziva[i,j]=indexlocal;
				vi[i,j]=Vi;
			}
		}

		/// <summary>
		/// The arrays are indexed from 1 in both dimensions. indexreziva and vi are preset to -1
		/// because new int arrays start at 0. Row i runs j from i to m-n+i, because each group
		/// needs at least one class and at least n-i classes must remain for the later groups. For
		/// m=5 and n=3, row 1 covers j=1..3, row 2 covers j=2..4, and only cell (3,5) is computed
		/// for the last row. Every cell calls VratRezivoOptimalne, which runs a yield calculation
		/// for each RezivoT item.
		/// </summary>
		private void VypocetMatic(out double[,] a, out int[,] indexreziva, out int[,] vi, 
			int n, int m, int h, VeltaLia.druh_vyteze druhvyteze, VeltaLia.Prizma2005 prizma, frmRezivoTDyn okno)
		{
			a=new double[n+1, m+1];
			indexreziva=new int[n+1, m+1];
			vi=new int[n+1, m+1];
			int i;
			int j;

			// nulovani datove struktury
			i=0;
			while (i<=n)
			{
				j=0;
				while (j<=m)
				{
					a[i,j]=0;
					indexreziva[i,j]=-1;
					vi[i,j]=-1;
					j++;
				}
				i++;
			}

			i=1;
			while (i<=n-1)
			{
				okno.VratCisloSkladky(i);

				j=i;
				while (j<=m-n+i)
				{
					// step 1
					this.Objective(i,j,n,m,h,druhvyteze,a,indexreziva,vi,prizma);
					j++;
				}

				i++;
			}

			// step 2
			this.Objective(n,m,n,m,h,druhvyteze,a,indexreziva,vi,prizma);
		}

		/// <summary>
		/// Records one group as 1-based classes vi+1..j together with its chosen lumber, and
		/// returns vi so the caller can continue with the group before it. Example: if a[2,5] chose
		/// r=4, this adds classes 4..5 and returns 3; the next call adds classes 1..3 from cell
		/// (1,3) and returns 0.
		/// </summary>
		private int SkeletReseni(int i, int j, double[,] a, int[,] index, int[,] vi, ArrayList skelet)
		{
			VeltaLia.auxdynsort aux;

			aux=new VeltaLia.auxdynsort();
			aux.maxcep=j;
			aux.rezivo=index[i,j];
			aux.mincep=vi[i,j]+1;

			skelet.Add(aux);
			return vi[i,j];
		}

		/// <summary>
		/// Converts the backtracked groups into DynSort entries. skelet is walked from the end so
		/// that groups appear in ascending class order, and the 1-based bounds become 0-based
		/// detail indices. plm is summed over the group's detail rows, and the cep values of its
		/// first and last rows become the bounds. A group without lumber gets -1 dimensions and
		/// zero yields; otherwise the prism is recomputed for the stored dimensions and per-log
		/// yields.
		/// </summary>
		private void KonecneReseni(ArrayList skelet, VeltaLia.Prizma2005 prizma)
		{
			// naplneni konecnou cenlistou DynSort - skelet je vypocitana matice rezu
			this.DynSort.Clear();

			for (int i=skelet.Count - 1;i>=0;i--)
			{
				VeltaLia.auxdynsort aux=(VeltaLia.auxdynsort) skelet[i];
				int s=aux.mincep-1;
				int j=aux.maxcep-1;
				int rez=aux.rezivo;

				VeltaLia.surovina su=this.dataprojektu.Surovina;

				VeltaLia.dynsort dy=new VeltaLia.dynsort();
				double plm=0;
				VeltaLia.surovina_detail sdtl;
				for (int k=s;k<=j;k++)
				{
					sdtl=(VeltaLia.surovina_detail) su.surovinadetail[k];
					plm=plm+sdtl.plm;
				}

				dy.plm=plm;
				sdtl=(VeltaLia.surovina_detail) su.surovinadetail[s];
				dy.mincep=sdtl.cep;
				sdtl=(VeltaLia.surovina_detail) su.surovinadetail[j];
				dy.maxcep=sdtl.cep;

				if (rez < 0)
				{
					dy.tloustka=-1;
					dy.sirka=-1;
					dy.vytez_stred=0;
					dy.vytez_celkem=0;
				}
				else
				{
					VeltaLia.stredove_rezivo star=(VeltaLia.stredove_rezivo) this.dataprojektu.RezivoT.stredoverezivo[rez];
					prizma.Sirka=star.sirka;
					prizma.Tloustka=star.tloustka;
					double pocetcepu=prizma.NastavSurovinu(s,j,this.dataprojektu.Surovina);
					VeltaLia.vystup_prizma vyp=prizma.Vypocet();
					dy.tloustka=vyp.tloustka_stred;
					dy.sirka=vyp.sirka_stred;
					if (vyp.pocet_desek_stred<=0)
					{
						dy.vytez_stred=0;
						dy.vytez_celkem=0;
					}
					else
					{
						dy.vytez_stred=vyp.celkem_vytez_stred;
						dy.vytez_celkem=vyp.celkem_vytez_stred+vyp.celkem_vytez_bok;
					}
				}

				DynSort.Add(dy);
			}
		}

		/// <summary>
		/// Opens the sorting dialog modally with the number of detail classes and the file name
		/// "#", and disposes it when the dialog closes.
		/// </summary>
		private void StartVypoctuDynamickehoTrideniVyrezu()
		{
			frmRezivoTDyn frt=new frmRezivoTDyn();
			frt.NazevSouboru="#";
			frt.PocetCepu=this.dataprojektu.Surovina.surovinadetail.Count;
			frt.Owner = this;
			frt.ShowDialog(this);
			frt.Dispose();
		}

		/// <summary>
		/// Runs the sorting optimisation for pocetskladek groups of at most rozsahskladky detail
		/// classes. Raw material with detail rows, a RezivoT list and the technology are required,
		/// and any missing one returns false with a message. The prism calculator's completeness is
		/// judged only by whether errmsg is empty. On success the result replaces DynSort and is
		/// shown at once.
		/// </summary>
		public bool VypocetDynamickehoTrideniVyrezu(int rozsahskladky, int pocetskladek, double delka, 
			VeltaLia.druh_vyteze druhvyteze, frmRezivoTDyn okno)
		{
			if (!this.dataprojektu.booSurovina || this.dataprojektu.Surovina.surovinadetail.Count<=0)
			{
				MessageBox.Show(this,"Nelze provést výpočet optimálního způsobu třídění suroviny, protože v projektu chybí údaje o surovině!", 
					"Optimalizace třídění suroviny", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (!this.dataprojektu.booRezivoT || this.dataprojektu.RezivoT.stredoverezivo.Count <=0)
			{
				MessageBox.Show(this,"Nelze provést výpočet optimálního způsobu třídění suroviny, protože v projektu chybí specifikace řeziva pro výpočet výtěží!", 
					"Optimalizace třídění suroviny", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (!this.dataprojektu.booTechnologie)
			{
				MessageBox.Show(this,"Nelze provést výpočet optimálního způsobu třídění suroviny, protože v projektu chybí údaje o technologii pořezu!", 
					"Optimalizace třídění suroviny", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			Cursor.Current=Cursors.WaitCursor;
			VeltaLia.Prizma2005 p;
			VeltaLia.porezovavarianta var=VeltaLia.PVBasic.PrazdnaVarianta();
			var.vyber_objemu=VeltaLia.vyber.surovina;
			var.objem=100;

			p=new VeltaLia.Prizma2005(this.dataprojektu,var); 
			p.Delka=delka;
			string errmsg="";
			p.KomplexnostDatSimplexuOK(out errmsg);
			if (errmsg.Length>0)
			{
				errmsg="Nelze provést výpočet optimálního způsobu třídění suroviny, protože nejsou k dispozici následující údaje pro výpočet výtěží:\n\n"+errmsg;
				MessageBox.Show(errmsg);
				return false;
			}

			// matrix-size
			int n=pocetskladek;
			int mp=this.dataprojektu.Surovina.surovinadetail.Count;

			double[,] a;
			int[,] vi;
			int[,] iz;

			this.VypocetMatic(out a, out iz, out vi,n,mp,rozsahskladky,druhvyteze,p,okno);

			int s=mp;
			int j=n;

			ArrayList skelet=new ArrayList();

			// Backtracks from cell (pocetskladek, class count), moving one group row up per step
			// until the start of the classes (0) is reached.
			while (s > 0)
			{
				s=this.SkeletReseni(j,s,a,iz,vi,skelet);
				j--;
			}

			this.KonecneReseni(skelet,p);
			Cursor.Current=Cursors.Default;
			this.DynSortVytez=druhvyteze;
			this.VysledekDynamickehoTrideniVyrezu();
			return true;
		}

		/// <summary>
		/// The last sorting result and the yield kind it was computed for. Both are kept so the
		/// result menu can show them again without recomputing.
		/// </summary>
		VeltaLia.druh_vyteze DynSortVytez;
		ArrayList DynSort=new ArrayList();

		/// <summary>
		/// Gives the result window its own list of newly built dynsort entries, copied field by
		/// field, with a subtitle that depends on the yield kind.
		/// </summary>
		private void VysledekDynamickehoTrideniVyrezu() 
		{
			if (this.DynSort.Count<=0)
			{
				MessageBox.Show(this,"Žádný výsledek výpočtu optimálního třídění suroviny !", 
					"Optimalizace třídění suroviny",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			VeltaLia.dynsort auxds, auxds1;
			frmResultDynamoSort frd=new frmResultDynamoSort();
			frd.MdiParent=this;
			if (this.DynSortVytez==VeltaLia.druh_vyteze.stred) frd.DruhOptimalizace=" - maximalizace řeziva střed"; 
			if (this.DynSortVytez==VeltaLia.druh_vyteze.celkem) frd.DruhOptimalizace=" - maximalizace řeziva celkem"; 
			frd.DynSort=new ArrayList();
			for (int i=0;i<this.DynSort.Count;i++) 
			{
				auxds=(VeltaLia.dynsort) this.DynSort[i];
				auxds1=new VeltaLia.dynsort();
				auxds1.mincep=auxds.mincep;
				auxds1.maxcep=auxds.maxcep;
				auxds1.plm=auxds.plm;
				auxds1.sirka=auxds.sirka;
				auxds1.tloustka=auxds.tloustka;
				auxds1.vytez_stred=auxds.vytez_stred;
				auxds1.vytez_celkem=auxds.vytez_celkem;
				frd.DynSort.Add(auxds1);
			}

			frd.Show();
		}

		/// <summary>
		/// kopiruje uzivateli pracovni soubory z umisteni databazi do umisteni uzivatele
		/// </summary>
		public void kopirujVzory()
		{
			// cesta k vzorove databazi (kde je spusten program)
			string fromPath=System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),"Data");
			
			// Nothing happens when the Data folder beside the executable is missing. Otherwise the
			// user folder is created if needed, and each file directly inside Data is copied there
			// only when no file of that name exists yet, so user edits are never overwritten.
			// Subfolders are not copied.
			if (System.IO.Directory.Exists(fromPath))
			{
				// cesta do uzivatelskeho adresare
				string toPath=this.DataPath();

				System.IO.DirectoryInfo d=new System.IO.DirectoryInfo(fromPath);

				if (!System.IO.Directory.Exists(toPath))
					System.IO.Directory.CreateDirectory(toPath);

				// postupne kopirovani vzorovych souboru
				foreach (System.IO.FileInfo fi in d.GetFiles())
				{
					string fromFile=fi.Name;
					string fullFileName=System.IO.Path.Combine(toPath,fromFile);

					// pokud neexistuje na cilove ceste, zkopiruj ho
					if (!System.IO.File.Exists(fullFileName))
						System.IO.File.Copy(fi.FullName,fullFileName);
				}
			}
		}

		/// <summary>
		/// The order is: designer setup, template copy, then an empty project. Simplex is created
		/// later, in frmMain_Load.
		/// </summary>
		public frmMain()
		{			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// kopirovani sablonovych souboru
			kopirujVzory();

			dataprojektu = new VeltaLia.PVProjekt();			
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The save question is asked before the components are released, offering only Yes or
			// No, and again only for a named project with changes.
			if (dataprojektu.Nazev.Length>0 && this.ProjectChanged)
			{
				DialogResult odpoved2 = MessageBox.Show(Form.ActiveForm, "Chcete uložit změny aktuálního projektu ?", "Zápis změn v projektu na disk", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (odpoved2 == DialogResult.Yes) ZapisProjekt();
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuSoubory = new System.Windows.Forms.MenuItem();
            this.mnuNovy = new System.Windows.Forms.MenuItem();
            this.mnuNovyProjekt = new System.Windows.Forms.MenuItem();
            this.mnuNovySoubor = new System.Windows.Forms.MenuItem();
            this.mnuNovaTechnologie = new System.Windows.Forms.MenuItem();
            this.mnuNovaSurovina = new System.Windows.Forms.MenuItem();
            this.mnuNovaRezivo = new System.Windows.Forms.MenuItem();
            this.mnuNovaRezivoT = new System.Windows.Forms.MenuItem();
            this.mnuNovaCenikReziva = new System.Windows.Forms.MenuItem();
            this.mnuNoveSirkyBoku = new System.Windows.Forms.MenuItem();
            this.mnuNoveNadmerky = new System.Windows.Forms.MenuItem();
            this.mnuOtevrit = new System.Windows.Forms.MenuItem();
            this.mnuOtevritProjekt = new System.Windows.Forms.MenuItem();
            this.mnuSoubor = new System.Windows.Forms.MenuItem();
            this.mnuTechnologie = new System.Windows.Forms.MenuItem();
            this.mnuSurovina = new System.Windows.Forms.MenuItem();
            this.mnuOrigSort = new System.Windows.Forms.MenuItem();
            this.mnuUserSort = new System.Windows.Forms.MenuItem();
            this.mnuRezivo = new System.Windows.Forms.MenuItem();
            this.mnuRezivoT = new System.Windows.Forms.MenuItem();
            this.mnuCenikReziva = new System.Windows.Forms.MenuItem();
            this.mnuSirkyBoku = new System.Windows.Forms.MenuItem();
            this.mnuNadmerky = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.mnuZavrit = new System.Windows.Forms.MenuItem();
            this.mnuProjekt = new System.Windows.Forms.MenuItem();
            this.mnuUlozitProjekt = new System.Windows.Forms.MenuItem();
            this.mnuUlozitProjektJako = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuPriraditPolozku = new System.Windows.Forms.MenuItem();
            this.mnuVypocty = new System.Windows.Forms.MenuItem();
            this.mnuVarianty = new System.Windows.Forms.MenuItem();
            this.mnuOptimalizace = new System.Windows.Forms.MenuItem();
            this.mnuVypocetOptimalizace = new System.Windows.Forms.MenuItem();
            this.mnuSep3 = new System.Windows.Forms.MenuItem();
            this.mnuOptimalniRezivo = new System.Windows.Forms.MenuItem();
            this.mnuOptimalniSurovina = new System.Windows.Forms.MenuItem();
            this.mnuSep4 = new System.Windows.Forms.MenuItem();
            this.mnuOptimaBok = new System.Windows.Forms.MenuItem();
            this.mnuDynamo = new System.Windows.Forms.MenuItem();
            this.mnuDynamoVypocet = new System.Windows.Forms.MenuItem();
            this.mnuDynamoResult = new System.Windows.Forms.MenuItem();
            this.mnuObjemSuroviny = new System.Windows.Forms.MenuItem();
            this.mnuObjemReziva = new System.Windows.Forms.MenuItem();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.Separator1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarExit = new System.Windows.Forms.ToolBarButton();
            this.Separator2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarProjekt = new System.Windows.Forms.ToolBarButton();
            this.contextMenuProjekt = new System.Windows.Forms.ContextMenu();
            this.mnuNProjekt = new System.Windows.Forms.MenuItem();
            this.mnuOProjekt = new System.Windows.Forms.MenuItem();
            this.toolBarSoubor = new System.Windows.Forms.ToolBarButton();
            this.contextMenuSoubor = new System.Windows.Forms.ContextMenu();
            this.mnuDialogNovySoubor = new System.Windows.Forms.MenuItem();
            this.mnuDialogOtevritSoubor = new System.Windows.Forms.MenuItem();
            this.toolBarVarianta = new System.Windows.Forms.ToolBarButton();
            this.mnuVypocet = new System.Windows.Forms.ContextMenu();
            this.mnuPorezoveVarianty = new System.Windows.Forms.MenuItem();
            this.mnuOptimalizaceContext = new System.Windows.Forms.MenuItem();
            this.mnuOptimVypocet = new System.Windows.Forms.MenuItem();
            this.mnusep1 = new System.Windows.Forms.MenuItem();
            this.mnuResRez = new System.Windows.Forms.MenuItem();
            this.mnuResRawMat = new System.Windows.Forms.MenuItem();
            this.mnuSep2 = new System.Windows.Forms.MenuItem();
            this.mnuOptimBok = new System.Windows.Forms.MenuItem();
            this.mnuDynamo2 = new System.Windows.Forms.MenuItem();
            this.mnuDynamoVypocet2 = new System.Windows.Forms.MenuItem();
            this.mnuDynamoVysledek = new System.Windows.Forms.MenuItem();
            this.toolBarHelp = new System.Windows.Forms.ToolBarButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuSoubory,
            this.mnuProjekt,
            this.mnuVypocty});
            // 
            // mnuSoubory
            // 
            this.mnuSoubory.Index = 0;
            this.mnuSoubory.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNovy,
            this.mnuOtevrit,
            this.menuItem16,
            this.mnuZavrit});
            this.mnuSoubory.Text = "Soubory";
            // 
            // mnuNovy
            // 
            this.mnuNovy.Index = 0;
            this.mnuNovy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNovyProjekt,
            this.mnuNovySoubor});
            this.mnuNovy.Text = "Nový";
            this.mnuNovy.Click += new EventHandler(this.mnuNovy_Click);
            // 
            // mnuNovyProjekt
            // 
            this.mnuNovyProjekt.Index = 0;
            this.mnuNovyProjekt.Text = "Projekt";
            this.mnuNovyProjekt.Click += new System.EventHandler(this.mnuNovyProjekt_Click);
            // 
            // mnuNovySoubor
            // 
            this.mnuNovySoubor.Index = 1;
            this.mnuNovySoubor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNovaTechnologie,
            this.mnuNovaSurovina,
            this.mnuNovaRezivo,
            this.mnuNovaRezivoT,
            this.mnuNovaCenikReziva,
            this.mnuNoveSirkyBoku,
            this.mnuNoveNadmerky});
            this.mnuNovySoubor.Text = "Komponenta ";
            // 
            // mnuNovaTechnologie
            // 
            this.mnuNovaTechnologie.Index = 0;
            this.mnuNovaTechnologie.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.mnuNovaTechnologie.Text = "Technologie pořezu";
            this.mnuNovaTechnologie.Click += new System.EventHandler(this.mnuNovaTechnologie_Click);
            // 
            // mnuNovaSurovina
            // 
            this.mnuNovaSurovina.Index = 1;
            this.mnuNovaSurovina.Text = "Surovina";
            this.mnuNovaSurovina.Click += new System.EventHandler(this.mnuNovaSurovina_Click);
            // 
            // mnuNovaRezivo
            // 
            this.mnuNovaRezivo.Index = 2;
            this.mnuNovaRezivo.Text = "Řezivo";
            this.mnuNovaRezivo.Click += new System.EventHandler(this.mnuNovaRezivo_Click);
            // 
            // mnuNovaRezivoT
            // 
            this.mnuNovaRezivoT.Index = 3;
            this.mnuNovaRezivoT.Text = "Řezivo pro optimalizaci třídění výřezů";
            this.mnuNovaRezivoT.Click += new System.EventHandler(this.mnuNovaRezivoT_Click);
            // 
            // mnuNovaCenikReziva
            // 
            this.mnuNovaCenikReziva.Index = 4;
            this.mnuNovaCenikReziva.Text = "Ceník řeziva";
            this.mnuNovaCenikReziva.Click += new System.EventHandler(this.mnuNovaCenikReziva_Click);
            // 
            // mnuNoveSirkyBoku
            // 
            this.mnuNoveSirkyBoku.Index = 5;
            this.mnuNoveSirkyBoku.Text = "Šířky bočního řeziva";
            this.mnuNoveSirkyBoku.Click += new System.EventHandler(this.mnuNoveSirkyBoku_Click);
            // 
            // mnuNoveNadmerky
            // 
            this.mnuNoveNadmerky.Index = 6;
            this.mnuNoveNadmerky.Text = "Nadměrky";
            this.mnuNoveNadmerky.Click += new System.EventHandler(this.mnuNoveNadmerky_Click);
            // 
            // mnuOtevrit
            // 
            this.mnuOtevrit.Index = 1;
            this.mnuOtevrit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOtevritProjekt,
            this.mnuSoubor});
            this.mnuOtevrit.Text = "Otevřít";
            // 
            // mnuOtevritProjekt
            // 
            this.mnuOtevritProjekt.Index = 0;
            this.mnuOtevritProjekt.Text = "Projekt ";
            this.mnuOtevritProjekt.Click += new System.EventHandler(this.mnuOtevritProjekt_Click);
            // 
            // mnuSoubor
            // 
            this.mnuSoubor.Index = 1;
            this.mnuSoubor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTechnologie,
            this.mnuSurovina,
            this.mnuRezivo,
            this.mnuRezivoT,
            this.mnuCenikReziva,
            this.mnuSirkyBoku,
            this.mnuNadmerky});
            this.mnuSoubor.Text = "Komponenta";
            // 
            // mnuTechnologie
            // 
            this.mnuTechnologie.Index = 0;
            this.mnuTechnologie.Text = "Technologie pořezu";
            this.mnuTechnologie.Click += new System.EventHandler(this.mnuTechnologie_Click);
            // 
            // mnuSurovina
            // 
            this.mnuSurovina.Index = 1;
            this.mnuSurovina.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOrigSort,
            this.mnuUserSort});
            this.mnuSurovina.Text = "Surovina";
            this.mnuSurovina.Click += new System.EventHandler(this.mnuSurovina_Click);
            // 
            // mnuOrigSort
            // 
            this.mnuOrigSort.Index = 0;
            this.mnuOrigSort.Text = "Surovina v původním třídění";
            this.mnuOrigSort.Click += new System.EventHandler(this.mnuOrigSort_Click);
            // 
            // mnuUserSort
            // 
            this.mnuUserSort.Index = 1;
            this.mnuUserSort.Text = "Třídění navržené uživatelem";
            this.mnuUserSort.Click += new System.EventHandler(this.mnuUserSort_Click);
            // 
            // mnuRezivo
            // 
            this.mnuRezivo.Index = 2;
            this.mnuRezivo.Text = "Řezivo";
            this.mnuRezivo.Click += new System.EventHandler(this.mnuRezivo_Click);
            // 
            // mnuRezivoT
            // 
            this.mnuRezivoT.Index = 3;
            this.mnuRezivoT.Text = "Řezivo pro optimalizaci třídění výřezů";
            this.mnuRezivoT.Click += new System.EventHandler(this.mnuRezivoT_Click);
            // 
            // mnuCenikReziva
            // 
            this.mnuCenikReziva.Index = 4;
            this.mnuCenikReziva.Text = "Ceník řeziva";
            this.mnuCenikReziva.Click += new System.EventHandler(this.mnuCenikReziva_Click);
            // 
            // mnuSirkyBoku
            // 
            this.mnuSirkyBoku.Index = 5;
            this.mnuSirkyBoku.Text = "Šířky bočního řeziva";
            this.mnuSirkyBoku.Click += new System.EventHandler(this.mnuSirkyBoku_Click);
            // 
            // mnuNadmerky
            // 
            this.mnuNadmerky.Index = 6;
            this.mnuNadmerky.Text = "Nadměrky";
            this.mnuNadmerky.Click += new System.EventHandler(this.mnuNadmerky_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 2;
            this.menuItem16.Text = "-";
            // 
            // mnuZavrit
            // 
            this.mnuZavrit.Index = 3;
            this.mnuZavrit.Text = "Konec";
            this.mnuZavrit.Click += new System.EventHandler(this.mnuZavrit_Click);
            // 
            // mnuProjekt
            // 
            this.mnuProjekt.Enabled = false;
            this.mnuProjekt.Index = 1;
            this.mnuProjekt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuUlozitProjekt,
            this.mnuUlozitProjektJako,
            this.menuItem2,
            this.mnuPriraditPolozku});
            this.mnuProjekt.Text = "Projekt";
            // 
            // mnuUlozitProjekt
            // 
            this.mnuUlozitProjekt.Index = 0;
            this.mnuUlozitProjekt.Text = "Uložit projekt";
            this.mnuUlozitProjekt.Click += new System.EventHandler(this.mnuUlozitProjekt_Click);
            // 
            // mnuUlozitProjektJako
            // 
            this.mnuUlozitProjektJako.Index = 1;
            this.mnuUlozitProjektJako.Text = "Uložit projekt jako ...";
            this.mnuUlozitProjektJako.Click += new System.EventHandler(this.mnuUlozitProjektJako_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // mnuPriraditPolozku
            // 
            this.mnuPriraditPolozku.Index = 3;
            this.mnuPriraditPolozku.Text = "Přiřadit komponentu k projektu";
            this.mnuPriraditPolozku.Click += new System.EventHandler(this.mnuPriraditPolozku_Click);
            // 
            // mnuVypocty
            // 
            this.mnuVypocty.Enabled = false;
            this.mnuVypocty.Index = 2;
            this.mnuVypocty.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuVarianty,
            this.mnuOptimalizace,
            this.mnuDynamo,
            this.mnuObjemSuroviny,
            this.mnuObjemReziva});
            this.mnuVypocty.Text = "Výpočty";
            // 
            // mnuVarianty
            // 
            this.mnuVarianty.Index = 0;
            this.mnuVarianty.Text = "Pořezová schemata";
            this.mnuVarianty.Click += new System.EventHandler(this.Varianty_Click);
            // 
            // mnuOptimalizace
            // 
            this.mnuOptimalizace.Index = 1;
            this.mnuOptimalizace.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuVypocetOptimalizace,
            this.mnuSep3,
            this.mnuOptimalniRezivo,
            this.mnuOptimalniSurovina,
            this.mnuSep4,
            this.mnuOptimaBok});
            this.mnuOptimalizace.Text = "Optimalizace výroby řeziva";
            this.mnuOptimalizace.Click += new System.EventHandler(this.mnuOptimalizace_Click);
            // 
            // mnuVypocetOptimalizace
            // 
            this.mnuVypocetOptimalizace.Index = 0;
            this.mnuVypocetOptimalizace.Text = "Optimalizační výpočet";
            this.mnuVypocetOptimalizace.Click += new System.EventHandler(this.mnuOptimal_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Index = 1;
            this.mnuSep3.Text = "-";
            // 
            // mnuOptimalniRezivo
            // 
            this.mnuOptimalniRezivo.Index = 2;
            this.mnuOptimalniRezivo.Text = "Výsledky optimalizace dle řeziva";
            this.mnuOptimalniRezivo.Click += new System.EventHandler(this.mnuOptimalniRezivo_Click);
            // 
            // mnuOptimalniSurovina
            // 
            this.mnuOptimalniSurovina.Index = 3;
            this.mnuOptimalniSurovina.Text = "Výsledky optimalizace dle suroviny";
            this.mnuOptimalniSurovina.Click += new System.EventHandler(this.mnuOptimalniSurovina_Click);
            // 
            // mnuSep4
            // 
            this.mnuSep4.Index = 4;
            this.mnuSep4.Text = "-";
            // 
            // mnuOptimaBok
            // 
            this.mnuOptimaBok.Index = 5;
            this.mnuOptimaBok.Text = "Boční řezivo optimalizace";
            this.mnuOptimaBok.Click += new System.EventHandler(this.mnuOptimaBok_Click);
            // 
            // mnuDynamo
            // 
            this.mnuDynamo.Index = 2;
            this.mnuDynamo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDynamoVypocet,
            this.mnuDynamoResult});
            this.mnuDynamo.Text = "Optimalizace třídění suroviny";
            // 
            // mnuDynamoVypocet
            // 
            this.mnuDynamoVypocet.Index = 0;
            this.mnuDynamoVypocet.Text = "Výpočet optimálního třídění suroviny";
            this.mnuDynamoVypocet.Click += new System.EventHandler(this.mnuDynamoVypocet_Click);
            // 
            // mnuDynamoResult
            // 
            this.mnuDynamoResult.Index = 1;
            this.mnuDynamoResult.Text = "Výsledek výpočtu optimálního třídění suroviny";
            this.mnuDynamoResult.Click += new System.EventHandler(this.mnuDynamoResult_Click);
            // 
            // mnuObjemSuroviny
            // 
            this.mnuObjemSuroviny.Index = 3;
            this.mnuObjemSuroviny.Text = "Objemy pilařských výřezů";
            this.mnuObjemSuroviny.Click += new System.EventHandler(this.mnuObjemSuroviny_Click);
            // 
            // mnuObjemReziva
            // 
            this.mnuObjemReziva.Index = 4;
            this.mnuObjemReziva.Text = "Objemy desek řeziva";
            this.mnuObjemReziva.Click += new System.EventHandler(this.mnuObjemReziva_Click);
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.Separator1,
            this.toolBarExit,
            this.Separator2,
            this.toolBarProjekt,
            this.toolBarSoubor,
            this.toolBarVarianta,
            this.toolBarHelp});
            this.toolBarMain.ButtonSize = new System.Drawing.Size(32, 32);
            this.toolBarMain.Divider = false;
            this.toolBarMain.DropDownArrows = true;
            this.toolBarMain.ImageList = this.imageListToolbar;
            this.toolBarMain.Location = new System.Drawing.Point(0, 0);
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ShowToolTips = true;
            this.toolBarMain.Size = new System.Drawing.Size(754, 42);
            this.toolBarMain.TabIndex = 1;
            this.toolBarMain.Tag = "";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // Separator1
            // 
            this.Separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarExit
            // 
            this.toolBarExit.ImageIndex = 0;
            this.toolBarExit.Tag = "exit";
            this.toolBarExit.ToolTipText = "Konec";
            // 
            // Separator2
            // 
            this.Separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarProjekt
            // 
            this.toolBarProjekt.DropDownMenu = this.contextMenuProjekt;
            this.toolBarProjekt.ImageIndex = 2;
            this.toolBarProjekt.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarProjekt.Tag = "projekt";
            this.toolBarProjekt.ToolTipText = "Projekt";
            // 
            // contextMenuProjekt
            // 
            this.contextMenuProjekt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNProjekt,
            this.mnuOProjekt});
            this.contextMenuProjekt.Popup += new System.EventHandler(this.contextMenuProjekt_Popup);
            // 
            // mnuNProjekt
            // 
            this.mnuNProjekt.Index = 0;
            this.mnuNProjekt.Text = "Nový projekt";
            this.mnuNProjekt.Click += new System.EventHandler(this.mnuNProjekt_Click);
            // 
            // mnuOProjekt
            // 
            this.mnuOProjekt.Index = 1;
            this.mnuOProjekt.Text = "Otevřít projekt";
            this.mnuOProjekt.Click += new System.EventHandler(this.mnuOProjekt_Click);
            // 
            // toolBarSoubor
            // 
            this.toolBarSoubor.DropDownMenu = this.contextMenuSoubor;
            this.toolBarSoubor.ImageIndex = 3;
            this.toolBarSoubor.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarSoubor.Tag = "soubor";
            this.toolBarSoubor.ToolTipText = "Komponenta projektu";
            // 
            // contextMenuSoubor
            // 
            this.contextMenuSoubor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDialogNovySoubor,
            this.mnuDialogOtevritSoubor});
            this.contextMenuSoubor.Popup += new System.EventHandler(this.contextMenuSoubor_Popup);
            // 
            // mnuDialogNovySoubor
            // 
            this.mnuDialogNovySoubor.Index = 0;
            this.mnuDialogNovySoubor.Text = "Nová komponenta";
            this.mnuDialogNovySoubor.Click += new System.EventHandler(this.mnuDialogNovySoubor_Click);
            // 
            // mnuDialogOtevritSoubor
            // 
            this.mnuDialogOtevritSoubor.Index = 1;
            this.mnuDialogOtevritSoubor.Text = "Otevřít komponentu";
            this.mnuDialogOtevritSoubor.Click += new System.EventHandler(this.mnuDialogOtevritSoubor_Click);
            // 
            // toolBarVarianta
            // 
            this.toolBarVarianta.DropDownMenu = this.mnuVypocet;
            this.toolBarVarianta.ImageIndex = 5;
            this.toolBarVarianta.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarVarianta.Tag = "varianta";
            this.toolBarVarianta.ToolTipText = "Pořezová schemata";
            // 
            // mnuVypocet
            // 
            this.mnuVypocet.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuPorezoveVarianty,
            this.mnuOptimalizaceContext,
            this.mnuDynamo2});
            this.mnuVypocet.Popup += new System.EventHandler(this.mnuVypocet_Popup);
            // 
            // mnuPorezoveVarianty
            // 
            this.mnuPorezoveVarianty.Index = 0;
            this.mnuPorezoveVarianty.Text = "Pořezová schemata";
            this.mnuPorezoveVarianty.Click += new System.EventHandler(this.mnuPorezoveVarianty_Click);
            // 
            // mnuOptimalizaceContext
            // 
            this.mnuOptimalizaceContext.Index = 1;
            this.mnuOptimalizaceContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOptimVypocet,
            this.mnusep1,
            this.mnuResRez,
            this.mnuResRawMat,
            this.mnuSep2,
            this.mnuOptimBok});
            this.mnuOptimalizaceContext.Text = "Optimalizace výroby řeziva";
            // 
            // mnuOptimVypocet
            // 
            this.mnuOptimVypocet.Index = 0;
            this.mnuOptimVypocet.Text = "Optimalizační výpočet";
            this.mnuOptimVypocet.Click += new System.EventHandler(this.mnuOptimVypocet_Click);
            // 
            // mnusep1
            // 
            this.mnusep1.Index = 1;
            this.mnusep1.Text = "-";
            // 
            // mnuResRez
            // 
            this.mnuResRez.Index = 2;
            this.mnuResRez.Text = "Výsledky optimalizace dle řeziva";
            this.mnuResRez.Click += new System.EventHandler(this.mnuResRez_Click);
            // 
            // mnuResRawMat
            // 
            this.mnuResRawMat.Index = 3;
            this.mnuResRawMat.Text = "Výsledky optimalizace dle suroviny";
            this.mnuResRawMat.Click += new System.EventHandler(this.mnuResRawMat_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Index = 4;
            this.mnuSep2.Text = "-";
            // 
            // mnuOptimBok
            // 
            this.mnuOptimBok.Index = 5;
            this.mnuOptimBok.Text = "Boční řezivo optimalizace";
            this.mnuOptimBok.Click += new System.EventHandler(this.mnuOptimBok_Click);
            // 
            // mnuDynamo2
            // 
            this.mnuDynamo2.Index = 2;
            this.mnuDynamo2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDynamoVypocet2,
            this.mnuDynamoVysledek});
            this.mnuDynamo2.Text = "Optimalizace třídění suroviny";
            // 
            // mnuDynamoVypocet2
            // 
            this.mnuDynamoVypocet2.Index = 0;
            this.mnuDynamoVypocet2.Text = "Výpočet optimálního třídění suroviny";
            this.mnuDynamoVypocet2.Click += new System.EventHandler(this.mnuDynamoVypocet2_Click);
            // 
            // mnuDynamoVysledek
            // 
            this.mnuDynamoVysledek.Index = 1;
            this.mnuDynamoVysledek.Text = "Výsledek výpočtu optimálního třídění suroviny";
            this.mnuDynamoVysledek.Click += new System.EventHandler(this.mnuDynamoVysledek_Click);
            // 
            // toolBarHelp
            // 
            this.toolBarHelp.ImageIndex = 7;
            this.toolBarHelp.Tag = "help";
            this.toolBarHelp.ToolTipText = "Nápověda";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "pilařská surovina|(*.srv)";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(754, 421);
            this.ContextMenu = this.contextMenuProjekt;
            this.Controls.Add(this.toolBarMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "frmMain";
            this.Text = "Optimalizace pořezu jehličnaté suroviny";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Starts the message loop with the main window; the licence check happens in its Load
			// handler.
			Application.Run(new frmMain());
		}
		private void RezivoT()
		{
		}

		private void mnuZavrit_Click(object sender, System.EventArgs e)
		{
			this.Close(); // ukonceni aplikace zavrenim hlavniho okna (pod Mono Application.Exit nedobehne po dotazu v Dispose)
		}

		/// <summary>
		/// Dispatches on the button's Tag string. "projekt" rebuilds the project window only when
		/// the project has a name and its window was closed. "soubor" reuses the open-component
		/// handler. "varianta" runs only while mnuVypocty is enabled, meaning a project window has
		/// been shown. "help" opens the help file.
		/// </summary>
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			frmVarianta fv;
			VeltaLia.druh_porezu porez;

			string helpfile;
			switch (e.Button.Tag.ToString())
			{
				case "exit":
				{
					// ukonceni aplikace
					this.Close();
					break;
				}
				case "projekt":
				{
					// menu projekt
					if (this.dataprojektu.Nazev.Length>0 & this.formaprojektu.IsDisposed)
					{
						this.VytvorOknoProjektu();
						Activate();
					}
					break;
				}
				case "soubor":
				{
					// menu soubor
					this.mnuDialogOtevritSoubor_Click(sender,e);
					break;
				}
				case "varianta":
				{
					// porezova schemata
					if (mnuVypocty.Enabled)
					{
						fv=new frmVarianta();
						fv.Owner=this;
						fv.ShowDialog();
						// frmVarianta must leave a druh_porezu in its Tag after closing, because
						// the unboxing cast needs one.
						porez=(VeltaLia.druh_porezu) fv.Tag;
						fv.Dispose();
						this.PorezovaSchema(porez,false);
					}

					break;
				}

				case "help":
				{
					// napoveda
					helpfile=Application.StartupPath + @"\";
					// The help file is looked up beside the executable and opened with
					// Help.ShowHelp.
					helpfile += "Pila2006.chm";

					Help.ShowHelp(this,helpfile);

					break;
				}
				
			}		
		}

		/// <summary>
		/// The toolbar button for cut schemas stays hidden until VytvorOknoProjektu shows it.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			this.toolBarMain.Buttons[5].Visible=false;
			// kontrola licence produktu
				if (!this.SecurityTest())
					this.BeginInvoke(new MethodInvoker(Application.Exit)); // az po spusteni smycky zprav, behem Load by okno zaniklo pred zobrazenim

			// inicializace vysledku simplexu
			this.Simplex=new VeltaLia.vysledek_simplex();
			// Simplex starts with empty lists, so the result menus report that no result exists
			// before any optimisation has been run.
			this.Simplex.drevina=new ArrayList();
			this.Simplex.rezivo=new ArrayList();
		}

		/// <summary>
		/// The Tag of the selected list item, not its Text, chooses the editor, which opens with an
		/// empty file name. On OK the dialog must have a selected item, because SelectedItems[0] is
		/// read.
		/// </summary>
		private void mnuDialogNovySoubor_Click(object sender, System.EventArgs e)
		{
			frmTypSouboru fts=new frmTypSouboru();
			fts.Text = "Typ nové komponenty projektu";
			if (fts.ShowDialog(this) == DialogResult.OK) 
			{
				string typsouboru=fts.listViewTypSouboru.SelectedItems[0].Text;
				typsouboru=(string) fts.listViewTypSouboru.SelectedItems[0].Tag;
				fts.Dispose();
				switch(typsouboru)
				{
					case "surovina":
					{
						// vybrano surovina
						this.Surovina("",false);
						break;
					}
					case "rezivo":
					{
						this.Rezivo("",false);
						break;
					}
					case "technologie":
					{
						// vybrano technologie
						this.Technologie("",false);
						break;
					}
					case "rezivoT":
					{
						// vybrano rezivoT
						this.RezivoT("",false);
						break;
					}
					case "cenik":
					{
						// vybrano cenik
						this.Cenik("",false);
						break;
					}
					case "nadmerky":
					{
						// vybrano nadmerky
						this.Nadmerky("",false);
						break;
					}
					case "sirky":
					{
						// vybrano sirky
						this.SirkyBoku("",false);
						break;
					}
				}
			}		
				
		}

		

		/// <summary>
		/// Computes and shows one prism cut schema for the project's current variant. A
		/// completeness failure shows the missing data and stops. Pricing is always attempted, but
		/// its error is shown only when ocenit is true. A variant without centre boards is reported
		/// as not feasible, and no window is opened for it.
		/// </summary>
		private void PorezovaSchema_prizma(bool ocenit)
		{
			VeltaLia.Prizma2005 pr=new VeltaLia.Prizma2005(this.dataprojektu); 

			// vypocet ceny pozadovane varianty a dat do cenova vytez
			string vstup;
			if (!pr.KomplexnostDatOK(out vstup))
			{
				vstup="Pro úspěšný výpočet varianty pořezu prizmy chybí v projektu následující údaje:\n\n" +vstup;
                MessageBox.Show(Form.ActiveForm, vstup, "Prizma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// These checks look at the list counts, not at the booNadmerky and booSirkyB flags
				// used by DataKompletni. A No answer stops before any calculation.
				if (this.dataprojektu.Nadmerky.mira.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm, "V projektu chybí údaje o nadměrcích! Mám přesto pokračovat ve výpočtu ?", "Nadměrky", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				if (this.dataprojektu.SirkyBok.sirka.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm,"V projektu chybí údaje o přípustných šířkách boku! Mám přesto pokračovat ve výpočtu ?", 
						"Šířky bočního řeziva", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}
				VeltaLia.vystup_prizma vstupprizma=pr.Vypocet();
				if (vstupprizma.pocet_desek_stred <= 0)
                    MessageBox.Show(Form.ActiveForm, "Za daných podmínek nerealizovatelná pořezová varianta!", "Prizma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					vstup="";
					VeltaLia.cenova_vytez cenovavytez=new VeltaLia.cenova_vytez();
					if (!VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstupprizma,out cenovavytez,out vstup))
					{
						if (ocenit)
							MessageBox.Show(vstup);
					}

					// The schema window is a non-modal MDI child and receives its own copy of the
					// Nadmerky data.
					frmCutSchemaPrizma fps=new frmCutSchemaPrizma();
					fps.VystupPrizma=vstupprizma;
					fps.Nadmerky=VeltaLia.PVBasic.KopieNadmerku(this.dataprojektu.Nadmerky);
					fps.MdiParent=this;
					fps.Show();
				}

			}

		}

		/// <summary>
		/// Same steps as PorezovaSchema_prizma, using the double-prism calculator Prizma22005 and
		/// its own result window. Only the schema menus reach this cut type, because the
		/// optimisation builds no columns for it.
		/// </summary>
		private void PorezovaSchema_dvojita_prizma(bool ocenit)
		{
			VeltaLia.Prizma22005 pr=new VeltaLia.Prizma22005(this.dataprojektu); 

			// vypocet ceny pozadovane varianty a dat do cenova vytez
			string vstup;
			if (!pr.KomplexnostDatOK(out vstup))
			{
				vstup="Pro úspěšný výpočet varianty pořezu dvojité prizmy chybí v projektu následující údaje:\n\n" +vstup;
                MessageBox.Show(Form.ActiveForm, vstup, "Dvojitá prizma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if (this.dataprojektu.Nadmerky.mira.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm, "V projektu chybí údaje o nadměrcích! Mám přesto pokračovat ve výpočtu ?", "Nadměrky", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				if (this.dataprojektu.SirkyBok.sirka.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm,"V projektu chybí údaje o přípustných šířkách boku! Mám přesto pokračovat ve výpočtu ?", 
						"Šířky bočního řeziva", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				VeltaLia.vystup_prizma2 vstupprizma=pr.Vypocet();
				if (vstupprizma.pocet_desek_stred <= 0)
                    MessageBox.Show(Form.ActiveForm, "Za daných podmínek nerealizovatelná pořezová varianta!", "Dvojitá prizma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					vstup="";
					VeltaLia.cenova_vytez cenovavytez=new VeltaLia.cenova_vytez();
					if (!VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstupprizma,out cenovavytez,out vstup))
					{
						if (ocenit)
							MessageBox.Show(vstup);
					}

					frmCutSchemaPrizma2 fps=new frmCutSchemaPrizma2();
					fps.VystupPrizma2=vstupprizma;
					fps.Nadmerky=VeltaLia.PVBasic.KopieNadmerku(this.dataprojektu.Nadmerky);
					fps.MdiParent=this;
					fps.Show();
				}

			}

		}

		/// <summary>
		/// Same steps as PorezovaSchema_prizma, using the na_ostro calculator and its window.
		/// </summary>
		private void PorezovaSchema_ostro(bool ocenit)
		{
			VeltaLia.Ostrota2005 o=new VeltaLia.Ostrota2005(this.dataprojektu);

			// vypocet ceny pozadovane varianty a dat do cenova vytez
			string vstup;
			if (!o.KomplexnostDatOK(out vstup))
			{
				vstup="Pro úspěšný výpočet varianty pořezu na ostro chybí v projektu následující údaje:\n\n" +vstup;
                MessageBox.Show(Form.ActiveForm, vstup, "Na ostro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if (this.dataprojektu.Nadmerky.mira.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm, "V projektu chybí údaje o nadměrcích! Mám přesto pokračovat ve výpočtu ?", "Nadměrky", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				if (this.dataprojektu.SirkyBok.sirka.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm,"V projektu chybí údaje o přípustných šířkách boku! Mám přesto pokračovat ve výpočtu ?", 
						"Šířky bočního řeziva", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				VeltaLia.vystup_ostro vstupostro=o.Vypocet();
				if (vstupostro.pocet_desek_stred <= 0)
                    MessageBox.Show(Form.ActiveForm, "Za daných podmínek nerealizovatelná pořezová varianta!", "Na ostro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					vstup="";
					VeltaLia.cenova_vytez cenovavytez=new VeltaLia.cenova_vytez();
					if (!VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstupostro,out cenovavytez,out vstup))
					{
						if (ocenit)
							MessageBox.Show(vstup);
					}

					frmCutSchemaOstro fps=new frmCutSchemaOstro();
					fps.VystupOstro=vstupostro;
					fps.Nadmerky=VeltaLia.PVBasic.KopieNadmerku(this.dataprojektu.Nadmerky);
					fps.MdiParent=this;
					fps.Show();
				}

			}

		}

		/// <summary>
		/// Same steps as PorezovaSchema_prizma, using the trimmed na_ostro calculator and its
		/// window.
		/// </summary>
		private void PorezovaSchema_ostro_s_omitanim(bool ocenit)
		{
			VeltaLia.OstrotaOmitana2005 o=new VeltaLia.OstrotaOmitana2005(this.dataprojektu); 
			
			// vypocet ceny pozadovane varianty a dat do cenova vytez
			string vstup;
			if (!o.KomplexnostDatOK(out vstup))
			{
				vstup="Pro úspěšný výpočet varianty pořezu na ostro s omítáním chybí v projektu následující údaje:\n\n" +vstup;
                MessageBox.Show(Form.ActiveForm, vstup, "Na ostro s omítáním", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if (this.dataprojektu.Nadmerky.mira.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm, "V projektu chybí údaje o nadměrcích! Mám přesto pokračovat ve výpočtu ?", "Nadměrky", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				if (this.dataprojektu.SirkyBok.sirka.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm,"V projektu chybí údaje o přípustných šířkách boku! Mám přesto pokračovat ve výpočtu ?", 
						"Šířky bočního řeziva", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				VeltaLia.vystup_ostro_omitane vstupostroomitane=o.Vypocet();
				if (vstupostroomitane.pocet_desek_stred <= 0)
                    MessageBox.Show(Form.ActiveForm, "Za daných podmínek nerealizovatelná pořezová varianta!", "Na ostro s omítáním", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					vstup="";
					VeltaLia.cenova_vytez cenovavytez=new VeltaLia.cenova_vytez();
					if (!VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstupostroomitane,out cenovavytez,out vstup))
					{
						if (ocenit)
							MessageBox.Show(vstup);
					}

					frmCutSchemaOstroOmitane fps=new frmCutSchemaOstroOmitane();
					fps.VystupOstroOmitane=vstupostroomitane;
					fps.Nadmerky=VeltaLia.PVBasic.KopieNadmerku(this.dataprojektu.Nadmerky);
					fps.MdiParent=this;
					fps.Show();
				}

			}

		}

		/// <summary>
		/// Same steps as PorezovaSchema_prizma, using LateHranolky2005 and its window. Like
		/// dvojita_prizma, this cut type has no optimisation columns.
		/// </summary>
		private void PorezovaSchema_hranolky(bool ocenit)
		{
			VeltaLia.LateHranolky2005 o=new VeltaLia.LateHranolky2005(this.dataprojektu); 

			// vypocet ceny pozadovane varianty a dat do cenova vytez
			string vstup;
			if (!o.KomplexnostDatOK(out vstup))
			{
				vstup="Pro úspěšný výpočet varianty pořezu hranolků respektive latí chybí v projektu následující údaje:\n\n" +vstup;
                MessageBox.Show(Form.ActiveForm, vstup, "Hranolky, latě", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if (this.dataprojektu.Nadmerky.mira.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm, "V projektu chybí údaje o nadměrcích! Mám přesto pokračovat ve výpočtu ?", "Nadměrky", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				if (this.dataprojektu.SirkyBok.sirka.Count<=0)
				{
					DialogResult odpoved = MessageBox.Show(Form.ActiveForm,"V projektu chybí údaje o přípustných šířkách boku! Mám přesto pokračovat ve výpočtu ?", 
						"Šířky bočního řeziva", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (odpoved == DialogResult.No) return;
				}

				VeltaLia.vystup_late_hranolky vstupostro=o.Vypocet();
				if (vstupostro.pocet_desek_stred <= 0)
                    MessageBox.Show(Form.ActiveForm, "Za daných podmínek nerealizovatelná pořezová varianta!", "Latě, hramolky", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					vstup="";
					VeltaLia.cenova_vytez cenovavytez=new VeltaLia.cenova_vytez();
					if (!VeltaLia.PVBasic.OcenitVariantu(this.dataprojektu.Cenik,vstupostro,out cenovavytez,out vstup))
					{
						if (ocenit)
							MessageBox.Show(vstup);
					}

					frmCutSchemaHranolky fps=new frmCutSchemaHranolky();
					fps.VystupLateHranolky=vstupostro;
					fps.Nadmerky=VeltaLia.PVBasic.KopieNadmerku(this.dataprojektu.Nadmerky);
					fps.MdiParent=this;
					fps.Show();
				}

			}

		}

		/// <summary>
		/// Routes the cut type chosen in frmVarianta to its schema method. Values not listed here
		/// do nothing.
		/// </summary>
		private void PorezovaSchema(VeltaLia.druh_porezu akce, bool ocenit)
		{
			switch (akce)
			{
				case VeltaLia.druh_porezu.prizma:
				{
					this.PorezovaSchema_prizma(ocenit);
					break;
				}
				case VeltaLia.druh_porezu.dvojita_prizma:
				{
					this.PorezovaSchema_dvojita_prizma(ocenit);
					break;
				}
				case VeltaLia.druh_porezu.na_ostro:
				{
					this.PorezovaSchema_ostro(ocenit);
					break;
				}
				case VeltaLia.druh_porezu.ostro_s_omitanim:
				{
					this.PorezovaSchema_ostro_s_omitanim(ocenit);
					break;
				}
				case VeltaLia.druh_porezu.hranolky:
				{
					this.PorezovaSchema_hranolky(ocenit);
					break;
				}
			}
		}

		private void mnuDialogOtevritSoubor_Click(object sender, System.EventArgs e)
		{
			string vstupniSoubor="";

			// uzivatel zada typ komponenty
			frmTypSouboru fts=new frmTypSouboru();
			fts.Text = "Typ komponenty projektu";
			if (fts.ShowDialog(this) == DialogResult.OK) 
			{
				// vyhledat vstupni soubor v adresari mojedata
				openFileDialog1.InitialDirectory = DataPath();				
				// The displayed Text only goes into the dialog title; the Tag read just below
				// chooses the branch and the file filter. Each branch passes the chosen path, with
				// backslashes doubled, to the matching editor.
				string typsouboru=fts.listViewTypSouboru.SelectedItems[0].Text;
				openFileDialog1.Title = "Vyhledávání souborů typu " + typsouboru;
				openFileDialog1.FileName= "";
				typsouboru=(string) fts.listViewTypSouboru.SelectedItems[0].Tag;
				fts.Dispose();
				switch(typsouboru)
				{
					case "surovina":
					{
						// vybrano surovina
						openFileDialog1.Filter="pilařská surovina (*.srv)|*.srv|pilařská surovina v XML formátu(*.xml)|*.xml";  
						openFileDialog1.AddExtension=true;
						openFileDialog1.Multiselect=false;
						if (openFileDialog1.ShowDialog()==DialogResult.OK)
						{
							vstupniSoubor=this.openFileDialog1.FileName.Replace("\\","\\\\");
							this.Surovina(vstupniSoubor,false);
						}
						break;
					}
					case "rezivo":
					{
						// vybrano rezivo
						openFileDialog1.Filter="řezivo optimalizace (*.rez)|*.rez|řezivo optimalizace v XML formátu(*.xml)|*.xml";  
						openFileDialog1.AddExtension=true;
						openFileDialog1.Multiselect=false;
						if (openFileDialog1.ShowDialog()==DialogResult.OK)
						{
							vstupniSoubor=this.openFileDialog1.FileName.Replace("\\","\\\\");
							this.Rezivo(vstupniSoubor,false);
						}
						break;
					}
					case "technologie":
					{
						// vybrano technologie
						openFileDialog1.Filter="technologie pořezu (*.tch)|*.tch";  
						openFileDialog1.AddExtension=true;
						openFileDialog1.Multiselect=false;
						if (openFileDialog1.ShowDialog()==DialogResult.OK)
						{
							vstupniSoubor=this.openFileDialog1.FileName.Replace("\\","\\\\");
							this.Technologie(vstupniSoubor,false);
						}
						break;
					}
					case "rezivoT":
					{
						// vybrano rezivoT
						openFileDialog1.Filter="řezivo optimalizace třídění výřezů (*.rzt)|*.rzt";  
						openFileDialog1.AddExtension=true;
						openFileDialog1.Multiselect=false;
						if (openFileDialog1.ShowDialog()==DialogResult.OK)
						{
							vstupniSoubor=this.openFileDialog1.FileName.Replace("\\","\\\\");
							this.RezivoT(vstupniSoubor,false);
						}
						break;
					}
					case "cenik":
					{
						// vybrano cenik reziva
						openFileDialog1.Filter="ceník řeziva (*.cen)|*.cen";  
						openFileDialog1.AddExtension=true;
						openFileDialog1.Multiselect=false;
						if (openFileDialog1.ShowDialog()==DialogResult.OK)
						{
							vstupniSoubor=this.openFileDialog1.FileName.Replace("\\","\\\\");
							this.Cenik(vstupniSoubor,false);
						}
						break;
					}
					case "nadmerky":
					{
						// vybrano nadmerky
						openFileDialog1.Filter="nadměrky (*.ndm)|*.ndm";  
						openFileDialog1.AddExtension=true;
						openFileDialog1.Multiselect=false;
						if (openFileDialog1.ShowDialog()==DialogResult.OK)
						{
							vstupniSoubor=this.openFileDialog1.FileName.Replace("\\","\\\\");
							this.Nadmerky(vstupniSoubor,false);
						}
						break;
					}
					case "sirky":
					{
						// vybrano sirky
						openFileDialog1.Filter="šířky bočního řeziva (*.srb)|*.srb";
						openFileDialog1.AddExtension=true;
						openFileDialog1.Multiselect=false;
						if (openFileDialog1.ShowDialog()==DialogResult.OK)
						{
							vstupniSoubor=this.openFileDialog1.FileName.Replace("\\","\\\\");
							this.SirkyBoku(vstupniSoubor,false);
						}
						break;
					}
				}
			}
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void mnuNoveNadmerky_Click(object sender, System.EventArgs e)
		{
			// vybrano nadmerky
			this.Nadmerky("",false);
		}

		/// <summary>
		/// Unlike the Add* imports, the open-component menu handlers set the start folder to
		/// DataPath and clear FileName each time before passing the chosen path to the editor.
		/// </summary>
		private void mnuNadmerky_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="nadměrky (*.ndm)|*.ndm";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.Nadmerky(vstupniSoubor,false);
			}
		}

		private void contextMenuProjekt_Popup(object sender, System.EventArgs e)
		{
			
		}

		private void mnuNProjekt_Click(object sender, System.EventArgs e)
		{
			this.NovyProjekt();
			Activate();			
		}

		/// <summary>
		/// The New Project entries in the main menu and the toolbar menu both go through
		/// NovyProjekt; Activate then brings the main window forward after the dialogs.
		/// </summary>
		private void mnuNovyProjekt_Click(object sender, System.EventArgs e)
		{
			this.NovyProjekt();
			Activate();
		}

		private void mnuUlozitProjekt_Click(object sender, System.EventArgs e)
		{
			this.ZapisProjekt();	
			Activate();
		}

		private void mnuOProjekt_Click(object sender, System.EventArgs e)
		{
			this.OtevritProjekt();
			Activate();
		}
		/// <summary>
		/// Only the type tag is passed on; the project window's PriraditKomponentu does the actual
		/// assignment.
		/// </summary>
		private void mnuPriraditPolozku_Click(object sender, System.EventArgs e)
		{
			frmTypSouboru fts=new frmTypSouboru();
			fts.Text = "Typ komponenty přidávané k projektu";
			if (fts.ShowDialog(this) == DialogResult.OK) 
			{
				string typ=(string) fts.listViewTypSouboru.SelectedItems[0].Tag;
				fts.Dispose();
				if (this.formaprojektu != null) this.formaprojektu.PriraditKomponentu(typ);
			}		
		}

		private void mnuUlozitProjektJako_Click(object sender, System.EventArgs e)
		{
			this.ZapisProjektJako();
			Activate();
		}

		private void contextMenuSoubor_Popup(object sender, System.EventArgs e)
		{
			
		}

		private void mnuSirkyBoku_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();				
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="šířky bočního řeziva (*.srb)|*.srb";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.SirkyBoku(vstupniSoubor,false);
			}
		}

		private void mnuNoveSirkyBoku_Click(object sender, System.EventArgs e)
		{
			this.SirkyBoku("",false);		
		}

		private void mnuOtevritProjekt_Click(object sender, System.EventArgs e)
		{
			this.OtevritProjekt();
			Activate();
		}
		/// <summary>
		/// Same dialog as the toolbar's "varianta" case, but without the mnuVypocty check.
		/// </summary>
		private void Varianty_Click(object sender, System.EventArgs e)
		{
			frmVarianta fv=new frmVarianta();
			fv.Owner=this;
			fv.ShowDialog();
			VeltaLia.druh_porezu porez=(VeltaLia.druh_porezu) fv.Tag;
			fv.Dispose();
			this.PorezovaSchema(porez,false);
		}
		private void mnuNovaTechnologie_Click(object sender, System.EventArgs e)
		{
			this.Technologie("",false);
		}
		private void mnuNovaSurovina_Click(object sender, System.EventArgs e)
		{
			this.Surovina("",false);
		}
		private void mnuSurovina_Click(object sender, System.EventArgs e)
		{
		}
		private void mnuNovy_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mnuTechnologie_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();				
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="technologie (*.tch)|*.tch";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.Technologie(vstupniSoubor,false);
			}		
		}

		/// <summary>
		/// mnuOrigSort and mnuUserSort both open .srv files; the first goes to the band editor and
		/// the second to the detail editor.
		/// </summary>
		private void mnuOrigSort_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();				
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="surovina (*.srv)|*.srv";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.Surovina(vstupniSoubor,false);
			}		
		}

		private void mnuUserSort_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();				
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="surovina (*.srv)|*.srv";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.SurovinaDetail(vstupniSoubor,false);
			}		
		}

		private void mnuRezivo_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();				
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="řezivo optimalizace (*.rez)|*.rez";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.Rezivo(vstupniSoubor,false);
			}		
		}
		private void mnuNovaRezivo_Click(object sender, System.EventArgs e)
		{
			this.Rezivo("",false);
		}

		private void mnuNovaCenikReziva_Click(object sender, System.EventArgs e)
		{
			this.Cenik("",false);
		}

		private void mnuCenikReziva_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();				
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="ceník řeziva (*.cen)|*.cen";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.Cenik(vstupniSoubor,false);
			}						
		}

		private void mnuNovaRezivoT_Click(object sender, System.EventArgs e)
		{
			this.RezivoT("",false);
		}

		private void mnuRezivoT_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = DataPath();				
			openFileDialog1.FileName= "";
			openFileDialog1.Filter="řezivo optimalizace třídění výřezů (*.rzt)|*.rzt";  
			openFileDialog1.AddExtension=true;
			openFileDialog1.Multiselect=false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				string vstupniSoubor=openFileDialog1.FileName.Replace("\\","\\\\");
				this.RezivoT(vstupniSoubor,false);
			}						
		}

		private void mnuVarianta_Click(object sender, System.EventArgs e)
		{
			// pouze pokud byl otevren nejaky projekt
			if (mnuVypocty.Enabled)
			{
				frmVarianta fv=new frmVarianta();
				fv.Owner=this;
				fv.ShowDialog();
				VeltaLia.druh_porezu porez=(VeltaLia.druh_porezu) fv.Tag;
				fv.Dispose();
				this.PorezovaSchema(porez,false);
			}
		}

		/// <summary>
		/// The main-menu entry and the toolbar menu entry both start the same optimisation
		/// sequence.
		/// </summary>
		private void mnuOptimal_Click(object sender, System.EventArgs e)
		{
			this.OptimalizacePorezu();
		}

		private void mnuVypocetOptimalizace_Click(object sender, System.EventArgs e)
		{
			this.OptimalizacePorezu();
		}

		private void mnuOptimalniRezivo_Click(object sender, System.EventArgs e)
		{
			this.VysledekOptimalizaceRezivo();
		}

		private void mnuOptimalniSurovina_Click(object sender, System.EventArgs e)
		{
			this.VysledekOptimalizaceDrevina();
		}

		private void mnuOptimVypocet_Click(object sender, System.EventArgs e)
		{
			this.OptimalizacePorezu();
		}

		private void mnuResRez_Click(object sender, System.EventArgs e)
		{
			this.VysledekOptimalizaceRezivo();
		}

		private void mnuResRawMat_Click(object sender, System.EventArgs e)
		{
			this.VysledekOptimalizaceDrevina();
		}

		private void mnuPorezoveVarianty_Click(object sender, System.EventArgs e)
		{
			frmVarianta fv=new frmVarianta();
			fv.Owner=this;
			fv.ShowDialog();
			VeltaLia.druh_porezu porez=(VeltaLia.druh_porezu) fv.Tag;
			fv.Dispose();
			this.PorezovaSchema(porez,false);
		}

		private void mnuOptimalizace_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The main-menu and toolbar entries both open the sorting dialog; the result entries below
		/// show the stored DynSort again.
		/// </summary>
		private void mnuDynamoVypocet_Click(object sender, System.EventArgs e)
		{
			this.StartVypoctuDynamickehoTrideniVyrezu();
		}

		private void mnuDynamoResult_Click(object sender, System.EventArgs e)
		{
			this.VysledekDynamickehoTrideniVyrezu();
		}

		private void mnuVypocet_Popup(object sender, System.EventArgs e)
		{
		}

		private void mnuDynamoVypocet2_Click(object sender, System.EventArgs e)
		{
			this.StartVypoctuDynamickehoTrideniVyrezu();
		}

		private void mnuDynamoVysledek_Click(object sender, System.EventArgs e)
		{
			this.VysledekDynamickehoTrideniVyrezu();
		}

		/// <summary>
		/// Both side-lumber entries work on the stored result and never recompute the optimisation.
		/// </summary>
		private void mnuOptimBok_Click(object sender, System.EventArgs e)
		{
			this.BocniRezivoOptimalizace();
		}

		private void mnuOptimaBok_Click(object sender, System.EventArgs e)
		{
			this.BocniRezivoOptimalizace();
		}

		/// <summary>
		/// Shows each character typed while the main form receives key presses in a message box.
		/// </summary>
		private void frmMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			MessageBox.Show(e.KeyChar.ToString());
		}

		private void mnuObjemSuroviny_Click(object sender, System.EventArgs e)
		{
			// Opens a non-modal window without an owner. It gets nothing from the project, so it
			// stays open independently of it.
			ObjemyVyrezu formv=new ObjemyVyrezu();
			formv.Owner=null;
			formv.Show();
		}

		private void mnuObjemReziva_Click(object sender, System.EventArgs e)
		{
			ObjemyReziva formv=new ObjemyReziva();
			formv.Owner=null;
			formv.Show();
		}
		}
}

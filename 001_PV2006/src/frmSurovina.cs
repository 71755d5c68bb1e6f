/*
 * Edits a raw-material table of diameter ranges ("od čepu" to "do čepu", in cm) with a quantity in
 * plm for each, and stores it in the owning project or a .srv file. Load fills surov from the
 * owner's project when the file name is "#", from a .srv or .xml file by name, or starts empty.
 * The list box mirrors surov.surovinaorig index for index, plus one trailing "?" placeholder row
 * that stands for a new entry. Zapsat appends or replaces a row, Vymazat removes the last real
 * row, and OK rebuilds surovinadetail and hands the result to the project and/or a file.
 * NazevSouboru must be set and Owner must be a frmMain before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VeltaLia;

namespace PV2004
{
	
	/// <summary>
	/// frmSurovina je pro vstup surovinových údajů o kulatině - jen jedné komponenty.
	/// Komponenta se vytvoří a zapisuje do souboru.
	/// </summary>

	public class frmSurovina : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picSur;
		private System.Windows.Forms.Label lblSurovina;
		private System.Windows.Forms.ListBox lstbxSeznam;
		private System.Windows.Forms.Label lblNadpis;
		private System.Windows.Forms.Label lblOdCepu;
		private System.Windows.Forms.TextBox txtOdCepu;
		private System.Windows.Forms.Label lblDoCepu;
		private System.Windows.Forms.TextBox txtDoCepu;
		private System.Windows.Forms.Label lblMnoystvi;
		private System.Windows.Forms.TextBox txtMnozstvi;
		private System.Windows.Forms.Button btnZapsat;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;
		/// <summary>
		/// "#" selects the owner's project data, a name containing ".srv" or ".xml" selects that
		/// file, and an empty string starts with an empty table.
		/// </summary>
		private string nazevsouboru;
		private frmMain f;
		/// <summary>
		/// Working data; surovinaorig[i] matches list row i, and the last list row (the
		/// placeholder) has no entry.
		/// </summary>
		surovina surov;
		private System.Windows.Forms.Button btnVymazat;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label lblC;
		private System.Windows.Forms.Label lblCelkemSurovina;
		private System.Windows.Forms.HelpProvider helpProvider1;
		/// <summary>
		/// Copied from the owner in Load; when true it disables OK and Vymazat at load.
		/// </summary>
		bool DEMOVERZE=false;
		private System.Windows.Forms.Button btnKalkulacka;
		/// <summary>
		/// Lets code outside this form put a quantity into the quantity box.
		/// </summary>
		public void GetMnozstvi(string s)
		{
			txtMnozstvi.Text = s;
		}
		public string NazevSouboru
		{
			get
			{
				return nazevsouboru;
			}
			set
			{
				nazevsouboru = value;
			}
		}

		private System.ComponentModel.Container components = null;

		public frmSurovina()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSurovina));
			this.picSur = new System.Windows.Forms.PictureBox();
			this.lblSurovina = new System.Windows.Forms.Label();
			this.lstbxSeznam = new System.Windows.Forms.ListBox();
			this.lblNadpis = new System.Windows.Forms.Label();
			this.lblOdCepu = new System.Windows.Forms.Label();
			this.txtOdCepu = new System.Windows.Forms.TextBox();
			this.lblDoCepu = new System.Windows.Forms.Label();
			this.txtDoCepu = new System.Windows.Forms.TextBox();
			this.lblMnoystvi = new System.Windows.Forms.Label();
			this.txtMnozstvi = new System.Windows.Forms.TextBox();
			this.btnZapsat = new System.Windows.Forms.Button();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.lblC = new System.Windows.Forms.Label();
			this.lblCelkemSurovina = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.btnKalkulacka = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// picSur
			// 
			this.picSur.Image = ((System.Drawing.Image)(resources.GetObject("picSur.Image")));
			this.picSur.Location = new System.Drawing.Point(16, 16);
			this.picSur.Name = "picSur";
			this.picSur.Size = new System.Drawing.Size(32, 32);
			this.picSur.TabIndex = 0;
			this.picSur.TabStop = false;
			// 
			// lblSurovina
			// 
			this.lblSurovina.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblSurovina.Location = new System.Drawing.Point(80, 24);
			this.lblSurovina.Name = "lblSurovina";
			this.lblSurovina.Size = new System.Drawing.Size(216, 24);
			this.lblSurovina.TabIndex = 1;
			this.lblSurovina.Text = "Surovina v původním třídění";
			this.lblSurovina.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstbxSeznam
			// 
			this.lstbxSeznam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lstbxSeznam.Items.AddRange(new object[] {
															 ""});
			this.lstbxSeznam.Location = new System.Drawing.Point(16, 88);
			this.lstbxSeznam.Name = "lstbxSeznam";
			this.lstbxSeznam.Size = new System.Drawing.Size(368, 147);
			this.lstbxSeznam.TabIndex = 3;
			this.lstbxSeznam.Enter += new System.EventHandler(this.lstbxSeznam_Enter);
			this.lstbxSeznam.SelectedIndexChanged += new System.EventHandler(this.lstbxSeznam_SelectedIndexChanged);
			// 
			// lblNadpis
			// 
			this.lblNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadpis.Location = new System.Drawing.Point(56, 64);
			this.lblNadpis.Name = "lblNadpis";
			this.lblNadpis.Size = new System.Drawing.Size(280, 16);
			this.lblNadpis.TabIndex = 2;
			this.lblNadpis.Text = "od čepu                   do čepu                     množství";
			this.lblNadpis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOdCepu
			// 
			this.lblOdCepu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOdCepu.Location = new System.Drawing.Point(16, 272);
			this.lblOdCepu.Name = "lblOdCepu";
			this.lblOdCepu.Size = new System.Drawing.Size(80, 24);
			this.lblOdCepu.TabIndex = 4;
			this.lblOdCepu.Text = "od čepu (cm) :";
			this.lblOdCepu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtOdCepu
			// 
			this.txtOdCepu.Location = new System.Drawing.Point(112, 272);
			this.txtOdCepu.MaxLength = 3;
			this.txtOdCepu.Name = "txtOdCepu";
			this.txtOdCepu.Size = new System.Drawing.Size(40, 20);
			this.txtOdCepu.TabIndex = 5;
			this.txtOdCepu.Text = "";
			this.txtOdCepu.Enter += new System.EventHandler(this.txtOdCepu_Enter);
			// 
			// lblDoCepu
			// 
			this.lblDoCepu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblDoCepu.Location = new System.Drawing.Point(168, 272);
			this.lblDoCepu.Name = "lblDoCepu";
			this.lblDoCepu.Size = new System.Drawing.Size(80, 24);
			this.lblDoCepu.TabIndex = 6;
			this.lblDoCepu.Text = "do čepu (cm) :";
			this.lblDoCepu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDoCepu
			// 
			this.txtDoCepu.Location = new System.Drawing.Point(256, 272);
			this.txtDoCepu.MaxLength = 3;
			this.txtDoCepu.Name = "txtDoCepu";
			this.txtDoCepu.Size = new System.Drawing.Size(40, 20);
			this.txtDoCepu.TabIndex = 7;
			this.txtDoCepu.Text = "";
			this.txtDoCepu.Enter += new System.EventHandler(this.txtDoCepu_Enter);
			// 
			// lblMnoystvi
			// 
			this.lblMnoystvi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMnoystvi.Location = new System.Drawing.Point(16, 304);
			this.lblMnoystvi.Name = "lblMnoystvi";
			this.lblMnoystvi.Size = new System.Drawing.Size(96, 24);
			this.lblMnoystvi.TabIndex = 8;
			this.lblMnoystvi.Text = "množství (plm) :";
			this.lblMnoystvi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMnozstvi
			// 
			this.txtMnozstvi.Location = new System.Drawing.Point(112, 304);
			this.txtMnozstvi.MaxLength = 12;
			this.txtMnozstvi.Name = "txtMnozstvi";
			this.txtMnozstvi.Size = new System.Drawing.Size(104, 20);
			this.txtMnozstvi.TabIndex = 9;
			this.txtMnozstvi.Text = "";
			this.txtMnozstvi.Enter += new System.EventHandler(this.txtMnozstvi_Enter);
			// 
			// btnZapsat
			// 
			this.btnZapsat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnZapsat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnZapsat.Location = new System.Drawing.Point(16, 344);
			this.btnZapsat.Name = "btnZapsat";
			this.btnZapsat.Size = new System.Drawing.Size(88, 24);
			this.btnZapsat.TabIndex = 10;
			this.btnZapsat.Text = "Zapsat";
			this.btnZapsat.Click += new System.EventHandler(this.btnZapsat_Click);
			// 
			// btnVymazat
			// 
			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnVymazat.Location = new System.Drawing.Point(112, 344);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(88, 24);
			this.btnVymazat.TabIndex = 11;
			this.btnVymazat.Text = "Vymazat";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnOK.Location = new System.Drawing.Point(256, 344);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(48, 24);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnStorno.Location = new System.Drawing.Point(312, 344);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(72, 24);
			this.btnStorno.TabIndex = 13;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// lblC
			// 
			this.lblC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblC.Location = new System.Drawing.Point(16, 248);
			this.lblC.Name = "lblC";
			this.lblC.Size = new System.Drawing.Size(160, 16);
			this.lblC.TabIndex = 14;
			this.lblC.Text = "Množství suroviny celkem :";
			// 
			// lblCelkemSurovina
			// 
			this.lblCelkemSurovina.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblCelkemSurovina.Location = new System.Drawing.Point(192, 248);
			this.lblCelkemSurovina.Name = "lblCelkemSurovina";
			this.lblCelkemSurovina.Size = new System.Drawing.Size(160, 16);
			this.lblCelkemSurovina.TabIndex = 15;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Uzivatel\\My Documents\\Visual Studio Projects\\PV2004" +
				"\\Pila2006.chm";
			// 
			// btnKalkulacka
			// 
			this.btnKalkulacka.BackColor = System.Drawing.Color.GhostWhite;
			this.btnKalkulacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnKalkulacka.Location = new System.Drawing.Point(256, 304);
			this.btnKalkulacka.Name = "btnKalkulacka";
			this.btnKalkulacka.Size = new System.Drawing.Size(88, 24);
			this.btnKalkulacka.TabIndex = 16;
			this.btnKalkulacka.Text = "Objemy výřezů";
			this.btnKalkulacka.Click += new System.EventHandler(this.btnKalkulacka_Click);
			// 
			// frmSurovina
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(402, 376);
			this.Controls.Add(this.btnKalkulacka);
			this.Controls.Add(this.lblCelkemSurovina);
			this.Controls.Add(this.lblC);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.btnZapsat);
			this.Controls.Add(this.txtMnozstvi);
			this.Controls.Add(this.txtDoCepu);
			this.Controls.Add(this.txtOdCepu);
			this.Controls.Add(this.lblMnoystvi);
			this.Controls.Add(this.lblDoCepu);
			this.Controls.Add(this.lblOdCepu);
			this.Controls.Add(this.lblNadpis);
			this.Controls.Add(this.lstbxSeznam);
			this.Controls.Add(this.lblSurovina);
			this.Controls.Add(this.picSur);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpKeyword(this, "");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSurovina";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Surovina";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmSurovina_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSurovina_Load(object sender, System.EventArgs e)
		{
			// The cast throws if the form was shown without a frmMain owner.
			f=(frmMain)(Owner);
			DEMOVERZE=f.DEMOVERZE;

			//lokace souboru s pomocí
			string path;
			path=Application.StartupPath+"\\";
			path+="Pila2006.chm";
			helpProvider1.HelpNamespace =path;
			helpProvider1.SetHelpKeyword(this, "html\\surovina.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			lstbxSeznam.Items.Clear();
			surovina_orig surorig;
			double mincep;
			string s=null;
			// Only for the caption: doubled backslashes are collapsed and "#" is replaced by the
			// word "projektu".
			string nazev=nazevsouboru.Replace(@"\\",@"\");
			this.Text="Surovina  "+nazev.Replace("#","projektu");

			if (nazevsouboru.Length>0)
			{
				int n;
				if (String.Compare(nazevsouboru,"#")==0)
				{
					//převzít data o surovině z ostrého projektu
					surov=PVBasic.KopieSuroviny(f.dataprojektu.Surovina);
					n=surov.surovinaorig.Count;
					for (int p=0;p<n;p++)
					{
						surorig=(surovina_orig)surov.surovinaorig[p];
						s=sFormat(surorig.mincep,surorig.maxcep,surorig.plm);
						lstbxSeznam.Items.Add(s);
					}
					lstbxSeznam.Items.Add("\t?\t\t?\t\t?");								
				}
				else
				{
					//převzít data o surovině ze souboru
					if (nazevsouboru.IndexOf(".srv")>0)
					{
						if (PVBasic.CtiSouborSurovinyOK(nazevsouboru,out surov,out s))
						{
							n=surov.surovinaorig.Count;
							for (int p=0;p<n;p++)
							{
								surorig=(surovina_orig)surov.surovinaorig[p];
								s=sFormat(surorig.mincep,surorig.maxcep,surorig.plm);
								lstbxSeznam.Items.Add(s);
							}
							lstbxSeznam.Items.Add("\t?\t\t?\t\t?");
						}
						else
						{
							// On a failed read, s holds the reader's message; the form then
							// continues with empty lists.
							MessageBox.Show(s);
							surov=new surovina();
							surov.surovinaorig=new ArrayList();
							surov.surovinadetail=new ArrayList();
							lstbxSeznam.Items.Add("\t?\t\t?\t\t?");
						}
					}
					else
					{
						if (nazevsouboru.IndexOf(".xml")>0)
						{
							if (PVBasic.CtiXMLSouborSurovinyOK(nazevsouboru,out surov,out s))
							{
								n=surov.surovinaorig.Count;
								for (int p=0;p<n;p++)
								{
									surorig=(surovina_orig)surov.surovinaorig[p];
									s=sFormat(surorig.mincep,surorig.maxcep,surorig.plm);
									lstbxSeznam.Items.Add(s);
								}
								lstbxSeznam.Items.Add("\t?\t\t?\t\t?");
							}
							else
							{
								MessageBox.Show(s);
								surov=new surovina();
								surov.surovinaorig=new ArrayList();
								surov.surovinadetail=new ArrayList();
								lstbxSeznam.Items.Add("\t?\t\t?\t\t?");
							}
						}
					}
				}
			}
			else
			{
				surov=new surovina();
				surov.surovinaorig=new ArrayList();
				surov.surovinadetail=new ArrayList();
				lstbxSeznam.Items.Add("\t?\t\t?\t\t?");
			}

			if (surov.surovinaorig.Count==0)
			{
				btnVymazat.Enabled=false;
				txtOdCepu.Focus();
			}

			// Selecting the placeholder raises SelectedIndexChanged, which fills the text boxes;
			// the lines below then set them again.
			lstbxSeznam.SelectedIndex=lstbxSeznam.Items.Count-1;
			btnVymazat.Enabled=false;
			if (lstbxSeznam.Items.Count<=1)
			{ 
				txtOdCepu.Enabled=true;
				txtDoCepu.Enabled=true;
				txtOdCepu.Text="";
				txtOdCepu.Focus();
			}
			else
			{
				// The next range starts one above the last maxcep and is locked, so ranges stay
				// contiguous: a last row of 20–29 gives "od" 30.
				surorig=(surovina_orig)surov.surovinaorig[surov.surovinaorig.Count-1];
				mincep=surorig.maxcep+1;
				txtOdCepu.Text=mincep.ToString();
				txtOdCepu.Enabled=false;
				txtDoCepu.Enabled=true;
				txtDoCepu.Focus();
			}
			lblCelkemSurovina.Text=CelkemSurovina(surov);
			if (DEMOVERZE)
			{
				btnOK.Enabled=false;
				btnVymazat.Enabled=false;
			}
		}

		/// <summary>
		/// Sums plm over all rows and returns "" when the total is zero or less; rows of 12.5 and
		/// 3.25 give "15.750  plm".
		/// </summary>
		private string CelkemSurovina(surovina S)
		{
			//vrátí množství v  celé surovině v řetězci
			surovina_orig surorig;
			double plm=0;
			for (int p=0;p<S.surovinaorig.Count;p++)
			{
				surorig=(surovina_orig)S.surovinaorig[p];
				plm+=surorig.plm;
			}
			if (plm<=0) return "";
			string celk=String.Format("{0:0.000}  plm",plm);
			return celk;
		}
		
		/// <summary>
		/// Row text is tab-separated in the same layout as the "\t?\t\t?\t\t?" placeholder.
		/// </summary>
		private string sFormat(double minCep,double maxCep,double plm)
		{
			/// <summary>
			/// Pomocná funkce pro výstup dat do ListBoxu.
			/// </summary>
			string s=String.Format("\t{0}\t\t{1}\t\t{2:0.000}",minCep,maxCep,plm);
			return s;
		}

		/// <summary>
		/// Checks "od", then "do", then their order, then the quantity. The first failure shows a
		/// message, focuses that box and returns false, leaving the remaining outs at -1. Both
		/// diameters must be positive integers with do ≥ od (od 30, do 25 fails), while zero
		/// quantity is accepted. Parsing follows the current culture, so the decimal separator is
		/// culture dependent.
		/// </summary>
		private bool VstupniDataOK(out double minCep,out double maxCep,out double plm)
		{
			/// <summary>
			/// Kontrola vstupních dat do TextBoxů
			/// </summary>
			minCep=-1;
			maxCep=-1;
			plm=-1;
			if (txtOdCepu.Text.Trim().Length==0)
			{ 
				MessageBox.Show("Chybí údaj 'od čepu'","Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtOdCepu.Focus();
				return false;
			}
			int intPom=0;
			try
			{
				intPom=int.Parse(txtOdCepu.Text);
				minCep=intPom;
			}
			catch
			{
				MessageBox.Show("Chybný formát celočíselného údaje 'od čepu'","Chybný rozměr",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtOdCepu.Focus();
				return false;
			}
			if (minCep<=0)
			{
				MessageBox.Show("Údaj 'od čepu' musí být kladné celé číslo","Chybný rozměr",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtOdCepu.Focus();
				return false;
			}
			if (txtDoCepu.Text.Trim().Length==0)
			{ 
				MessageBox.Show("Chybí údaj 'do čepu'","Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtDoCepu.Focus();
				return false;
			}
			try
			{
				intPom=int.Parse(txtDoCepu.Text);
				maxCep=intPom;
			}
			catch
			{
				MessageBox.Show("Chybný formát celočíselného údaje 'do čepu'","Chybný rozměr",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtDoCepu.Focus();
				return false;
			}
			if (maxCep<=0)
			{
				MessageBox.Show("Údaj 'do čepu' musí být kladné celé číslo","Chybný rozměr",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtDoCepu.Focus();
				return false;
			}
			if (maxCep<minCep)
			{
				MessageBox.Show("Údaj 'do čepu' nesmí být menší než údaj 'od čepu'","Chybné poměry údajů",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtDoCepu.Focus();
				return false;
			}
			if (txtMnozstvi.Text.Trim().Length==0)
			{
				MessageBox.Show("Chybí údaj 'množství'","Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtMnozstvi.Focus();
				return false;
			}
			try
			{
				plm=Double.Parse(txtMnozstvi.Text);
			}
			catch
			{
				MessageBox.Show("Chybný formát údaje 'množství'","Chybný rozměr",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtMnozstvi.Focus();
				return false;
			}
			if (plm<0)
			{
				MessageBox.Show("Údaj 'množství' musí být nezáporné reálné číslo","Chybný rozměr",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtMnozstvi.Focus();
				return false;
			}
			return true;
		}
		private void btnZapsat_Click(object sender, System.EventArgs e)
		{
			double minCep,maxCep,plm;
			surovina_orig sg;
			sg=new surovina_orig();
			if (VstupniDataOK(out minCep,out maxCep,out plm))
			{
				// With the placeholder selected, the values become a new last row and a fresh
				// placeholder is added. Otherwise they replace the selected row in both lists at
				// the same index.
				if (lstbxSeznam.SelectedIndex==lstbxSeznam.Items.Count-1 )
				{
					sg.mincep=minCep;
					sg.maxcep=maxCep;
					sg.plm=plm;
					surov.surovinaorig.Add(sg);
					lstbxSeznam.Items[lstbxSeznam.Items.Count-1]=sFormat(minCep,maxCep,plm);
					// The next range starts at max+1: saving 30–39 presets "od" to 40.
					maxCep+=1;
					txtOdCepu.Text=maxCep.ToString();
					txtDoCepu.Text="";
					txtMnozstvi.Text="";
					txtOdCepu.Enabled=false;
					txtDoCepu.Enabled=true;
					txtDoCepu.Focus();
					lstbxSeznam.Items.Add("\t?\t\t?\t\t?");
					// The new selection raises SelectedIndexChanged, which derives the same "od"
					// from the row just added.
					lstbxSeznam.SelectedIndex=lstbxSeznam.Items.Count-1;
				}
				else
				{
					sg.mincep=minCep;
					sg.maxcep=maxCep;
					sg.plm=plm;
					surov.surovinaorig[lstbxSeznam.SelectedIndex]=sg;
					lstbxSeznam.Items[lstbxSeznam.SelectedIndex]=sFormat(minCep,maxCep,plm);
				}
				lblCelkemSurovina.Text=CelkemSurovina(surov);
			}
		}

		private void lstbxSeznam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is -1 while the list is cleared or has no selection.
			if (lstbxSeznam.SelectedIndex<0) return;
			double maxCep;
			surovina_orig sg;
			// On the placeholder, "od" is locked to the previous row's maxcep + 1 when a previous
			// row exists, and left free when the table is empty.
			if (lstbxSeznam.SelectedIndex==lstbxSeznam.Items.Count-1)
			{
				if (lstbxSeznam.SelectedIndex>0)
				{
					sg=(surovina_orig)surov.surovinaorig[lstbxSeznam.SelectedIndex-1];
					maxCep=sg.maxcep+1;
					txtOdCepu.Text=maxCep.ToString();
					txtOdCepu.Enabled=false;
					txtDoCepu.Text="";
					txtDoCepu.Enabled=true;
					txtDoCepu.Focus();
					txtMnozstvi.Text="";
					btnVymazat.Enabled=false;
				}
				else
				{
					txtOdCepu.Text="";
					txtOdCepu.Enabled=true;
					txtOdCepu.Focus();
					txtDoCepu.Text="";
					txtDoCepu.Enabled=true;
					txtMnozstvi.Text="";
					btnVymazat.Enabled=false;
				}
			}
			else
			{
				// For a real row only the quantity stays editable. The box is cleared rather than
				// showing the stored plm, so Zapsat needs a new value.
				sg=(surovina_orig)surov.surovinaorig[lstbxSeznam.SelectedIndex];
				txtOdCepu.Text=sg.mincep.ToString();
				txtOdCepu.Enabled=false;
				txtDoCepu.Text=sg.maxcep.ToString();
				txtDoCepu.Enabled=false;
				txtMnozstvi.Text="";
				txtMnozstvi.Focus();
				// Delete is offered only for the last real row (index Count-2), so removal never
				// breaks the chain of od/do values.
				if (lstbxSeznam.SelectedIndex==lstbxSeznam.Items.Count-2)
					btnVymazat.Enabled=true;
				else
					btnVymazat.Enabled=false;
			}
		}
		
		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			// Removing the same index from both lists keeps them aligned.
			surov.surovinaorig.RemoveAt(lstbxSeznam.SelectedIndex);
			int n=lstbxSeznam.SelectedIndex;
			lstbxSeznam.Items.RemoveAt(n);
			// After deleting, the new last real row is selected if one remains, otherwise the
			// placeholder. With A, B, C plus the placeholder, deleting C selects B, and
			// SelectedIndexChanged re-enables Vymazat.
			if (n<lstbxSeznam.Items.Count-1)
			{
				lstbxSeznam.SelectedIndex=n;
			}
			else
			{
				if (lstbxSeznam.Items.Count>1)
					lstbxSeznam.SelectedIndex=lstbxSeznam.Items.Count-2;
				if (lstbxSeznam.Items.Count<=1)
					lstbxSeznam.SelectedIndex=lstbxSeznam.Items.Count-1;
			}
			lblCelkemSurovina.Text=CelkemSurovina(surov);
		}

		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//jsou naplněny obě položky surovina a surovinadetail - v jednom zavolání
			System.Windows.Forms.DialogResult vysl;
			vysl=MessageBox.Show("Pokud máte nastaveno vlastní třídění suroviny, bude přepsáno právě ukládanými hodnotami! Mám pokračovat ?",
				"Standardní třídění suroviny",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			// Answering No returns before anything is changed or saved.
			if (vysl==System.Windows.Forms.DialogResult.No) return;
			if (surov.surovinadetail!=null)
				surov.surovinadetail.Clear();
			// surovinadetail is rebuilt from the edited surovinaorig each time OK is confirmed.
			surov.surovinadetail=PVBasic.Aproximace(surov.surovinaorig);
			saveFileDialog1.Filter="surovina (*.srv)|*.srv";
			saveFileDialog1.AddExtension=true;
			string s,path;
			path=Application.StartupPath+"\\";
			path+="data\\";
			saveFileDialog1.InitialDirectory=path+nazevsouboru;
			// The suggested name is the part after the last backslash with "#" removed, so it is
			// empty for project data.
			saveFileDialog1.FileName=nazevsouboru.Substring(nazevsouboru.LastIndexOf("\\")+1).Replace("#","");
			saveFileDialog1.Title="Soubor typu surovina";
			// Project data is written and marked changed before any save prompt, so the project
			// update stands even if saving is declined or fails.
			if (String.Compare(nazevsouboru,"#")==0)
			{
				//ostrý projekt - převzít data
				frmMain f=(frmMain)(Owner);
				f.dataprojektu.Surovina=PVBasic.KopieSuroviny(surov);
				f.dataprojektu.booSurovina=true;
				f.projectchanged=true;
			}
			//zápis do souboru na disk je dobrovolný
			bool booZapisSouboru=true;
			if (String.Compare(nazevsouboru,"#")==0)
			{
				vysl=MessageBox.Show(this,"Chcete uložit komponentu projektu s údaji o surovině také samostatně na disk ?",
					"Zápis komponenty na disk",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (vysl==System.Windows.Forms.DialogResult.No)  booZapisSouboru=false;
			}
			if (booZapisSouboru)
			{
				if (saveFileDialog1.ShowDialog()==DialogResult.OK)
				{
					s="";
					string nazsou=saveFileDialog1.FileName;
					if (!PVBasic.ZapisSouborSurovinyOK(nazsou,surov,out s))
					{
						MessageBox.Show("Systém hlásí chybu při zápisu nového souboru suroviny:\n\n "+s,
							"Zápis souboru suroviny",
							MessageBoxButtons.OK,MessageBoxIcon.Stop);
						// For file-based data, a failed write or a cancelled dialog returns
						// without calling Close. For project data the form closes anyway.
						if (String.Compare(nazevsouboru,"#")!=0) return;
					}
					else
					{
						MessageBox.Show("Soubor "+nazsou+" se surovinou byl úspěšně vytvořen",
							"Zápis souboru suroviny",
							MessageBoxButtons.OK,MessageBoxIcon.Information);
						// After a successful write, the form's file name follows the saved path.
						NazevSouboru=nazsou;
					}
				}
				else if (String.Compare(nazevsouboru,"#")!=0) return;
			}
			Close();
		}

		/// <summary>
		/// Opens ObjemyVyrezu modally and, when "od" is filled, passes that value through ZapisCep.
		/// </summary>
		private void btnKalkulacka_Click(object sender, System.EventArgs e)
		{
			//Nástroj pro výpočet objemů jednoduchých výřezů ze středních poloměrů
			ObjemyVyrezu f=new ObjemyVyrezu();
			f.Owner= this;
			f.TopMost=true;
			if (txtOdCepu.Text.Trim().Length>0)
				f.ZapisCep(txtOdCepu.Text.Trim());
			f.ShowDialog();
		}

		private void txtMnozstvi_Enter(object sender, System.EventArgs e)
		{
			// The calculator button is enabled when the quantity box gains focus and disabled when
			// the od, do or list controls gain focus.
			btnKalkulacka.Enabled=true;
		}

		private void txtOdCepu_Enter(object sender, System.EventArgs e)
		{
			btnKalkulacka.Enabled=false;
		}

		private void txtDoCepu_Enter(object sender, System.EventArgs e)
		{
			btnKalkulacka.Enabled=false;
		}

		private void lstbxSeznam_Enter(object sender, System.EventArgs e)
		{
			btnKalkulacka.Enabled=false;
		}
	}
}

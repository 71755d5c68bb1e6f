/*
 * Collects and checks the settings for one optimisation run: task name, length, pricing flag,
 * optimisation type, and optional minimum and maximum totals for two cutting methods. The
 * calculation button calls DataOK. It parses the text boxes into private fields and tests the
 * totals against the per-size limits in the owner's project data. Only if every check passes does
 * it set NavratovaHodnota to "OK" and close. The caller must show this form with a frmMain as
 * Owner and should read the other properties only when NavratovaHodnota is "OK".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VeltaLia;

namespace PV2004
{
	/// <summary>
	/// Summary description for frmOptimaSimplex.
	/// </summary>
	public class frmOptimaSimplex : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblNadpis;
		private System.Windows.Forms.Label lblNazev;
		private System.Windows.Forms.TextBox txtNazev;
		private System.Windows.Forms.Label lblDelka;
		private System.Windows.Forms.TextBox txtDelka;
		private System.Windows.Forms.Label lblOcenit;
		private System.Windows.Forms.CheckBox checkOcenit;
		private System.Windows.Forms.Label lblTypOptimalizace;
		private System.Windows.Forms.GroupBox groupBoxTypOptimalizace;
		private System.Windows.Forms.RadioButton radioMinimalizaceSuroviny;
		private System.Windows.Forms.RadioButton radioMaximalizaceStredu;
		private System.Windows.Forms.RadioButton radioMaximalizaceCelkem;
		private System.Windows.Forms.Label lblMinimumPrizma;
		private System.Windows.Forms.TextBox txtMinPrizma;
		private System.Windows.Forms.Label lblMaximumPrizma;
		private System.Windows.Forms.TextBox txtMaxPrizma;
		private System.Windows.Forms.Label lbMinimumOstro;
		private System.Windows.Forms.TextBox txtMinOstro;
		private System.Windows.Forms.Label lblMaximumOstro;
		private System.Windows.Forms.TextBox txtMaxOstro;
		private System.Windows.Forms.Button btnVypocet;
		private System.Windows.Forms.Button btnStorno;
		/// <summary>
		/// Backing fields that DataOK fills one by one; after a failed check they can hold a mix of
		/// new and old values.
		/// </summary>
		private string nazevulohy;
		private double delka;
		private bool ocenit;
		private typ_simplexu typoptimalizace;
		/// <summary>
		/// The four limits below hold -1.0 when the box was left blank, meaning no total limit; a
		/// given value is always positive.
		/// </summary>
		private double minimumprizma;
		private double maximumprizma;
		private double minimumostro;
		private double maximumostro;
		private System.Windows.Forms.RadioButton radioMaximalizaceCeny;
        private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// Stays "cancel" unless DataOK succeeds, so closing by Storno or the title bar reports
        /// cancel.
        /// </summary>
        private string navratovahodnota = "cancel";
		/// <summary>
		/// Read by the caller after the dialog closes to decide whether the other properties are
		/// valid.
		/// </summary>
		public string NavratovaHodnota
		{
			get
			{
				return navratovahodnota;
			}
		}
		/// <summary>
		/// Can be an empty string if the user chose to continue without a name.
		/// </summary>
		public string NazevUlohy
		{
			get
			{
				return nazevulohy;
			}
		}
		public double Delka
		{
			get
			{
				return delka;
			}
		}
		public bool Ocenit
		{
			get
			{
				return ocenit;
			}
		}
		public typ_simplexu TypOptimalizace
		{
			get
			{
				return typoptimalizace;
			}
		}
		/// <summary>
		/// -1.0 means the total was not given; tests below use &gt; 0.0 or &gt;= 0.0 to skip it.
		/// </summary>
		public double MinimumPrizma
		{
			get
			{
				return minimumprizma;
			}
		}
		public double MaximumPrizma
		{
			get
			{
				return maximumprizma;
			}
		}
		public double MinimumOstro
		{
			get
			{
				return minimumostro;
			}
		}
		public double MaximumOstro
		{
			get
			{
				return maximumostro;
			}
		}

		/// <summary>
		/// Checks run in a fixed order, and the first failure shows a message, focuses the
		/// offending box and returns false. Single fields come first, then each min/max pair, then
		/// the options, and last the consistency of the totals with the per-size rows of the
		/// owner's project data.
		/// </summary>
		private bool DataOK()
		{
			nazevulohy = this.txtNazev.Text.Trim();
			// A missing name is only a warning; answering Yes lets validation continue.
			if(nazevulohy.Length == 0)
			{
				DialogResult res = MessageBox.Show("Chybí název úlohy, vhodný pro pozdější jednodušší identifikaci výsledků, mám přesto pokračovat?",
					"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if(res == DialogResult.No)
				{
					txtNazev.Focus();
					return false;
				}
			}
			string parm = txtDelka.Text.Trim();
			if(parm.Length > 0)
			{
				try
				{
					// Double.Parse uses the current culture; any exception it throws lands in the
					// bare catch and is shown as the same message.
					delka = Double.Parse(parm);
				}
				catch
				{
					MessageBox.Show("Délka musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtDelka.Focus();
					return false;
				}
				// Zero and negative lengths are refused after a successful parse.
				if(delka <= 0.0)
				{
					MessageBox.Show("Délka musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtDelka.Focus();
					return false;
				}
			}
			else
			{
				// Unlike the four totals, the length is mandatory.
				MessageBox.Show("Údaj o délce musí být uveden! Uveďte nejčetnější nebo průměrnou délku výřezů, údaj je využíván při výpočtu výtěží.",
					"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtDelka.Focus();
				return false;
			}
			//prizma
			parm = this.txtMinPrizma.Text.Trim();
			// Blank means unbounded and is stored as -1.0; a given value must parse and be above
			// zero.
			if(parm.Length > 0)
			{
				try
				{
					minimumprizma = Double.Parse(parm);
				}
				catch
				{
					MessageBox.Show("Minimální požadované množství středového řeziva celkem pro pořez prizmováním, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMinPrizma.Focus();
					return false;
				}
				if(minimumprizma <= 0.0)
				{
					MessageBox.Show("Minimální požadované množství středového řeziva celkem pro pořez prizmováním, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMinPrizma.Focus();
					return false;
				}
			}
			else
				minimumprizma = -1.0;
			parm = this.txtMaxPrizma.Text.Trim();
			if(parm.Length > 0)
			{
				try
				{
					maximumprizma = Double.Parse(parm);
				}
				catch
				{
					MessageBox.Show("Maximální požadované množství středového řeziva celkem pro pořez prizmováním, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMaxPrizma.Focus();
					return false;
				}
				if(maximumprizma <= 0.0)
				{
					MessageBox.Show("Maximální požadované množství středového řeziva celkem pro pořez prizmováním, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMaxPrizma.Focus();
					return false;
				}
			}
			else 
				maximumprizma = -1.0;
			// Compared only when both totals are given, e.g. min 10 and max 8 is refused, min 8
			// and max 10 passes.
			if(minimumprizma >= 0.0 && maximumprizma >= 0.0)
			{
				if(minimumprizma > maximumprizma)
				{
					MessageBox.Show("Minimální požadované množství středového řeziva celkem pro pořez prizmováním, nesmí být větší než maximální požadované množství středového řeziva celkem pro pořez prizmováním!",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMinPrizma.Focus();
					return false;
				}
			}
			//na ostro
			parm = this.txtMinOstro.Text.Trim();
			// The na ostro pair follows the same rules as the prizma pair above.
			if(parm.Length > 0)
			{
				try
				{
					minimumostro = Double.Parse(parm);
				}
				catch
				{
					MessageBox.Show("Minimální požadované množství středového řeziva celkem pro pořez na ostro, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMinOstro.Focus();
					return false;
				}
				if(minimumostro <= 0.0)
				{
					MessageBox.Show("Minimální požadované množství středového řeziva celkem pro pořez na ostro, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMinOstro.Focus();
					return false;
				}
			}
			else
				minimumostro = -1.0;
			parm = this.txtMaxOstro.Text.Trim();
			if(parm.Length > 0)
			{
				try
				{
					maximumostro = Double.Parse(parm);
				}
				catch
				{
					MessageBox.Show("Maximální požadované množství středového řeziva celkem pro pořez na ostro, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMaxOstro.Focus();
					return false;
				}
				if(maximumostro <= 0.0)
				{
					MessageBox.Show("Maximální požadované množství středového řeziva celkem pro pořez na ostro, pokud je uvedeno, musí být kladné reálné číslo !",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMaxOstro.Focus();
					return false;
				}
			}
			else 
				maximumostro = -1.0;
			// Same cross-check as for prizma, only when both values are present.
			if(minimumostro >= 0.0 && maximumostro >= 0.0)
			{
				if(minimumostro > maximumostro)
				{
					MessageBox.Show("Minimální požadované množství středového řeziva celkem pro pořez na ostro, nesmí být větší než maximální požadované množství středového řeziva celkem pro pořez na ostro!",
						"Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtMinOstro.Focus();
					return false;
				}
			}
			// The radio buttons share one group box, and the designer checks
			// radioMinimalizaceSuroviny initially; if none were checked, typoptimalizace would
			// keep its previous value.
			ocenit = checkOcenit.Checked;
			if(this.radioMinimalizaceSuroviny.Checked) typoptimalizace = typ_simplexu.minimalizacesuroviny;
			if(this.radioMaximalizaceStredu.Checked) typoptimalizace = typ_simplexu.maximalizacestredu;
			if(this.radioMaximalizaceCelkem.Checked) typoptimalizace = typ_simplexu.maximalizacecelkem;
			if(this.radioMaximalizaceCeny.Checked) typoptimalizace = typ_simplexu.maximalizaceceny;
			//test na predepsane miry stredoveho reziva - prizmovani
			double celkemprizma = 0.0, maximumcelkemprizma = 0.0;
			// Stays true only while every prizma row has a positive maximum; a single row with
			// maximum <= 0 sets it false, and the tests against the sum of maxima are then
			// skipped.
			bool nenidefprizma = true;
			// Precondition: Owner must be a frmMain; a null or other owner makes this line or the
			// next data access throw.
			frmMain vlastnik = (frmMain) this.Owner;
			rezivo_simplex rezivosim;
			// Sums positive row minima into celkemprizma and positive row maxima into
			// maximumcelkemprizma, only for rows cut by druh_porezu.prizma.
			for(int i=0; i<vlastnik.dataprojektu.Rezivo.rezivosimplex.Count; i++)
			{
				rezivosim = (rezivo_simplex) vlastnik.dataprojektu.Rezivo.rezivosimplex[i];
				if(rezivosim.porez == druh_porezu.prizma)
				{
					if(rezivosim.minimum > 0.0) celkemprizma += rezivosim.minimum;
					if(rezivosim.maximum > 0.0)
						maximumcelkemprizma += rezivosim.maximum;
					else
						nenidefprizma = false;
				}
			}
			// Example: rows with minima 3 and 4 give 7, so a total minimum of 5 is refused. Rows
			// with maxima 2 and 2, all bounded, give 4, so a total minimum of 6 cannot be reached
			// and is refused.
			if(minimumprizma > 0.0)
			{
				if(celkemprizma > minimumprizma)
				{
					parm = "Součet minimálních požadovaných množství středového řeziva vyrobeného metodou prizmováním pro jednotlivé rozměry ";
					parm += "řeziva, je větší než požadavek na minimum tohoto řeziva celkem. Zvětšete úměrně požadavek na celkové minimum řeziva nebo tento údaj prostě odstraňte!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMinPrizma.Focus();
					return false;
				}
				if(maximumcelkemprizma < minimumprizma && nenidefprizma)
				{
					parm = "Požadavky na jednotlivé rozměry středového řeziva, vyráběného metodou prizmováním jsou všechny seshora omezeny a součet jednotlivých maximálních množství ";
					parm += "řeziva je menší než požadavek na minimum tohoto řeziva celkem!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMinPrizma.Focus();
					return false;
				}
			}
			// Row minima summing above the total maximum is refused. If all rows are bounded and
			// their maxima exceed the total maximum, e.g. 4 + 4 = 8 against 6, it is also refused
			// and the user is told to drop the total maximum.
			if(maximumprizma > 0.0)
			{
				if(celkemprizma > maximumprizma)
				{
					parm = "Součet minimálních požadovaných množství středového řeziva vyrobeného metodou prizmováním pro jednotlivé rozměry ";
					parm += "řeziva, je větší než požadavek na maximum tohoto řeziva celkem!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMaxPrizma.Focus();
					return false;
				}
				if(maximumcelkemprizma > maximumprizma && nenidefprizma)
				{
					parm = "Požadavky na jednotlivé rozměry středového řeziva, vyráběného metodou prizmováním jsou všechny seshora omezeny a součet jednotlivých maximálních množství ";
					parm += " je větší než uvedený požadavek na maximum tohoto řeziva celkem! V takovém případě údaj o celkovém maximu neuvádějte!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMaxPrizma.Focus();
					return false;
				}
			}
			//test na predepsane miry stredoveho reziva - na ostro
			double celkemizev = 0.0, maximumcelkemizev = 0.0;
			bool nenidefizev = true;
			// Na ostro totals cover both druh_porezu.na_ostro and druh_porezu.ostro_s_omitanim
			// rows, summed together.
			for(int i=0; i<vlastnik.dataprojektu.Rezivo.rezivosimplex.Count; i++)
			{
				rezivosim = (rezivo_simplex) vlastnik.dataprojektu.Rezivo.rezivosimplex[i];
				if(rezivosim.porez == druh_porezu.na_ostro || rezivosim.porez == druh_porezu.ostro_s_omitanim)
				{
					if(rezivosim.minimum > 0.0) celkemizev += rezivosim.minimum;
					if(rezivosim.maximum > 0.0)
						maximumcelkemizev += rezivosim.maximum;
					else
						nenidefizev = false;
				}
			}
			// Same four feasibility tests as for prizma, applied to the na ostro sums and limits.
			if(minimumostro > 0.0)
			{
				if(celkemizev > minimumostro)
				{
					parm = "Součet minimálních požadovaných množství středového řeziva vyrobeného metodou na ostro pro jednotlivé rozměry ";
					parm += "řeziva, je větší než požadavek na minimum tohoto řeziva celkem. Zvětšete úměrně požadavek na celkové minimum řeziva nebo tento údaj prostě odstraňte!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMinOstro.Focus();
					return false;
				}
				if(maximumcelkemizev < minimumostro && nenidefizev)
				{
					parm = "Požadavky na jednotlivé rozměry středového řeziva, vyráběného metodou na ostro jsou všechny seshora omezeny a součet jednotlivých maximálních množství ";
					parm += "řeziva je menší než požadavek na minimum tohoto řeziva celkem!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMinOstro.Focus();
					return false;
				}
			}
			if(maximumostro > 0.0)
			{
				if(celkemizev > maximumostro)
				{
					parm = "Součet minimálních požadovaných množství středového řeziva vyrobeného metodou na ostro pro jednotlivé rozměry ";
					parm += "řeziva, je větší než požadavek na maximum tohoto řeziva celkem!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMaxOstro.Focus();
					return false;
				}
				if(maximumcelkemizev > maximumostro && nenidefizev)
				{
					parm = "Požadavky na jednotlivé rozměry středového řeziva, vyráběného metodou na ostro jsou všechny seshora omezeny a součet jednotlivých maximálních množství ";
					parm += " je větší než uvedený požadavek na maximum tohoto řeziva celkem! V takovém případě údaj o celkovém maximu neuvádějte!";
					MessageBox.Show(parm, "Optimalizace pořezu - kontrola parametrů", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtMaxOstro.Focus();
					return false;
				}
			}
			// Reached only when every check passed; all backing fields now hold the values the
			// caller will read.
			return true;
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; the properties keep their defaults until DataOK runs.
		/// </summary>
		public frmOptimaSimplex()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer component container only on explicit disposal, then lets the
			// base form release the rest.
			if( disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOptimaSimplex));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblNadpis = new System.Windows.Forms.Label();
			this.lblNazev = new System.Windows.Forms.Label();
			this.txtNazev = new System.Windows.Forms.TextBox();
			this.lblDelka = new System.Windows.Forms.Label();
			this.txtDelka = new System.Windows.Forms.TextBox();
			this.lblOcenit = new System.Windows.Forms.Label();
			this.checkOcenit = new System.Windows.Forms.CheckBox();
			this.lblTypOptimalizace = new System.Windows.Forms.Label();
			this.groupBoxTypOptimalizace = new System.Windows.Forms.GroupBox();
			this.radioMaximalizaceCeny = new System.Windows.Forms.RadioButton();
			this.radioMaximalizaceCelkem = new System.Windows.Forms.RadioButton();
			this.radioMaximalizaceStredu = new System.Windows.Forms.RadioButton();
			this.radioMinimalizaceSuroviny = new System.Windows.Forms.RadioButton();
			this.lblMinimumPrizma = new System.Windows.Forms.Label();
			this.txtMinPrizma = new System.Windows.Forms.TextBox();
			this.lblMaximumPrizma = new System.Windows.Forms.Label();
			this.txtMaxPrizma = new System.Windows.Forms.TextBox();
			this.lbMinimumOstro = new System.Windows.Forms.Label();
			this.txtMinOstro = new System.Windows.Forms.TextBox();
			this.lblMaximumOstro = new System.Windows.Forms.Label();
			this.txtMaxOstro = new System.Windows.Forms.TextBox();
			this.btnVypocet = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.groupBoxTypOptimalizace.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// lblNadpis
			// 
			this.lblNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadpis.Location = new System.Drawing.Point(104, 16);
			this.lblNadpis.Name = "lblNadpis";
			this.lblNadpis.Size = new System.Drawing.Size(272, 24);
			this.lblNadpis.TabIndex = 1;
			this.lblNadpis.Text = "Parametry a kriteria  optimalizačního výpočtu";
			this.lblNadpis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNazev
			// 
			this.lblNazev.Location = new System.Drawing.Point(16, 56);
			this.lblNazev.Name = "lblNazev";
			this.lblNazev.Size = new System.Drawing.Size(96, 24);
			this.lblNazev.TabIndex = 2;
			this.lblNazev.Text = "název úlohy :";
			this.lblNazev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtNazev
			// 
			this.txtNazev.Location = new System.Drawing.Point(144, 56);
			this.txtNazev.MaxLength = 60;
			this.txtNazev.Name = "txtNazev";
			this.txtNazev.Size = new System.Drawing.Size(296, 20);
			this.txtNazev.TabIndex = 3;
			this.txtNazev.Text = "";
			// 
			// lblDelka
			// 
			this.lblDelka.Location = new System.Drawing.Point(16, 88);
			this.lblDelka.Name = "lblDelka";
			this.lblDelka.Size = new System.Drawing.Size(120, 24);
			this.lblDelka.TabIndex = 4;
			this.lblDelka.Text = "počítat pro délku (m) :";
			this.lblDelka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDelka
			// 
			this.txtDelka.Location = new System.Drawing.Point(144, 88);
			this.txtDelka.MaxLength = 5;
			this.txtDelka.Name = "txtDelka";
			this.txtDelka.Size = new System.Drawing.Size(56, 20);
			this.txtDelka.TabIndex = 5;
			this.txtDelka.Text = "";
			// 
			// lblOcenit
			// 
			this.lblOcenit.Location = new System.Drawing.Point(232, 88);
			this.lblOcenit.Name = "lblOcenit";
			this.lblOcenit.Size = new System.Drawing.Size(136, 24);
			this.lblOcenit.TabIndex = 6;
			this.lblOcenit.Text = "ocenit výsledek výpočtu :";
			this.lblOcenit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkOcenit
			// 
			this.checkOcenit.Location = new System.Drawing.Point(368, 88);
			this.checkOcenit.Name = "checkOcenit";
			this.checkOcenit.Size = new System.Drawing.Size(16, 24);
			this.checkOcenit.TabIndex = 7;
			// 
			// lblTypOptimalizace
			// 
			this.lblTypOptimalizace.Location = new System.Drawing.Point(16, 136);
			this.lblTypOptimalizace.Name = "lblTypOptimalizace";
			this.lblTypOptimalizace.Size = new System.Drawing.Size(120, 16);
			this.lblTypOptimalizace.TabIndex = 8;
			this.lblTypOptimalizace.Text = "typ optimalizace :";
			// 
			// groupBoxTypOptimalizace
			// 
			this.groupBoxTypOptimalizace.Controls.Add(this.radioMaximalizaceCeny);
			this.groupBoxTypOptimalizace.Controls.Add(this.radioMaximalizaceCelkem);
			this.groupBoxTypOptimalizace.Controls.Add(this.radioMaximalizaceStredu);
			this.groupBoxTypOptimalizace.Controls.Add(this.radioMinimalizaceSuroviny);
			this.groupBoxTypOptimalizace.Location = new System.Drawing.Point(144, 128);
			this.groupBoxTypOptimalizace.Name = "groupBoxTypOptimalizace";
			this.groupBoxTypOptimalizace.Size = new System.Drawing.Size(296, 112);
			this.groupBoxTypOptimalizace.TabIndex = 9;
			this.groupBoxTypOptimalizace.TabStop = false;
			// 
			// radioMaximalizaceCeny
			// 
			this.radioMaximalizaceCeny.Location = new System.Drawing.Point(8, 88);
			this.radioMaximalizaceCeny.Name = "radioMaximalizaceCeny";
			this.radioMaximalizaceCeny.Size = new System.Drawing.Size(232, 16);
			this.radioMaximalizaceCeny.TabIndex = 3;
			this.radioMaximalizaceCeny.Text = "  maximalizace ceny vyrobeného řeziva";
			// 
			// radioMaximalizaceCelkem
			// 
			this.radioMaximalizaceCelkem.Location = new System.Drawing.Point(8, 64);
			this.radioMaximalizaceCelkem.Name = "radioMaximalizaceCelkem";
			this.radioMaximalizaceCelkem.Size = new System.Drawing.Size(216, 16);
			this.radioMaximalizaceCelkem.TabIndex = 2;
			this.radioMaximalizaceCelkem.Text = "  maximalizace výroby řeziva celkem";
			// 
			// radioMaximalizaceStredu
			// 
			this.radioMaximalizaceStredu.Location = new System.Drawing.Point(8, 40);
			this.radioMaximalizaceStredu.Name = "radioMaximalizaceStredu";
			this.radioMaximalizaceStredu.Size = new System.Drawing.Size(224, 16);
			this.radioMaximalizaceStredu.TabIndex = 1;
			this.radioMaximalizaceStredu.Text = " maximalizace výroby středového řeziva";
			// 
			// radioMinimalizaceSuroviny
			// 
			this.radioMinimalizaceSuroviny.Checked = true;
			this.radioMinimalizaceSuroviny.Location = new System.Drawing.Point(8, 16);
			this.radioMinimalizaceSuroviny.Name = "radioMinimalizaceSuroviny";
			this.radioMinimalizaceSuroviny.Size = new System.Drawing.Size(192, 16);
			this.radioMinimalizaceSuroviny.TabIndex = 0;
			this.radioMinimalizaceSuroviny.TabStop = true;
			this.radioMinimalizaceSuroviny.Text = " minimalizace pořezané kulatiny";
			// 
			// lblMinimumPrizma
			// 
			this.lblMinimumPrizma.Location = new System.Drawing.Point(16, 256);
			this.lblMinimumPrizma.Name = "lblMinimumPrizma";
			this.lblMinimumPrizma.Size = new System.Drawing.Size(320, 24);
			this.lblMinimumPrizma.TabIndex = 10;
			this.lblMinimumPrizma.Text = "prizma, požadované minimum středového řeziva celkem (m3) :";
			this.lblMinimumPrizma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMinPrizma
			// 
			this.txtMinPrizma.Location = new System.Drawing.Point(368, 256);
			this.txtMinPrizma.MaxLength = 12;
			this.txtMinPrizma.Name = "txtMinPrizma";
			this.txtMinPrizma.Size = new System.Drawing.Size(72, 20);
			this.txtMinPrizma.TabIndex = 11;
			this.txtMinPrizma.Text = "";
			// 
			// lblMaximumPrizma
			// 
			this.lblMaximumPrizma.Location = new System.Drawing.Point(16, 288);
			this.lblMaximumPrizma.Name = "lblMaximumPrizma";
			this.lblMaximumPrizma.Size = new System.Drawing.Size(328, 24);
			this.lblMaximumPrizma.TabIndex = 12;
			this.lblMaximumPrizma.Text = "prizma, požadované maximum středového řeziva  celkem (m3) :";
			this.lblMaximumPrizma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMaxPrizma
			// 
			this.txtMaxPrizma.Location = new System.Drawing.Point(368, 288);
			this.txtMaxPrizma.MaxLength = 12;
			this.txtMaxPrizma.Name = "txtMaxPrizma";
			this.txtMaxPrizma.Size = new System.Drawing.Size(72, 20);
			this.txtMaxPrizma.TabIndex = 13;
			this.txtMaxPrizma.Text = "";
			// 
			// lbMinimumOstro
			// 
			this.lbMinimumOstro.Location = new System.Drawing.Point(16, 320);
			this.lbMinimumOstro.Name = "lbMinimumOstro";
			this.lbMinimumOstro.Size = new System.Drawing.Size(328, 24);
			this.lbMinimumOstro.TabIndex = 14;
			this.lbMinimumOstro.Text = "na ostro, požadované minimum středového řeziva celkem (m3) :";
			this.lbMinimumOstro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMinOstro
			// 
			this.txtMinOstro.Location = new System.Drawing.Point(368, 320);
			this.txtMinOstro.MaxLength = 12;
			this.txtMinOstro.Name = "txtMinOstro";
			this.txtMinOstro.Size = new System.Drawing.Size(72, 20);
			this.txtMinOstro.TabIndex = 15;
			this.txtMinOstro.Text = "";
			// 
			// lblMaximumOstro
			// 
			this.lblMaximumOstro.Location = new System.Drawing.Point(16, 352);
			this.lblMaximumOstro.Name = "lblMaximumOstro";
			this.lblMaximumOstro.Size = new System.Drawing.Size(336, 24);
			this.lblMaximumOstro.TabIndex = 16;
			this.lblMaximumOstro.Text = "na ostro, požadované maximum středového řeziva celkem (m3) :";
			this.lblMaximumOstro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMaxOstro
			// 
			this.txtMaxOstro.Location = new System.Drawing.Point(368, 352);
			this.txtMaxOstro.MaxLength = 12;
			this.txtMaxOstro.Name = "txtMaxOstro";
			this.txtMaxOstro.Size = new System.Drawing.Size(72, 20);
			this.txtMaxOstro.TabIndex = 17;
			this.txtMaxOstro.Text = "";
			// 
			// btnVypocet
			// 
			this.btnVypocet.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVypocet.Location = new System.Drawing.Point(280, 400);
			this.btnVypocet.Name = "btnVypocet";
			this.btnVypocet.Size = new System.Drawing.Size(72, 24);
			this.btnVypocet.TabIndex = 18;
			this.btnVypocet.Tag = "OK";
			this.btnVypocet.Text = "Výpočet";
			this.btnVypocet.Click += new System.EventHandler(this.btnVypocet_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.Location = new System.Drawing.Point(368, 400);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(72, 24);
			this.btnStorno.TabIndex = 19;
			this.btnStorno.Tag = "cancel";
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\User\\My Documents\\Visual Studio Projects\\PV2004" +
				"\\Pila2006.chm";
			// 
			// frmOptimaSimplex
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(458, 440);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnVypocet);
			this.Controls.Add(this.txtMaxOstro);
			this.Controls.Add(this.txtMinOstro);
			this.Controls.Add(this.txtMaxPrizma);
			this.Controls.Add(this.txtMinPrizma);
			this.Controls.Add(this.txtDelka);
			this.Controls.Add(this.txtNazev);
			this.Controls.Add(this.lblMaximumOstro);
			this.Controls.Add(this.lbMinimumOstro);
			this.Controls.Add(this.lblMaximumPrizma);
			this.Controls.Add(this.lblMinimumPrizma);
			this.Controls.Add(this.groupBoxTypOptimalizace);
			this.Controls.Add(this.lblTypOptimalizace);
			this.Controls.Add(this.checkOcenit);
			this.Controls.Add(this.lblOcenit);
			this.Controls.Add(this.lblDelka);
			this.Controls.Add(this.lblNazev);
			this.Controls.Add(this.lblNadpis);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptimaSimplex";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Optimalizace výroby řeziva";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmOptimaSimplex_Load);
			this.groupBoxTypOptimalizace.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces the designer's fixed help path with Pila2006.chm in the application's startup
		/// folder and points the form's help at one topic page.
		/// </summary>
		private void frmOptimaSimplex_Load(object sender, System.EventArgs e)
		{
			string vsnt = Application.StartupPath + "\\";
            vsnt += "Pila2006.chm";
            helpProvider1.HelpNamespace = vsnt;
            helpProvider1.SetHelpKeyword(this, "html\\strategie.htm");
            helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
		}

		/// <summary>
		/// Closes without touching navratovahodnota, so the caller sees "cancel".
		/// </summary>
		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnVypocet_Click(object sender, System.EventArgs e)
		{
			// On a failed check the form stays open with focus on the field to correct.
			if(DataOK())
			{
				// Set before Close so the caller reading NavratovaHodnota after the dialog returns
				// sees "OK".
				navratovahodnota = "OK";
				this.Close();
			}
		}
	}
}

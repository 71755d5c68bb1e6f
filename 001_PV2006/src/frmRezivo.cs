/*
 * Lets the user build and edit a list of rezivo_simplex records held in rez and save it on OK. On
 * Load the list comes from the owner frmMain's project data when NazevSouboru is "#", from a .rez
 * or .xml file, or starts empty. listBoxRezivo shows one tab-separated row per record, built by
 * sFormat, plus a trailing "?" placeholder row that stands for a new entry, so row i matches
 * rez.rezivosimplex[i]. Selecting a row fills the input fields, btnZapsat validates them through
 * VstupniDataOK and appends or replaces a record, and btnVymazat removes one. NazevSouboru must be
 * set before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VeltaLia;

namespace PV2004
{
	public class frmRezivo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBoxRezivo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblNazev;
		private System.Windows.Forms.Label lblPorez;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioPrizma;
		private System.Windows.Forms.RadioButton radioOstro;
		private System.Windows.Forms.RadioButton radioOstroOmitane;
		private System.Windows.Forms.Label lblDren;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioDrenAno;
		private System.Windows.Forms.RadioButton radioDrenNe;
		private System.Windows.Forms.Label lblTloustka;
		private System.Windows.Forms.TextBox txtTloustka;
		private System.Windows.Forms.Label lblSirka;
		private System.Windows.Forms.TextBox txtSirka;
		private System.Windows.Forms.Label lblMinimum;
		private System.Windows.Forms.TextBox txtMinimum;
        private System.Windows.Forms.Label lblMaximum;
		private System.Windows.Forms.TextBox txtMaximum;
		private System.Windows.Forms.Button btnZapsat;
		private System.Windows.Forms.Button btnVymazat;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;
		private System.Windows.Forms.Label lblPoznamka;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label lblFragmentSirky;
		private System.Windows.Forms.TextBox txtFragment;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBoxNadpis;
		public  System.Windows.Forms.HelpProvider helpProvider1;
		/// <summary>
		/// Working list of records; its rezivosimplex entries line up index for index with the rows
		/// of listBoxRezivo, which has one extra placeholder row at the end.
		/// </summary>
		private VeltaLia.rezivo rez;
		/// <summary>
		/// Source of the data: "#" for the owner's project, a path containing ".rez" or ".xml" for
		/// a file, or empty for a new list; Load calls Replace on it, so it must not be null by
		/// then.
		/// </summary>
		private string nazevsouboru;
		private Button btnKalkulacka;
        public string NazevSouboru
        {
            get { return this.nazevsouboru; }
            set { this.nazevsouboru = value; }
        }

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Owner form, set in Load only in project mode ("#").
        /// </summary>
        private frmMain f;
        public frmRezivo()
        {
            InitializeComponent();
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Target of GetMnozstvi; set only when txtMinimum or txtMaximum gets focus, which is also
        /// the only time btnKalkulacka is enabled, so it is assigned whenever the calculator can be
        /// opened.
        /// </summary>
        private TextBox AktivniTextBox;
        public void GetMnozstvi(string s)
        {
            this.AktivniTextBox.Text = s;
        }

		/// <summary>
		/// Checks the fields in screen order and stops at the first bad one, showing a message and
		/// focusing that box. Outputs left at -1 mean "not given". Thickness and width must parse
		/// as positive integers, so "25.5" is rejected; the interval is checked only for the
		/// ostro-omítané cut and otherwise stays -1. Minimum and maximum are optional non-negative
		/// reals and are compared only when both are present, e.g. minimum 5 with maximum 3 fails
		/// and focuses the maximum box.
		/// </summary>
		private bool VstupniDataOK(out double tloustka, out double sirka, out double fragment, out double minimum, out double maximum)
		{
			int i;
			double b1 = -1;
			double b2 = -1;
			tloustka = -1;
			sirka    = -1; 
			fragment = -1;
			minimum  = -1;
			maximum  = -1;

			if (txtTloustka.Text.Trim().Length == 0)
			{
				MessageBox.Show("Chybí tloušťka řeziva !","Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtTloustka.Focus();
				return false;
			}
			try
			{
				// Parsed as int and widened to double, so only whole millimetres pass.
				i = int.Parse(txtTloustka.Text);
				tloustka = i;
			}
			catch
			{
				MessageBox.Show("Tloušťka řeziva musí být kladný celočíselný údaj !","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtTloustka.Focus();
				return false;
			}

			if (tloustka <= 0)
			{
				MessageBox.Show("Tloušťka řeziva musí být kladný celočíselný údaj !","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtTloustka.Focus();
				return false;
			}

			if (txtSirka.Text.Trim().Length == 0)
			{
				MessageBox.Show("Chybí šířka řeziva !","Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtSirka.Focus();
				return false;
			}

			try
			{
				i = int.Parse(txtSirka.Text);
				sirka = i;
			}
			catch
			{
				MessageBox.Show("Šířka řeziva musí být kladný celočíselný údaj !","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtSirka.Focus();
				return false;
			}

			if (sirka <= 0)
			{
				MessageBox.Show("Šířka řeziva musí být kladný celočíselný údaj !","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtSirka.Focus();
				return false;
			}

			if (radioOstroOmitane.Checked)
			{
				if (txtFragment.Text.Trim().Length == 0)
				{
					MessageBox.Show("Chybí interval změny šířky řeziva !","Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtFragment.Focus();
					return false;
				}

				try
				{
					i = int.Parse(txtFragment.Text);
					fragment = i;
				}
				catch
				{
					MessageBox.Show("Interval změny šířky řeziva musí být kladný celočíselný údaj !","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtFragment.Focus();
					return false;
				}

				if (fragment <= 0)
				{
					MessageBox.Show("Interval změny šířky řeziva musí být kladný celočíselný údaj !","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtFragment.Focus();
					return false;
				}
			}

			if (txtMinimum.Text.Trim().Length > 0)
			{
				try
				{
					b1 = double.Parse(txtMinimum.Text);
				}
				catch
				{
					MessageBox.Show("Chybný formát údaje 'minimální množství'","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtMinimum.Focus();
					return false;
				}
				if (b1 < 0)
				{
					MessageBox.Show("Údaj 'minimální množství' musí být nezáporné reálné číslo","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtMinimum.Focus();
					return false;
				}
				minimum = b1;
			}

			if (txtMaximum.Text.Trim().Length > 0)
			{
				try
				{
					b2 = double.Parse(txtMaximum.Text);
				}
				catch
				{
					MessageBox.Show("Chybný formát údaje 'maximální množství'","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtMaximum.Focus();
					return false;
				}
				if (b2 < 0)
				{
					MessageBox.Show("Údaj 'maximální množství' musí být nezáporné reálné číslo","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtMaximum.Focus();
					return false;
				}
				maximum = b2;
			}
			
			// -1 marks an empty box, so the order check runs only when both values were typed.
			if ((minimum >= 0) & (maximum >= 0))
			{
				if (minimum > maximum)
				{
					MessageBox.Show("Minimální požadované množství středového řeziva nemůže být větší než požadované maximální množství středového řeziva !","Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtMaximum.Focus();
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Builds one tab-separated list row. Example: thickness 25, width 100, na_ostro, interval
		/// -1, dren true, minimum -1, maximum -1 gives "25\t100\tna ostro\t\t\tano\t\t".
		/// </summary>
		private string sFormat(double tloustka, double sirka, druh_porezu porez, double fragment, bool dren, double minimum, double maximum)
		{
			string s="";

			s += tloustka.ToString() + "\t" + sirka.ToString();
            // The enum name is shown with underscores turned into spaces, e.g. na_ostro becomes
            // "na ostro".
            s += "\t" + porez.ToString().Replace("_", " ") + "\t";

			if (fragment > 0) s = s + fragment.ToString() + "\t";
						 else s += "\t\t";

			// The pith flag is written only for the two sharp cuts, matching
			// radioPrizma_CheckedChanged, which disables that group for prizma.
			if ((porez == druh_porezu.na_ostro)|(porez == druh_porezu.ostro_s_omitanim))
			{
				if (dren) s += "ano";
				if (!dren) s += "ne";
			}

			if (minimum >= 0) s = s + "\t\t" + minimum.ToString();
						 else s += "\t\t";

			// Length of the minimum's text (even "-1" when empty) picks one or two tabs before the
			// maximum, keeping the column roughly aligned: "1.5" has length 3, so two tabs follow.
			string s2 = minimum.ToString();

			if (maximum > 0) 
			{
				if (s2.Length < 8) s += "\t\t"; else s += "\t";
				s += maximum.ToString();
			}
			
			return s;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRezivo));
			this.listBoxRezivo = new System.Windows.Forms.ListBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblNazev = new System.Windows.Forms.Label();
			this.lblPorez = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioOstroOmitane = new System.Windows.Forms.RadioButton();
			this.radioOstro = new System.Windows.Forms.RadioButton();
			this.radioPrizma = new System.Windows.Forms.RadioButton();
			this.lblDren = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioDrenNe = new System.Windows.Forms.RadioButton();
			this.radioDrenAno = new System.Windows.Forms.RadioButton();
			this.lblTloustka = new System.Windows.Forms.Label();
			this.txtTloustka = new System.Windows.Forms.TextBox();
			this.lblSirka = new System.Windows.Forms.Label();
			this.txtSirka = new System.Windows.Forms.TextBox();
			this.lblMinimum = new System.Windows.Forms.Label();
			this.txtMinimum = new System.Windows.Forms.TextBox();
			this.lblMaximum = new System.Windows.Forms.Label();
			this.txtMaximum = new System.Windows.Forms.TextBox();
			this.btnZapsat = new System.Windows.Forms.Button();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.lblPoznamka = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.lblFragmentSirky = new System.Windows.Forms.Label();
			this.txtFragment = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.listBoxNadpis = new System.Windows.Forms.ListBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.btnKalkulacka = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBoxRezivo
			// 
			this.listBoxRezivo.ColumnWidth = 30;
			this.listBoxRezivo.HorizontalScrollbar = true;
			this.listBoxRezivo.Location = new System.Drawing.Point(16, 72);
			this.listBoxRezivo.Name = "listBoxRezivo";
			this.listBoxRezivo.Size = new System.Drawing.Size(544, 160);
			this.listBoxRezivo.TabIndex = 2;
			this.listBoxRezivo.Enter += new System.EventHandler(this.listBoxRezivo_Enter);
			this.listBoxRezivo.SelectedIndexChanged += new System.EventHandler(this.lstBxRezivo_SelectedIndexChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(24, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(56, 32);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// lblNazev
			// 
			this.lblNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNazev.Location = new System.Drawing.Point(120, 16);
			this.lblNazev.Name = "lblNazev";
			this.lblNazev.Size = new System.Drawing.Size(344, 24);
			this.lblNazev.TabIndex = 0;
			this.lblNazev.Text = "Středové řezivo pro optimalizační výpočty";
			this.lblNazev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPorez
			// 
			this.lblPorez.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPorez.Location = new System.Drawing.Point(24, 248);
			this.lblPorez.Name = "lblPorez";
			this.lblPorez.Size = new System.Drawing.Size(88, 16);
			this.lblPorez.TabIndex = 3;
			this.lblPorez.Text = "druh pořezu :";
			this.lblPorez.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioOstroOmitane);
			this.groupBox1.Controls.Add(this.radioOstro);
			this.groupBox1.Controls.Add(this.radioPrizma);
			this.groupBox1.Location = new System.Drawing.Point(24, 264);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(120, 88);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// radioOstroOmitane
			// 
			this.radioOstroOmitane.Location = new System.Drawing.Point(8, 56);
			this.radioOstroOmitane.Name = "radioOstroOmitane";
			this.radioOstroOmitane.TabIndex = 2;
			this.radioOstroOmitane.Text = "  ostro omítané";
			this.radioOstroOmitane.CheckedChanged += new System.EventHandler(this.radioOstroOmitane_CheckedChanged);
			// 
			// radioOstro
			// 
			this.radioOstro.Location = new System.Drawing.Point(8, 32);
			this.radioOstro.Name = "radioOstro";
			this.radioOstro.Size = new System.Drawing.Size(72, 24);
			this.radioOstro.TabIndex = 1;
			this.radioOstro.Text = "  na ostro";
			// 
			// radioPrizma
			// 
			this.radioPrizma.Checked = true;
			this.radioPrizma.Location = new System.Drawing.Point(8, 8);
			this.radioPrizma.Name = "radioPrizma";
			this.radioPrizma.Size = new System.Drawing.Size(64, 24);
			this.radioPrizma.TabIndex = 0;
			this.radioPrizma.TabStop = true;
			this.radioPrizma.Text = "  prizma";
			this.radioPrizma.CheckedChanged += new System.EventHandler(this.radioPrizma_CheckedChanged);
			// 
			// lblDren
			// 
			this.lblDren.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblDren.Location = new System.Drawing.Point(160, 248);
			this.lblDren.Name = "lblDren";
			this.lblDren.Size = new System.Drawing.Size(104, 16);
			this.lblDren.TabIndex = 5;
			this.lblDren.Text = "rozříznout dřeň :";
			this.lblDren.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioDrenNe);
			this.groupBox2.Controls.Add(this.radioDrenAno);
			this.groupBox2.Enabled = false;
			this.groupBox2.Location = new System.Drawing.Point(160, 264);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(64, 64);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// radioDrenNe
			// 
			this.radioDrenNe.Checked = true;
			this.radioDrenNe.Location = new System.Drawing.Point(8, 40);
			this.radioDrenNe.Name = "radioDrenNe";
			this.radioDrenNe.Size = new System.Drawing.Size(48, 16);
			this.radioDrenNe.TabIndex = 1;
			this.radioDrenNe.TabStop = true;
			this.radioDrenNe.Text = "  ne";
			this.radioDrenNe.CheckedChanged += new System.EventHandler(this.radioDrenNe_CheckedChanged);
			// 
			// radioDrenAno
			// 
			this.radioDrenAno.Location = new System.Drawing.Point(8, 8);
			this.radioDrenAno.Name = "radioDrenAno";
			this.radioDrenAno.Size = new System.Drawing.Size(48, 24);
			this.radioDrenAno.TabIndex = 0;
			this.radioDrenAno.Text = "  ano";
			// 
			// lblTloustka
			// 
			this.lblTloustka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTloustka.Location = new System.Drawing.Point(264, 248);
			this.lblTloustka.Name = "lblTloustka";
			this.lblTloustka.Size = new System.Drawing.Size(96, 16);
			this.lblTloustka.TabIndex = 7;
			this.lblTloustka.Text = "tloušťka (mm)  :";
			this.lblTloustka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTloustka
			// 
			this.txtTloustka.Location = new System.Drawing.Point(384, 248);
			this.txtTloustka.MaxLength = 4;
			this.txtTloustka.Name = "txtTloustka";
			this.txtTloustka.Size = new System.Drawing.Size(56, 20);
			this.txtTloustka.TabIndex = 8;
			this.txtTloustka.Text = "";
			this.txtTloustka.Enter += new System.EventHandler(this.txtTloustka_Enter);
			// 
			// lblSirka
			// 
			this.lblSirka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblSirka.Location = new System.Drawing.Point(264, 272);
			this.lblSirka.Name = "lblSirka";
			this.lblSirka.Size = new System.Drawing.Size(88, 24);
			this.lblSirka.TabIndex = 9;
			this.lblSirka.Text = "šířka (mm) :  *)";
			this.lblSirka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSirka
			// 
			this.txtSirka.Location = new System.Drawing.Point(384, 272);
			this.txtSirka.MaxLength = 4;
			this.txtSirka.Name = "txtSirka";
			this.txtSirka.Size = new System.Drawing.Size(56, 20);
			this.txtSirka.TabIndex = 10;
			this.txtSirka.Text = "";
			this.txtSirka.Enter += new System.EventHandler(this.txtSirka_Enter);
			// 
			// lblMinimum
			// 
			this.lblMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMinimum.Location = new System.Drawing.Point(264, 312);
			this.lblMinimum.Name = "lblMinimum";
			this.lblMinimum.Size = new System.Drawing.Size(88, 24);
			this.lblMinimum.TabIndex = 11;
			this.lblMinimum.Text = "minimum (m3) :";
			this.lblMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMinimum
			// 
			this.txtMinimum.Location = new System.Drawing.Point(344, 312);
			this.txtMinimum.MaxLength = 12;
			this.txtMinimum.Name = "txtMinimum";
			this.txtMinimum.Size = new System.Drawing.Size(96, 20);
			this.txtMinimum.TabIndex = 12;
			this.txtMinimum.Text = "";
			this.txtMinimum.Enter += new System.EventHandler(this.txtMinimum_Enter);
			// 
			// lblMaximum
			// 
			this.lblMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMaximum.Location = new System.Drawing.Point(264, 344);
			this.lblMaximum.Name = "lblMaximum";
			this.lblMaximum.Size = new System.Drawing.Size(96, 24);
			this.lblMaximum.TabIndex = 13;
			this.lblMaximum.Text = "maximum (m3) :";
			this.lblMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMaximum
			// 
			this.txtMaximum.Location = new System.Drawing.Point(344, 344);
			this.txtMaximum.MaxLength = 12;
			this.txtMaximum.Name = "txtMaximum";
			this.txtMaximum.Size = new System.Drawing.Size(96, 20);
			this.txtMaximum.TabIndex = 14;
			this.txtMaximum.Text = "";
			this.txtMaximum.Enter += new System.EventHandler(this.txtMaximum_Enter);
			// 
			// btnZapsat
			// 
			this.btnZapsat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnZapsat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnZapsat.Location = new System.Drawing.Point(472, 248);
			this.btnZapsat.Name = "btnZapsat";
			this.btnZapsat.Size = new System.Drawing.Size(88, 24);
			this.btnZapsat.TabIndex = 15;
			this.btnZapsat.Text = "Zapsat";
			this.btnZapsat.Click += new System.EventHandler(this.btnZapsat_Click);
			// 
			// btnVymazat
			// 
			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnVymazat.Location = new System.Drawing.Point(472, 280);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(88, 24);
			this.btnVymazat.TabIndex = 16;
			this.btnVymazat.Text = "Vymazat";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnOK.Location = new System.Drawing.Point(456, 384);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(48, 24);
			this.btnOK.TabIndex = 17;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnStorno.Location = new System.Drawing.Point(512, 384);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(48, 24);
			this.btnStorno.TabIndex = 18;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// lblPoznamka
			// 
			this.lblPoznamka.Location = new System.Drawing.Point(264, 384);
			this.lblPoznamka.Name = "lblPoznamka";
			this.lblPoznamka.Size = new System.Drawing.Size(192, 40);
			this.lblPoznamka.TabIndex = 19;
			this.lblPoznamka.Text = "*) Pro pořez na ostro uvádějte minimální šířku středového řeziva !";
			// 
			// lblFragmentSirky
			// 
			this.lblFragmentSirky.Location = new System.Drawing.Point(24, 360);
			this.lblFragmentSirky.Name = "lblFragmentSirky";
			this.lblFragmentSirky.Size = new System.Drawing.Size(232, 24);
			this.lblFragmentSirky.TabIndex = 20;
			this.lblFragmentSirky.Text = "Interval změny šířky středového řeziva (mm) :";
			this.lblFragmentSirky.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFragment
			// 
			this.txtFragment.Enabled = false;
			this.txtFragment.Location = new System.Drawing.Point(32, 384);
			this.txtFragment.MaxLength = 2;
			this.txtFragment.Name = "txtFragment";
			this.txtFragment.Size = new System.Drawing.Size(32, 20);
			this.txtFragment.TabIndex = 21;
			this.txtFragment.Text = "";
			this.txtFragment.Enter += new System.EventHandler(this.txtFragment_Enter);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(88, 384);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 22;
			this.label1.Text = "( pouze ostro omítané )";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listBoxNadpis
			// 
			this.listBoxNadpis.BackColor = System.Drawing.Color.LightGray;
			this.listBoxNadpis.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBoxNadpis.Location = new System.Drawing.Point(16, 56);
			this.listBoxNadpis.Name = "listBoxNadpis";
			this.listBoxNadpis.Size = new System.Drawing.Size(544, 13);
			this.listBoxNadpis.TabIndex = 23;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Karel Dvorak\\My Documents\\Visual Studio Projects\\PV2004" +
    "\\Pila2006.chm";
			// 
			// btnKalkulacka
			// 
			this.btnKalkulacka.BackColor = System.Drawing.Color.GhostWhite;
			this.btnKalkulacka.Enabled = false;
			this.btnKalkulacka.Location = new System.Drawing.Point(472, 320);
			this.btnKalkulacka.Name = "btnKalkulacka";
			this.btnKalkulacka.Size = new System.Drawing.Size(88, 24);
			this.btnKalkulacka.TabIndex = 24;
			this.btnKalkulacka.Text = "Objem desek";
			this.btnKalkulacka.Click += new System.EventHandler(this.btnKalkulacka_Click);
			// 
			// frmRezivo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(578, 431);
			this.Controls.Add(this.btnKalkulacka);
			this.Controls.Add(this.listBoxNadpis);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtFragment);
			this.Controls.Add(this.txtMaximum);
			this.Controls.Add(this.txtMinimum);
			this.Controls.Add(this.txtSirka);
			this.Controls.Add(this.txtTloustka);
			this.Controls.Add(this.lblFragmentSirky);
			this.Controls.Add(this.lblPoznamka);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.btnZapsat);
			this.Controls.Add(this.lblMaximum);
			this.Controls.Add(this.lblMinimum);
			this.Controls.Add(this.lblSirka);
			this.Controls.Add(this.lblTloustka);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lblDren);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblPorez);
			this.Controls.Add(this.lblNazev);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.listBoxRezivo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRezivo";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Řezivo optimalizace";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmRezivo_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Points help at the .chm next to the executable, writes the header row, then fills rez
		/// and the list according to nazevsouboru and selects the placeholder row so the fields
		/// start empty for a new entry.
		/// </summary>
		private void frmRezivo_Load(object sender, System.EventArgs e)
		{
			string s = Application.StartupPath + "\\";
			s+="Pila2006.chm";
			helpProvider1.HelpNamespace = s;
			helpProvider1.SetHelpKeyword(this, "html\\rezivo.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			listBoxRezivo.Items.Clear();
			string stav="";
			string radek = "";

			radek = "tloušťka\tšířka\tdruh pořezu\tinterval\trozříznout dřeň\tminimální množství\tmaximální množství";
			listBoxNadpis.Items.Add(radek);

			// The title shows the name with doubled backslashes collapsed and "#" replaced by the
			// word "projekt".
			string jm = this.nazevsouboru.Replace(@"\\", @"\");
            this.Text = "Středové řezivo pro optimalizaci - " + jm.Replace("#", "projekt"); 

			rezivo_simplex pom;
			if (nazevsouboru.Length > 0)
			{
                int i, j;

                // Project mode: Owner must be a frmMain, and rez takes whatever
                // PVBasic.KopieReziva returns for its project data.
                if (String.Compare(nazevsouboru, "#") == 0)
                {
                    f = (frmMain)this.Owner;
                    this.rez = PVBasic.KopieReziva(f.dataprojektu.Rezivo);
                    i = rez.rezivosimplex.Count;

                    for (j = 0; j < i; j++)
                    {
                        pom = ((rezivo_simplex)this.rez.rezivosimplex[j]);
                        radek = sFormat(pom.tloustka, pom.sirka, pom.porez, pom.fragmentsirky, pom.rozriznutadren, pom.minimum, pom.maximum);
                        listBoxRezivo.Items.Add(radek);
                    }
                    // Placeholder row added after the records; it must stay last because the other
                    // handlers treat the last index as "new entry".
                    listBoxRezivo.Items.Add("?\t?\t?\t\t?\t?\t\t?\t\t?");
                }
                else if (nazevsouboru.IndexOf(".rez") > 0)
                {
                    if (PVBasic.CtiSouborRezivaOK(nazevsouboru, out this.rez, out stav))
                    {
                        for (j = 0; j < rez.rezivosimplex.Count; j++)
                        {
                            rezivo_simplex pomx = ((rezivo_simplex)this.rez.rezivosimplex[j]);
                            radek = sFormat(pomx.tloustka, pomx.sirka, pomx.porez,
                                            pomx.fragmentsirky, pomx.rozriznutadren,
                                            pomx.minimum, pomx.maximum);
                            listBoxRezivo.Items.Add(radek);
                        }
                        listBoxRezivo.Items.Add("?\t?\t?\t\t?\t?\t\t?\t\t?");
                    }
                    else
                    {
                        MessageBox.Show(stav);
                        this.rez = new rezivo();
                        this.rez.rezivosimplex = new ArrayList();
                        listBoxRezivo.Items.Add("?\t?\t?\t\t?\t?\t\t?\t\t?");
                    }
                }
                else if (nazevsouboru.IndexOf(".xml") > 0)
                {
                    if (PVBasic.CtiXMLSouborRezivaOK(nazevsouboru, out this.rez, out stav))
                    {
                        for (j = 0; j < rez.rezivosimplex.Count; j++)
                        {
                            rezivo_simplex pomx = ((rezivo_simplex)this.rez.rezivosimplex[j]);
                            radek = sFormat(pomx.tloustka, pomx.sirka, pomx.porez,
                                            pomx.fragmentsirky, pomx.rozriznutadren,
                                            pomx.minimum, pomx.maximum);
                            listBoxRezivo.Items.Add(radek);
                        }
                        listBoxRezivo.Items.Add("?\t?\t?\t\t?\t?\t\t?\t\t?");
                    }
                    else
                    {
                        MessageBox.Show(stav);
                        this.rez = new rezivo();
                        this.rez.rezivosimplex = new ArrayList();
                        listBoxRezivo.Items.Add("?\t?\t?\t\t?\t?\t\t?\t\t?");
                    }
                }
            }
			else
			{
				rez = new rezivo();
				rez.rezivosimplex = new ArrayList();
				listBoxRezivo.Items.Add("?\t?\t?\t\t?\t?\t\t?\t\t?");
			}
			// Selecting the placeholder fires lstBxRezivo_SelectedIndexChanged, which clears the
			// fields.
			listBoxRezivo.SelectedIndex = listBoxRezivo.Items.Count - 1;
			btnVymazat.Enabled = false;
			txtTloustka.Text = "";
			txtTloustka.Focus();
		}

		private void radioDrenNe_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Placeholder row clears the text fields for a new entry; any other row copies its record
		/// into the fields and radio buttons, using the same index into rez.rezivosimplex. The
		/// radio buttons keep their last state when the placeholder is chosen. Delete is enabled
		/// only for a real record.
		/// </summary>
		private void lstBxRezivo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listBoxRezivo.SelectedIndex < 0) return;

			if (listBoxRezivo.SelectedIndex == listBoxRezivo.Items.Count - 1)
			{
				txtTloustka.Text = "";
				txtSirka.Text    = "";
				txtFragment.Text = "";
				txtMinimum.Text  = "";
				txtMaximum.Text  = "";
				txtTloustka.Focus();
				btnVymazat.Enabled = false;
			}
			else
			{
				rezivo_simplex rez_pomoc=(rezivo_simplex)rez.rezivosimplex[listBoxRezivo.SelectedIndex];
				
				txtTloustka.Text = rez_pomoc.tloustka.ToString();
				txtSirka.Text    = rez_pomoc.sirka.ToString();
				// -1 values are shown as empty boxes, the same convention VstupniDataOK uses when
				// reading them back.
				if (rez_pomoc.fragmentsirky >= 0) txtFragment.Text = rez_pomoc.fragmentsirky.ToString();
				else txtFragment.Text = "";

				if (rez_pomoc.minimum >= 0) txtMinimum.Text = rez_pomoc.minimum.ToString();
				else txtMinimum.Text = "";

				if (rez_pomoc.maximum >= 0) txtMaximum.Text = rez_pomoc.maximum.ToString();
				else txtMaximum.Text = "";

				if (rez_pomoc.porez == druh_porezu.prizma) radioPrizma.Checked = true;
				if (rez_pomoc.porez == druh_porezu.na_ostro) radioOstro.Checked = true;
				if (rez_pomoc.porez == druh_porezu.ostro_s_omitanim) radioOstroOmitane.Checked = true;

				if (rez_pomoc.rozriznutadren) radioDrenAno.Checked = true;
				else radioDrenNe.Checked = true;

				txtTloustka.Focus();
				btnVymazat.Enabled = true;
			}
            // The calculator stays disabled until the minimum or maximum box is entered again.
            this.btnKalkulacka.Enabled = false;
        }

		/// <summary>
		/// With the placeholder selected, the validated values become a new record appended to rez,
		/// the placeholder row is overwritten with its text and a fresh placeholder is added. With
		/// a record selected, a new object replaces the old one at the same index in both rez and
		/// the list, so list and data stay aligned.
		/// </summary>
		private void btnZapsat_Click(object sender, System.EventArgs e)
		{
			double a, b, c, d, h;
			string s = "";
			
			rezivo_simplex pom;
			pom = new rezivo_simplex();

			if (VstupniDataOK(out a, out b, out c, out d, out h))
			{
				if (listBoxRezivo.SelectedIndex == listBoxRezivo.Items.Count - 1)
				{
					pom.tloustka = a;
					pom.sirka    = b;
					pom.fragmentsirky = c;
					pom.minimum  = d;
					pom.maximum  = h;
					if (radioPrizma.Checked) pom.porez = druh_porezu.prizma;
					if (radioOstro.Checked)  pom.porez = druh_porezu.na_ostro;
					if (radioOstroOmitane.Checked)  pom.porez = druh_porezu.ostro_s_omitanim;

					if (radioDrenAno.Checked) pom.rozriznutadren = true;
					else pom.rozriznutadren = false;

					rez.rezivosimplex.Add(pom);

					s = sFormat(pom.tloustka, pom.sirka, pom.porez, pom.fragmentsirky, pom.rozriznutadren, pom.minimum, pom.maximum);
					listBoxRezivo.Items[listBoxRezivo.Items.Count - 1]=s;

					listBoxRezivo.Items.Add("?\t?\t?\t\t?\t?\t\t?\t\t?");

					txtTloustka.Text = "";
					txtSirka.Text    = "";
					txtFragment.Text = "";
					txtMinimum.Text  = "";
					txtMaximum.Text  = "";

					txtTloustka.Focus();
					btnVymazat.Enabled = false;
					// Reselecting the new placeholder fires the selection handler, which clears
					// the fields again.
					listBoxRezivo.SelectedIndex = listBoxRezivo.Items.Count - 1;
				}
				else
				{
					pom.tloustka = a;
					pom.sirka    = b;
					pom.fragmentsirky = c;
					pom.minimum  = d;
					pom.maximum  = h;
					if (radioPrizma.Checked) pom.porez = druh_porezu.prizma;
					if (radioOstro.Checked)  pom.porez = druh_porezu.na_ostro;
					if (radioOstroOmitane.Checked)  pom.porez = druh_porezu.ostro_s_omitanim;

					if (radioDrenAno.Checked) pom.rozriznutadren = true;
					else pom.rozriznutadren = false;

					rez.rezivosimplex[listBoxRezivo.SelectedIndex] = pom;

					listBoxRezivo.Items[listBoxRezivo.SelectedIndex]=sFormat(pom.tloustka, pom.sirka, pom.porez, pom.fragmentsirky, pom.rozriznutadren, pom.minimum, pom.maximum);
				}
			}
		}

		/// <summary>
		/// Pith-splitting is offered only for the sharp cuts, not for prizma.
		/// </summary>
		private void radioPrizma_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioPrizma.Checked) groupBox2.Enabled = false;
			else groupBox2.Enabled = true;
		}

		/// <summary>
		/// Removes the record and its row at the same index, then selects the row now at that
		/// position if it is a record, otherwise the previous record, or the placeholder when no
		/// records remain. Example: three records plus placeholder, deleting index 2 leaves three
		/// rows and selects index 1. The button is enabled only when a record row is selected.
		/// </summary>
		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			rez.rezivosimplex.RemoveAt(listBoxRezivo.SelectedIndex);
			int position = listBoxRezivo.SelectedIndex;
			listBoxRezivo.Items.RemoveAt(position);
			if (position < listBoxRezivo.Items.Count - 1)
			{
				listBoxRezivo.SelectedIndex = position;
			}
			else
			{
				if (listBoxRezivo.Items.Count > 1) listBoxRezivo.SelectedIndex = listBoxRezivo.Items.Count - 2;
				if (listBoxRezivo.Items.Count <= 1) listBoxRezivo.SelectedIndex = listBoxRezivo.Items.Count - 1;
			}
		}

		/// <summary>
		/// In project mode the list is first written back to the owner's project and marked
		/// changed, then the user chooses whether to save it also to a .rez file; answering No just
		/// closes. In file mode saving is required: a failed write or a cancelled dialog returns
		/// and leaves the form open, while in project mode the form closes anyway because the
		/// project already holds the data.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.Filter = "řezivo optimalizace (*.rez)|*.rez";
			saveFileDialog1.AddExtension = true;
			string s = Application.StartupPath + "\\data\\";
			saveFileDialog1.InitialDirectory = s + this.nazevsouboru;
			// Suggested file name is the part after the last backslash, with "#" removed, so
			// project mode suggests an empty name.
			saveFileDialog1.FileName = this.nazevsouboru.Substring(this.nazevsouboru.LastIndexOf("\\")+1).Replace("#", "");
			saveFileDialog1.Title = "Soubor typu řezivo pro optimalizaci";

			if (String.Compare(nazevsouboru, "#") == 0)
			{
                frmMain f;
                f = (frmMain)this.Owner;
				f.dataprojektu.Rezivo = PVBasic.KopieReziva(this.rez);
				f.dataprojektu.booRezivo = true;
				f.projectchanged = true;
			}
            bool OK = true;
            if (String.Compare(nazevsouboru, "#") == 0)
            {
                DialogResult d = MessageBox.Show(this, "Chcete uložit komponentu projektu s údaji o řezivu také samostatně na disk ?", "Zápis komponenty na disk", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d == DialogResult.No) OK = false;
            }
            if (OK)
			{
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					string stav="";
					string jmeno;
					jmeno = saveFileDialog1.FileName;

                    if (!PVBasic.ZapisSouborRezivaOK(jmeno, rez, out stav))
                    {
                        MessageBox.Show("Systém hlásí chybu při zápisu nového souboru řeziva pro optimalizaci:\n\n " + stav,
                            "Zápis souboru řeziva optimalizace", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        if (String.Compare(nazevsouboru, "#") != 0) return;
                    }
                    else
                    {
                        MessageBox.Show("Soubor " + jmeno + " s řezivem pro optimalizaci byl úspěšně vytvořen",
                            "Zápis souboru řeziva optimalizace", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // After a successful save the form refers to the newly written file.
                        this.NazevSouboru = jmeno;
                    }
				}
				else if (String.Compare(nazevsouboru, "#") != 0) return;
			}
			this.Close();
		}

		/// <summary>
		/// The width interval is only used for the ostro-omítané cut, so the box is enabled only
		/// then.
		/// </summary>
		private void radioOstroOmitane_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioOstroOmitane.Checked) txtFragment.Enabled = true;
			else txtFragment.Enabled = false;
		}
        /// <summary>
        /// Opens the ObjemyReziva dialog modally, passing the current width and thickness when
        /// typed, then returns focus to the minimum or maximum box that was active before.
        /// </summary>
        private void btnKalkulacka_Click(object sender, EventArgs e)
        {
            ObjemyReziva LaserOut = new ObjemyReziva();
            LaserOut.Owner = this;
            LaserOut.TopMost = true;
            if (this.txtSirka.Text.Trim().Length > 0) LaserOut.ZapisSirku(this.txtSirka.Text.Trim());
            if (this.txtTloustka.Text.Trim().Length > 0) LaserOut.ZapisTloustku(this.txtTloustka.Text.Trim());
            LaserOut.ShowDialog();
            this.AktivniTextBox.Focus();
        }
        private void txtTloustka_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = false;
        }
        private void txtSirka_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = false;
        }

        private void groupBox1_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = false;
        }
        private void groupBox2_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = false;
        }
        private void txtFragment_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = false;
        }
        /// <summary>
        /// Only the minimum and maximum boxes enable the calculator and record themselves as the
        /// box GetMnozstvi writes into.
        /// </summary>
        private void txtMinimum_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = true;
            this.AktivniTextBox = this.txtMinimum;
        }
        private void txtMaximum_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = true;
            this.AktivniTextBox = this.txtMaximum;
        }
        private void listBoxRezivo_Enter(object sender, System.EventArgs e)
        {
            this.btnKalkulacka.Enabled = false;
        }
}
}

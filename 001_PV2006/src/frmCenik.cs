/*
 * Edits a sawn-timber price list in a dialog: a currency, prices for sawdust and chips, and a list
 * of price rows, each with optional thickness, width and length ranges, a processing type, a
 * timber kind and a price per cubic metre. NazevSouboru chooses the source when the form loads:
 * "#" takes the price list of the owning frmMain project, an empty string starts an empty list,
 * and any other value is read as a file through PVBasic.CtiSouborCenikuOK. The working list
 * ceny.ceny runs parallel to listBoxCenik, whose rows match its entries by index and end with one
 * extra "?" row used to add new entries. Selecting a row fills the input fields, Zapsat adds or
 * replaces an entry from them, and Vymazat removes one. OK validates the shared fields, writes the
 * list back to the project in the "#" case and offers to save it as a .cen file through
 * PVBasic.ZapisSouborCenikuOK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// Summary description for frmCenik.
	/// </summary>
	public class frmCenik : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Main form that owns this dialog; it is assigned from Owner only when NazevSouboru is
		/// "#", so it stays unset for file-based lists.
		/// </summary>
		private frmMain f;
		/// <summary>
		/// Working price list edited by the form; its ceny ArrayList holds cena_desky entries at
		/// the same indices as the rows of listBoxCenik, which has one extra placeholder row at the
		/// end.
		/// </summary>
		private VeltaLia.cenik ceny;
		private System.Windows.Forms.Label lblMena;
		private System.Windows.Forms.Label lblPiliny;
		private System.Windows.Forms.ComboBox comboMena;
		private System.Windows.Forms.ListBox listBoxCenik;
		private System.Windows.Forms.ListBox listBoxNadpis;
		private System.Windows.Forms.Label lblTloustkaOd;
		private System.Windows.Forms.Label lblTloustkaDo;
		private System.Windows.Forms.TextBox txtTloustkaOd;
		private System.Windows.Forms.TextBox txtTloustkaDo;
		private System.Windows.Forms.Label lblSirkaOd;
		private System.Windows.Forms.Label lblSirkaDo;
		private System.Windows.Forms.TextBox txtSirkaOd;
		private System.Windows.Forms.TextBox txtSirkaDo;
		private System.Windows.Forms.Label lblDelkaOd;
		private System.Windows.Forms.TextBox txtDelkaOd;
		private System.Windows.Forms.Label lblDelkaDo;
		private System.Windows.Forms.TextBox txtDelkaDo;
		private System.Windows.Forms.Label lblCena;
		private System.Windows.Forms.TextBox txtCena;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioStred;
		private System.Windows.Forms.RadioButton radioBok;
		private System.Windows.Forms.RadioButton radioStredBok;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioOmitane;
		private System.Windows.Forms.RadioButton radioNeomitane;
		private System.Windows.Forms.Button btnZapsat;
		private System.Windows.Forms.Button btnVymazat;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;
		private System.Windows.Forms.TextBox txtPiliny;
		private System.Windows.Forms.TextBox txtStepky;
		private System.Windows.Forms.Label lblStepky;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.HelpProvider helpProvider1;

		/// <summary>
		/// Source of the price list: "#" for the project, empty for a new list, otherwise a file
		/// path. It must be assigned before the form loads because Load calls Replace on it, and
		/// after a successful save it holds the chosen file name.
		/// </summary>
		private string nazevsouboru;
		public string NazevSouboru
		{
			get {return nazevsouboru;}
			set {nazevsouboru=value;}
		}

		/// <summary>
		/// Builds one tab-separated list row; a range field below zero counts as not given and
		/// leaves its column empty. For example, thickness 25..-1, width -1..-1 and length 3..6
		/// give "\t25\t\t\t\t3.0\t6.0\t" (with the culture's decimal separator), followed by the
		/// processing word, the kind word and the price.
		/// </summary>
		private string sFormat(VeltaLia.cena_desky c)
		{
			string s = "";
			if (c.tloustka_od>=0) s+="\t"+c.tloustka_od.ToString(); else s+="\t";
			if (c.tloustka_do>=0) s+="\t"+c.tloustka_do.ToString(); else s+="\t";
			if (c.sirka_od>=0) s+="\t"+c.sirka_od.ToString(); else s+="\t";
			if (c.sirka_do>=0) s+="\t"+c.sirka_do.ToString(); else s+="\t";
			if (c.delka_od>=0) s+="\t"+String.Format("{0:0.0}",c.delka_od); else s+="\t";
			// The closing length column carries its own trailing tab, so a missing value adds two
			// tabs to keep the next column in place.
			if (c.delka_do>=0) s+="\t"+String.Format("{0:0.0}",c.delka_do)+"\t"; else s+="\t\t";
			// A value outside the listed cases adds nothing here, which shifts the later columns.
			switch (c.zpracovani)
			{
				case VeltaLia.zpusob_zpracovani.omitane:
					s+="omítané\t\t";
					break;
				case VeltaLia.zpusob_zpracovani.neomitane:
					s+="neomítané\t";
					break;
			}
			switch (c.druh)
			{
				case VeltaLia.druh_reziva.bok:
					s+="bok\t\t";
					break;
				case VeltaLia.druh_reziva.stred:
					s+="střed\t\t";
					break;
				case VeltaLia.druh_reziva.stredbok:
					s+="střed i bok\t";
					break;
			}
			// The price is always shown with two decimals, so 1500 becomes 1500.00.
			s+=String.Format("{0:0.00}",c.cena);
			return s;
		}

		/// <summary>
		/// Checks the fields shared by the whole list in the order currency, sawdust price, chips
		/// price. The first failure shows a message, focuses that field and returns false, with
		/// unread out values left at "" or -1. Both prices must parse as double and be zero or
		/// more; a zero price is how a by-product is left unpriced.
		/// </summary>
		private bool SpolecnaDataOK(out string mena,out double piliny,out double stepky)
		{
			mena="";piliny=-1;stepky=-1;
			if(comboMena.Text.Trim().Length<=0)
			{
				MessageBox.Show("Chybí údaj o měně! Údaj vyberte ze seznamu nebo dopište do vstupního pole !",
					"Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
				comboMena.Focus();
				return false;
			}
			else mena=comboMena.Text.Trim();
			if(txtPiliny.Text.Trim().Length<=0)
			{
				MessageBox.Show("Chybí údaj o ceně pilin! V případě, že nechcete piliny oceňovat, uveďte nulovou cenu !",
					"Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
				txtPiliny.Focus();
				return false;
			}
			else 
			{
				try{piliny=double.Parse(txtPiliny.Text.Trim());}
				catch
				{
					MessageBox.Show("Cena pilin musí být nezáporný reálný údaj !",
						"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtPiliny.Focus();
					return false;
				}
				if (piliny<0)
				{
					MessageBox.Show("Cena pilin musí být nezáporný reálný údaj !",
						"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtPiliny.Focus();
					return false;
				}
			}
			if(txtStepky.Text.Trim().Length<=0)
			{
				MessageBox.Show("Chybí údaj o ceně štěpek! V případě, že nechcete štěpky oceňovat, uveďte nulovou cenu !",
					"Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
				txtStepky.Focus();
				return false;
			}
			else 
			{
				try{stepky=double.Parse(txtStepky.Text.Trim());}
				catch
				{
					MessageBox.Show("Cena štěpek musí být nezáporný reálný údaj !",
						"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtStepky.Focus();
					return false;
				}
				if (stepky<0)
				{
					MessageBox.Show("Cena štěpek musí být nezáporný reálný údaj !",
						"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtStepky.Focus();
					return false;
				}
			}			
			return true;
		}

		/// <summary>
		/// Reads the entry fields for one price row. A blank range field is allowed and yields -1,
		/// the marker that sFormat and the selection handler treat as not given. A filled field
		/// must parse and be non-negative: thicknesses and widths as Int32, lengths as double. The
		/// price is required, and the first failing field stops the check with a message and focus
		/// on that field.
		/// </summary>
		private bool VstupniDataOK(out double TlOd,out double TlDo,out double SrOd,out double SrDo,
			out double DlOd,out double DlDo,
			out VeltaLia.druh_reziva druh,out VeltaLia.zpusob_zpracovani zpracovani,out double cena)
		{
			TlOd=-1;TlDo=-1;SrOd=-1;SrDo=-1;DlOd=-1;DlDo=-1;
			druh=VeltaLia.druh_reziva.stred;
			zpracovani=VeltaLia.zpusob_zpracovani.omitane;
			cena=-1;

			// Thickness and width go through an int, so a value like 25.5 is rejected even though
			// the out parameters are double.
			int it;
			if (txtTloustkaOd.Text.Trim().Length>0)
			{
				try{it=Int32.Parse(txtTloustkaOd.Text.Trim());TlOd=it;}
				catch{
						 MessageBox.Show("'Tloušťka od', pokud je uvedena, musí být nezáporný celočíselný údaj !",
						 "Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
						 txtTloustkaOd.Focus();
						 return false;
					 }
				if (TlOd<0) 	{
									MessageBox.Show("'Tloušťka od', pokud je uvedena, musí být nezáporný celočíselný údaj !",
									"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
									txtTloustkaOd.Focus();
									return false;
								}
			}
			if (txtTloustkaDo.Text.Trim().Length>0)
			{
				try{it=Int32.Parse(txtTloustkaDo.Text.Trim());TlDo=it;}
				catch{
						 MessageBox.Show("'Tloušťka do', pokud je uvedena, musí být nezáporný celočíselný údaj !",
							 "Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
						 txtTloustkaDo.Focus();
						 return false;
					 }
				if (TlDo<0) 	{
									MessageBox.Show("'Tloušťka do' musí být nezáporný celočíselný údaj !",
									"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
									txtTloustkaDo.Focus();
									return false;
								}
			}
			if (txtSirkaOd.Text.Trim().Length>0)
			{
				try{it=Int32.Parse(txtSirkaOd.Text.Trim());SrOd=it;}
				catch{
						 MessageBox.Show("'Šířka od', pokud je uvedena, musí být nezáporný celočíselný údaj !",
							 "Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
						 txtSirkaOd.Focus();
						 return false;
					 }
				if (SrOd<0) 	{
									MessageBox.Show("'Šířka od', pokud je uvedena, musí být nezáporný celočíselný údaj !",
									"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
									txtSirkaOd.Focus();
									return false;
								}
			}
			if (txtSirkaDo.Text.Trim().Length>0)
			{
				try{it=Int32.Parse(txtSirkaDo.Text.Trim());SrDo=it;}
				catch{
						 MessageBox.Show("'Šířka do', pokud je uvedena, musí být nezáporný celočíselný údaj !",
							 "Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
						 txtSirkaDo.Focus();
						 return false;
					 }
				if (SrDo<0) 	{
									MessageBox.Show("'Šířka do' musí být nezáporný celočíselný údaj !",
									"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
									txtSirkaDo.Focus();
									return false;
								}
			}
			if (txtDelkaOd.Text.Trim().Length>0)
			{
				try{DlOd=Double.Parse(txtDelkaOd.Text.Trim());}
				catch{
						 MessageBox.Show("'Délka od', pokud je uvedena, musí být nezáporný reálný údaj !",
							 "Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
						 txtDelkaOd.Focus();
						 return false;
					 }
				if (DlOd<0) 	{
									MessageBox.Show("'Délka od', pokud je uvedena, musí být nezáporný reálný údaj !",
									"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
									txtDelkaOd.Focus();
									return false;
								}
			}
			if (txtDelkaDo.Text.Trim().Length>0)
			{
				try{DlDo=Double.Parse(txtDelkaDo.Text.Trim());}
				catch{
						 MessageBox.Show("'Délka do', pokud je uvedena, musí být nezáporný reálný údaj !",
							 "Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
						 txtDelkaDo.Focus();
						 return false;
					 }
				if (DlDo<0) 	{
									MessageBox.Show("'Délka do', pokud je uvedena, musí být nezáporný reálný údaj !",
									"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
									txtDelkaDo.Focus();
									return false;
								}
			}
			// The radio choices cannot fail; if no button in a group were checked, the defaults
			// set above (stred, omitane) would stay.
			if (radioStred.Checked)
				druh=VeltaLia.druh_reziva.stred;
			if (radioBok.Checked)
				druh=VeltaLia.druh_reziva.bok;
			if (radioStredBok.Checked)
				druh=VeltaLia.druh_reziva.stredbok;

			if (radioOmitane.Checked)
				zpracovani=VeltaLia.zpusob_zpracovani.omitane;
			if (radioNeomitane.Checked)
				zpracovani=VeltaLia.zpusob_zpracovani.neomitane;

			if(txtCena.Text.Trim().Length<=0)
			{
				MessageBox.Show("Chybí údaj o ceně řeziva !",
					"Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
				txtCena.Focus();
				return false;
			}
			else 
			{
				try{cena=Double.Parse(txtCena.Text.Trim());}
				catch
				{
					MessageBox.Show("Cena řeziva musí být nezáporný reálný údaj !",
						"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtCena.Focus();
					return false;
				}
				if (cena<0)
				{
					MessageBox.Show("Cena řeziva musí být nezáporný reálný údaj !",
						"Chybný údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtCena.Focus();
					return false;
				}
			}			
			return true;
		}

		#region Windows for? generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only; the list is loaded in frmCenik_Load, so NazevSouboru, and
		/// Owner for the project case, must be set before the form is shown.
		/// </summary>
		public frmCenik()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCenik));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblMena = new System.Windows.Forms.Label();
			this.txtPiliny = new System.Windows.Forms.TextBox();
			this.lblPiliny = new System.Windows.Forms.Label();
			this.txtStepky = new System.Windows.Forms.TextBox();
			this.comboMena = new System.Windows.Forms.ComboBox();
			this.lblStepky = new System.Windows.Forms.Label();
			this.listBoxCenik = new System.Windows.Forms.ListBox();
			this.listBoxNadpis = new System.Windows.Forms.ListBox();
			this.lblTloustkaOd = new System.Windows.Forms.Label();
			this.txtTloustkaOd = new System.Windows.Forms.TextBox();
			this.lblTloustkaDo = new System.Windows.Forms.Label();
			this.txtTloustkaDo = new System.Windows.Forms.TextBox();
			this.lblSirkaOd = new System.Windows.Forms.Label();
			this.txtSirkaOd = new System.Windows.Forms.TextBox();
			this.lblSirkaDo = new System.Windows.Forms.Label();
			this.txtSirkaDo = new System.Windows.Forms.TextBox();
			this.lblDelkaOd = new System.Windows.Forms.Label();
			this.txtDelkaOd = new System.Windows.Forms.TextBox();
			this.lblDelkaDo = new System.Windows.Forms.Label();
			this.txtDelkaDo = new System.Windows.Forms.TextBox();
			this.lblCena = new System.Windows.Forms.Label();
			this.txtCena = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioStredBok = new System.Windows.Forms.RadioButton();
			this.radioBok = new System.Windows.Forms.RadioButton();
			this.radioStred = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioNeomitane = new System.Windows.Forms.RadioButton();
			this.radioOmitane = new System.Windows.Forms.RadioButton();
			this.btnZapsat = new System.Windows.Forms.Button();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(24, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// lblMena
			// 
			this.lblMena.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMena.Location = new System.Drawing.Point(144, 24);
			this.lblMena.Name = "lblMena";
			this.lblMena.Size = new System.Drawing.Size(48, 24);
			this.lblMena.TabIndex = 0;
			this.lblMena.Tag = "";
			this.lblMena.Text = "měna :";
			this.lblMena.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPiliny
			// 
			this.txtPiliny.Location = new System.Drawing.Point(376, 24);
			this.txtPiliny.Name = "txtPiliny";
			this.txtPiliny.Size = new System.Drawing.Size(72, 20);
			this.txtPiliny.TabIndex = 3;
			this.txtPiliny.Text = "";
			// 
			// lblPiliny
			// 
			this.lblPiliny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPiliny.Location = new System.Drawing.Point(312, 24);
			this.lblPiliny.Name = "lblPiliny";
			this.lblPiliny.Size = new System.Drawing.Size(64, 24);
			this.lblPiliny.TabIndex = 2;
			this.lblPiliny.Text = "cena pilin :";
			this.lblPiliny.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtStepky
			// 
			this.txtStepky.Location = new System.Drawing.Point(544, 24);
			this.txtStepky.Name = "txtStepky";
			this.txtStepky.Size = new System.Drawing.Size(72, 20);
			this.txtStepky.TabIndex = 5;
			this.txtStepky.Text = "";
			// 
			// comboMena
			// 
			this.comboMena.Items.AddRange(new object[] {
														   "Kč",
														   "Sk",
														   "DM",
														   "Euro"});
			this.comboMena.Location = new System.Drawing.Point(192, 24);
			this.comboMena.MaxLength = 8;
			this.comboMena.Name = "comboMena";
			this.comboMena.Size = new System.Drawing.Size(88, 21);
			this.comboMena.TabIndex = 1;
			// 
			// lblStepky
			// 
			this.lblStepky.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblStepky.Location = new System.Drawing.Point(464, 24);
			this.lblStepky.Name = "lblStepky";
			this.lblStepky.Size = new System.Drawing.Size(80, 24);
			this.lblStepky.TabIndex = 4;
			this.lblStepky.Text = "cena štěpek :";
			this.lblStepky.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listBoxCenik
			// 
			this.listBoxCenik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.listBoxCenik.Location = new System.Drawing.Point(16, 96);
			this.listBoxCenik.Name = "listBoxCenik";
			this.listBoxCenik.Size = new System.Drawing.Size(600, 160);
			this.listBoxCenik.TabIndex = 7;
			this.listBoxCenik.SelectedIndexChanged += new System.EventHandler(this.listBoxCenik_SelectedIndexChanged);
			// 
			// listBoxNadpis
			// 
			this.listBoxNadpis.BackColor = System.Drawing.Color.LightGray;
			this.listBoxNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.listBoxNadpis.Location = new System.Drawing.Point(16, 64);
			this.listBoxNadpis.Name = "listBoxNadpis";
			this.listBoxNadpis.Size = new System.Drawing.Size(600, 30);
			this.listBoxNadpis.TabIndex = 8;
			// 
			// lblTloustkaOd
			// 
			this.lblTloustkaOd.Location = new System.Drawing.Point(16, 272);
			this.lblTloustkaOd.Name = "lblTloustkaOd";
			this.lblTloustkaOd.Size = new System.Drawing.Size(96, 24);
			this.lblTloustkaOd.TabIndex = 9;
			this.lblTloustkaOd.Text = "tloušťka od (mm) :";
			this.lblTloustkaOd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTloustkaOd
			// 
			this.txtTloustkaOd.Location = new System.Drawing.Point(112, 272);
			this.txtTloustkaOd.MaxLength = 4;
			this.txtTloustkaOd.Name = "txtTloustkaOd";
			this.txtTloustkaOd.Size = new System.Drawing.Size(48, 20);
			this.txtTloustkaOd.TabIndex = 10;
			this.txtTloustkaOd.Text = "";
			// 
			// lblTloustkaDo
			// 
			this.lblTloustkaDo.Location = new System.Drawing.Point(16, 304);
			this.lblTloustkaDo.Name = "lblTloustkaDo";
			this.lblTloustkaDo.Size = new System.Drawing.Size(96, 24);
			this.lblTloustkaDo.TabIndex = 11;
			this.lblTloustkaDo.Text = "tloušťka do (mm) : ";
			this.lblTloustkaDo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTloustkaDo
			// 
			this.txtTloustkaDo.Location = new System.Drawing.Point(112, 304);
			this.txtTloustkaDo.MaxLength = 4;
			this.txtTloustkaDo.Name = "txtTloustkaDo";
			this.txtTloustkaDo.Size = new System.Drawing.Size(48, 20);
			this.txtTloustkaDo.TabIndex = 12;
			this.txtTloustkaDo.Text = "";
			// 
			// lblSirkaOd
			// 
			this.lblSirkaOd.Location = new System.Drawing.Point(176, 272);
			this.lblSirkaOd.Name = "lblSirkaOd";
			this.lblSirkaOd.Size = new System.Drawing.Size(80, 24);
			this.lblSirkaOd.TabIndex = 13;
			this.lblSirkaOd.Text = "šířka od (mm) :";
			this.lblSirkaOd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSirkaOd
			// 
			this.txtSirkaOd.Location = new System.Drawing.Point(256, 272);
			this.txtSirkaOd.MaxLength = 4;
			this.txtSirkaOd.Name = "txtSirkaOd";
			this.txtSirkaOd.Size = new System.Drawing.Size(48, 20);
			this.txtSirkaOd.TabIndex = 14;
			this.txtSirkaOd.Text = "";
			// 
			// lblSirkaDo
			// 
			this.lblSirkaDo.Location = new System.Drawing.Point(176, 304);
			this.lblSirkaDo.Name = "lblSirkaDo";
			this.lblSirkaDo.Size = new System.Drawing.Size(80, 24);
			this.lblSirkaDo.TabIndex = 15;
			this.lblSirkaDo.Text = "šířka do (mm) :";
			this.lblSirkaDo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSirkaDo
			// 
			this.txtSirkaDo.Location = new System.Drawing.Point(256, 304);
			this.txtSirkaDo.MaxLength = 4;
			this.txtSirkaDo.Name = "txtSirkaDo";
			this.txtSirkaDo.Size = new System.Drawing.Size(48, 20);
			this.txtSirkaDo.TabIndex = 16;
			this.txtSirkaDo.Text = "";
			// 
			// lblDelkaOd
			// 
			this.lblDelkaOd.Location = new System.Drawing.Point(320, 272);
			this.lblDelkaOd.Name = "lblDelkaOd";
			this.lblDelkaOd.Size = new System.Drawing.Size(80, 24);
			this.lblDelkaOd.TabIndex = 17;
			this.lblDelkaOd.Text = "délka od (m) :";
			this.lblDelkaOd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDelkaOd
			// 
			this.txtDelkaOd.Location = new System.Drawing.Point(392, 272);
			this.txtDelkaOd.MaxLength = 5;
			this.txtDelkaOd.Name = "txtDelkaOd";
			this.txtDelkaOd.Size = new System.Drawing.Size(48, 20);
			this.txtDelkaOd.TabIndex = 18;
			this.txtDelkaOd.Text = "";
			// 
			// lblDelkaDo
			// 
			this.lblDelkaDo.Location = new System.Drawing.Point(320, 304);
			this.lblDelkaDo.Name = "lblDelkaDo";
			this.lblDelkaDo.Size = new System.Drawing.Size(80, 24);
			this.lblDelkaDo.TabIndex = 19;
			this.lblDelkaDo.Text = "délka do (m) :";
			this.lblDelkaDo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDelkaDo
			// 
			this.txtDelkaDo.Location = new System.Drawing.Point(392, 304);
			this.txtDelkaDo.MaxLength = 5;
			this.txtDelkaDo.Name = "txtDelkaDo";
			this.txtDelkaDo.Size = new System.Drawing.Size(48, 20);
			this.txtDelkaDo.TabIndex = 20;
			this.txtDelkaDo.Text = "";
			// 
			// lblCena
			// 
			this.lblCena.Location = new System.Drawing.Point(288, 344);
			this.lblCena.Name = "lblCena";
			this.lblCena.Size = new System.Drawing.Size(104, 24);
			this.lblCena.TabIndex = 21;
			this.lblCena.Text = "cena řeziva (/m3) :";
			this.lblCena.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCena
			// 
			this.txtCena.Location = new System.Drawing.Point(392, 344);
			this.txtCena.MaxLength = 10;
			this.txtCena.Name = "txtCena";
			this.txtCena.Size = new System.Drawing.Size(80, 20);
			this.txtCena.TabIndex = 22;
			this.txtCena.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioStredBok,
																					this.radioBok,
																					this.radioStred});
			this.groupBox1.Location = new System.Drawing.Point(16, 336);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(96, 88);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "druh řeziva";
			// 
			// radioStredBok
			// 
			this.radioStredBok.Location = new System.Drawing.Point(8, 64);
			this.radioStredBok.Name = "radioStredBok";
			this.radioStredBok.Size = new System.Drawing.Size(80, 16);
			this.radioStredBok.TabIndex = 2;
			this.radioStredBok.Text = " střed i bok";
			// 
			// radioBok
			// 
			this.radioBok.Location = new System.Drawing.Point(8, 40);
			this.radioBok.Name = "radioBok";
			this.radioBok.Size = new System.Drawing.Size(64, 16);
			this.radioBok.TabIndex = 1;
			this.radioBok.Text = " bok";
			// 
			// radioStred
			// 
			this.radioStred.Checked = true;
			this.radioStred.Location = new System.Drawing.Point(8, 16);
			this.radioStred.Name = "radioStred";
			this.radioStred.Size = new System.Drawing.Size(64, 16);
			this.radioStred.TabIndex = 0;
			this.radioStred.TabStop = true;
			this.radioStred.Text = " střed";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioNeomitane,
																					this.radioOmitane});
			this.groupBox2.Location = new System.Drawing.Point(128, 336);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(112, 64);
			this.groupBox2.TabIndex = 24;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "zpracování";
			// 
			// radioNeomitane
			// 
			this.radioNeomitane.Location = new System.Drawing.Point(8, 40);
			this.radioNeomitane.Name = "radioNeomitane";
			this.radioNeomitane.Size = new System.Drawing.Size(96, 16);
			this.radioNeomitane.TabIndex = 1;
			this.radioNeomitane.Text = " neomítané";
			// 
			// radioOmitane
			// 
			this.radioOmitane.Checked = true;
			this.radioOmitane.Location = new System.Drawing.Point(8, 16);
			this.radioOmitane.Name = "radioOmitane";
			this.radioOmitane.Size = new System.Drawing.Size(96, 16);
			this.radioOmitane.TabIndex = 0;
			this.radioOmitane.TabStop = true;
			this.radioOmitane.Text = " omítané";
			// 
			// btnZapsat
			// 
			this.btnZapsat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnZapsat.Location = new System.Drawing.Point(536, 272);
			this.btnZapsat.Name = "btnZapsat";
			this.btnZapsat.Size = new System.Drawing.Size(80, 24);
			this.btnZapsat.TabIndex = 25;
			this.btnZapsat.Text = "Zapsat";
			this.btnZapsat.Click += new System.EventHandler(this.btnZapsat_Click);
			// 
			// btnVymazat
			// 
			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Location = new System.Drawing.Point(536, 304);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(80, 24);
			this.btnVymazat.TabIndex = 26;
			this.btnVymazat.Text = "Vymazat";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.Location = new System.Drawing.Point(448, 392);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 27;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.Location = new System.Drawing.Point(544, 392);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(72, 24);
			this.btnStorno.TabIndex = 28;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Example User\\My Documents\\Visual Studio Projects\\PV2004" +
				"\\Pila2006.chm";
			// 
			// frmCenik
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(634, 432);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.btnZapsat);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtCena);
			this.Controls.Add(this.txtDelkaDo);
			this.Controls.Add(this.txtDelkaOd);
			this.Controls.Add(this.txtSirkaDo);
			this.Controls.Add(this.txtSirkaOd);
			this.Controls.Add(this.txtTloustkaDo);
			this.Controls.Add(this.txtTloustkaOd);
			this.Controls.Add(this.txtStepky);
			this.Controls.Add(this.txtPiliny);
			this.Controls.Add(this.lblCena);
			this.Controls.Add(this.lblDelkaDo);
			this.Controls.Add(this.lblDelkaOd);
			this.Controls.Add(this.lblSirkaDo);
			this.Controls.Add(this.lblSirkaOd);
			this.Controls.Add(this.lblTloustkaDo);
			this.Controls.Add(this.lblTloustkaOd);
			this.Controls.Add(this.listBoxNadpis);
			this.Controls.Add(this.listBoxCenik);
			this.Controls.Add(this.lblStepky);
			this.Controls.Add(this.comboMena);
			this.Controls.Add(this.lblPiliny);
			this.Controls.Add(this.lblMena);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCenik";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cenik řeziva";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmCenik_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		/// <summary>
		/// Points help at the .chm beside the executable, adds the two header rows, then fills ceny
		/// and the list from the source named by nazevsouboru. Every branch ends with the "?"
		/// placeholder row, so the list always has ceny.ceny.Count + 1 rows.
		/// </summary>
		private void frmCenik_Load(object sender, System.EventArgs e)
		{
			string h;
			h=Application.StartupPath;
			h+="\\"+"Pila2006.chm";
			helpProvider1.HelpNamespace=h;
			helpProvider1.SetHelpKeyword(this,"html/cenik.htm");
			helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);

			string r="\t   tloušťka\t\t     šířka\t\t     délka\t\tzpůsob\t\tdruh\t\tcena";
			listBoxNadpis.Items.Add(r);
			r="\tod\tdo\tod\tdo\tod\tdo\tzpracováni\třeziva\t\t\\m3";
			listBoxNadpis.Items.Add(r);

			listBoxCenik.Items.Clear();
			string chyba="",s="";
			VeltaLia.cena_desky d;
			// Doubled backslashes are collapsed for the title only, and "#" appears there as the
			// word "projekt".
			string uuu=nazevsouboru.Replace(@"\\",@"\");
			int i;
			this.Text="Ceník řeziva pro optimalizaci - "+uuu.Replace("#","projekt");
			if (nazevsouboru.Length>0)
			{
				if (String.Compare(nazevsouboru,"#")==0)
				{
					// In the project case Owner must be a frmMain, otherwise this cast throws.
					f=(frmMain)Owner;
					// The form works on the value returned by KopieCeniku; the project's Cenik is
					// only assigned again in btnOK_Click.
					ceny=VeltaLia.PVBasic.KopieCeniku(f.dataprojektu.Cenik);
					// A negative sawdust or chips price leaves the box blank, so SpolecnaDataOK
					// asks for it on OK.
					if (ceny.cena_pilin>=0) txtPiliny.Text=ceny.cena_pilin.ToString(); else  txtPiliny.Text="";
					if (ceny.cena_stepek>=0) txtStepky.Text=ceny.cena_stepek.ToString(); else  txtStepky.Text="";
					if (ceny.mena.Trim().Length>0)
						comboMena.Text=ceny.mena.Trim();

					for (i=0;i<ceny.ceny.Count;++i)
					{
						d=(VeltaLia.cena_desky)ceny.ceny[i];
						s=sFormat(d);
						listBoxCenik.Items.Add(s);
					}
					listBoxCenik.Items.Add("\t?\t?\t?\t?\t?\t?\t?\t\t?\t\t?");
				}
				else
				{
					// In the file case a read failure shows the error text and an empty list is
					// used instead, so the user can still build and save a new one.
					if (VeltaLia.PVBasic.CtiSouborCenikuOK(nazevsouboru,out ceny,out chyba))
					{
						if (ceny.cena_pilin>=0) txtPiliny.Text=ceny.cena_pilin.ToString(); else  txtPiliny.Text="";
						if (ceny.cena_stepek>=0) txtStepky.Text=ceny.cena_stepek.ToString(); else  txtStepky.Text="";
						if (ceny.mena.Trim().Length>0)
							comboMena.Text=ceny.mena.Trim();

						for (i=0;i<ceny.ceny.Count;++i)
						{
							d=(VeltaLia.cena_desky)ceny.ceny[i];
							s=sFormat(d);
							listBoxCenik.Items.Add(s);
						}
						listBoxCenik.Items.Add("\t?\t?\t?\t?\t?\t?\t?\t\t?\t\t?");
					}
					else
					{
						MessageBox.Show(chyba);
						ceny=new VeltaLia.cenik();
						ceny.ceny=new ArrayList();
						listBoxCenik.Items.Add("\t?\t?\t?\t?\t?\t?\t?\t\t?\t\t?");
					}
				}
			}
			else
			{
				ceny=new VeltaLia.cenik();
				ceny.ceny=new ArrayList();
				listBoxCenik.Items.Add("\t?\t?\t?\t?\t?\t?\t?\t\t?\t\t?");
			}
			// Selecting the placeholder also raises SelectedIndexChanged, which clears the inputs;
			// the explicit clearing and disabling below leave the same state.
			listBoxCenik.SelectedIndex=listBoxCenik.Items.Count-1;
			btnVymazat.Enabled=false;
			txtTloustkaOd.Text="";txtTloustkaDo.Text="";txtSirkaOd.Text="";txtSirkaDo.Text="";txtDelkaOd.Text="";
			txtDelkaDo.Text="";txtCena.Text="";
			txtTloustkaOd.Focus();
		}

		/// <summary>
		/// Closes without touching the project or any file; nothing is written back outside
		/// btnOK_Click.
		/// </summary>
		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Applies the entry fields to the selected row once VstupniDataOK passes. On the
		/// placeholder row the new entry is appended to ceny.ceny, the placeholder text becomes the
		/// formatted row and a fresh placeholder is added, which keeps rows and entries aligned. On
		/// any other row the entry at that index is replaced by a new cena_desky object.
		/// </summary>
		private void btnZapsat_Click(object sender, System.EventArgs e)
		{
			double TlOd,TlDo,SrOd,SrDo,DlOd,DlDo;
			VeltaLia.druh_reziva druh;
			VeltaLia.zpusob_zpracovani zpracovani;
			double cena;
			string s="";
			if (VstupniDataOK(out TlOd,out TlDo,out SrOd,out SrDo,out DlOd,out DlDo,out druh,out zpracovani,out cena))
			{
				VeltaLia.cena_desky desk;
				desk=new VeltaLia.cena_desky();
				if (listBoxCenik.SelectedIndex==listBoxCenik.Items.Count-1)
				{ // poslední - nově založený pro vkládání
					desk.tloustka_od=TlOd;
					desk.tloustka_do=TlDo;
					desk.sirka_od=SrOd;
					desk.sirka_do=SrDo;
					desk.delka_od=DlOd;
					desk.delka_do=DlDo;
					desk.druh=druh;
					desk.zpracovani=zpracovani;
					desk.cena=cena;
					ceny.ceny.Add(desk);
					s=sFormat(desk);
					// Overwriting the old placeholder before adding a new one leaves the new entry
					// at index ceny.ceny.Count - 1, matching its list row.
					listBoxCenik.Items[listBoxCenik.Items.Count-1]=s;
					listBoxCenik.Items.Add("\t?\t?\t?\t?\t?\t?\t?\t\t?\t\t?");
					txtTloustkaOd.Text="";txtTloustkaDo.Text="";txtSirkaOd.Text="";txtSirkaDo.Text="";txtDelkaOd.Text="";
					txtDelkaDo.Text="";txtCena.Text="";
					txtTloustkaOd.Focus();
					btnVymazat.Enabled=false;
					// Selecting the new placeholder leaves the form ready for the next entry.
					listBoxCenik.SelectedIndex=listBoxCenik.Items.Count-1;
				}
				else
				{
					desk.tloustka_od=TlOd;
					desk.tloustka_do=TlDo;
					desk.sirka_od=SrOd;
					desk.sirka_do=SrDo;
					desk.delka_od=DlOd;
					desk.delka_do=DlDo;
					desk.druh=druh;
					desk.zpracovani=zpracovani;
					desk.cena=cena;
					// The same index is valid in both collections because every row above the
					// placeholder came from ceny.ceny in order.
					ceny.ceny[listBoxCenik.SelectedIndex]=desk;
					listBoxCenik.Items[listBoxCenik.SelectedIndex]=sFormat(desk);
				}
			}
		}

		/// <summary>
		/// Only reachable while a real entry is selected, since the button is disabled on the
		/// placeholder. The entry and its row are removed at the same index. The selection then
		/// moves to the entry that slid into that place, or to the last remaining entry, or to the
		/// placeholder when no entries are left.
		/// </summary>
		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			// The entry is removed first, while SelectedIndex still points at the row being
			// deleted.
			ceny.ceny.RemoveAt(listBoxCenik.SelectedIndex);
			int i=listBoxCenik.SelectedIndex;
			listBoxCenik.Items.RemoveAt(i);
			// Example: deleting A at index 0 from A, B, C plus placeholder leaves four rows minus
			// one, and 0 < 2 selects index 0, now B. Deleting B at index 1 from A, B plus
			// placeholder leaves two rows; 1 is not below 1, so the else branch runs.
			if (i<listBoxCenik.Items.Count-1)
			{
				listBoxCenik.SelectedIndex=i;
			}
			else
			{
				// The two tests are complementary: with at least one entry left the last entry is
				// chosen, otherwise only the placeholder remains, at index 0.
				if (listBoxCenik.Items.Count>1) listBoxCenik.SelectedIndex=listBoxCenik.Items.Count-2;
				if (!(listBoxCenik.Items.Count>1)) listBoxCenik.SelectedIndex=listBoxCenik.Items.Count-1;
			}

		}

		/// <summary>
		/// Mirrors the selected entry into the input fields so Zapsat can edit it, and index -1 (no
		/// selection) is ignored. The placeholder clears the fields and disables Vymazat but leaves
		/// both radio groups at their last state. A real entry shows range values only when they
		/// are non-negative, always shows the price, and sets both radio groups.
		/// </summary>
		private void listBoxCenik_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listBoxCenik.SelectedIndex<0) return;
			txtTloustkaOd.Text="";txtTloustkaDo.Text="";txtSirkaOd.Text="";txtSirkaDo.Text="";
			txtDelkaOd.Text="";txtDelkaDo.Text="";txtCena.Text="";
			if (listBoxCenik.SelectedIndex==listBoxCenik.Items.Count-1)
			{
				txtTloustkaOd.Focus();
				btnVymazat.Enabled=false;
			}
			else
			{
				VeltaLia.cena_desky d;
				d=(VeltaLia.cena_desky)ceny.ceny[listBoxCenik.SelectedIndex];
				if (d.tloustka_od>=0) txtTloustkaOd.Text=d.tloustka_od.ToString();
				if (d.tloustka_do>=0) txtTloustkaDo.Text=d.tloustka_do.ToString();
				if (d.sirka_od>=0) txtSirkaOd.Text=d.sirka_od.ToString();
				if (d.sirka_do>=0) txtSirkaDo.Text=d.sirka_do.ToString();
				// Lengths here use plain ToString, so 3 shows as 3 in the field but as 3.0 in the
				// list.
				if (d.delka_od>=0) txtDelkaOd.Text=d.delka_od.ToString();
				if (d.delka_do>=0) txtDelkaDo.Text=d.delka_do.ToString();
				txtCena.Text=d.cena.ToString();

				if (d.druh==VeltaLia.druh_reziva.stred)
					radioStred.Checked=true;
				if (d.druh==VeltaLia.druh_reziva.bok)
					radioBok.Checked=true;
				if (d.druh==VeltaLia.druh_reziva.stredbok)
					radioStredBok.Checked=true;

				if (d.zpracovani==VeltaLia.zpusob_zpracovani.omitane)
					radioOmitane.Checked=true;
				if (d.zpracovani==VeltaLia.zpusob_zpracovani.neomitane)
					radioNeomitane.Checked=true;

				txtTloustkaOd.Focus();
				btnVymazat.Enabled=true;
			}
		}

		/// <summary>
		/// Validates the currency and by-product prices, stores them in ceny, then finishes
		/// according to the source. For "#" the list goes to the project, which is marked changed,
		/// and the user may also save it as a file; declining, cancelling the dialog or a failed
		/// write still closes the form, because the project already holds the list. For a file
		/// source the save dialog is always shown, and cancelling or a failed write returns with
		/// the form still open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string mena;
			double piliny,stepky;

			if (SpolecnaDataOK(out mena,out piliny,out stepky))
			{
				ceny.mena=mena;
				ceny.cena_pilin=piliny;
				ceny.cena_stepek=stepky;
				saveFileDialog1.Filter="ceník řeziva (*.cen)|*.cen";
				saveFileDialog1.AddExtension=true;
				string s;
				s=Application.StartupPath
					+"\\data\\";
				// The initial directory is the data folder under the executable joined with
				// nazevsouboru as it stands.
				saveFileDialog1.InitialDirectory=s+nazevsouboru;
				// The suggested name is the part after the last backslash with "#" removed:
				// "data\a.cen" gives "a.cen", and "#" gives an empty name.
				saveFileDialog1.FileName=nazevsouboru.Substring(nazevsouboru.LastIndexOf("\\")+1).Replace("#","");
				saveFileDialog1.Title="Soubor typu ceník řeziva";

				if (String.Compare(nazevsouboru,"#")==0)
				{
					f=(frmMain)Owner;
					f.dataprojektu.Cenik=VeltaLia.PVBasic.KopieCeniku(ceny);
					// booCenik and projectchanged mark on the owner that the project now has a
					// price list and unsaved changes.
					f.dataprojektu.booCenik=true;
					f.projectchanged=true;
				}
				bool zapsat=true;
				if (String.Compare(nazevsouboru,"#")==0)
				{
					DialogResult dr;
					dr=MessageBox.Show(this,"Chcete uložit komponentu projektu s ceníkem také navíc samostatně na disk ?",
						"Zápis komponenty na disk",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (dr==DialogResult.No) zapsat=false;
				}
				if (zapsat)
				{
					if (saveFileDialog1.ShowDialog()==DialogResult.OK)
					{
						string ch="";
						string fname;
						fname=saveFileDialog1.FileName;

						if(!VeltaLia.PVBasic.ZapisSouborCenikuOK(fname,ceny,out ch))
						{
							MessageBox.Show("Systém hlásí chybu při zápisu nového souboru s ceníkem řeziva:\n\n "+ch,
								"Zápis ceníku řeziva",MessageBoxButtons.OK,MessageBoxIcon.Error);
							if (String.Compare(nazevsouboru,"#")!=0) return;
						}
						else
						{
							MessageBox.Show("Soubor "+fname+" s ceníkem řeziva byl úspěšně vytvořen",
								"Zápis ceníku řeziva",MessageBoxButtons.OK,MessageBoxIcon.Information);
							// After a successful write, NazevSouboru holds the path the user
							// chose.
							NazevSouboru=fname;
						}
					}
					else if (String.Compare(nazevsouboru,"#")!=0) return;
				}
			}
			else return;

			// Reached after a successful save; in the project case it is also reached after
			// declining the extra save, cancelling the dialog or a failed write.
			Close();
		}



	}
}

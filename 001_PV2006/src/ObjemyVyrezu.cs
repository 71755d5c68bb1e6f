/*
 * A Windows Forms dialog that builds a list of log sections (count, diameter in cm, length in m)
 * and keeps their summed volume in plm. Add runs DataOK, which parses the three text boxes into
 * fields and gets the volume of one piece from PVBasic.ObjemVyrezu with
 * zpusob_vypoctu.komoly_kuzel. PridatPolozku then copies those fields into a polozka held directly
 * in the list box. After each add, delete or copy, the total is recomputed from the list. An owner
 * can preset the diameter through Cep before the form loads and read the total back through Objem.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VeltaLia;

namespace PV2004
{
	public class ObjemyVyrezu : System.Windows.Forms.Form
	{
		/// <summary>
		/// One list-box entry, and its ToString is the text the list shows. For example, pocet 3,
		/// cep 25, delka 4 and objemVyrezu 0.2 display as "3 x 25.0 cm  x  4.00 m" then a tab and
		/// "0.6000 plm".
		/// </summary>
		public struct polozka
		{
			public int pocet;
			public double cep;
			public double delka;
			/// <summary>
			/// Volume of a single piece; every total multiplies it by pocet.
			/// </summary>
			public double objemVyrezu;
			public override string ToString()
			{
				string s = string.Format("{0:0} x {1:0.0} cm  x  {2:0.00} m ", pocet, cep, delka) +
						   "\t" + string.Format("{0:0.0000} plm", (pocet * objemVyrezu));
				return s;
			}
		}

		#region Deklarace proměnných
		private System.Windows.Forms.Label lblPic;
		private System.Windows.Forms.ListBox lbxSeznam;
		private System.Windows.Forms.Label lblObjemCelkem;
		private System.Windows.Forms.TextBox txtObjemCelkem;
		private System.Windows.Forms.Label lblPocet;
		private System.Windows.Forms.Button btnVymazat;
	    private System.Windows.Forms.Button btnPridat;
		private System.Windows.Forms.Button btnKopie;
		private System.Windows.Forms.Label lblCep;
		private System.Windows.Forms.Label lblDelka;
		private System.Windows.Forms.TextBox txtPocet;
		private System.Windows.Forms.TextBox txtCep;
		private System.Windows.Forms.TextBox txtDelka;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox picBoxSurovina;
		private System.Windows.Forms.Label lblVyrezy;
		private System.Windows.Forms.HelpProvider helpProvider1;



		// Proměnné pro ukládání výstupních hodnot:
		private int pocet;
		/// <summary>
		/// Written by DataOK and read by PridatPolozku, so they hold a complete entry only after
		/// DataOK has returned true.
		/// </summary>
		private double delka;
		private double objemVyrezu;
		// --------------------------------------------



		// Proměnné pro přenos vstupních hodnot ze souvisejícího formuláře:
		private double cep = 0;
		//------------------------------------------------------------------

		// Proměnné pro předání naspočtěných hodnot do navázaného formuláře:
		private double objem = 0;
		//------------------------------------------------------------------
		
		private System.ComponentModel.Container components = null;

		#endregion

        #region Funkce startu
		public ObjemyVyrezu()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

		#region Vlastnosti
		/// <summary>
		/// Takes effect only if set before Load, which copies a positive value into txtCep. DataOK
		/// later overwrites cep with whatever the box holds.
		/// </summary>
		public double Cep
		{
			set{cep = value;}
		}
		#endregion

		/// <summary>
		/// Stays 0 until the first add, and returns to 0 after Zkopírovat clears the list.
		/// </summary>
		public double Objem
		{
			get{return objem;}
		}


        #region Definice veřejné proměnné 
        public void ZapisCep(string s)
		{
			txtCep.Text = s;
		}
		#endregion

		
		#region Soukromé funkce
		/// <summary>
		/// Fields are checked in the order count, diameter, length. The first failure warns,
		/// focuses that box and returns false, while fields parsed before it keep their new values.
		/// "2.5" fails int.Parse, and "0" parses but fails the range check.
		/// </summary>
		private bool DataOK()
		{
			try
			{
				pocet = int.Parse(txtPocet.Text.Trim());
			}
			catch
			{
				MessageBox.Show(this, "Počet výřezů musí být celé kladné číslo!", "Kontrola vstupních dat",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtPocet.Focus();
				return false;
			}

			if(pocet < 1)
			{
				MessageBox.Show(this, "Počet výřezů musí být celé kladné číslo!", "Kontrola vstupních dat",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtPocet.Focus();
				return false;
			}


			try
			{
				cep = double.Parse(txtCep.Text.Trim());
			}
			catch
			{
				MessageBox.Show(this, "Čepový průměr musí být reálné kladné číslo!", "Kontrola vstupních dat",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtCep.Focus();
				return false;
			}

			// Written as a negation so that NaN, which double.Parse accepts, is rejected as well.
			if(!(cep > 0))
			{
				MessageBox.Show(this, "Čepový průměr musí být reálné kladné číslo!", "Kontrola vstupních dat",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtCep.Focus();
				return false;
			}


			try
			{
				delka = double.Parse(txtDelka.Text.Trim());
			}
			catch
			{
				MessageBox.Show(this, "Délka výřezu musí být reálné kladné číslo!", "Kontrola vstupních dat",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtDelka.Focus();
				return false;
			}

			if(!(delka > 0))
			{
				MessageBox.Show(this, "Délka výřezu musí být reálné kladné číslo!", "Kontrola vstupních dat",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtDelka.Focus();
				return false;
			}

			objemVyrezu = PVBasic.ObjemVyrezu(cep, delka, zpusob_vypoctu.komoly_kuzel);
			return true;
		}


		private void PridatPolozku()
		{
			polozka p = new polozka();

			p.pocet = pocet;
			p.cep = cep;
			p.delka = delka;
			p.objemVyrezu = objemVyrezu;

			lbxSeznam.Items.Add(p);
		}


		/// <summary>
		/// Returns 0 for an empty list.
		/// </summary>
		private double ObjemCelkem()
		{
			polozka p;
			double Objem = 0;
			for(int i=0; i<lbxSeznam.Items.Count; i++)
			{
				p = (polozka)lbxSeznam.Items[i];
				Objem += p.pocet * p.objemVyrezu;
			}
			return Objem;
		}



		#endregion

		#region Inicializace knihovny formulářů
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ObjemyVyrezu));
			this.picBoxSurovina = new System.Windows.Forms.PictureBox();
			this.lblPic = new System.Windows.Forms.Label();
			this.lblVyrezy = new System.Windows.Forms.Label();
			this.lbxSeznam = new System.Windows.Forms.ListBox();
			this.lblObjemCelkem = new System.Windows.Forms.Label();
			this.txtObjemCelkem = new System.Windows.Forms.TextBox();
			this.lblPocet = new System.Windows.Forms.Label();
			this.txtPocet = new System.Windows.Forms.TextBox();
			this.lblCep = new System.Windows.Forms.Label();
			this.txtCep = new System.Windows.Forms.TextBox();
			this.lblDelka = new System.Windows.Forms.Label();
			this.txtDelka = new System.Windows.Forms.TextBox();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnPridat = new System.Windows.Forms.Button();
			this.btnKopie = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();

			this.picBoxSurovina.Image = (Image)(resources.GetObject("picBoxSurovina.Image"));
			this.picBoxSurovina.Location = new System.Drawing.Point(8, 8);
			this.picBoxSurovina.Name = "picBoxSurovina";
			this.picBoxSurovina.Size = new System.Drawing.Size(32, 32);
			this.picBoxSurovina.TabIndex = 0;
			this.picBoxSurovina.TabStop = false;

			this.lblPic.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPic.Location = new System.Drawing.Point(48, 8);
			this.lblPic.Name = "lblPic";
			this.lblPic.Size = new System.Drawing.Size(144, 40);
			this.lblPic.TabIndex = 1;
			this.lblPic.Text = "+ - x : = ?";
			this.lblPic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.lblVyrezy.ForeColor = System.Drawing.Color.Black;
			this.lblVyrezy.Location = new System.Drawing.Point(16, 56);
			this.lblVyrezy.Name = "lblVyrezy";
			this.lblVyrezy.Size = new System.Drawing.Size(248, 24);
			this.lblVyrezy.TabIndex = 2;
			this.lblVyrezy.Text = "Seznam výřezů ( počet x čep x délka, objem) :";
			this.lblVyrezy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.lbxSeznam.Location = new System.Drawing.Point(16, 80);
			this.lbxSeznam.Name = "lbxSeznam";
			this.lbxSeznam.Size = new System.Drawing.Size(256, 95);
			this.lbxSeznam.TabIndex = 3;
			this.lbxSeznam.SelectedIndexChanged += new System.EventHandler(this.lbxSeznam_SelectedIndexChanged);

			this.lblObjemCelkem.Location = new System.Drawing.Point(16, 184);
			this.lblObjemCelkem.Name = "lblObjemCelkem";
			this.lblObjemCelkem.Size = new System.Drawing.Size(152, 24);
			this.lblObjemCelkem.TabIndex = 4;
			this.lblObjemCelkem.Text = "Celkový objem výřezů v plm:";
			this.lblObjemCelkem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.txtObjemCelkem.Enabled = false;
			this.txtObjemCelkem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtObjemCelkem.Location = new System.Drawing.Point(160, 184);
			this.txtObjemCelkem.Name = "txtObjemCelkem";
			this.txtObjemCelkem.Size = new System.Drawing.Size(112, 20);
			this.txtObjemCelkem.TabIndex = 5;
			this.txtObjemCelkem.Text = " 0";

			this.lblPocet.Location = new System.Drawing.Point(16, 224);
			this.lblPocet.Name = "lblPocet";
			this.lblPocet.Size = new System.Drawing.Size(136, 16);
			this.lblPocet.TabIndex = 6;
			this.lblPocet.Text = "Počet výřezů:";
			this.lblPocet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.txtPocet.Location = new System.Drawing.Point(216, 224);
			this.txtPocet.MaxLength = 7;
			this.txtPocet.Name = "txtPocet";
			this.txtPocet.Size = new System.Drawing.Size(56, 20);
			this.txtPocet.TabIndex = 7;
			this.txtPocet.Text = "";

			this.lblCep.Location = new System.Drawing.Point(16, 248);
			this.lblCep.Name = "lblCep";
			this.lblCep.Size = new System.Drawing.Size(168, 16);
			this.lblCep.TabIndex = 8;
			this.lblCep.Text = "Čepový průměr výřezu v cm:";
			this.lblCep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.txtCep.Location = new System.Drawing.Point(216, 248);
			this.txtCep.MaxLength = 7;
			this.txtCep.Name = "txtCep";
			this.txtCep.Size = new System.Drawing.Size(56, 20);
			this.txtCep.TabIndex = 9;
			this.txtCep.Text = "";

			this.lblDelka.Location = new System.Drawing.Point(16, 272);
			this.lblDelka.Name = "lblDelka";
			this.lblDelka.Size = new System.Drawing.Size(128, 16);
			this.lblDelka.TabIndex = 10;
			this.lblDelka.Text = "Délka výřezu v m:";
			this.lblDelka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.txtDelka.Location = new System.Drawing.Point(216, 272);
			this.txtDelka.MaxLength = 6;
			this.txtDelka.Name = "txtDelka";
			this.txtDelka.Size = new System.Drawing.Size(56, 20);
			this.txtDelka.TabIndex = 11;
			this.txtDelka.Text = "";

			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Enabled = false;
			this.btnVymazat.ForeColor = System.Drawing.Color.Brown;
			this.btnVymazat.Location = new System.Drawing.Point(280, 80);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(72, 40);
			this.btnVymazat.TabIndex = 14;
			this.btnVymazat.Text = "Vymazat položku";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);

			this.btnPridat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnPridat.Location = new System.Drawing.Point(280, 224);
			this.btnPridat.Name = "btnPridat";
			this.btnPridat.Size = new System.Drawing.Size(72, 40);
			this.btnPridat.TabIndex = 12;
			this.btnPridat.Text = "Přidat do seznamu";
			this.btnPridat.Click += new System.EventHandler(this.btnPridat_Click);

			this.btnKopie.BackColor = System.Drawing.Color.GhostWhite;
			this.btnKopie.Location = new System.Drawing.Point(280, 184);
			this.btnKopie.Name = "btnKopie";
			this.btnKopie.Size = new System.Drawing.Size(72, 24);
			this.btnKopie.TabIndex = 13;
			this.btnKopie.Text = "Zkopírovat";
			this.btnKopie.Click += new System.EventHandler(this.btnKopie_Click);

			this.btnCancel.BackColor = System.Drawing.Color.GhostWhite;
			this.btnCancel.Location = new System.Drawing.Point(120, 312);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Zavřít";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		
			// ObjemyVyrezu
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(358, 347);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnKopie);
			this.Controls.Add(this.btnPridat);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.txtDelka);
			this.Controls.Add(this.txtCep);
			this.Controls.Add(this.txtPocet);
			this.Controls.Add(this.txtObjemCelkem);
			this.Controls.Add(this.lblDelka);
			this.Controls.Add(this.lblCep);
			this.Controls.Add(this.lblPocet);
			this.Controls.Add(this.lblObjemCelkem);
			this.Controls.Add(this.lbxSeznam);
			this.Controls.Add(this.lblVyrezy);
			this.Controls.Add(this.lblPic);
			this.Controls.Add(this.picBoxSurovina);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ObjemyVyrezu";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výpočet objemu pilařských výřezů:";
			this.Load += new System.EventHandler(this.ObjemyVyrezu_Load);
			this.ResumeLayout(false);
		}
		#endregion



		#region Funkce kódu
		private void ObjemyVyrezu_Load(object sender, System.EventArgs e)
		{
			string hlp = Application.StartupPath + @"\";
			hlp += @"Pila2006.chm";
			helpProvider1.HelpNamespace = hlp;
			helpProvider1.SetHelpKeyword(this, @"html\objemvyrezu.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			// Shown with one decimal, so a preset of 25.04 appears as "25.0".
			if (cep > 0)
				txtCep.Text = string.Format("{0:0.0}", cep);

			txtObjemCelkem.Text = string.Format(" {0:0.0000}", objem);
		}


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			Dispose();
		}


		private void btnPridat_Click(object sender, System.EventArgs e)
		{
			if(DataOK())
			{
				PridatPolozku();
				objem = ObjemCelkem();
				txtObjemCelkem.Text = string.Format(" {0:0.0000}", objem);
				// Diameter is kept, so consecutive entries can share it.
				txtPocet.Text = "";
				txtDelka.Text = "";
				txtPocet.Focus();
			}
		}


		private void lbxSeznam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lbxSeznam.SelectedIndex >= 0)
				btnVymazat.Enabled = true;
			else
				btnVymazat.Enabled = false;
		}


		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			int index = lbxSeznam.SelectedIndex;
			lbxSeznam.Items.RemoveAt(index);
			// Selects the item that moved into the removed slot, or the last item if the last was
			// removed. For example, with 3 items and index 2 removed, Count becomes 2 and item 1
			// is selected. An emptied list gives -1, which clears the selection and disables this
			// button through SelectedIndexChanged.
			if(index > lbxSeznam.Items.Count-1)
				lbxSeznam.SelectedIndex = lbxSeznam.Items.Count-1;
			else
				lbxSeznam.SelectedIndex = index;

			objem = ObjemCelkem();
			txtObjemCelkem.Text = string.Format(" {0:0.0000}", objem);
		}


		private void btnKopie_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject(txtObjemCelkem.Text, true);

			// Expects the owner to be a frmSurovina. The list is then cleared, so the total resets
			// to 0.
			if (Owner != null)
			{
				frmSurovina frm = (frmSurovina)Owner;
				frm.GetMnozstvi(txtObjemCelkem.Text);
			}
			lbxSeznam.Items.Clear();
			objem = ObjemCelkem();
			txtObjemCelkem.Text = string.Format(" {0:0.0000}", objem);
		}
		#endregion
	}
}

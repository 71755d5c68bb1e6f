/*
 * Dialog that collects boards (count, thickness and width in mm, length in m), checks each one,
 * lists them and shows the total volume in m3. Adding runs DataOK, stores the entry in the list,
 * then ZobrazitObjem, which sums every listed entry through ObjemCelkem. Deleting also recomputes
 * the total. The copy button puts the total on the clipboard, passes it to an owning frmRezivo if
 * there is one, and empties the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// kalkulacka objemu desek reziva (pocet x tloustka x sirka x delka)
	/// </summary>
	public class ObjemyReziva : System.Windows.Forms.Form
	{
		/// <summary>
		/// One list entry, stored boxed in lbxSeznam. The list shows it through ToString, and
		/// ObjemCelkem reads it back by unboxing.
		/// </summary>
		public struct polozka
		{
			public int pocet;
			public double tloustka;
			public double sirka;
			public double delka;
			public double Objem
			{
				// Thickness and width are in mm and length in m, so dividing by 1,000,000 gives
				// m3. For example, 100 boards of 25 x 100 mm at 4 m give 100*25*100*4/1000000 =
				// 1.0.
				get { return pocet * tloustka * sirka * delka / 1000000.0; }
			}
			public override string ToString()
			{
				return string.Format("{0:0} x {1:0} x {2:0} mm x {3:0.00} m ", pocet, tloustka, sirka, delka) +
					"\t" + string.Format("{0:0.0000} m3", Objem);
			}
		}

		#region Deklarace proměnných
		private System.Windows.Forms.Label lblDesky;
		private System.Windows.Forms.ListBox lbxSeznam;
		private System.Windows.Forms.Label lblObjemCelkem;
		private System.Windows.Forms.TextBox txtObjemCelkem;
		private System.Windows.Forms.Label lblPocet;
		private System.Windows.Forms.TextBox txtPocet;
		private System.Windows.Forms.Label lblTloustka;
		private System.Windows.Forms.TextBox txtTloustka;
		private System.Windows.Forms.Label lblSirka;
		private System.Windows.Forms.TextBox txtSirka;
		private System.Windows.Forms.Label lblDelka;
		private System.Windows.Forms.TextBox txtDelka;
		private System.Windows.Forms.Button btnVymazat;
		private System.Windows.Forms.Button btnPridat;
		private System.Windows.Forms.Button btnKopie;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.Container components = null;
		#endregion

		public ObjemyReziva()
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

		/// <summary>
		/// Let the opening form prefill the cross-section. Count and length are left for the user.
		/// </summary>
		public void ZapisTloustku(string s)
		{
			txtTloustka.Text = s;
		}

		public void ZapisSirku(string s)
		{
			txtSirka.Text = s;
		}

		#region Soukromé funkce
		/// <summary>
		/// A parse failure becomes -1, so it fails the same positivity test. The negated comparison
		/// also rejects NaN. On failure the warning names the field and the focus goes back to it.
		/// </summary>
		private bool KladneCislo(TextBox txt, string zprava, out double cislo)
		{
			try
			{
				cislo = double.Parse(txt.Text.Trim());
			}
			catch
			{
				cislo = -1;
			}
			if (!(cislo > 0))
			{
				MessageBox.Show(this, zprava, "Kontrola vstupních dat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txt.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fields are checked in the order count, thickness, width, length, and the first bad one
		/// ends the check, leaving p partly filled. The count must also be whole: "1,5" passes
		/// KladneCislo but differs from its floor, so it is refused.
		/// </summary>
		private bool DataOK(out polozka p)
		{
			p = new polozka();
			double pocet;
			if (!KladneCislo(txtPocet, "Počet desek musí být celé kladné číslo!", out pocet)) return false;
			if (pocet != Math.Floor(pocet))
			{
				MessageBox.Show(this, "Počet desek musí být celé kladné číslo!", "Kontrola vstupních dat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtPocet.Focus();
				return false;
			}
			// txtPocet.MaxLength of 7 keeps typed counts below 10,000,000, which fits in int.
			p.pocet = (int)pocet;
			if (!KladneCislo(txtTloustka, "Tloušťka desky musí být reálné kladné číslo!", out p.tloustka)) return false;
			if (!KladneCislo(txtSirka, "Šířka desky musí být reálné kladné číslo!", out p.sirka)) return false;
			return KladneCislo(txtDelka, "Délka desky musí být reálné kladné číslo!", out p.delka);
		}

		private double ObjemCelkem()
		{
			double objem = 0;
			for (int i = 0; i < lbxSeznam.Items.Count; i++)
				objem += ((polozka)lbxSeznam.Items[i]).Objem;
			return objem;
		}

		private void ZobrazitObjem()
		{
			txtObjemCelkem.Text = string.Format(" {0:0.0000}", ObjemCelkem());
		}
		#endregion

		#region Inicializace knihovny formulářů
		private void InitializeComponent()
		{
			this.lblDesky = new System.Windows.Forms.Label();
			this.lbxSeznam = new System.Windows.Forms.ListBox();
			this.lblObjemCelkem = new System.Windows.Forms.Label();
			this.txtObjemCelkem = new System.Windows.Forms.TextBox();
			this.lblPocet = new System.Windows.Forms.Label();
			this.txtPocet = new System.Windows.Forms.TextBox();
			this.lblTloustka = new System.Windows.Forms.Label();
			this.txtTloustka = new System.Windows.Forms.TextBox();
			this.lblSirka = new System.Windows.Forms.Label();
			this.txtSirka = new System.Windows.Forms.TextBox();
			this.lblDelka = new System.Windows.Forms.Label();
			this.txtDelka = new System.Windows.Forms.TextBox();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnPridat = new System.Windows.Forms.Button();
			this.btnKopie = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.lblDesky.Location = new System.Drawing.Point(16, 16);
			this.lblDesky.Name = "lblDesky";
			this.lblDesky.Size = new System.Drawing.Size(256, 24);
			this.lblDesky.TabIndex = 0;
			this.lblDesky.Text = "Seznam desek ( počet x tloušťka x šířka x délka, objem) :";
			this.lblDesky.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.lbxSeznam.Location = new System.Drawing.Point(16, 40);
			this.lbxSeznam.Name = "lbxSeznam";
			this.lbxSeznam.Size = new System.Drawing.Size(256, 95);
			this.lbxSeznam.TabIndex = 1;
			this.lbxSeznam.SelectedIndexChanged += new System.EventHandler(this.lbxSeznam_SelectedIndexChanged);

			this.lblObjemCelkem.Location = new System.Drawing.Point(16, 144);
			this.lblObjemCelkem.Name = "lblObjemCelkem";
			this.lblObjemCelkem.Size = new System.Drawing.Size(152, 24);
			this.lblObjemCelkem.TabIndex = 2;
			this.lblObjemCelkem.Text = "Celkový objem desek v m3:";
			this.lblObjemCelkem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.txtObjemCelkem.Enabled = false;
			this.txtObjemCelkem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtObjemCelkem.Location = new System.Drawing.Point(160, 144);
			this.txtObjemCelkem.Name = "txtObjemCelkem";
			this.txtObjemCelkem.Size = new System.Drawing.Size(112, 20);
			this.txtObjemCelkem.TabIndex = 3;
			this.txtObjemCelkem.Text = " 0";

			this.lblPocet.Location = new System.Drawing.Point(16, 184);
			this.lblPocet.Name = "lblPocet";
			this.lblPocet.Size = new System.Drawing.Size(168, 16);
			this.lblPocet.TabIndex = 4;
			this.lblPocet.Text = "Počet desek:";

			this.txtPocet.Location = new System.Drawing.Point(216, 184);
			this.txtPocet.MaxLength = 7;
			this.txtPocet.Name = "txtPocet";
			this.txtPocet.Size = new System.Drawing.Size(56, 20);
			this.txtPocet.TabIndex = 5;

			this.lblTloustka.Location = new System.Drawing.Point(16, 208);
			this.lblTloustka.Name = "lblTloustka";
			this.lblTloustka.Size = new System.Drawing.Size(168, 16);
			this.lblTloustka.TabIndex = 6;
			this.lblTloustka.Text = "Tloušťka desky v mm:";

			this.txtTloustka.Location = new System.Drawing.Point(216, 208);
			this.txtTloustka.MaxLength = 7;
			this.txtTloustka.Name = "txtTloustka";
			this.txtTloustka.Size = new System.Drawing.Size(56, 20);
			this.txtTloustka.TabIndex = 7;

			this.lblSirka.Location = new System.Drawing.Point(16, 232);
			this.lblSirka.Name = "lblSirka";
			this.lblSirka.Size = new System.Drawing.Size(168, 16);
			this.lblSirka.TabIndex = 8;
			this.lblSirka.Text = "Šířka desky v mm:";

			this.txtSirka.Location = new System.Drawing.Point(216, 232);
			this.txtSirka.MaxLength = 7;
			this.txtSirka.Name = "txtSirka";
			this.txtSirka.Size = new System.Drawing.Size(56, 20);
			this.txtSirka.TabIndex = 9;

			this.lblDelka.Location = new System.Drawing.Point(16, 256);
			this.lblDelka.Name = "lblDelka";
			this.lblDelka.Size = new System.Drawing.Size(168, 16);
			this.lblDelka.TabIndex = 10;
			this.lblDelka.Text = "Délka desky v m:";

			this.txtDelka.Location = new System.Drawing.Point(216, 256);
			this.txtDelka.MaxLength = 6;
			this.txtDelka.Name = "txtDelka";
			this.txtDelka.Size = new System.Drawing.Size(56, 20);
			this.txtDelka.TabIndex = 11;

			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Enabled = false;
			this.btnVymazat.ForeColor = System.Drawing.Color.Brown;
			this.btnVymazat.Location = new System.Drawing.Point(280, 40);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(72, 40);
			this.btnVymazat.TabIndex = 14;
			this.btnVymazat.Text = "Vymazat položku";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);

			this.btnPridat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnPridat.Location = new System.Drawing.Point(280, 208);
			this.btnPridat.Name = "btnPridat";
			this.btnPridat.Size = new System.Drawing.Size(72, 40);
			this.btnPridat.TabIndex = 12;
			this.btnPridat.Text = "Přidat do seznamu";
			this.btnPridat.Click += new System.EventHandler(this.btnPridat_Click);

			this.btnKopie.BackColor = System.Drawing.Color.GhostWhite;
			this.btnKopie.Location = new System.Drawing.Point(280, 144);
			this.btnKopie.Name = "btnKopie";
			this.btnKopie.Size = new System.Drawing.Size(72, 24);
			this.btnKopie.TabIndex = 13;
			this.btnKopie.Text = "Zkopírovat";
			this.btnKopie.Click += new System.EventHandler(this.btnKopie_Click);

			this.btnCancel.BackColor = System.Drawing.Color.GhostWhite;
			this.btnCancel.Location = new System.Drawing.Point(136, 296);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Zavřít";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

			// ObjemyReziva
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(358, 333);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnKopie);
			this.Controls.Add(this.btnPridat);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.txtDelka);
			this.Controls.Add(this.txtSirka);
			this.Controls.Add(this.txtTloustka);
			this.Controls.Add(this.txtPocet);
			this.Controls.Add(this.txtObjemCelkem);
			this.Controls.Add(this.lblDelka);
			this.Controls.Add(this.lblSirka);
			this.Controls.Add(this.lblTloustka);
			this.Controls.Add(this.lblPocet);
			this.Controls.Add(this.lblObjemCelkem);
			this.Controls.Add(this.lbxSeznam);
			this.Controls.Add(this.lblDesky);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ObjemyReziva";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výpočet objemu desek řeziva:";
			this.ResumeLayout(false);
		}
		#endregion

		#region Funkce kódu
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			Dispose();
		}

		/// <summary>
		/// Only count and length are cleared, so more boards of the same cross-section need just
		/// those two values.
		/// </summary>
		private void btnPridat_Click(object sender, System.EventArgs e)
		{
			polozka p;
			if (DataOK(out p))
			{
				lbxSeznam.Items.Add(p);
				ZobrazitObjem();
				txtPocet.Text = "";
				txtDelka.Text = "";
				txtPocet.Focus();
			}
		}

		private void lbxSeznam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnVymazat.Enabled = lbxSeznam.SelectedIndex >= 0;
		}

		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			int index = lbxSeznam.SelectedIndex;
			lbxSeznam.Items.RemoveAt(index);
			// The selection stays at the removed position, or moves to the new last item. When the
			// list empties, Count - 1 is -1 and nothing stays selected.
			if (index > lbxSeznam.Items.Count - 1)
				lbxSeznam.SelectedIndex = lbxSeznam.Items.Count - 1;
			else
				lbxSeznam.SelectedIndex = index;
			ZobrazitObjem();
		}

		private void btnKopie_Click(object sender, System.EventArgs e)
		{
			// The owner receives the total without the leading space that ZobrazitObjem adds.
			// Clearing the list afterwards resets the shown total to zero.
			Clipboard.SetDataObject(txtObjemCelkem.Text, true);

			frmRezivo frm = Owner as frmRezivo;
			if (frm != null)
				frm.GetMnozstvi(txtObjemCelkem.Text.Trim());
			lbxSeznam.Items.Clear();
			ZobrazitObjem();
		}
		#endregion
	}
}

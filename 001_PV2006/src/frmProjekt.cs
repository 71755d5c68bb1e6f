/*
 * MDI child window that lists the eight project components and shows whether each one is present
 * in frmMain's project data. Each row's Tag holds a type string, and OtevritKomponentu and
 * PriraditKomponentu switch on that string to call the matching frmMain method. hlavni is taken
 * from MdiParent at Load, so the form must be shown as an MDI child of frmMain before either
 * method runs. The presence column is refreshed on Load, on each activation and after each open or
 * assign.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// okno projektu: seznam komponent projektu a jejich pritomnost;
	/// otevrena komponenta se edituje primo v projektu (nazev souboru "#")
	/// </summary>
	public class frmProjekt : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewKomponenty;
		private System.Windows.Forms.ColumnHeader colKomponenta;
		private System.Windows.Forms.ColumnHeader colStav;

		/// <summary>
		/// Null until Load; ObnovitSeznam does nothing while it is null.
		/// </summary>
		private frmMain hlavni;

		private System.ComponentModel.Container components = null;

		public frmProjekt()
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

		private void PridatKomponentu(string nazev, string typ)
		{
			// The second column starts empty and is filled with ano or ne by ObnovitSeznam.
			ListViewItem polozka = new ListViewItem(new string[] { nazev, "" });
			polozka.Tag = typ;
			this.listViewKomponenty.Items.Add(polozka);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listViewKomponenty = new System.Windows.Forms.ListView();
			this.colKomponenta = new System.Windows.Forms.ColumnHeader();
			this.colStav = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listViewKomponenty
			// 
			this.listViewKomponenty.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colKomponenta,
				this.colStav});
			this.listViewKomponenty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewKomponenty.FullRowSelect = true;
			this.listViewKomponenty.HideSelection = false;
			this.listViewKomponenty.MultiSelect = false;
			this.listViewKomponenty.Name = "listViewKomponenty";
			this.listViewKomponenty.TabIndex = 0;
			this.listViewKomponenty.View = System.Windows.Forms.View.Details;
			this.listViewKomponenty.DoubleClick += new System.EventHandler(this.listViewKomponenty_DoubleClick);
			this.PridatKomponentu("Surovina (v původním třídění)", "surovina");
			this.PridatKomponentu("Surovina - třídění navržené uživatelem", "surovinadetail");
			this.PridatKomponentu("Řezivo pro optimalizaci", "rezivo");
			this.PridatKomponentu("Technologie pořezu", "technologie");
			this.PridatKomponentu("Řezivo pro optimalizaci třídění výřezů", "rezivoT");
			this.PridatKomponentu("Ceník řeziva", "cenik");
			this.PridatKomponentu("Nadměrky", "nadmerky");
			this.PridatKomponentu("Šířky bočního řeziva", "sirky");
			// 
			// colKomponenta
			// 
			this.colKomponenta.Text = "komponenta projektu";
			this.colKomponenta.Width = 300;
			// 
			// colStav
			// 
			this.colStav.Text = "v projektu";
			this.colStav.Width = 90;
			// 
			// frmProjekt
			// 
			this.ClientSize = new System.Drawing.Size(400, 200);
			this.Controls.Add(this.listViewKomponenty);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.MaximizeBox = false;
			this.Name = "frmProjekt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Projekt";
			this.Load += new System.EventHandler(this.frmProjekt_Load);
			this.Activated += new System.EventHandler(this.frmProjekt_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// pritomnost komponent v projektu
		/// </summary>
		private void ObnovitSeznam()
		{
			if (this.hlavni == null || this.IsDisposed) return;
			VeltaLia.PVProjekt p = this.hlavni.dataprojektu;
			// Rows are addressed by index, so this order must match the order of the
			// PridatKomponentu calls. Both raw-material rows read the same booSurovina flag.
			bool[] pritomna = { p.booSurovina, p.booSurovina, p.booRezivo, p.booTechnologie,
								  p.booRezivoT, p.booCenik, p.booNadmerky, p.booSirkyB };
			for (int i = 0; i < pritomna.Length; i++)
				this.listViewKomponenty.Items[i].SubItems[1].Text = pritomna[i] ? "ano" : "ne";
		}

		/// <summary>
		/// prirazeni komponenty ze souboru k projektu (typ dle frmTypSouboru)
		/// </summary>
		public void PriraditKomponentu(string tag)
		{
			// An unknown tag matches no case and only refreshes the list.
			switch (tag)
			{
				case "surovina":
				case "surovinadetail":
					this.hlavni.AddSurovina();
					break;
				case "rezivo":
					this.hlavni.AddRezivo();
					break;
				case "technologie":
					this.hlavni.AddTechnologie();
					break;
				case "rezivoT":
					this.hlavni.AddRezivoT();
					break;
				case "cenik":
					this.hlavni.AddCenik();
					break;
				case "nadmerky":
					this.hlavni.AddNadmerky();
					break;
				case "sirky":
					this.hlavni.AddSirkyBok();
					break;
			}
			this.ObnovitSeznam();
		}

		/// <summary>
		/// editace komponenty projektu
		/// </summary>
		private void OtevritKomponentu(string tag)
		{
			switch (tag)
			{
				case "surovina":
					this.hlavni.Surovina("#", true);
					break;
				case "surovinadetail":
					this.hlavni.SurovinaDetail("#", true);
					break;
				case "rezivo":
					this.hlavni.Rezivo("#", true);
					break;
				case "technologie":
					this.hlavni.Technologie("#", true);
					break;
				case "rezivoT":
					this.hlavni.RezivoT("#", true);
					break;
				case "cenik":
					this.hlavni.Cenik("#", true);
					break;
				case "nadmerky":
					this.hlavni.Nadmerky("#", true);
					break;
				case "sirky":
					this.hlavni.SirkyBoku("#", true);
					break;
			}
			this.ObnovitSeznam();
		}

		private void frmProjekt_Load(object sender, System.EventArgs e)
		{
			// Throws InvalidCastException if the parent is not a frmMain. A null MdiParent leaves
			// hlavni null, so the list stays unfilled.
			this.hlavni = (frmMain)this.MdiParent;
			this.ObnovitSeznam();
		}

		private void frmProjekt_Activated(object sender, System.EventArgs e)
		{
			this.ObnovitSeznam();
		}

		private void listViewKomponenty_DoubleClick(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one item is selected. A double click on empty space
			// does nothing.
			if (this.listViewKomponenty.SelectedItems.Count > 0)
				this.OtevritKomponentu((string)this.listViewKomponenty.SelectedItems[0].Tag);
		}
	}
}

/*
 * Editor for the list of centre-timber cross-sections (thickness, width) in a sorting-optimization
 * timber component. The list is kept in a sorted ListBox as tab-separated text. NazevSouboru must
 * be set before the form loads: empty starts a blank component, "#" edits a copy of the owning
 * frmMain's project data, and any other value is read as a *.rzt file. Adding accepts only new
 * positive whole sizes. OK rebuilds rezT.stredoverezivo by parsing the list text back, writes the
 * result into the project in the "#" case, and can save it as a separate file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using VeltaLia;

namespace PV2004
{
	/// <summary>
	/// komponenta rezivo pro optimalizaci trideni vyrezu (*.rzt): seznam stredoveho reziva
	/// </summary>
	public class frmRezivoT : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblRezivoT;
		private System.Windows.Forms.Label lblNadpis;
		private System.Windows.Forms.ListBox lstBRezivo;
		private System.Windows.Forms.Label lblTloustka;
		private System.Windows.Forms.TextBox txtTloustka;
		private System.Windows.Forms.Label lblSirka;
		private System.Windows.Forms.TextBox txtSirka;
		private System.Windows.Forms.Button btnPridat;
		private System.Windows.Forms.Button btnVymazat;
		private System.Windows.Forms.Button btnUlozit;
		private System.Windows.Forms.Button btnStorno;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.HelpProvider helpProvider1;

		/// <summary>
		/// Owning main form. It is assigned only when NazevSouboru is "#", and btnUlozit_Click uses
		/// it only in that same case.
		/// </summary>
		private frmMain f;
		/// <summary>
		/// Component being edited. Only its stredoverezivo list is rebuilt on save; everything else
		/// is written back as it was loaded.
		/// </summary>
		private VeltaLia.rezivoT rezT;

		private string nazevsouboru;
		/// <summary>
		/// Input before loading. After a successful save it holds the path just written.
		/// </summary>
		public string NazevSouboru
		{
			get { return nazevsouboru; }
			set { nazevsouboru = value; }
		}

		private System.ComponentModel.Container components = null;

		public frmRezivoT()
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblRezivoT = new System.Windows.Forms.Label();
			this.lblNadpis = new System.Windows.Forms.Label();
			this.lstBRezivo = new System.Windows.Forms.ListBox();
			this.lblTloustka = new System.Windows.Forms.Label();
			this.txtTloustka = new System.Windows.Forms.TextBox();
			this.lblSirka = new System.Windows.Forms.Label();
			this.txtSirka = new System.Windows.Forms.TextBox();
			this.btnPridat = new System.Windows.Forms.Button();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnUlozit = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// lblRezivoT
			// 
			this.lblRezivoT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblRezivoT.ForeColor = System.Drawing.Color.Navy;
			this.lblRezivoT.Location = new System.Drawing.Point(16, 24);
			this.lblRezivoT.Name = "lblRezivoT";
			this.lblRezivoT.Size = new System.Drawing.Size(336, 24);
			this.lblRezivoT.TabIndex = 1;
			this.lblRezivoT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNadpis
			// 
			this.lblNadpis.Location = new System.Drawing.Point(216, 72);
			this.lblNadpis.Name = "lblNadpis";
			this.lblNadpis.Size = new System.Drawing.Size(192, 16);
			this.lblNadpis.TabIndex = 2;
			this.lblNadpis.Text = "tloušťka :               šířka :";
			// 
			// lstBRezivo
			// 
			this.lstBRezivo.Location = new System.Drawing.Point(208, 96);
			this.lstBRezivo.Name = "lstBRezivo";
			this.lstBRezivo.Size = new System.Drawing.Size(200, 160);
			this.lstBRezivo.Sorted = true;
			this.lstBRezivo.TabIndex = 3;
			this.lstBRezivo.SelectedIndexChanged += new System.EventHandler(this.lstBRezivo_SelectedIndexChanged);
			// 
			// lblTloustka
			// 
			this.lblTloustka.Location = new System.Drawing.Point(16, 96);
			this.lblTloustka.Name = "lblTloustka";
			this.lblTloustka.Size = new System.Drawing.Size(112, 16);
			this.lblTloustka.TabIndex = 4;
			this.lblTloustka.Text = "tloušťka (mm) :";
			// 
			// txtTloustka
			// 
			this.txtTloustka.Location = new System.Drawing.Point(136, 96);
			this.txtTloustka.Name = "txtTloustka";
			this.txtTloustka.Size = new System.Drawing.Size(48, 20);
			this.txtTloustka.TabIndex = 5;
			// 
			// lblSirka
			// 
			this.lblSirka.Location = new System.Drawing.Point(16, 128);
			this.lblSirka.Name = "lblSirka";
			this.lblSirka.Size = new System.Drawing.Size(112, 16);
			this.lblSirka.TabIndex = 6;
			this.lblSirka.Text = "šířka (mm) :";
			// 
			// txtSirka
			// 
			this.txtSirka.Location = new System.Drawing.Point(136, 128);
			this.txtSirka.Name = "txtSirka";
			this.txtSirka.Size = new System.Drawing.Size(48, 20);
			this.txtSirka.TabIndex = 7;
			// 
			// btnPridat
			// 
			this.btnPridat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnPridat.Location = new System.Drawing.Point(80, 168);
			this.btnPridat.Name = "btnPridat";
			this.btnPridat.Size = new System.Drawing.Size(104, 24);
			this.btnPridat.TabIndex = 8;
			this.btnPridat.Text = "Zapsat";
			this.btnPridat.Click += new System.EventHandler(this.btnPridat_Click);
			// 
			// btnVymazat
			// 
			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Enabled = false;
			this.btnVymazat.Location = new System.Drawing.Point(80, 200);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(104, 24);
			this.btnVymazat.TabIndex = 9;
			this.btnVymazat.Text = "Vymazat";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);
			// 
			// btnUlozit
			// 
			this.btnUlozit.BackColor = System.Drawing.Color.GhostWhite;
			this.btnUlozit.Location = new System.Drawing.Point(224, 272);
			this.btnUlozit.Name = "btnUlozit";
			this.btnUlozit.Size = new System.Drawing.Size(75, 24);
			this.btnUlozit.TabIndex = 10;
			this.btnUlozit.Text = "OK";
			this.btnUlozit.Click += new System.EventHandler(this.btnUlozit_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnStorno.Location = new System.Drawing.Point(320, 272);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(75, 24);
			this.btnStorno.TabIndex = 11;
			this.btnStorno.Text = "Storno";
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "";
			// 
			// frmRezivoT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.CancelButton = this.btnStorno;
			this.ClientSize = new System.Drawing.Size(426, 328);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnUlozit);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.btnPridat);
			this.Controls.Add(this.txtSirka);
			this.Controls.Add(this.lblSirka);
			this.Controls.Add(this.txtTloustka);
			this.Controls.Add(this.lblTloustka);
			this.Controls.Add(this.lstBRezivo);
			this.Controls.Add(this.lblNadpis);
			this.Controls.Add(this.lblRezivoT);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRezivoT";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Řezivo pro optimalizaci třídění výřezů";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmRezivoT_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both numbers are left-padded to four characters so the sorted list orders them by value,
		/// not by text. For example, 25 and 100 give "  25\t\t 100", which sorts before " 100\t\t
		/// 50".
		/// </summary>
		private string sFormat(double a, double b)
		{
			string tloustka = a.ToString().Trim();
			string sirka = b.ToString().Trim();
			return tloustka.PadLeft(4) + "\t\t" + sirka.PadLeft(4);
		}

		/// <summary>
		/// Reads the text before the first tab. double.Parse accepts the leading padding spaces.
		/// </summary>
		private double tloustka(string a)
		{
			return double.Parse(a.Substring(0, a.IndexOf("\t")));
		}

		/// <summary>
		/// Reads the text after the last tab, skipping the double tab between the columns.
		/// </summary>
		private double sirka(string a)
		{
			return double.Parse(a.Substring(a.LastIndexOf("\t") + 1));
		}

		private void frmRezivoT_Load(object sender, System.EventArgs e)
		{
			// kontextova napoveda
			helpProvider1.HelpNamespace = Application.StartupPath + "\\" + "Pila2006.chm";
			helpProvider1.SetHelpKeyword(this, "html\\trideni.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			string chyba = "";
			// Display copy of the path with doubled backslashes collapsed. The loading branches
			// below still use nazevsouboru itself.
			string help = nazevsouboru.Replace(@"\\", @"\");

			// The caption label is set only for a real file, showing its name without folder or
			// extension.
			if (help.Length > 0 & string.Compare(help, "#") != 0)
			{
				string jmeno = System.IO.Path.GetFileNameWithoutExtension(help.Replace(@"\", "/"));
				lblRezivoT.Text = jmeno;
			}
			this.Text = "Řezivo pro optimalizaci třídění výřezů  " + help.Replace("#", "projektu");

			// Empty name starts a blank component. "#" copies the project data, so Storno leaves
			// the project untouched. Any other name is read from disk, and a read error is shown
			// before falling back to a blank component.
			if (nazevsouboru.Length == 0)
				rezT = PVBasic.PrazdneRezivoT();
			else if (string.Compare(nazevsouboru, "#") == 0)
			{
				f = (frmMain)this.Owner;
				rezT = PVBasic.KopieRezivaT(f.dataprojektu.RezivoT);
			}
			else if (!PVBasic.CtiSouborRezivaTOK(nazevsouboru, out rezT, out chyba))
			{
				MessageBox.Show(chyba);
				rezT = PVBasic.PrazdneRezivoT();
			}

			for (int i = 0; i < rezT.stredoverezivo.Count; i++)
			{
				stredove_rezivo sr = (stredove_rezivo)rezT.stredoverezivo[i];
				lstBRezivo.Items.Add(sFormat(sr.tloustka, sr.sirka));
			}
			txtTloustka.Focus();
		}

		/// <summary>
		/// Both fields must be filled, hold positive whole numbers, and differ from every listed
		/// pair.
		/// </summary>
		private void btnPridat_Click(object sender, System.EventArgs e)
		{
			if (txtTloustka.Text.Trim().Length == 0)
			{
				MessageBox.Show("Chybí údaj 'tloušťka'", "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtTloustka.Focus();
				return;
			}
			if (txtSirka.Text.Trim().Length == 0)
			{
				MessageBox.Show("Chybí údaj 'šířka'", "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtSirka.Focus();
				return;
			}

			double t, s;
			try
			{
				// int.Parse refuses decimals such as "2,5" and non-digits. These become -1 and
				// fall into the same error as zero.
				t = int.Parse(txtTloustka.Text.Trim());
			}
			catch
			{
				t = -1;
			}
			if (t <= 0)
			{
				MessageBox.Show("Chybný formát číselného údaje 'tloušťka'. Údaj musí být kladné celé číslo !", "Chybný rozměr", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtTloustka.Focus();
				return;
			}
			try
			{
				s = int.Parse(txtSirka.Text.Trim());
			}
			catch
			{
				s = -1;
			}
			if (s <= 0)
			{
				MessageBox.Show("Chybný formát číselného údaje 'šířka'. Údaj musí být kladné celé číslo !", "Chybný rozměr", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtSirka.Focus();
				return;
			}

			// Pairs are compared as parsed numbers, so padding does not matter: " 25" in the list
			// equals a typed "25".
			for (int i = 0; i < lstBRezivo.Items.Count; i++)
			{
				string polozka = (string)lstBRezivo.Items[i];
				if (t == tloustka(polozka) && s == sirka(polozka))
				{
					MessageBox.Show("Duplicitní rozměr řeziva !", "Duplicitní údaj", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtTloustka.Focus();
					return;
				}
			}

			// On a sorted ListBox, Add returns the position where the item landed. Selecting it
			// enables the delete button through SelectedIndexChanged.
			lstBRezivo.SelectedIndex = lstBRezivo.Items.Add(sFormat(t, s));
			txtTloustka.Text = "";
			txtSirka.Text = "";
			txtTloustka.Focus();
		}

		private void lstBRezivo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnVymazat.Enabled = lstBRezivo.SelectedIndex >= 0;
		}

		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			// Selects the item that moved into the removed position, or the new last item if the
			// removed one was last.
			int pom = lstBRezivo.SelectedIndex;
			lstBRezivo.Items.RemoveAt(pom);
			if (pom < lstBRezivo.Items.Count)
				lstBRezivo.SelectedIndex = pom;
			else if (lstBRezivo.Items.Count > 0)
				lstBRezivo.SelectedIndex = lstBRezivo.Items.Count - 1;
			txtTloustka.Focus();
		}

		private void btnUlozit_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.Filter = "řezivo optimalizace třídění výřezů (*.rzt)|*.rzt";
			saveFileDialog1.AddExtension = true;
			saveFileDialog1.InitialDirectory = Application.StartupPath + @"\data\" + nazevsouboru;
			// Suggests only the file name. For example, "C:\data\x.rzt" gives "x.rzt", and "#"
			// gives an empty name.
			saveFileDialog1.FileName = nazevsouboru.Substring(nazevsouboru.LastIndexOf(@"\") + 1).Replace("#", "");
			saveFileDialog1.Title = "Soubor typu řezivo pro optimalizaci třídění výřezů";

			// ostatni udaje komponenty zustavaji, jak byly nacteny
			rezT.stredoverezivo = new ArrayList();
			// The rebuilt list follows the sorted display order, not the order in which sizes were
			// entered.
			for (int i = 0; i < lstBRezivo.Items.Count; i++)
			{
				stredove_rezivo sr = new stredove_rezivo();
				sr.tloustka = tloustka((string)lstBRezivo.Items[i]);
				sr.sirka = sirka((string)lstBRezivo.Items[i]);
				rezT.stredoverezivo.Add(sr);
			}

			bool ZapsatZvlastSoubor = true;
			// Editing a project component updates the project and marks it changed before any file
			// is written. The user then decides whether a separate *.rzt file is also saved.
			if (string.Compare(nazevsouboru, "#") == 0)
			{
				f.dataprojektu.RezivoT = PVBasic.KopieRezivaT(rezT);
				f.dataprojektu.booRezivoT = true;
				f.projectchanged = true;
				DialogResult odpoved = MessageBox.Show(this, "Chcete uložit komponentu projektu s údaji o řezivu pro optimalizaci třídění výřezů také samostatně na disk ?", "Zápis komponenty na disk", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (odpoved == DialogResult.No) ZapsatZvlastSoubor = false;
			}

			if (ZapsatZvlastSoubor && saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string chyba = "";
				string novynazev = saveFileDialog1.FileName;
				if (!PVBasic.ZapisSouborRezivaTOK(novynazev, rezT, out chyba))
				{
					MessageBox.Show("Systém hlásí chybu při zápisu nového souboru řeziva pro optimalizaci třídění výřezů:\n\n " + chyba, "Zápis souboru řeziva", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// A failed write keeps a file-based editor open. In the project case it goes
					// on to close, because the project already holds the data.
					if (string.Compare(nazevsouboru, "#") != 0) return;
				}
				else
				{
					MessageBox.Show("Soubor " + novynazev + " s řezivem pro optimalizaci třídění výřezů byl úspěšně vytvořen", "Zápis souboru řeziva", MessageBoxButtons.OK, MessageBoxIcon.Information);
					NazevSouboru = novynazev;
				}
			}
			else if (string.Compare(nazevsouboru, "#") != 0) return;
			this.Close();
		}
	}
}

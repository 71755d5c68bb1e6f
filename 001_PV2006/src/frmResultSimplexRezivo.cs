/*
 * Shows a vysledek_simplex result as a table in a list box, with rows grouped by index_reziva, and
 * lets the user copy, print or export it as XML, or open a cut schema for a selected row. Simplex
 * and Projekt must be set before the form loads. The Load handler writes the column headers, fills
 * the C* price fields through PVBasic.AgregaceCen when ocenit is set, and then calls
 * ZobrazitVysledek, which fills listBoxVysledek and the parallel indexreziva list. VratText builds
 * the same table as one tab-separated string for the clipboard. PripravitTisk rebuilds it into
 * tisk with '^' between columns, and the PrintPage handler draws that list page by page into an
 * off-screen bitmap.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// Result window for one simplex run. Every report builder reads simplex.rezivo, and the schema
	/// command reads projekt.
	/// </summary>
	public class frmResultSimplexRezivo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNazevUlohy;
		private System.Windows.Forms.ListBox listBoxNadpis;
		private System.Windows.Forms.ListBox listBoxVysledek;
		private System.Windows.Forms.ContextMenu contextMenuSprava;
		private System.Windows.Forms.MenuItem mnuTisk;
		private System.Windows.Forms.MenuItem mnuKopirovat;
		private System.Windows.Forms.MenuItem mnuSchema;
		/// <summary>
		/// The result being shown; rezivo, nazev, ocenit, typsimplexu, minimumprizma, minimumostro
		/// and delka are all read from it.
		/// </summary>
		private VeltaLia.vysledek_simplex simplex;
		/// <summary>
		/// Used only when a cut schema is opened: it is passed to the cut calculators, and its
		/// Surovina and Nadmerky are read.
		/// </summary>
		private VeltaLia.PVProjekt projekt;
		/// <summary>
		/// Runs parallel to listBoxVysledek.Items: for each list row it holds the index into
		/// simplex.rezivo of the detail on that row, or -1 for blank, subtotal, total, price and
		/// unproduced rows. Every Items.Add is paired with an Add here, so the two stay the same
		/// length and SelectedIndex can index both.
		/// </summary>
		private System.Collections.ArrayList indexreziva;
		public VeltaLia.PVProjekt Projekt
		{
			get
			{
				return projekt;
			}
			set
			{
				projekt = value;
			}
		}

		public VeltaLia.vysledek_simplex Simplex
		{
			get
			{
				return simplex;
			}
			set
			{
				simplex = value;
			}
		}
		/// <summary>
		/// Print lines built by PripravitTisk. Columns are separated by '^', which TiskTabelator
		/// turns into fixed pixel offsets.
		/// </summary>
		ArrayList tisk;

		/// <summary>
		/// Price aggregates written by AgregaceCen only when simplex.ocenit is set. Otherwise they
		/// stay 0 and CMena stays null, but they are only read inside ocenit branches.
		/// </summary>
		double CVytezStred;
		double CCelkemStred;
		double CVytezBok; 
		double CCelkemBok; 
		double CVytezPiliny;
		double CCelkemPiliny;
		double CVytezStepky;
		double CCelkemStepky;
		string CMena;

		/// <summary>
		/// Off-screen page bitmap and its Graphics. PrintPage disposes the previous pair before
		/// creating new ones, and mnuTisk_Click disposes the last pair after the preview closes.
		/// </summary>
		Bitmap TextImage;
		Graphics dc;
		System.Drawing.Printing.PrintDocument printDocument1;

		/// <summary>
		/// Created in mnuTisk_Click, so TiskZahlavi, TiskVysledku and TiskTabelator can only run
		/// after that handler has started a print.
		/// </summary>
		SolidBrush BlackBrush;
		Font pismo, tucnepismo;
		/// <summary>
		/// CurrentLine is the index of the next tisk line to print, PageNumer is the number drawn
		/// in the page header, and SY is the vertical pen position in bitmap pixels, reset to 0
		/// after each page.
		/// </summary>
		int CurrentLine;
		int PageNumer;
		float SY = 0;
		/// <summary>
		/// tab is the pixel width of one '^' column step; bigDif and smallDif are the vertical
		/// advances after header parts and after each text line.
		/// </summary>
		float tab = 50;
		float bigDif = 25;
		float smallDif = 18;

		/// <summary>
		/// Number of tisk lines drawn on each page below the header.
		/// </summary>
		int PerPage = 25;

		/// <summary>
		/// Draws the title at the left and the page number at x = 14 * tab = 700, moves down 2 *
		/// bigDif, and then prints every listBoxNadpis row. With three header rows SY goes 0 → 50 →
		/// 104 → 129, which is where the result lines start. PageNumer is incremented after
		/// drawing, so the next page shows the next number.
		/// </summary>
		private void TiskZahlavi()
		{
			dc.DrawString(Simplex.nazev, tucnepismo, BlackBrush,0,SY);
			dc.DrawString("list: " + PageNumer.ToString(), pismo, BlackBrush, 14*tab, SY);
			SY += bigDif;
			SY += bigDif;
			PageNumer++;

			// titulek
			string line;
			// The header rows use tabs, which TiskTabelator converts into the same '^' columns as
			// the print lines.
			for (int idx=0;idx<listBoxNadpis.Items.Count;idx++)
			{
				line = (string)listBoxNadpis.Items[idx];
				TiskTabelator(line,SY,0,tab);
				SY += smallDif;
			}
			SY += bigDif;
		}
		/// <summary>
		/// Prints one page-sized slice of tisk, then moves CurrentLine forward by PerPage.
		/// </summary>
		private void TiskVysledku()
		{
			string line;
			// With 60 lines the pages print indices 0–24, 25–49 and 50–59. CurrentLine then
			// becomes 75, past Count, which PrintPage reads as no more pages.
			for (int idx = CurrentLine; idx < Math.Min(CurrentLine + PerPage, tisk.Count); idx++)
			{
				line = (string)tisk[idx];
				TiskTabelator(line,SY,0,tab);
				SY += smallDif;
			}
			CurrentLine += PerPage;
		}


		/// <summary>
		/// Draws S as columns: every tab or '^' moves SX one dif to the right, and each non-empty
		/// piece between separators is drawn at the current SX. Example: "a^^b" with SX 0 and dif
		/// 50 draws "a" at 0 and "b" at 100. The SY parameter hides the field of the same name, so
		/// this method never moves the vertical position.
		/// </summary>
		private void TiskTabelator(string S, float SY, float SX, float dif)
		{
			int previous=0;
			int n;
			string Cpy=S;
			// Any literal '^' in the text is treated as a column separator as well.
			Cpy=Cpy.Replace("\t","^");
			
			while (previous<Cpy.Length)
			{
				n = Cpy.IndexOf("^", previous);

				// No separator is left, so the rest is drawn at the current column. A trailing
				// separator just ends the loop with nothing more drawn.
				if (n < 0)
				{
					dc.DrawString(Cpy.Substring(previous), pismo, BlackBrush, SX, SY);
					break;
				}
				// Skipping empty pieces lets consecutive separators leave columns blank.
				if (n > previous)
				{
					string Sekce = Cpy.Substring(previous, n - previous);
					dc.DrawString(Sekce, pismo, BlackBrush, SX, SY);
				}
				SX+=dif;
			
				previous = n + 1;
			}
		}

		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuXMLOptimaSave;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		public frmResultSimplexRezivo()
		{
			InitializeComponent();
			// Set after InitializeComponent so it is applied on top of the designer settings.
			BackColor = Color.White;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmResultSimplexRezivo));
            this.lblNazevUlohy = new System.Windows.Forms.Label();
            this.listBoxNadpis = new System.Windows.Forms.ListBox();
            this.listBoxVysledek = new System.Windows.Forms.ListBox();
            this.contextMenuSprava = new System.Windows.Forms.ContextMenu();
            this.mnuTisk = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuKopirovat = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuSchema = new System.Windows.Forms.MenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.mnuXMLOptimaSave = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lblNazevUlohy
            // 
            this.lblNazevUlohy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblNazevUlohy.Location = new System.Drawing.Point(8, 0);
            this.lblNazevUlohy.Name = "lblNazevUlohy";
            this.lblNazevUlohy.Size = new System.Drawing.Size(872, 40);
            this.lblNazevUlohy.TabIndex = 0;
            this.lblNazevUlohy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBoxNadpis
            // 
            this.listBoxNadpis.BackColor = System.Drawing.Color.White;
            this.listBoxNadpis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.listBoxNadpis.ForeColor = System.Drawing.Color.Navy;
            this.listBoxNadpis.ItemHeight = 15;
            this.listBoxNadpis.Location = new System.Drawing.Point(8, 48);
            this.listBoxNadpis.Name = "listBoxNadpis";
            this.listBoxNadpis.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxNadpis.Size = new System.Drawing.Size(888, 45);
            this.listBoxNadpis.TabIndex = 1;
            // 
            // listBoxVysledek
            // 
            this.listBoxVysledek.BackColor = System.Drawing.Color.White;
            this.listBoxVysledek.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxVysledek.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.listBoxVysledek.ForeColor = System.Drawing.Color.Navy;
            this.listBoxVysledek.ItemHeight = 15;
            this.listBoxVysledek.Location = new System.Drawing.Point(8, 104);
            this.listBoxVysledek.Name = "listBoxVysledek";
            this.listBoxVysledek.Size = new System.Drawing.Size(888, 270);
            this.listBoxVysledek.TabIndex = 2;
            this.listBoxVysledek.SelectedIndexChanged += new System.EventHandler(this.listBoxVysledek_SelectedIndexChanged);
            // 
            // contextMenuSprava
            // 
            this.contextMenuSprava.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTisk,
            this.menuItem1,
            this.mnuKopirovat,
            this.menuItem2,
            this.mnuXMLOptimaSave,
            this.menuItem4,
            this.mnuSchema});
            // 
            // mnuTisk
            // 
            this.mnuTisk.Index = 0;
            this.mnuTisk.Text = "tisk";
            this.mnuTisk.Click += new System.EventHandler(this.mnuTisk_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // mnuKopirovat
            // 
            this.mnuKopirovat.Index = 2;
            this.mnuKopirovat.Text = "kopírovat";
            this.mnuKopirovat.Click += new System.EventHandler(this.mnuKopirovat_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "-";
            // 
            // mnuSchema
            // 
            this.mnuSchema.Enabled = false;
            this.mnuSchema.Index = 6;
            this.mnuSchema.Text = "zobrazit pořezové schema";
            this.mnuSchema.Click += new System.EventHandler(this.mnuSchema_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Jan Novak\\My Documents\\Visual Studio Projects\\PV2004" +
    "\\Pila2006.chm";
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Location = new System.Drawing.Point(418, 17);
            this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;
            // 
            // mnuXMLOptimaSave
            // 
            this.mnuXMLOptimaSave.Index = 4;
            this.mnuXMLOptimaSave.Text = "uložit výsledek optimalizace jako XML soubor";
            this.mnuXMLOptimaSave.Click += new System.EventHandler(this.mnuXMLOptimaSave_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 5;
            this.menuItem4.Text = "-";
            // 
            // frmResultSimplexRezivo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(906, 384);
            this.ContextMenu = this.contextMenuSprava;
            this.Controls.Add(this.listBoxVysledek);
            this.Controls.Add(this.listBoxNadpis);
            this.Controls.Add(this.lblNazevUlohy);
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmResultSimplexRezivo";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Optimalizace pořezu - výsledky podle řeziva";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmResultSimplexRezivo_Load);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Builds the full report as one string for the clipboard. It contains the title, three
		/// header rows, one row per zakladni detail, and a subtotal after each group of consecutive
		/// details sharing index_reziva when that group has more than one row. After those come the
		/// grand total, the price block when ocenit is set, rows for vyrovnavaci details with
		/// positive velikost_promenne, and shortfall rows for the minimumprizma and minimumostro
		/// limits. Its headers use more tabs than the on-screen listBoxNadpis rows.
		/// </summary>
		private string VratText()
		{
			string ret = simplex.nazev + "\n\n";
			string lin = " druh\t\t\ttloušťka\t šířka\tskupina\t\tvýtěž\tvýtěž\t výtěž\t\tpořezaná\třezivo\t\třezivo\t\třezivo";
			ret += lin + "\n";
			lin = " pořezu\t\t\třeziva\třeziva\tsuroviny\t\tstřed\t bok\tcelkem\t\tsurovina\t\tstřed\t\t  bok\t\tcelkem";
			ret += lin + "\n";
			lin = "\t\t\t(mm)\t(mm)\t  (cm)\t\t  %\t   %\t    %\t\t   (plm)\t\t (m3)\t\t  (m3)\t\t  (m3)";
			ret += lin + "\n";
			ret += "\n\n";

			VeltaLia.vysledek_detail detail;
			// The -1 sentinel makes the first zakladni detail open a group without printing a
			// subtotal before it. A group is recognised only by a change between consecutive
			// zakladni details, so one index_reziva appearing in separated runs forms two groups.
			int index_reziva = -1;
			string s1 = "";
			// The tlouszkydel_sura, _str and _bok sums are per group and reset when a group
			// starts. vsechbokucel sums velikost_promenne, vsestriducel sums velikost_promenne *
			// vytezstred, and tlouszkydel_cel sums velikost_promenne * vytezbok, all over every
			// zakladni row and never reset.
			double vsestriducel = 0, vsechbokucel = 0, tlouszkydel_sura = 0, 
				tlouszkydel_str = 0, tlouszkydel_bok = 0, tlouszkydel_cel = 0;
			int pocetrozmeru = 0;
			
			for(int i = 0; i < simplex.rezivo.Count; i++)
			{
				lin = "";

				detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
				if (detail.typ == VeltaLia.typ_promenne.zakladni)
				{
					if (detail.index_reziva != index_reziva)
					{
						// Closes the previous group. A group with a single row gets no subtotal
						// because it would repeat that row.
						if (index_reziva >= 0)
						{
							ret += "\n";
							if (pocetrozmeru > 1)
							{
								lin = "celkem za rozměr řeziva: \t\t\t";
								// Group percentages are weighted by volume: rows (velikost 10,
								// vytezstred 0.4) and (30, 0.5) give 100 * (4 + 15) / 40 = 47.50.
								lin += "\t" + (100 * tlouszkydel_str / tlouszkydel_sura).ToString("0.00") +
									"\t"  + (100 * tlouszkydel_bok / tlouszkydel_sura).ToString("0.00") +
									"\t"  + (100 * (tlouszkydel_str + tlouszkydel_bok) / tlouszkydel_sura).ToString("0.00") + "\t";
								s1 = tlouszkydel_sura.ToString("0.000");
								lin += "\t" + s1;
								// Keeps columns on tab stops: text shorter than 8 characters gets
								// two tabs and longer text one. For example "12.345" (6
								// characters) is followed by two tabs and "1234.567" (8) by one.
								if (s1.Length < 8)
									lin += "\t\t";
								else
									lin += "\t";
								s1 = tlouszkydel_str.ToString("0.000");
								lin += s1;
								if (s1.Length < 8)
									lin += "\t\t";
								else
									lin += "\t";
								s1 = tlouszkydel_bok.ToString("0.000");
								lin += s1;
								if (s1.Length < 8)
									lin += "\t\t";
								else
									lin += "\t";
								s1 = (tlouszkydel_str + tlouszkydel_bok).ToString("0.000");
								lin += s1;
								ret += lin + "\n\n";
							}
						}
						lin = "";
						tlouszkydel_sura = 0;
						tlouszkydel_str = 0;
						tlouszkydel_bok = 0;
						pocetrozmeru = 0;
						index_reziva = detail.index_reziva;
						// A porez value outside these three cases adds no label, but the row still
						// gets its tabs and numbers.
						switch(detail.porez)
						{
							case VeltaLia.druh_porezu.prizma:
								lin += " prizma  ";
								break;
							case VeltaLia.druh_porezu.na_ostro:
								lin += " na ostro";
								break;
							case VeltaLia.druh_porezu.ostro_s_omitanim:
								lin += " ostro omítané";
								break;
						}
						lin += "\t\t";
						lin += detail.tloustka.ToString();
						lin += "\t" + detail.sirka.ToString();
						// mincep and maxcep are printed as a range rounded to whole numbers, e.g.
						// 18.4 and 24.6 give "18 - 25".
						lin += "\t" + detail.mincep.ToString("0") + " - " + detail.maxcep.ToString("0") + "\t";
					}
					else
					{
						// A later row of the same group leaves the porez, tloustka and sirka
						// columns empty and shows only its own range and figures.
						lin += "\t\t\t\t";
						lin += "\t" + detail.mincep.ToString("0") + " - " + detail.maxcep.ToString("0") + "\t";
					}
					// vytezstred and vytezbok are fractions, multiplied by 100 for display, so
					// 0.4235 becomes "42.35".
					lin += "\t" + (100 * detail.vytezstred).ToString("0.00");
					lin += "\t" + (100 * detail.vytezbok).ToString("0.00");
					lin += "\t" + (100 * (detail.vytezstred + detail.vytezbok)).ToString("0.00") + "\t";

					s1 = detail.velikost_promenne.ToString("0.000");
					lin += "\t" + s1;
					if (s1.Length < 8)
						lin += "\t\t";
					else
						lin += "\t";
					tlouszkydel_sura += detail.velikost_promenne;

					vsechbokucel += detail.velikost_promenne;

					// Volumes per row are velikost_promenne times each fraction, e.g. 12.5 * 0.4 =
					// "5.000".
					s1 = (detail.velikost_promenne * detail.vytezstred).ToString("0.000");
					lin += s1;
					if (s1.Length < 8)
						lin += "\t\t";
					else
						lin += "\t";
					tlouszkydel_str += detail.velikost_promenne * detail.vytezstred;
					vsestriducel += detail.velikost_promenne * detail.vytezstred;

					s1 = (detail.velikost_promenne * detail.vytezbok).ToString("0.000");
					lin += s1;
					if (s1.Length < 8)
						lin += "\t\t";
					else
						lin += "\t";
					tlouszkydel_bok += detail.velikost_promenne * detail.vytezbok;
					tlouszkydel_cel += detail.velikost_promenne * detail.vytezbok;

					s1 = (detail.velikost_promenne * (detail.vytezstred + detail.vytezbok)).ToString("0.000");
					lin += s1;
					ret += lin + "\n";
					pocetrozmeru++;
				}
			}
			// The last group is closed after the loop, because no later change of index_reziva
			// triggers it.
			if (pocetrozmeru > 1)
			{
				lin = "";
				ret += lin + "\n";
				lin = "celkem za rozměr řeziva: \t\t\t";
				lin += "\t" + (100 * tlouszkydel_str / tlouszkydel_sura).ToString("0.00") +
					"\t"  + (100 * tlouszkydel_bok / tlouszkydel_sura).ToString("0.00") +
					"\t"  + (100 * (tlouszkydel_str + tlouszkydel_bok) / tlouszkydel_sura).ToString("0.00") + "\t";
				s1 = tlouszkydel_sura.ToString("0.000");
				lin += "\t" + s1;
				if (s1.Length < 8)
					lin += "\t\t";
				else
					lin += "\t";
				s1 = tlouszkydel_str.ToString("0.000");
				lin += s1;
				if (s1.Length < 8)
					lin += "\t\t";
				else
					lin += "\t";
				s1 = tlouszkydel_bok.ToString("0.000");
				lin += s1;
				if (s1.Length < 8)
					lin += "\t\t";
				else
					lin += "\t";
				s1 = (tlouszkydel_str + tlouszkydel_bok).ToString("0.000");
				lin += s1;
				ret += lin + "\n";
			}
			lin = "";
			ret += lin + "\n";
			lin = "CELKEM: \t\t\t\t\t";
			// If there are no zakladni rows, vsechbokucel is 0 and the double divisions give NaN
			// instead of throwing.
			lin += "\t" + (100 * vsestriducel / vsechbokucel).ToString("0.00") +
				"\t"  + (100 * tlouszkydel_cel / vsechbokucel).ToString("0.00") +
				"\t"  + (100 * (vsestriducel + tlouszkydel_cel) / vsechbokucel).ToString("0.00") + "\t";
			s1 = vsechbokucel.ToString("0.000");
			lin += "\t" + s1;
			if (s1.Length < 8)
				lin += "\t\t";
			else
				lin += "\t";
			s1 = vsestriducel.ToString("0.000");
			lin += s1;
			if (s1.Length < 8)
				lin += "\t\t";
			else
				lin += "\t";
			s1 = tlouszkydel_cel.ToString("0.000");
			lin += s1;
			if (s1.Length < 8)
				lin += "\t\t";
			else
				lin += "\t";
			s1 = (vsestriducel + tlouszkydel_cel).ToString("0.000");
			lin += s1;
			ret += lin + "\n";
			ret += "\n";
			if (simplex.ocenit)
			{
				lin = "Finanční ocenění výsledku ( cenová výtěž za 1 plm pořezané suroviny, cenová výtěž celkem):";
				ret += lin + "\n";
				ret += "\n";
				lin = "Celkem:\t\t";
				// The format "0.00 " puts a space between the number and CMena. The tab padding
				// switches at 16 characters so the totals column lines up.
				s1 = (CVytezStred + CVytezBok).ToString("0.00 ") + CMena + "/plm";
				if (s1.Length < 16) s1 += "\t\t\t";
				else s1 += "\t\t";
				lin += s1;
				lin += (CCelkemStred + CCelkemBok).ToString("0.00 ") + CMena;
				ret += lin + "\n";
				// The Celkem line is always written; each component line appears only when its
				// per-plm value is positive.
				if (CVytezStred > 0)
				{
					lin = "Střed:\t\t\t";
					s1 = (CVytezStred).ToString("0.00 ") + CMena + "/plm";
					if (s1.Length < 16) s1 += "\t\t\t";
					else s1 += "\t\t";
					lin += s1;

					lin += (CCelkemStred).ToString("0.00 ") + CMena;
					ret += lin + "\n";
				}

				if (CVytezBok > 0)
				{
					lin = "Bok:\t\t\t";
				    s1 = (CVytezBok).ToString("0.00 ") + CMena + "/plm";
					if (s1.Length < 16) s1 += "\t\t\t";
					else s1 += "\t\t";
					lin += s1;
					lin += (CCelkemBok).ToString("0.00 ") + CMena;
					ret += lin + "\n";
				}

				if (CVytezPiliny > 0)
				{
					lin = "Piliny:\t\t\t";
					s1 = (CVytezPiliny).ToString("0.00 ") + CMena + "/plm";
					if (s1.Length < 16) s1 += "\t\t\t";
					else s1 += "\t\t";
					lin += s1;
					lin += (CCelkemPiliny).ToString("0.00 ") + CMena;
					ret += lin + "\n";
				}

				if (CVytezStepky > 0)
				{
					lin = "Štěpky:\t\t\t";
					s1 = (CVytezStepky).ToString("0.00 ") + CMena + "/plm";
					if (s1.Length < 16) s1 += "\t\t\t";
					else s1 += "\t\t";
					lin += s1;
					lin += (CCelkemStepky).ToString("0.00 ") + CMena;
					ret += lin + "\n";
				}
				ret += "\n";
			}
			// Lists vyrovnavaci details with a positive velikost_promenne, printing that raw value
			// after their thickness and width.
			for(int i = 0; i < Simplex.rezivo.Count; i++)
			{
				detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
				if (detail.typ == VeltaLia.typ_promenne.vyrovnavaci
					&& detail.velikost_promenne > 0)
				{
					lin = "nevyrobené řezivo";
					lin += "\t";
					lin += detail.tloustka.ToString();
					lin += "\t" + detail.sirka.ToString();
					lin += "\t\t\t\t\t\t\t\t\t";
					lin += detail.velikost_promenne.ToString("0.000");
					ret += lin + "\n";
				}
			}
			ret += "\n";
			// Sums velikost_promenne * vytezstred over zakladni prizma rows and reports the
			// shortfall when it is below the minimum. For example, a minimum of 50 against a sum
			// of 42.5 prints "7.500".
			if (Simplex.minimumprizma > 0)
			{
				double sum = 0;
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.zakladni
						&& detail.porez == VeltaLia.druh_porezu.prizma)
						sum += detail.velikost_promenne * detail.vytezstred;
				}
				if (sum < Simplex.minimumprizma)
				{
					lin = "nevyrobené řezivo - pořez prizmováním";
					lin += "\t\t\t\t\t\t\t\t\t";
					lin += (Simplex.minimumprizma - sum).ToString("0.000");
					ret += lin + "\n";
				}
			}
			// Same shortfall check as for prizma, but both na_ostro and ostro_s_omitanim rows
			// count toward the minimum.
			if (Simplex.minimumostro > 0)
			{
				double sum = 0;
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.zakladni
						&& (detail.porez == VeltaLia.druh_porezu.na_ostro
						|| detail.porez == VeltaLia.druh_porezu.ostro_s_omitanim))
						sum += detail.velikost_promenne * detail.vytezstred;
				}
				if (sum < Simplex.minimumostro)
				{
					lin = "nevyrobené řezivo - pořez na ostro";
					lin += "\t\t\t\t\t\t\t\t\t";
					lin += (Simplex.minimumostro - sum).ToString("0.000");
					ret += lin + "\n";
				}
			}
			
			return ret;
		}
		/// <summary>
		/// Rebuilds the report into tisk with the same grouping and sums as VratText, minus title
		/// and headers, which TiskZahlavi draws on every page. Columns are fixed '^' steps instead
		/// of length-based tab padding, because TiskTabelator places each step at a fixed pixel
		/// offset. The unproduced section gets its own heading and porez labels.
		/// </summary>
		private void PripravitTisk()
		{
			VeltaLia.vysledek_detail detail;
			int index_reziva = -1;
			string s1 = "";
			string lin="";
			double vsestriducel = 0, vsechbokucel = 0, tlouszkydel_sura = 0, 
				tlouszkydel_str = 0, tlouszkydel_bok = 0, tlouszkydel_cel = 0;
			int pocetrozmeru = 0;
			// Cleared first so that repeated prints do not append a second copy.
			tisk.Clear();
			for(int i = 0; i < simplex.rezivo.Count; i++)
			{
				lin = "";

				detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
				if (detail.typ == VeltaLia.typ_promenne.zakladni)
				{
					if (detail.index_reziva != index_reziva)
					{
						if (index_reziva >= 0)
						{


							tisk.Add("");
							if (pocetrozmeru > 1)
							{
								// With tab = 50 the five separators put the first percentage at x
								// = 250, under the vytezstred column of detail rows. The sura,
								// str, bok and total sums follow at 400, 500, 600 and 700.
								lin = "celkem za rozměr řeziva:^^^^^";
								lin += (100 * tlouszkydel_str / tlouszkydel_sura).ToString("0.00") + "^";
								lin += (100 * tlouszkydel_bok / tlouszkydel_sura).ToString("0.00") + "^";
								lin += (100 * (tlouszkydel_str + tlouszkydel_bok) / tlouszkydel_sura).ToString("0.00") + "^";
								s1 = tlouszkydel_sura.ToString("0.000");
								lin += s1;
								lin += "^^";
								s1 = tlouszkydel_str.ToString("0.000");
								lin += s1;
								lin += "^^";
								s1 = tlouszkydel_bok.ToString("0.000");
								lin += s1;
								lin += "^^";
								s1 = (tlouszkydel_str + tlouszkydel_bok).ToString("0.000");
								lin += s1;
								tisk.Add(lin);
								tisk.Add("");
							}
						}


						lin = "";
						tlouszkydel_sura = 0;
						tlouszkydel_str = 0;
						tlouszkydel_bok = 0;
						pocetrozmeru = 0;
						index_reziva = detail.index_reziva;
						switch(detail.porez)
						{
							case VeltaLia.druh_porezu.prizma:
								lin += " prizma";
								break;
							case VeltaLia.druh_porezu.na_ostro:
								lin += " na ostro";
								break;
							case VeltaLia.druh_porezu.ostro_s_omitanim:
								lin += " ostro omítané";
								break;
						}
						// A detail row places tloustka at 100, sirka at 150, the range at 200, the
						// three percentages at 250, 300 and 350, velikost_promenne at 400, and the
						// three volumes at 500, 600 and 700.
						lin += "^^";
						lin += detail.tloustka.ToString();
						lin += "^" + detail.sirka.ToString();
						lin += "^" + detail.mincep.ToString("0") + " - " + detail.maxcep.ToString("0") + "^";
					}
					else
					{
						// Four separators move a later row of the group straight to the range
						// column at x = 200.
						lin += "^^^^";
						lin += detail.mincep.ToString("0") + " - " + detail.maxcep.ToString("0") + "^";
					}
					lin += (100 * detail.vytezstred).ToString("0.00") + "^";
					lin += (100 * detail.vytezbok).ToString("0.00") + "^";
					lin += (100 * (detail.vytezstred + detail.vytezbok)).ToString("0.00") + "^";

					s1 = detail.velikost_promenne.ToString("0.000");
					lin += s1;
					lin += "^^";
					tlouszkydel_sura += detail.velikost_promenne;

					vsechbokucel += detail.velikost_promenne;

					s1 = (detail.velikost_promenne * detail.vytezstred).ToString("0.000");
					lin += s1;
					lin += "^^";
					tlouszkydel_str += detail.velikost_promenne * detail.vytezstred;
					vsestriducel += detail.velikost_promenne * detail.vytezstred;

					s1 = (detail.velikost_promenne * detail.vytezbok).ToString("0.000");
					lin += s1;
					lin += "^^";
					tlouszkydel_bok += detail.velikost_promenne * detail.vytezbok;
					tlouszkydel_cel += detail.velikost_promenne * detail.vytezbok;

					s1 = (detail.velikost_promenne * (detail.vytezstred + detail.vytezbok)).ToString("0.000");
					lin += s1;
					tisk.Add(lin);
					pocetrozmeru++;
				}
			}
			if (pocetrozmeru > 1)
			{
				lin = "";
				tisk.Add(lin);
				lin = "celkem za rozměr řeziva: ^^^^^";
				lin += (100 * tlouszkydel_str / tlouszkydel_sura).ToString("0.00") + "^";
				lin += (100 * tlouszkydel_bok / tlouszkydel_sura).ToString("0.00") + "^";
				lin += (100 * (tlouszkydel_str + tlouszkydel_bok) / tlouszkydel_sura).ToString("0.00") + "^";
				s1 = tlouszkydel_sura.ToString("0.000");
				lin += s1;
				lin += "^^";
				s1 = tlouszkydel_str.ToString("0.000");
				lin += s1;
				lin += "^^";
				s1 = tlouszkydel_bok.ToString("0.000");
				lin += s1;
				lin += "^^";
				s1 = (tlouszkydel_str + tlouszkydel_bok).ToString("0.000");
				lin += s1;
				tisk.Add(lin);
			}
			tisk.Add("");
			lin = "CELKEM: ^^^^^";
			lin += (100 * vsestriducel / vsechbokucel).ToString("0.00") + "^";
			lin += (100 * tlouszkydel_cel / vsechbokucel).ToString("0.00") + "^";
			lin += (100 * (vsestriducel + tlouszkydel_cel) / vsechbokucel).ToString("0.00") + "^";
			s1 = vsechbokucel.ToString("0.000");
			lin += s1;
			lin += "^^";
			s1 = vsestriducel.ToString("0.000");
			lin += s1;
			lin += "^^";
			s1 = tlouszkydel_cel.ToString("0.000");
			lin += s1;
			lin += "^^";
			s1 = (vsestriducel + tlouszkydel_cel).ToString("0.000");
			lin += s1;
			tisk.Add(lin);
			tisk.Add("");
			if (simplex.ocenit)
			{
				tisk.Add("Finanční ocenění výsledku ( cenová výtěž za 1 plm pořezané suroviny, cenová výtěž celkem):");
				tisk.Add("");
				lin = "Celkem:^^";
				// Price lines put the per-plm value at x = 100 and the total at x = 250.
				lin += (CVytezStred + CVytezBok).ToString("0.00 ") + CMena + "/plm^^^";
				lin += (CCelkemStred + CCelkemBok).ToString("0.00 ") + CMena;
				tisk.Add(lin);
				if (CVytezStred > 0)
				{
					lin = "Střed:^^";
					lin += (CVytezStred).ToString("0.00 ") + CMena + "/plm^^^";
					lin += (CCelkemStred).ToString("0.00 ") + CMena;
					tisk.Add(lin);
				}

				if (CVytezBok > 0)
				{
					lin = "Bok:^^";
					lin += (CVytezBok).ToString("0.00 ") + CMena + "/plm^^^";
					lin += (CCelkemBok).ToString("0.00 ") + CMena;
					tisk.Add(lin);
				}

				if (CVytezPiliny > 0)
				{
					lin = "Piliny:^^";
					lin += (CVytezPiliny).ToString("0.00 ") + CMena + "/plm^^^";
					lin += (CCelkemPiliny).ToString("0.00 ") + CMena;
					tisk.Add(lin);
				}

				if (CVytezStepky > 0)
				{
					lin = "Štěpky:^^";
					lin += (CVytezStepky).ToString("0.00 ") + CMena + "/plm^^^";
					lin += (CCelkemStepky).ToString("0.00 ") + CMena;
					tisk.Add(lin);
				}
				tisk.Add("");
			}
			// First pass only decides whether the unproduced heading is needed at all.
			bool nevyroben = false;
			for( int i = 0; i < Simplex.rezivo.Count; i++ )
			{
				detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
				if (detail.typ == VeltaLia.typ_promenne.vyrovnavaci  && detail.velikost_promenne > 0)
				{
					nevyroben = true;
				}
			}
			if (nevyroben)
			{
				tisk.Add("nevyrobené řezivo:");
				tisk.Add("");
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					lin = "";
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.vyrovnavaci
						&& detail.velikost_promenne > 0)
					{
						switch(detail.porez)
						{
							case VeltaLia.druh_porezu.prizma:
								lin += " prizma";
								break;
							case VeltaLia.druh_porezu.na_ostro:
								lin += " na ostro";
								break;
							case VeltaLia.druh_porezu.ostro_s_omitanim:
								lin += " ostro omítané";
								break;
						}
						lin += "^^";
						lin += detail.tloustka.ToString();
						lin += "^" + detail.sirka.ToString();
						// Seven separators after sirka put velikost_promenne at x = 500.
						lin += "^^^^^^^";
						lin += detail.velikost_promenne.ToString("0.000");
						tisk.Add(lin);
					}
				}
				tisk.Add("");
			}
			if (Simplex.minimumprizma > 0)
			{
				double sum = 0;
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.zakladni
						&& detail.porez == VeltaLia.druh_porezu.prizma)
						sum += detail.velikost_promenne * detail.vytezstred;
				}
				if (sum < Simplex.minimumprizma)
				{
					lin = "nevyrobené řezivo - pořez prizmováním";
					// Ten separators put the shortfall at x = 500.
					lin += "^^^^^^^^^^";
					lin += (Simplex.minimumprizma - sum).ToString("0.000");
					tisk.Add(lin);
				}
			}
			if (Simplex.minimumostro > 0)
			{
				double sum = 0;
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.zakladni
						&& (detail.porez == VeltaLia.druh_porezu.na_ostro
						|| detail.porez == VeltaLia.druh_porezu.ostro_s_omitanim))
						sum += detail.velikost_promenne * detail.vytezstred;
				}
				if (sum < Simplex.minimumostro)
				{
					lin = "nevyrobené řezivo - pořez na ostro";
					lin += "^^^^^^^^^^";
					lin += (Simplex.minimumostro - sum).ToString("0.000");
					tisk.Add(lin);
				}
			}
			
		}
		/// <summary>
		/// Fills listBoxVysledek with the tab-separated report and adds a matching indexreziva
		/// entry for every row. Only zakladni detail rows store their position i in simplex.rezivo;
		/// all other rows store -1. Padding switches at &lt;= 8 characters here, where VratText
		/// uses &lt; 8. Called once from Load; it does not clear the list first.
		/// </summary>
		private void ZobrazitVysledek()
		{
			VeltaLia.vysledek_detail detail;
            int index_reziva = -1;
			string s1 = "";
			string lin="";
			double vsestriducel = 0, vsechbokucel = 0, tlouszkydel_sura = 0, 
				tlouszkydel_str = 0, tlouszkydel_bok = 0, tlouszkydel_cel = 0;
			int pocetrozmeru = 0;

			for(int i = 0; i < simplex.rezivo.Count; i++)
			{
				lin = "";

				detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
				if (detail.typ == VeltaLia.typ_promenne.zakladni)
				{
					if (detail.index_reziva != index_reziva)
					{
						if (index_reziva >= 0)
						{
							listBoxVysledek.Items.Add("");
							indexreziva.Add(-1);

							if (pocetrozmeru > 1)
							{
								lin = "celkem za rozměr řeziva: \t\t\t";
								lin += (100 * tlouszkydel_str / tlouszkydel_sura).ToString("0.00") +
									"\t"  + (100 * tlouszkydel_bok / tlouszkydel_sura).ToString("0.00") +
									"\t"  + (100 * (tlouszkydel_str + tlouszkydel_bok) / tlouszkydel_sura).ToString("0.00");
								s1 = tlouszkydel_sura.ToString("0.000");
								lin += "\t" + s1;
								if (s1.Length <= 8)
									lin += "\t\t";
								else
									lin += "\t";
								s1 = tlouszkydel_str.ToString("0.000");
								lin += s1;
								if (s1.Length <= 8)
									lin += "\t\t";
								else
									lin += "\t";
								s1 = tlouszkydel_bok.ToString("0.000");
								lin += s1;
								if (s1.Length <= 8)
									lin += "\t\t";
								else
									lin += "\t";
								s1 = (tlouszkydel_str + tlouszkydel_bok).ToString("0.000");
								lin += s1;
								listBoxVysledek.Items.Add(lin);
								indexreziva.Add(-1);

								listBoxVysledek.Items.Add("");
								indexreziva.Add(-1);
							}
						}


						lin = "";
						tlouszkydel_sura = 0;
						tlouszkydel_str = 0;
						tlouszkydel_bok = 0;
						pocetrozmeru = 0;
						index_reziva = detail.index_reziva;
						switch(detail.porez)
						{
							case VeltaLia.druh_porezu.prizma:
								lin += " prizma";
								break;
							case VeltaLia.druh_porezu.na_ostro:
								lin += " na ostro";
								break;
							case VeltaLia.druh_porezu.ostro_s_omitanim:
								lin += " ostro omítané";
								break;
						}
						// The ostro_s_omitanim label is longer, so one tab fewer keeps tloustka in
						// the same column.
						if ( detail.porez == VeltaLia.druh_porezu.ostro_s_omitanim )
							lin += "\t";
						else
							lin += "\t\t";
						lin += detail.tloustka.ToString();
						lin += "\t" + detail.sirka.ToString();
						lin += "\t" + detail.mincep.ToString("0") + " - " + detail.maxcep.ToString("0") + "\t";
					}
					else
					{
						lin += "\t\t\t";
						lin += "\t" + detail.mincep.ToString("0") + " - " + detail.maxcep.ToString("0") + "\t";
					}
					lin += (100 * detail.vytezstred).ToString("0.00");
					lin += "\t" + (100 * detail.vytezbok).ToString("0.00");
					lin += "\t" + (100 * (detail.vytezstred + detail.vytezbok)).ToString("0.00");

					s1 = detail.velikost_promenne.ToString("0.000");
					lin += "\t" + s1;
					if (s1.Length <= 8)
						lin += "\t\t";
					else
						lin += "\t";
					tlouszkydel_sura += detail.velikost_promenne;

					vsechbokucel += detail.velikost_promenne;

					s1 = (detail.velikost_promenne * detail.vytezstred).ToString("0.000");
					lin += s1;
					if (s1.Length <= 8)
						lin += "\t\t";
					else
						lin += "\t";
					tlouszkydel_str += detail.velikost_promenne * detail.vytezstred;
					vsestriducel += detail.velikost_promenne * detail.vytezstred;

					s1 = (detail.velikost_promenne * detail.vytezbok).ToString("0.000");
					lin += s1;
					if (s1.Length <= 8)
						lin += "\t\t";
					else
						lin += "\t";
					tlouszkydel_bok += detail.velikost_promenne * detail.vytezbok;
					tlouszkydel_cel += detail.velikost_promenne * detail.vytezbok;

					s1 = (detail.velikost_promenne * (detail.vytezstred + detail.vytezbok)).ToString("0.000");
					lin += s1;
					listBoxVysledek.Items.Add(lin);
					// i is the position in simplex.rezivo, and mnuSchema_Click later reads that
					// detail back through this entry.
					indexreziva.Add(i);
					pocetrozmeru++;
				}
			}
			if (pocetrozmeru > 1)
			{
				lin = "";
				listBoxVysledek.Items.Add(lin);
				indexreziva.Add(-1);
				lin = "celkem za rozměr řeziva: \t\t\t";
				lin += (100 * tlouszkydel_str / tlouszkydel_sura).ToString("0.00") +
					"\t"  + (100 * tlouszkydel_bok / tlouszkydel_sura).ToString("0.00") +
					"\t"  + (100 * (tlouszkydel_str + tlouszkydel_bok) / tlouszkydel_sura).ToString("0.00");
				s1 = tlouszkydel_sura.ToString("0.000");
				lin += "\t" + s1;
				if (s1.Length <= 8)
					lin += "\t\t";
				else
					lin += "\t";
				s1 = tlouszkydel_str.ToString("0.000");
				lin += s1;
				if (s1.Length <= 8)
					lin += "\t\t";
				else
					lin += "\t";
				s1 = tlouszkydel_bok.ToString("0.000");
				lin += s1;
				if (s1.Length <= 8)
					lin += "\t\t";
				else
					lin += "\t";
				s1 = (tlouszkydel_str + tlouszkydel_bok).ToString("0.000");
				lin += s1;
				listBoxVysledek.Items.Add(lin);
				indexreziva.Add(-1);
			}
			lin = "";
			// Every spacer row also needs its -1 so the two lists stay aligned.
			listBoxVysledek.Items.Add(lin);
			indexreziva.Add(-1);
			lin = "CELKEM: \t\t\t\t";
			lin += (100 * vsestriducel / vsechbokucel).ToString("0.00") +
				"\t"  + (100 * tlouszkydel_cel / vsechbokucel).ToString("0.00") +
				"\t"  + (100 * (vsestriducel + tlouszkydel_cel) / vsechbokucel).ToString("0.00");
			s1 = vsechbokucel.ToString("0.000");
			lin += "\t" + s1;
			if (s1.Length <= 8)
				lin += "\t\t";
			else
				lin += "\t";
			s1 = vsestriducel.ToString("0.000");
			lin += s1;
			if (s1.Length <= 8)
				lin += "\t\t";
			else
				lin += "\t";
			s1 = tlouszkydel_cel.ToString("0.000");
			lin += s1;
			if (s1.Length <= 8)
				lin += "\t\t";
			else
				lin += "\t";
			s1 = (vsestriducel + tlouszkydel_cel).ToString("0.000");
			lin += s1;
			listBoxVysledek.Items.Add(lin);
			indexreziva.Add(-1);
			listBoxVysledek.Items.Add("");
			indexreziva.Add(-1);
			if (simplex.ocenit)
			{
				listBoxVysledek.Items.Add("Finanční ocenění výsledku ( cenová výtěž za 1 plm pořezané suroviny, cenová výtěž celkem):");
				indexreziva.Add(-1);
				listBoxVysledek.Items.Add("");
				indexreziva.Add(-1);
				lin = "Celkem:\t\t";
				lin += (CVytezStred + CVytezBok).ToString("0.00 ") + CMena + "/plm\t\t";
				lin += (CCelkemStred + CCelkemBok).ToString("0.00 ") + CMena;
				listBoxVysledek.Items.Add(lin);
				indexreziva.Add(-1);
				if (CVytezStred > 0)
				{
					lin = "Střed:\t\t";
					lin += (CVytezStred).ToString("0.00 ") + CMena + "/plm\t\t";
					lin += (CCelkemStred).ToString("0.00 ") + CMena;
					listBoxVysledek.Items.Add(lin);
					indexreziva.Add(-1);
				}

				if (CVytezBok > 0)
				{
					lin = "Bok:\t\t";
					lin += (CVytezBok).ToString("0.00 ") + CMena + "/plm\t\t";
					lin += (CCelkemBok).ToString("0.00 ") + CMena;
					listBoxVysledek.Items.Add(lin);
					indexreziva.Add(-1);
				}

				if (CVytezPiliny > 0)
				{
					lin = "Piliny:\t\t";
					lin += (CVytezPiliny).ToString("0.00 ") + CMena + "/plm\t\t";
					lin += (CCelkemPiliny).ToString("0.00 ") + CMena;
					listBoxVysledek.Items.Add(lin);
					indexreziva.Add(-1);
				}

				if (CVytezStepky > 0)
				{
					lin = "Štěpky:\t\t";
					lin += (CVytezStepky).ToString("0.00 ") + CMena + "/plm\t\t";
					lin += (CCelkemStepky).ToString("0.00 ") + CMena;
					listBoxVysledek.Items.Add(lin);
					indexreziva.Add(-1);
				}
				listBoxVysledek.Items.Add("");
				indexreziva.Add(-1);
			}
			bool nevyroben = false;
			for( int i = 0; i < Simplex.rezivo.Count; i++ )
			{
				detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
				if (detail.typ == VeltaLia.typ_promenne.vyrovnavaci	&& detail.velikost_promenne > 0)
				{
					nevyroben = true;
				}
			}
			if (nevyroben)
			{
				listBoxVysledek.Items.Add("nevyrobené řezivo:");
				indexreziva.Add(-1);
				listBoxVysledek.Items.Add("");
				indexreziva.Add(-1);
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					lin = "";
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.vyrovnavaci
						&& detail.velikost_promenne > 0)
					{
						switch(detail.porez)
						{
							case VeltaLia.druh_porezu.prizma:
								lin += " prizma";
								break;
							case VeltaLia.druh_porezu.na_ostro:
								lin += " na ostro";
								break;
							case VeltaLia.druh_porezu.ostro_s_omitanim:
								lin += " ostro omítané";
								break;
						}
						if ( detail.porez == VeltaLia.druh_porezu.ostro_s_omitanim )
							lin += "\t";
						else
							lin += "\t\t";
						lin += detail.tloustka.ToString();
						lin += "\t" + detail.sirka.ToString();
						lin += "\t\t\t\t\t\t\t";
						lin += detail.velikost_promenne.ToString("0.000");
						listBoxVysledek.Items.Add(lin);
						indexreziva.Add(-1);
					}
				}
				listBoxVysledek.Items.Add("");
				indexreziva.Add(-1);
			}
			if (Simplex.minimumprizma > 0)
			{
				double sum = 0;
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.zakladni
						&& detail.porez == VeltaLia.druh_porezu.prizma)
						sum += detail.velikost_promenne * detail.vytezstred;
				}
				if (sum < Simplex.minimumprizma)
				{
					lin = "nevyrobené řezivo - pořez prizmováním";
					lin += "\t\t\t\t\t\t\t";
					lin += (Simplex.minimumprizma - sum).ToString("0.000");
					listBoxVysledek.Items.Add(lin);
					indexreziva.Add(-1);
				}
			}
			if (Simplex.minimumostro > 0)
			{
				double sum = 0;
				for(int i = 0; i < Simplex.rezivo.Count; i++)
				{
					detail = (VeltaLia.vysledek_detail) simplex.rezivo[i];
					if (detail.typ == VeltaLia.typ_promenne.zakladni
						&& (detail.porez == VeltaLia.druh_porezu.na_ostro
						|| detail.porez == VeltaLia.druh_porezu.ostro_s_omitanim))
						sum += detail.velikost_promenne * detail.vytezstred;
				}
				if (sum < Simplex.minimumostro)
				{
					lin = "nevyrobené řezivo - pořez na ostro";
					lin += "\t\t\t\t\t\t\t";
					lin += (Simplex.minimumostro - sum).ToString("0.000");
					listBoxVysledek.Items.Add(lin);
					indexreziva.Add(-1);
				}
			}
		}

		/// <summary>
		/// Sets up help, then creates both lists and writes the title and headers. It fills the
		/// price aggregates before ZobrazitVysledek, because the price rows read those fields.
		/// </summary>
		private void frmResultSimplexRezivo_Load(object sender, System.EventArgs e)
		{
			// Adding the help file name to the form at runtime
			       
			string strHelpFile = Application.StartupPath+@"\";
       		strHelpFile += @"Pila2006.chm";
			// Replaces the design-time help path with one next to the running executable.
			helpProvider1.HelpNamespace = strHelpFile;
			helpProvider1.SetHelpKeyword(this,"html\\strategie.htm#vysledekvypoctu"); 
			helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);

			indexreziva = new ArrayList();
			tisk = new ArrayList();
			lblNazevUlohy.Text = simplex.nazev;
			// A typsimplexu value outside these three cases leaves the window title unchanged.
			switch(simplex.typsimplexu)
			{
				case VeltaLia.typ_simplexu.minimalizacesuroviny:
					this.Text += " - minimalizace spotřeby suroviny";
					break;
				case VeltaLia.typ_simplexu.maximalizacestredu:
					this.Text += " - maximalizace výroby středového řeziva";
					break;
				case VeltaLia.typ_simplexu.maximalizacecelkem:
					this.Text += " - maximalizace výroby řeziva celkem";
					break;
			}
			string lin = " druh\t\ttloušťka\tšířka\tskupina\tvýtěž\tvýtěž\t výtěž\tpořezaná\t\třezivo\t\třezivo\t\třezivo";
			listBoxNadpis.Items.Add(lin);
			lin = " pořezu\t\třeziva\třeziva\tsuroviny\tstřed\t bok\tcelkem\tsurovina\t\tstřed\t\t  bok\t\tcelkem";
			listBoxNadpis.Items.Add(lin);
			lin = "\t\t(mm)\t(mm)\t  (cm)\t  %\t   %\t    %\t   (plm)\t\t (m3)\t\t  (m3)\t\t  (m3)";
			listBoxNadpis.Items.Add(lin);

			if (simplex.ocenit)
			{
				VeltaLia.PVBasic.AgregaceCen(simplex.rezivo,
					out CVytezStred, out CCelkemStred,
					out CVytezBok, out CCelkemBok,
					out CVytezPiliny, out CCelkemPiliny,
					out CVytezStepky, out CCelkemStepky,
					out CMena);
			}
			ZobrazitVysledek();

		}

		private void listBoxVysledek_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enables the schema command only for rows that map to a detail, i.e. indexreziva
			// holds a value of 0 or more.
			int i = (int) indexreziva[listBoxVysledek.SelectedIndex];
			if (i >= 0)
				mnuSchema.Enabled = true;
			else
				mnuSchema.Enabled = false;
		}

		/// <summary>
		/// Recomputes the cut for the selected detail and shows it in a new MDI child. An empty
		/// variant from PrazdnaVarianta gets the detail's velikost_promenne as objem with
		/// vyber_objemu set to surovina. Then, by porez, Prizma2005, Ostrota2005 or
		/// OstrotaOmitana2005 is configured with Simplex.delka, the detail's sizes and its
		/// index_suroviny, run through Vypocet, and passed to the matching schema form. A porez
		/// value outside these cases opens nothing.
		/// </summary>
		private void mnuSchema_Click(object sender, System.EventArgs e)
		{
			VeltaLia.porezovavarianta rezivo = VeltaLia.PVBasic.PrazdnaVarianta();
			// Depends on the menu item being enabled only for rows whose indexreziva entry is 0 or
			// more, so the cast index is a valid rezivo position.
			int index_reziva = (int) indexreziva[listBoxVysledek.SelectedIndex];
			VeltaLia.vysledek_detail det = (VeltaLia.vysledek_detail) Simplex.rezivo[index_reziva];
			int index_suroviny = det.index_suroviny; 
			
			rezivo.vyber_objemu = VeltaLia.vyber.surovina  ;
			rezivo.objem = det.velikost_promenne ;

			switch (det.porez)
			{
				case VeltaLia.druh_porezu.prizma:
					VeltaLia.Prizma2005 prizma = new VeltaLia.Prizma2005(projekt, rezivo);
					prizma.Delka = Simplex.delka;
					prizma.Tloustka = det.tloustka;
					prizma.Sirka = det.sirka;
					prizma.AktualizaceSkupinyTrideni(projekt.Surovina, index_suroviny);
					VeltaLia.vystup_prizma vysl_prizma = prizma.Vypocet();
					frmCutSchemaPrizma cutSchemaPrizma = new frmCutSchemaPrizma();
					// Prices are passed on only when pricing is on and cenovavytez.stred is not
					// negative. In that case the form receives a copy from KopirujCenovouVytez and
					// VariantaOcenena is set.
					if (Simplex.ocenit && det.cenovavytez.stred >= 0)
					{
						cutSchemaPrizma.CenovaVytez = VeltaLia.PVBasic.KopirujCenovouVytez(det.cenovavytez);
						cutSchemaPrizma.VariantaOcenena = true;
					}
					cutSchemaPrizma.VystupPrizma = vysl_prizma;
					// Each schema form gets its own copy of projekt.Nadmerky.
					cutSchemaPrizma.Nadmerky = VeltaLia.PVBasic.KopieNadmerku(projekt.Nadmerky);
					cutSchemaPrizma.MdiParent = MdiParent;
					cutSchemaPrizma.Show();
					break;
				case VeltaLia.druh_porezu.na_ostro:
					VeltaLia.Ostrota2005 ostro = new VeltaLia.Ostrota2005(projekt, rezivo);
					ostro.Delka = Simplex.delka;
					ostro.Tloustka = det.tloustka;
					ostro.Sirka = det.sirka;
					ostro.RozriznoutDren = det.rozriznutadren;
					ostro.AktualizaceSkupinyTrideni(projekt.Surovina, index_suroviny);
					VeltaLia.vystup_ostro vysl_ostro = ostro.Vypocet();
					frmCutSchemaOstro cutSchemaOstro = new frmCutSchemaOstro();
					if (Simplex.ocenit && det.cenovavytez.stred >= 0)
					{
						cutSchemaOstro.CenovaVytez = VeltaLia.PVBasic.KopirujCenovouVytez(det.cenovavytez);
						cutSchemaOstro.VariantaOcenena = true;
					}
					cutSchemaOstro.VystupOstro = vysl_ostro;
					cutSchemaOstro.Nadmerky = VeltaLia.PVBasic.KopieNadmerku(projekt.Nadmerky);
					cutSchemaOstro.MdiParent = MdiParent;
					cutSchemaOstro.Show();
					break;
				case VeltaLia.druh_porezu.ostro_s_omitanim:
					VeltaLia.OstrotaOmitana2005 ostroomitane = new VeltaLia.OstrotaOmitana2005(projekt, rezivo);
					ostroomitane.Delka = Simplex.delka;
					ostroomitane.Tloustka = det.tloustka;
					ostroomitane.Sirka = det.sirka;
					// Only this variant passes fragmentsirky; both ostro variants pass
					// rozriznutadren.
					ostroomitane.FragmentSirky = det.fragmentsirky;
					ostroomitane.RozriznoutDren = det.rozriznutadren;
					ostroomitane.AktualizaceSkupinyTrideni(projekt.Surovina, index_suroviny);
					VeltaLia.vystup_ostro_omitane vysl_ostroomitane = ostroomitane.Vypocet();
					frmCutSchemaOstroOmitane cutSchemaOstroOmitane = new frmCutSchemaOstroOmitane();
					if (Simplex.ocenit && det.cenovavytez.stred >= 0)
					{
						cutSchemaOstroOmitane.CenovaVytez = VeltaLia.PVBasic.KopirujCenovouVytez(det.cenovavytez);
						cutSchemaOstroOmitane.VariantaOcenena = true;
					}
					cutSchemaOstroOmitane.VystupOstroOmitane = vysl_ostroomitane;
					cutSchemaOstroOmitane.Nadmerky = VeltaLia.PVBasic.KopieNadmerku(projekt.Nadmerky);
					cutSchemaOstroOmitane.MdiParent = MdiParent;
					cutSchemaOstroOmitane.Show();
					break;
			}
		}

		private void mnuKopirovat_Click(object sender, System.EventArgs e)
		{
			string lin = "";
			lin = VratText();
			// Passing true asks Windows Forms to keep the text on the clipboard after the
			// application exits.
			Clipboard.SetDataObject(lin,true);
		}

		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			CurrentLine = 0;
			PageNumer = 1;
			SY = 0;
		}

		/// <summary>
		/// Renders each page into a new 1000×750 bitmap and draws it on the page at offset (100,
		/// 50). SY is reset so the next page starts at the top. With 60 lines, CurrentLine is 25
		/// and then 50 after the first two pages, so more pages follow; after the third it is 75
		/// and printing stops.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (dc != null)
				dc.Dispose();
			if (TextImage != null)
				TextImage.Dispose();

			TextImage = new Bitmap(1000, 750);
			dc = Graphics.FromImage(TextImage);

			TiskZahlavi();
			TiskVysledku();

			Point offsetg = new Point(100, 50);
			SY = 0;
			e.Graphics.DrawImage(TextImage, offsetg);
			
			if (CurrentLine < tisk.Count)
				e.HasMorePages = true;
			else
				e.HasMorePages = false;
		}
		/// <summary>
		/// Creates the fonts and brush, sets landscape orientation, rebuilds tisk and shows the
		/// print preview. The bitmap, its Graphics and the brush are disposed after the dialog
		/// returns.
		/// </summary>
		private void mnuTisk_Click(object sender, System.EventArgs e)
		{
			pismo = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);
			tucnepismo = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Regular, GraphicsUnit.Pixel);
			BlackBrush = new SolidBrush(Color.Black);
			printDocument1.DefaultPageSettings.Landscape = true;
			PripravitTisk();
			CurrentLine = 0;
			PageNumer = 1;
			printPreviewDialog1.Document = printDocument1;
			// On Mono the document is sent to the printer before the preview opens.
			if (Type.GetType("Mono.Runtime") != null) printDocument1.Print();	// pod Mono tlačítko tisku v náhledu netiskne
			printPreviewDialog1.ShowDialog();
			printPreviewDialog1.Close();

			if (dc != null)
				dc.Dispose();
			if (TextImage != null)
				TextImage.Dispose();
			BlackBrush.Dispose();
		}

		/// <summary>
		/// Writes the result as indented XML to a chosen file. The document start and end are
		/// written here, and the content comes from PVBasic.WriteOptimalizaceXmlRezivo. A cancelled
		/// dialog writes nothing.
		/// </summary>
		private void mnuXMLOptimaSave_Click(object sender, System.EventArgs e)
		{
			string filename = "";
			saveFileDialog1.FileName = "OptimalizaceRezivo.xml";
			saveFileDialog1.Filter = "(*.xml)|*.xml";
			saveFileDialog1.AddExtension = true;
			string initialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
			saveFileDialog1.InitialDirectory = initialDirectory;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				filename = saveFileDialog1.FileName;
				// Every backslash in the chosen path is doubled before the path is passed to
				// XmlTextWriter.
				filename = filename.Replace("\\","\\\\");
				System.Xml.XmlTextWriter requestWriter = new System.Xml.XmlTextWriter (filename, null);
				requestWriter.Formatting = System.Xml.Formatting.Indented;
				requestWriter.WriteStartDocument();
				VeltaLia.PVBasic.WriteOptimalizaceXmlRezivo(requestWriter, simplex);
				requestWriter.WriteEndDocument (); 
				// Flushed and closed so the buffered XML reaches the file.
				requestWriter.Flush();
				requestWriter.Close();
			}
		}
	}
}

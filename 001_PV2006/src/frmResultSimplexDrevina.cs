/*
 * Shows the result of a cutting optimisation held in a vysledek_simplex, one row per chosen cut
 * and grouped by raw-material group. Load fills the header rows and then ZobrazitVysledek, which
 * adds rows to listBoxVysledek and keeps IndexSuroviny in step with them. VratText (clipboard) and
 * PripravitTisk (printing) walk the same data with the same per-group and grand totals, but lay
 * the rows out for their own target. Printing runs mnuTisk_Click, which fills tisk, then
 * BeginPrint, then PrintPage once per page, and these share the paging fields. Selecting a data
 * row enables a menu that recomputes that row's cutting schema and opens it in a new form; another
 * menu writes the result to an XML file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml;
using VeltaLia;

namespace PV2004
{
		/// <summary>
		/// Summary description for frmResultSimplexDrevina.
		/// </summary>
		public class frmResultSimplexDrevina : System.Windows.Forms.Form
		{
				private System.Windows.Forms.ContextMenu contextMenuSprava;
				private System.Drawing.Printing.PrintDocument printDocument1;
				private System.Windows.Forms.Label lblNazevUlohy;
				private System.Windows.Forms.ListBox listBoxNadpis;
				private System.Windows.Forms.ListBox listBoxVysledek;
				private System.Windows.Forms.MenuItem mnuTisk;
				private System.Windows.Forms.MenuItem mnuKopirovat;
				/// <summary>
				/// Starts disabled in the designer. listBoxVysledek_SelectedIndexChanged turns it
				/// on and off, so it can only be clicked while a data row is selected.
				/// </summary>
				private System.Windows.Forms.MenuItem mnuSchema;
				/// <summary>
				/// Must be set through Simplex before the form loads: Load, the three row builders
				/// and the schema handler all read it with no null check.
				/// </summary>
				private vysledek_simplex simplex;
				/// <summary>
				/// Read only by mnuSchema_Click, which passes it to the cut-schema calculators and
				/// takes the raw material and oversize settings from it.
				/// </summary>
				private PVProjekt projekt;
				/// <summary>
				/// Runs parallel to listBoxVysledek.Items: entry i holds the simplex.drevina index
				/// shown in list row i, or -1 for blank, subtotal, total and note rows. Created in
				/// Load.
				/// </summary>
				private System.Collections.ArrayList IndexSuroviny;
				/// <summary>
				/// Print lines built by PripravitTisk, with '^' as the column separator. Created in
				/// Load and cleared before each print.
				/// </summary>
				private System.Collections.ArrayList tisk;
				/// <summary>
				/// Price aggregates filled by PVBasic.AgregaceCen in Load, and only when
				/// simplex.ocenit is set. Otherwise they stay 0 and the price block is skipped by
				/// every builder.
				/// </summary>
				private double CVytezStred = 0.0;
				private double CCelkemStred = 0.0;
				private double CVytezBok = 0.0;
				private double CCelkemBok = 0.0;
				private double CVytezPiliny = 0.0;
				private double CCelkemPiliny = 0.0;
				private double CVytezStepky = 0.0;
				private double CCelkemStepky = 0.0;
				/// <summary>
				/// Currency text placed after each price. Assigned only together with the
				/// aggregates above.
				/// </summary>
				private string CMena;

				/// <summary>
				/// Off-screen bitmap for the current page and its Graphics. PrintPage recreates
				/// both for every page, and mnuTisk_Click disposes them after the preview.
				/// </summary>
				private Bitmap TextImage;
				private Graphics dc;
				/// <summary>
				/// The brush and both fonts are created anew in mnuTisk_Click, so the drawing
				/// methods depend on that handler having run first.
				/// </summary>
				private SolidBrush BlackBrush;
				private Font pismo;
				private Font tucnepismo;

				/// <summary>
				/// Page number drawn in the header. TiskZahlavi increments it after drawing, so it
				/// already holds the next page's number.
				/// </summary>
				private int PageNumer;
				/// <summary>
				/// Index of the first tisk line on the next page. TiskVysledku moves it forward by
				/// PerPage, and PrintPage compares it with tisk.Count to decide whether another
				/// page follows.
				/// </summary>
				private int CurrentLine;

				/// <summary>
				/// Vertical drawing cursor in bitmap pixels. TiskZahlavi and TiskVysledku add to
				/// it, and PrintPage puts it back to 0 after each page.
				/// </summary>
				private float SY = 0;
				/// <summary>
				/// Width of one '^' column in pixels, so n separators move text n*50 px to the
				/// right.
				/// </summary>
				private float tab = 50;
				/// <summary>
				/// Larger and smaller vertical gaps: bigDif separates header blocks and smallDif
				/// separates text lines.
				/// </summary>
				private float bigDif = 25;
				private float smallDif = 18;
				/// <summary>
				/// Result lines per printed page, not counting the header.
				/// </summary>
				private int PerPage = 25;
				private System.Windows.Forms.MenuItem menuItem1;
				private System.Windows.Forms.MenuItem menuItem2;
				private System.Windows.Forms.HelpProvider helpProvider1;
				private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
				private System.Windows.Forms.MenuItem menuItem4;
				private System.Windows.Forms.MenuItem mnuXMLOptimaSave;
				private System.Windows.Forms.SaveFileDialog saveFileDialog1;
				/// <summary>
				/// Designer container; Dispose releases it when it is non-null.
				/// </summary>
				private System.ComponentModel.Container components = null;

				public PVProjekt Projekt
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

				public vysledek_simplex Simplex
				{
						get
						{
								return (simplex);
						}
						set
						{
								simplex = value;
						}
				}

				/// <summary>
				/// InitializeComponent must run first, because it creates printDocument1 before the
				/// next line attaches to it.
				/// </summary>
				public frmResultSimplexDrevina()
				{
						//
						// Required for Windows Form Designer support
						//
						InitializeComponent();
						// BeginPrint is hooked up here and not in the designer code. It resets
						// paging at the start of every print job, including the job the preview
						// dialog runs to render its pages.
						printDocument1.BeginPrint += new PrintEventHandler(this.printDocument1_BeginPrint);
				}

				/// <summary>
				/// Clean up any resources being used.
				/// </summary>
				protected override void Dispose(bool disposing)
				{
						// Managed components are disposed only on an explicit Dispose, not from
						// the finaliser path.
						if (disposing)
						{
								if (components != null)
								{
										components.Dispose();
								}
						}
						base.Dispose(disposing);
				}

				#region Windows Form Designer generated code
				/// <summary>
				/// Required method for Designer support - do not modify
				/// the contents of this method with the code editor.
				/// </summary>
				private void InitializeComponent()
				{
						System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmResultSimplexDrevina));
						this.contextMenuSprava = new System.Windows.Forms.ContextMenu();
						this.mnuTisk = new System.Windows.Forms.MenuItem();
						this.menuItem1 = new System.Windows.Forms.MenuItem();
						this.mnuKopirovat = new System.Windows.Forms.MenuItem();
						this.menuItem2 = new System.Windows.Forms.MenuItem();
						this.mnuSchema = new System.Windows.Forms.MenuItem();
						this.printDocument1 = new System.Drawing.Printing.PrintDocument();
						this.lblNazevUlohy = new System.Windows.Forms.Label();
						this.listBoxNadpis = new System.Windows.Forms.ListBox();
						this.listBoxVysledek = new System.Windows.Forms.ListBox();
						this.helpProvider1 = new System.Windows.Forms.HelpProvider();
						this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
						this.mnuXMLOptimaSave = new System.Windows.Forms.MenuItem();
						this.menuItem4 = new System.Windows.Forms.MenuItem();
						this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
						this.SuspendLayout();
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
						this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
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
						// helpProvider1
						// 
						this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Uzivatel\\My Documents\\Visual Studio Projects\\PV2004\\Pi" +
								"la2006.chm";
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
						// frmResultSimplexDrevina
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
						this.Name = "frmResultSimplexDrevina";
						this.helpProvider1.SetShowHelp(this, true);
						this.Text = "Optimalizace pořezu - výsledky podle suroviny";
						this.Load += new System.EventHandler(this.ResultSimplexDrevina_Load);
						this.ResumeLayout(false);

				}
				#endregion

				/// <summary>
				/// Draws the page header at the current SY: the title, the page number, the header
				/// rows taken from listBoxNadpis, and the gaps between them.
				/// </summary>
				private void TiskZahlavi()
				{
						dc.DrawString(simplex.nazev, tucnepismo, BlackBrush, 0, SY);
						// The page number starts at 14 * tab = 700 px, on the right side of the
						// 1000 px wide bitmap.
						dc.DrawString("list: " + PageNumer.ToString(), pismo, BlackBrush, 14 * tab, SY);
						SY += bigDif;
						SY += bigDif;
						// Incremented after drawing, so page 1 shows "1" and the next call shows
						// "2".
						PageNumer++;

						string S;
						// The header rows use '\t' as separator. TiskTabelator turns each tab into
						// a '^' column step, so the printed headers line up with the printed data
						// columns.
						for (int i = 0; i < listBoxNadpis.Items.Count; i++)
						{
								S = (string)listBoxNadpis.Items[i];
								TiskTabelator(S, SY, 0, tab);
								SY += smallDif;
						}

						SY += bigDif;
				}

				/// <summary>
				/// Draws at most PerPage lines of tisk, starting at CurrentLine. With 60 lines and
				/// PerPage 25, the pages draw indexes 0–24, 25–49 and 50–59.
				/// </summary>
				private void TiskVysledku()
				{
						string S;
						
						for(int i=CurrentLine; i<Math.Min(CurrentLine + PerPage, tisk.Count); i++)
						{
								S = (string)tisk[i];
								TiskTabelator(S, SY, 0, tab);
								SY += smallDif;
						}
						// Moves forward by a full PerPage even on a short last page, so
						// CurrentLine can pass tisk.Count (75 in the example above). PrintPage
						// relies on that to end the job.
						CurrentLine += PerPage;
				}

				/// <summary>
				/// Draws one line in columns. Every separator moves the x position by dif, and the
				/// text before it is drawn at the left edge of its column. The SY parameter hides
				/// the field of the same name.
				/// </summary>
				private void TiskTabelator(string S, float SY, float SX, float dif)
				{
						int pos = 0;
						int pos1 = 0;
						string S1 = S;

						// Tabs become '^' so that list-box header rows and '^'-built print rows
						// split the same way.
						S1 = S1.Replace("\t", "^");
						while (pos < S1.Length)
						{
								// Trace for "a^^b" with dif 50: "a" is drawn at 0, the empty
								// column between the two separators adds another 50, and "b" is
								// drawn at 100.
								pos1 = S1.IndexOf("^", pos);
								if (pos1 < 0)
								{
										// Text after the last separator is drawn here. A line that
										// ends with '^' instead leaves the loop when pos reaches
										// Length, and nothing more is drawn.
										dc.DrawString(S1.Substring(pos), pismo, BlackBrush, SX, SY);
										return;
								}
								// Back-to-back separators give an empty segment. Nothing is drawn
								// for it, but the column still advances.
								if (pos1 > pos)
								{
										string S2 = S1.Substring(pos, pos1 - pos);
										dc.DrawString(S2, pismo, BlackBrush, SX, SY);
								}
								SX += dif;
								pos = pos1 + 1;
						}
				}

				/// <summary>
				/// Builds the tab-separated clipboard text: title, three header lines, one line per
				/// basic variable in simplex.drevina, subtotals per raw-material group, a grand
				/// total, an optional price block, and notes on unmade lumber.
				/// </summary>
				private string VratText()
				{
						string kopirovani = simplex.nazev + "\n\n";

						string cap1 = "skupina\tdruh\t\ttloušťka\t šířka\tvýtěž\tvýtěž\t výtěž\tpořezaná\třezivo\t\třezivo\t\třezivo";
						kopirovani += cap1 + "\n";
						cap1 = "suroviny\tpořezu\t\třeziva\třeziva\tstřed\t bok\tcelkem\tsurovina\t\tstřed\t\t  bok\t\tcelkem";
						kopirovani += cap1 + "\n";
						cap1 = "  (cm)\t\t\t(mm)\t(mm)\t  %\t   %\t    %\t   (plm)\t\t (m3)\t\t  (m3)\t\t  (m3)";
						kopirovani += cap1 + "\n";

						kopirovani += "\n\n";
						vysledek_detail y;
						// -1 matches no group, so the first data row opens a group without writing
						// a blank line or a subtotal for a group before it.
						int index_suroviny = -1;
						string S = "";
						string S1 = "";
						// Per-group sums (reset at each group change) and grand sums (never
						// reset). pocetnakupin counts the data rows in the current group.
						double celkempodsuroviny = 0;
						double stredvcelku = 0;
						double bokvcelku = 0;
						double celkem = 0;
						double stred = 0;
						double bok = 0;
						int pocetnakupin = 0;
						// Only basic (zakladni) entries are listed. A group is recognised by a
						// change of index_suroviny from the previous listed row, so the rows of
						// one group have to be next to each other; if a group comes back later, it
						// starts a new block.
						for (int x = 0; x < simplex.drevina.Count; x++)
						{
								S = "";
								y = (vysledek_detail)simplex.drevina[x];
								if (y.typ == typ_promenne.zakladni)
								{
										if (y.index_suroviny != index_suroviny)
										{
												// Closes the group before the new one. The subtotal
												// line appears only when that group had more than
												// one row, because with a single row it would repeat
												// that row.
												if (index_suroviny >= 0)
												{
														kopirovani += "\n";
														if (pocetnakupin > 1)
														{
																S = "celkem za skupinu suroviny: \t\t";
																// Group yields are weighted by raw-material amount.
																// Rows of 10 at 0.5 and 30 at 0.6 give 5 + 18 = 23,
																// and 100 * 23 / 40 prints "57.50".
																S += String.Format("{0:0.00}", 100 * stredvcelku / celkempodsuroviny) + "\t";
																S += String.Format("{0:0.00}", 100 * bokvcelku / celkempodsuroviny) + "\t";
																S += String.Format("{0:0.00}", 100 * (stredvcelku + bokvcelku) / celkempodsuroviny) + "\t";
																S1 = String.Format("{0:0.000}", celkempodsuroviny);
																S += S1;
																// Padding by text length: values of 8 or more
																// characters get one tab, shorter ones two.
																// "12345.678" (9 chars) gets one tab and "12.345"
																// gets two.
																if (S1.Length >= 8)
																		S += "\t";
																else
																		S += "\t\t";
																S1 = String.Format("{0:0.000}", stredvcelku);
																S += S1;
																if (S1.Length >= 8)
																		S += "\t";
																else
																		S += "\t\t";
																S1 = String.Format("{0:0.000}", bokvcelku);
																S += S1;
																if (S1.Length >= 8)
																		S += "\t";
																else
																		S += "\t\t";
																S1 = String.Format("{0:0.000}", (stredvcelku + bokvcelku));
																S += S1;
																kopirovani += S + "\n\n";
														}
												}
												S = "";
												celkempodsuroviny = 0;
												stredvcelku = 0;
												bokvcelku = 0;
												pocetnakupin = 0;
												index_suroviny = y.index_suroviny;
												// The first row of a group shows the group's
												// mincep–maxcep range in the first column.
												S += String.Format("{0:0} - {1:0}", y.mincep, y.maxcep) + "\t";
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma\t\t";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro\t";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané\t";
																break;
												}
												S += y.tloustka.ToString();
												S += "\t" + y.sirka.ToString() + "\t";
										}
										else
										{
												// Later rows in the same group leave the range
												// column empty, so only the group's first row
												// carries the range.
												S += "\t";
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma\t\t";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro\t";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané\t";
																break;
												}
												S += y.tloustka.ToString();
												S += "\t" + y.sirka.ToString() + "\t";
										}
										// vytezstred and vytezbok are fractions and are printed as
										// percentages: 0.425 becomes "42.50".
										S = S + String.Format("{0:0.00}", 100 * y.vytezstred) + "\t";
										S = S + String.Format("{0:0.00}", 100 * y.vytezbok) + "\t";
										S = S + String.Format("{0:0.00}", 100 * (y.vytezstred + y.vytezbok)) + "\t";
										// The raw-material amount of the row. Multiplied by each
										// yield fraction below, it gives the produced middle and
										// side amounts.
										S1 = String.Format("{0:0.000}", y.velikost_promenne);
										S += S1;
										if (S1.Length >= 8)
												S += "\t";
										else
												S += "\t\t";
										celkempodsuroviny += y.velikost_promenne;
										celkem += y.velikost_promenne;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * y.vytezstred);
										S += S1;
										if (S1.Length >= 8)
												S += "\t";
										else
												S += "\t\t";
										stredvcelku += y.velikost_promenne * y.vytezstred;
										stred += y.velikost_promenne * y.vytezstred;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * y.vytezbok);
										S += S1;
										if (S1.Length >= 8)
												S += "\t";
										else
												S += "\t\t";
										bokvcelku += y.velikost_promenne * y.vytezbok;
										bok += y.velikost_promenne * y.vytezbok;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * (y.vytezstred + y.vytezbok));
										S += S1;
										kopirovani += S + "\n";
										pocetnakupin++;
								}
						}
						// The loop closes a group only when the next group begins, so the last
						// group's subtotal is written here, again only if it had more than one
						// row.
						if (pocetnakupin > 1)
						{
								S = "";
								kopirovani += S + "\n";

								S = "celkem za skupinu suroviny: \t\t";
								S += String.Format("{0:0.00}", 100 * stredvcelku / celkempodsuroviny) + "\t";
								S += String.Format("{0:0.00}", 100 * bokvcelku / celkempodsuroviny) + "\t";
								S += String.Format("{0:0.00}", 100 * (stredvcelku + bokvcelku) / celkempodsuroviny) + "\t";
								S1 = String.Format("{0:0.000}", celkempodsuroviny);
								S += S1;
								if (S1.Length >= 8)
										S += "\t";
								else
										S += "\t\t";
								S1 = String.Format("{0:0.000}", stredvcelku);
								S += S1;
								if (S1.Length >= 8)
										S += "\t";
								else
										S += "\t\t";
								S1 = String.Format("{0:0.000}", bokvcelku);
								S += S1;
								if (S1.Length >= 8)
										S += "\t";
								else
										S += "\t\t";
								S1 = String.Format("{0:0.000}", (stredvcelku + bokvcelku));
								S += S1;
								kopirovani += S + "\n";
						}
						S = "";
						kopirovani += S + "\n";
						// Grand-total yields are weighted across all groups in the same way:
						// produced amount over total raw material.
						S = "CELKEM: \t\t\t\t";
						S += String.Format("{0:0.00}", 100 * stred / celkem) + "\t";
						S += String.Format("{0:0.00}", 100 * bok / celkem) + "\t";
						S += String.Format("{0:0.00}", 100 * (stred + bok) / celkem) + "\t";
						S1 = String.Format("{0:0.000}", celkem);
						S += S1;
						if (S1.Length >= 8)
								S += "\t";
						else
								S += "\t\t";
						S1 = String.Format("{0:0.000}", stred);
						S += S1;
						if (S1.Length >= 8)
								S += "\t";
						else
								S += "\t\t";
						S1 = String.Format("{0:0.000}", bok);
						S += S1;
						if (S1.Length >= 8)
								S += "\t";
						else
								S += "\t\t";
						S1 = String.Format("{0:0.000}", (stred + bok));
						S += S1;
						kopirovani += S + "\n";
						kopirovani += "\n";
						// The price block uses the fields filled in Load. The total line is always
						// written, and each part line only when its per-unit value is positive.
						if (simplex.ocenit)
						{
								S = "Finanční ocenění výsledku ( cenová výtěž za 1 plm pořezané suroviny, cenová výtěž celkem):";
								kopirovani += S + "\n\n";
								S = "Celkem:\t\t";
								S1 = String.Format("{0:0.00} ", CVytezStred + CVytezBok) + CMena + "/plm";
								// Padding by length again: price text shorter than 16 characters
								// gets three tabs, longer text two, so the total-value column
								// stays aligned.
								if (S1.Length < 16)
										S1 += "\t\t\t";
								else
										S1 += "\t\t";
								S += S1;
								S += String.Format("{0:0.00} ", CCelkemStred + CCelkemBok) + CMena;
								kopirovani += S + "\n";
								if (CVytezStred > 0)
								{
										S = "Střed:\t\t\t";
										S1 = String.Format("{0:0.00} ", CVytezStred) + CMena + "/plm";
										if (S1.Length < 16)
												S1 += "\t\t\t";
										else
												S1 += "\t\t";
										S += S1;
										S += String.Format("{0:0.00} ", CCelkemStred) + CMena;
										kopirovani += S + "\n";
								}
								if (CVytezBok > 0)
								{
										S = "Bok:\t\t\t";
										S1 = String.Format("{0:0.00} ", CVytezBok) + CMena + "/plm";
										if (S1.Length < 16)
												S1 += "\t\t\t";
										else
												S1 += "\t\t";
										S += S1;
										S += String.Format("{0:0.00} ", CCelkemBok) + CMena;
										kopirovani += S + "\n";
								}
								if (CVytezPiliny > 0)
								{
										S = "Piliny:\t\t\t";
										S1 = String.Format("{0:0.00} ", CVytezPiliny) + CMena + "/plm";
										if (S1.Length < 16)
												S1 += "\t\t\t";
										else
												S1 += "\t\t";
										S += S1;
										S += String.Format("{0:0.00} ", CCelkemPiliny) + CMena;
										kopirovani += S + "\n";
								}
								if (CVytezStepky > 0)
								{
										S = "Štěpky:\t\t\t";
										S1 = String.Format("{0:0.00} ", CVytezStepky) + CMena + "/plm";
										if (S1.Length < 16)
												S1 += "\t\t\t";
										else
												S1 += "\t\t";
										S += S1;
										S += String.Format("{0:0.00} ", CCelkemStepky) + CMena;
										kopirovani += S + "\n";
								}
								kopirovani += "\n";
						}
						// A first pass only checks whether any slack (vyrovnavaci) lumber variable
						// is positive, so the section heading is written only when at least one
						// row will follow it.
						bool bylo = false;
						for (int x = 0; x < Simplex.rezivo.Count; x++)
						{
								y = (vysledek_detail)simplex.rezivo[x];
								if (y.typ == typ_promenne.vyrovnavaci && y.velikost_promenne > 0) bylo = true;
						}
						if (bylo)
						{
								kopirovani += "nevyrobené řezivo:\n\n";
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										S = "";
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.vyrovnavaci && y.velikost_promenne > 0)
										{
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma\t\t\t";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro\t\t";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané\t\t";
																break;
												}
												S += y.tloustka.ToString();
												S += "\t" + y.sirka.ToString();
												// The empty columns move the amount under the
												// raw-material column of the table above.
												S += "\t\t\t\t\t\t";
												S += String.Format("{0:0.000}", y.velikost_promenne);
												kopirovani += S + "\n";
										}
								}
								kopirovani += "\n";
						}
						// Checks the minimum for prism cuts: it adds amount × middle yield for the
						// basic prism entries in simplex.rezivo and reports the shortfall. With a
						// minimum of 100 and 80 produced, it prints "20.000".
						if (Simplex.minimumprizma > 0)
						{
								double vyrobeno = 0;
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.zakladni && y.porez == druh_porezu.prizma) vyrobeno += y.velikost_promenne * y.vytezstred;
								}
								if (vyrobeno < Simplex.minimumprizma)
								{
										S = "nevyrobené řezivo - pořez prizmováním";
										S += "\t\t\t\t\t\t";
										S += String.Format("{0:0.000}", (Simplex.minimumprizma - vyrobeno));
										kopirovani += S + "\n";
								}
						}
						// The same check for the sharp-cut minimum, which counts both na_ostro and
						// ostro_s_omitanim entries as one category.
						if (Simplex.minimumostro > 0)
						{
								double vyrobeno = 0;
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.zakladni && (y.porez == druh_porezu.na_ostro || y.porez == druh_porezu.ostro_s_omitanim)) vyrobeno += y.velikost_promenne * y.vytezstred;
								}
								if (vyrobeno < Simplex.minimumostro)
								{
										S = "nevyrobené řezivo - pořez na ostro";
										S += "\t\t\t\t\t\t";
										S += String.Format("{0:0.000}", (Simplex.minimumostro - vyrobeno));
										kopirovani += S + "\n";
								}
						}
						return (kopirovani);
				}

				/// <summary>
				/// Fills tisk with the same rows and totals as VratText, in the same order. Columns
				/// are separated by a fixed number of '^' instead of length-based tabs, because
				/// TiskTabelator places each '^' on a fixed 50 px grid. tisk must be created and
				/// empty before the call; mnuTisk_Click clears it.
				/// </summary>
				private void PripravitTisk()
				{
						vysledek_detail y;
						int index_suroviny = -1;
						string S = "";
						string S1 = "";
						double celkempodsuroviny = 0;
						double stredvcelku = 0;
						double bokvcelku = 0;
						double celkem = 0;
						double stred = 0;
						double bok = 0;
						int pocetnakupin = 0;
						for (int x = 0; x < simplex.drevina.Count; x++)
						{
								S = "";
								y = (vysledek_detail)simplex.drevina[x];
								if (y.typ == typ_promenne.zakladni)
								{
										if (y.index_suroviny != index_suroviny)
										{
												if (index_suroviny >= 0)
												{
														// The blank line between groups is added even when
														// no subtotal follows.
														tisk.Add("");
														if (pocetnakupin > 1)
														{
																// Five separators move the yield columns to 250 px,
																// the same place where the data rows' yield columns
																// begin.
																S = "celkem za skupinu suroviny: ^^^^^";
																S += String.Format("{0:0.00}", 100 * stredvcelku / celkempodsuroviny) + "^";
																S += String.Format("{0:0.00}", 100 * bokvcelku / celkempodsuroviny) + "^";
																S += String.Format("{0:0.00}", 100 * (stredvcelku + bokvcelku) / celkempodsuroviny) + "^";
																S1 = String.Format("{0:0.000}", celkempodsuroviny);
																S += S1;
																// Two separators after each amount give the wide
																// amount columns a 100 px step.
																S += "^^";
																S1 = String.Format("{0:0.000}", stredvcelku);
																S += S1;
																S += "^^";
																S1 = String.Format("{0:0.000}", bokvcelku);
																S += S1;
																S += "^^";
																S1 = String.Format("{0:0.000}", (stredvcelku + bokvcelku));
																S += S1;
																tisk.Add(S);
																tisk.Add("");
														}
												}
												S = "";
												celkempodsuroviny = 0;
												stredvcelku = 0;
												bokvcelku = 0;
												pocetnakupin = 0;
												index_suroviny = y.index_suroviny;
												// In a group's first row the range sits in column 0
												// and the cut type in column 1; the two separators
												// after the cut type skip one column before the
												// thickness.
												S += String.Format("{0:0} - {1:0}", y.mincep, y.maxcep) + "^";
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané";
																break;
												}
												S += "^^";
												S += y.tloustka.ToString();
												S += "^" + y.sirka.ToString() + "^";
										}
										else
										{
												// A continuation row starts with one separator, so
												// its cut type still falls in column 1.
												S += "^";
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané";
																break;
												}
												S += "^^";
												S += y.tloustka.ToString();
												S += "^" + y.sirka.ToString() + "^";
										}
										// Yield columns take one step each, amount columns two,
										// matching the header spacing once its tabs are converted.
										S = S + String.Format("{0:0.00}", 100 * y.vytezstred) + "^";
										S = S + String.Format("{0:0.00}", 100 * y.vytezbok) + "^";
										S = S + String.Format("{0:0.00}", 100 * (y.vytezstred + y.vytezbok)) + "^";
										S1 = String.Format("{0:0.000}", y.velikost_promenne);
										S += S1;
										S += "^^";
										celkempodsuroviny += y.velikost_promenne;
										celkem += y.velikost_promenne;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * y.vytezstred);
										S += S1;
										S += "^^";
										stredvcelku += y.velikost_promenne * y.vytezstred;
										stred += y.velikost_promenne * y.vytezstred;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * y.vytezbok);
										S += S1;
										S += "^^";
										bokvcelku += y.velikost_promenne * y.vytezbok;
										bok += y.velikost_promenne * y.vytezbok;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * (y.vytezstred + y.vytezbok));
										S += S1;
										tisk.Add(S);
										pocetnakupin++;
								}
						}
						// The last group's subtotal, written only when that group had more than
						// one row, as in the loop.
						if (pocetnakupin > 1)
						{
								S = "";
								tisk.Add(S);

								S = "celkem za skupinu suroviny: ^^^^^";
								S += String.Format("{0:0.00}", 100 * stredvcelku / celkempodsuroviny) + "^";
								S += String.Format("{0:0.00}", 100 * bokvcelku / celkempodsuroviny) + "^";
								S += String.Format("{0:0.00}", 100 * (stredvcelku + bokvcelku) / celkempodsuroviny) + "^";
								S1 = String.Format("{0:0.000}", celkempodsuroviny);
								S += S1;
								S += "^^";
								S1 = String.Format("{0:0.000}", stredvcelku);
								S += S1;
								S += "^^";
								S1 = String.Format("{0:0.000}", bokvcelku);
								S += S1;
								S += "^^";
								S1 = String.Format("{0:0.000}", (stredvcelku + bokvcelku));
								S += S1;
								tisk.Add(S);
						}
						S = "";
						tisk.Add(S);
						// The grand total takes the same column positions as a group subtotal.
						S = "CELKEM: ^^^^^";
						S += String.Format("{0:0.00}", 100 * stred / celkem) + "^";
						S += String.Format("{0:0.00}", 100 * bok / celkem) + "^";
						S += String.Format("{0:0.00}", 100 * (stred + bok) / celkem) + "^";
						S1 = String.Format("{0:0.000}", celkem);
						S += S1;
						S += "^^";
						S1 = String.Format("{0:0.000}", stred);
						S += S1;
						S += "^^";
						S1 = String.Format("{0:0.000}", bok);
						S += S1;
						S += "^^";
						S1 = String.Format("{0:0.000}", (stred + bok));
						S += S1;
						tisk.Add(S);
						tisk.Add("");
						if (simplex.ocenit)
						{
								tisk.Add("Finanční ocenění výsledku ( cenová výtěž za 1 plm pořezané suroviny, cenová výtěž celkem):");
								tisk.Add("");
								// Each price line puts the per-unit value two columns in and the
								// total three columns further right.
								S = "Celkem:^^" + String.Format("{0:0.00} ", CVytezStred + CVytezBok) + CMena + "/plm^^^" + String.Format("{0:0.00} ", CCelkemStred + CCelkemBok) + CMena;
								tisk.Add(S);
								if (CVytezStred > 0)
								{
										S = "Střed:^^" + String.Format("{0:0.00} ", CVytezStred) + CMena + "/plm^^^" + String.Format("{0:0.00} ", CCelkemStred) + CMena;
										tisk.Add(S);
								}
								if (CVytezBok > 0)
								{
										S = "Bok:^^" + String.Format("{0:0.00} ", CVytezBok) + CMena + "/plm^^^" + String.Format("{0:0.00} ", CCelkemBok) + CMena;
										tisk.Add(S);
								}
								if (CVytezPiliny > 0)
								{
										S = "Piliny:^^" + String.Format("{0:0.00} ", CVytezPiliny) + CMena + "/plm^^^" + String.Format("{0:0.00} ", CCelkemPiliny) + CMena;
										tisk.Add(S);
								}
								if (CVytezStepky > 0)
								{
										S = "Štěpky:^^" + String.Format("{0:0.00} ", CVytezStepky) + CMena + "/plm^^^" + String.Format("{0:0.00} ", CCelkemStepky) + CMena;
										tisk.Add(S);
								}
								tisk.Add("");
						}
						bool bylo = false;
						for (int x = 0; x < Simplex.rezivo.Count; x++)
						{
								y = (vysledek_detail)simplex.rezivo[x];
								if (y.typ == typ_promenne.vyrovnavaci && y.velikost_promenne > 0) bylo = true;
						}
						if (bylo)
						{
								tisk.Add("nevyrobené řezivo:");
								tisk.Add("");
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										S = "";
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.vyrovnavaci && y.velikost_promenne > 0)
										{
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané";
																break;
												}
												// The unmade-lumber rows line their amount up under
												// the raw-material column through the fixed
												// separator counts.
												S += "^^^";
												S += y.tloustka.ToString();
												S += "^" + y.sirka.ToString();
												S += "^^^^^^";
												S += String.Format("{0:0.000}", y.velikost_promenne);
												tisk.Add(S);
										}
								}
								tisk.Add("");
						}
						// The minimum-shortfall checks work as in VratText, but the amount goes
						// ten columns to the right.
						if (Simplex.minimumprizma > 0)
						{
								double vyrobeno = 0;
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.zakladni && y.porez == druh_porezu.prizma) vyrobeno += y.velikost_promenne * y.vytezstred;
								}
								if (vyrobeno < Simplex.minimumprizma)
								{
										S = "nevyrobené řezivo - pořez prizmováním";
										S += "^^^^^^^^^^";
										S += String.Format("{0:0.000}", (Simplex.minimumprizma - vyrobeno));
										tisk.Add(S);
								}
						}
						if (Simplex.minimumostro > 0)
						{
								double vyrobeno = 0;
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.zakladni && (y.porez == druh_porezu.na_ostro || y.porez == druh_porezu.ostro_s_omitanim)) vyrobeno += y.velikost_promenne * y.vytezstred;
								}
								if (vyrobeno < Simplex.minimumostro)
								{
										S = "nevyrobené řezivo - pořez na ostro";
										S += "^^^^^^^^^^";
										S += String.Format("{0:0.000}", (Simplex.minimumostro - vyrobeno));
										tisk.Add(S);
								}
						}
				}

				/// <summary>
				/// Adds the result rows to listBoxVysledek with the same grouping, totals and
				/// sections as VratText. Every Items.Add is paired with an IndexSuroviny.Add, so
				/// row i maps to IndexSuroviny[i]; only data rows store a drevina index.
				/// </summary>
				private void ZobrazitVysledek()
				{
						vysledek_detail y;
						int index_suroviny = -1;
						string S = "";
						string S1 = "";
						double celkempodsuroviny = 0;
						double stredvcelku = 0;
						double bokvcelku = 0;
						double celkem = 0;
						double stred = 0;
						double bok = 0;
						int pocetnakupin = 0;
						for (int x = 0; x < simplex.drevina.Count; x++)
						{
								S = "";
								y = (vysledek_detail)simplex.drevina[x];
								if (y.typ == typ_promenne.zakladni)
								{
										if (y.index_suroviny != index_suroviny)
										{
												if (index_suroviny >= 0)
												{
														listBoxVysledek.Items.Add("");
														// Non-data rows get -1 so that selecting them keeps
														// the schema menu disabled.
														IndexSuroviny.Add(-1);
														if (pocetnakupin > 1)
														{
																S = "celkem za skupinu suroviny: \t\t\t";
																S += String.Format("{0:0.00}", 100 * stredvcelku / celkempodsuroviny) + "\t";
																S += String.Format("{0:0.00}", 100 * bokvcelku / celkempodsuroviny) + "\t";
																S += String.Format("{0:0.00}", 100 * (stredvcelku + bokvcelku) / celkempodsuroviny) + "\t";
																S1 = String.Format("{0:0.000}", celkempodsuroviny);
																S += S1;
																// Unlike VratText, two tabs are added up to and
																// including 8 characters, so "1234.567" gets two
																// tabs here but one in the clipboard text.
																if (S1.Length <= 8)
																		S += "\t\t";
																else
																		S += "\t";
																S1 = String.Format("{0:0.000}", stredvcelku);
																S += S1;
																if (S1.Length <= 8)
																		S += "\t\t";
																else
																		S += "\t";
																S1 = String.Format("{0:0.000}", bokvcelku);
																S += S1;
																if (S1.Length <= 8)
																		S += "\t\t";
																else
																		S += "\t";
																S1 = String.Format("{0:0.000}", (stredvcelku + bokvcelku));
																S += S1;
																listBoxVysledek.Items.Add(S);
																IndexSuroviny.Add(-1);
																listBoxVysledek.Items.Add("");
																IndexSuroviny.Add(-1);
														}
												}
												S = "";
												celkempodsuroviny = 0;
												stredvcelku = 0;
												bokvcelku = 0;
												pocetnakupin = 0;
												index_suroviny = y.index_suroviny;
												// In a group's first row the range comes first, then
												// the cut type.
												S += String.Format("{0:0} - {1:0}", y.mincep, y.maxcep) + "\t";
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané";
																break;
												}
												// The "ostro omítané" label is longer than the other
												// two, so it gets one tab instead of two to reach
												// the same column.
												if (y.porez != druh_porezu.ostro_s_omitanim)
														S += "\t\t";
												else
														S += "\t";
												S += y.tloustka.ToString();
												S += "\t" + y.sirka.ToString() + "\t";
										}
										else
										{
												S += "\t";
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané";
																break;
												}
												if (y.porez != druh_porezu.ostro_s_omitanim)
														S += "\t\t";
												else
														S += "\t";
												S += y.tloustka.ToString();
												S += "\t" + y.sirka.ToString() + "\t";
										}
										S = S + String.Format("{0:0.00}", 100 * y.vytezstred) + "\t";
										S = S + String.Format("{0:0.00}", 100 * y.vytezbok) + "\t";
										S = S + String.Format("{0:0.00}", 100 * (y.vytezstred + y.vytezbok)) + "\t";
										S1 = String.Format("{0:0.000}", y.velikost_promenne);
										S += S1;
										if (S1.Length <= 8)
												S += "\t\t";
										else
												S += "\t";
										celkempodsuroviny += y.velikost_promenne;
										celkem += y.velikost_promenne;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * y.vytezstred);
										S += S1;
										if (S1.Length <= 8)
												S += "\t\t";
										else
												S += "\t";
										stredvcelku += y.velikost_promenne * y.vytezstred;
										stred += y.velikost_promenne * y.vytezstred;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * y.vytezbok);
										S += S1;
										if (S1.Length <= 8)
												S += "\t\t";
										else
												S += "\t";
										bokvcelku += y.velikost_promenne * y.vytezbok;
										bok += y.velikost_promenne * y.vytezbok;
										S1 = String.Format("{0:0.000}", y.velikost_promenne * (y.vytezstred + y.vytezbok));
										S += S1;
										listBoxVysledek.Items.Add(S);
										// The data row stores x, its position in simplex.drevina,
										// which mnuSchema_Click uses to find the entry again.
										IndexSuroviny.Add(x);
										pocetnakupin++;
								}
						}
						// Subtotal for the last group, written only when it had more than one row.
						if (pocetnakupin > 1)
						{
								S = "";
								listBoxVysledek.Items.Add(S);
								IndexSuroviny.Add(-1);

								S = "celkem za skupinu suroviny: \t\t\t";
								S += String.Format("{0:0.00}", 100 * stredvcelku / celkempodsuroviny) + "\t";
								S += String.Format("{0:0.00}", 100 * bokvcelku / celkempodsuroviny) + "\t";
								S += String.Format("{0:0.00}", 100 * (stredvcelku + bokvcelku) / celkempodsuroviny) + "\t";
								S1 = String.Format("{0:0.000}", celkempodsuroviny);
								S += S1;
								if (S1.Length <= 8)
										S += "\t\t";
								else
										S += "\t";
								S1 = String.Format("{0:0.000}", stredvcelku);
								S += S1;
								if (S1.Length <= 8)
										S += "\t\t";
								else
										S += "\t";
								S1 = String.Format("{0:0.000}", bokvcelku);
								S += S1;
								if (S1.Length <= 8)
										S += "\t\t";
								else
										S += "\t";
								S1 = String.Format("{0:0.000}", (stredvcelku + bokvcelku));
								S += S1;
								listBoxVysledek.Items.Add(S);
								IndexSuroviny.Add(-1);
						}
						S = "";
						listBoxVysledek.Items.Add(S);
						IndexSuroviny.Add(-1);
						// Grand-total row and the blank row after it; neither row can be selected
						// for a schema.
						S = "CELKEM: \t\t\t\t";
						S += String.Format("{0:0.00}", 100 * stred / celkem) + "\t";
						S += String.Format("{0:0.00}", 100 * bok / celkem) + "\t";
						S += String.Format("{0:0.00}", 100 * (stred + bok) / celkem) + "\t";
						S1 = String.Format("{0:0.000}", celkem);
						S += S1;
						if (S1.Length <= 8)
								S += "\t\t";
						else
								S += "\t";
						S1 = String.Format("{0:0.000}", stred);
						S += S1;
						if (S1.Length <= 8)
								S += "\t\t";
						else
								S += "\t";
						S1 = String.Format("{0:0.000}", bok);
						S += S1;
						if (S1.Length <= 8)
								S += "\t\t";
						else
								S += "\t";
						S1 = String.Format("{0:0.000}", (stred + bok));
						S += S1;
						listBoxVysledek.Items.Add(S);
						IndexSuroviny.Add(-1);
						listBoxVysledek.Items.Add("");
						IndexSuroviny.Add(-1);
						// The price block appears only if Load filled the price fields; lines with
						// a zero or negative per-unit value are left out.
						if (simplex.ocenit)
						{
								listBoxVysledek.Items.Add("Finanční ocenění výsledku ( cenová výtěž za 1 plm pořezané suroviny, cenová výtěž celkem):");
								IndexSuroviny.Add(-1);
								listBoxVysledek.Items.Add("");
								IndexSuroviny.Add(-1);
								S = "Celkem:\t\t" + String.Format("{0:0.00} ", CVytezStred + CVytezBok) + CMena + "/plm\t\t" + String.Format("{0:0.00} ", CCelkemStred + CCelkemBok) + CMena;
								listBoxVysledek.Items.Add(S);
								IndexSuroviny.Add(-1);
								if (CVytezStred > 0)
								{
										S = "Střed:\t\t" + String.Format("{0:0.00} ", CVytezStred) + CMena + "/plm\t\t" + String.Format("{0:0.00} ", CCelkemStred) + CMena;
										listBoxVysledek.Items.Add(S);
										IndexSuroviny.Add(-1);
								}
								if (CVytezBok > 0)
								{
										S = "Bok:\t\t" + String.Format("{0:0.00} ", CVytezBok) + CMena + "/plm\t\t" + String.Format("{0:0.00} ", CCelkemBok) + CMena;
										listBoxVysledek.Items.Add(S);
										IndexSuroviny.Add(-1);
								}
								if (CVytezPiliny > 0)
								{
										S = "Piliny:\t\t" + String.Format("{0:0.00} ", CVytezPiliny) + CMena + "/plm\t\t" + String.Format("{0:0.00} ", CCelkemPiliny) + CMena;
										listBoxVysledek.Items.Add(S);
										IndexSuroviny.Add(-1);
								}
								if (CVytezStepky > 0)
								{
										S = "Štěpky:\t\t" + String.Format("{0:0.00} ", CVytezStepky) + CMena + "/plm\t\t" + String.Format("{0:0.00} ", CCelkemStepky) + CMena;
										listBoxVysledek.Items.Add(S);
										IndexSuroviny.Add(-1);
								}
								listBoxVysledek.Items.Add("");
								IndexSuroviny.Add(-1);
						}
						// The unmade-lumber section is listed only when some slack variable is
						// positive.
						bool bylo = false;
						for (int x = 0; x < Simplex.rezivo.Count; x++)
						{
								y = (vysledek_detail)simplex.rezivo[x];
								if (y.typ == typ_promenne.vyrovnavaci && y.velikost_promenne > 0) bylo = true;
						}
						if (bylo)
						{
								listBoxVysledek.Items.Add("nevyrobené řezivo:");
								IndexSuroviny.Add(-1);
								listBoxVysledek.Items.Add("");
								IndexSuroviny.Add(-1);
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										S = "";
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.vyrovnavaci && y.velikost_promenne > 0)
										{
												switch (y.porez)
												{
														case druh_porezu.prizma:
																S += " prizma";
																break;
														case druh_porezu.na_ostro:
																S += " na ostro";
																break;
														case druh_porezu.ostro_s_omitanim:
																S += " ostro omítané";
																break;
												}
												// The longer "ostro omítané" label again gets one
												// tab fewer to keep the columns aligned.
												if (y.porez != druh_porezu.ostro_s_omitanim)
														S += "\t\t\t";
												else
														S += "\t\t";
												S += y.tloustka.ToString();
												S += "\t" + y.sirka.ToString();
												S += "\t\t\t\t\t\t";
												S += String.Format("{0:0.000}", y.velikost_promenne);
												listBoxVysledek.Items.Add(S);
												IndexSuroviny.Add(-1);
										}
								}
								listBoxVysledek.Items.Add("");
								IndexSuroviny.Add(-1);
						}
						// Shortfall against the prism-cut minimum, computed from the basic prism
						// entries in simplex.rezivo.
						if (Simplex.minimumprizma > 0)
						{
								double vyrobeno = 0;
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.zakladni && y.porez == druh_porezu.prizma) vyrobeno += y.velikost_promenne * y.vytezstred;
								}
								if (vyrobeno < Simplex.minimumprizma)
								{
										S = "nevyrobené řezivo - pořez prizmováním";
										S += "\t\t\t\t\t\t\t";
										S += String.Format("{0:0.000}", (Simplex.minimumprizma - vyrobeno));
										listBoxVysledek.Items.Add(S);
										IndexSuroviny.Add(-1);
								}
						}
						// Shortfall against the sharp-cut minimum; both sharp-cut kinds count
						// toward it.
						if (Simplex.minimumostro > 0)
						{
								double vyrobeno = 0;
								for (int x = 0; x < Simplex.rezivo.Count; x++)
								{
										y = (vysledek_detail)simplex.rezivo[x];
										if (y.typ == typ_promenne.zakladni && (y.porez == druh_porezu.na_ostro || y.porez == druh_porezu.ostro_s_omitanim)) vyrobeno += y.velikost_promenne * y.vytezstred;
								}
								if (vyrobeno < Simplex.minimumostro)
								{
										S = "nevyrobené řezivo - pořez na ostro";
										S += "\t\t\t\t\t\t\t";
										S += String.Format("{0:0.000}", (Simplex.minimumostro - vyrobeno));
										listBoxVysledek.Items.Add(S);
										IndexSuroviny.Add(-1);
								}
						}
				}

				/// <summary>
				/// Sets up the form when it opens. simplex must already be set, and the steps run
				/// in order: help, working lists, title, header rows, prices, then the result rows.
				/// </summary>
				private void ResultSimplexDrevina_Load(object sender, System.EventArgs e)
				{
						// The help file is looked up next to the executable, and this path
						// replaces the one set in the designer.
						string helpfile = System.Windows.Forms.Application.StartupPath + "\\";
						helpfile = helpfile + "Pila2006.chm";
						helpProvider1.HelpNamespace = helpfile;
						helpProvider1.SetHelpKeyword(this, "html\\strategie.htm#vysledekvypoctu");
						helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
						
						// Both lists are created here, so printing, copying and row selection all
						// need Load to have run first.
						IndexSuroviny = new ArrayList();
						tisk = new ArrayList();
						lblNazevUlohy.Text = simplex.nazev;
						// The kind of optimisation is appended to the window title; other kinds
						// leave the title unchanged.
						switch (simplex.typsimplexu)
						{
								case typ_simplexu.minimalizacesuroviny:
										this.Text += " - minimalizace spotřeby suroviny";
										break;
								case typ_simplexu.maximalizacestredu:
										this.Text += " - maximalizace výroby středového řeziva";
										break;
								case typ_simplexu.maximalizacecelkem:
										this.Text += " - maximalizace výroby řeziva celkem";
										break;
						}
						// Three header rows, tab-separated. TiskZahlavi prints the same rows, so
						// changing them here also changes the printed header.
						string cap1 = "skupina\tdruh\t\ttloušťka\tšířka\tvýtěž\tvýtěž\t výtěž\tpořezaná\t\třezivo\t\třezivo\t\třezivo";
						listBoxNadpis.Items.Add(cap1);
						cap1 = "suroviny\tpořezu\t\třeziva\třeziva\tstřed\t bok\tcelkem\tsurovina\t\tstřed\t\t  bok\t\tcelkem";
						listBoxNadpis.Items.Add(cap1);
						cap1 = "  (cm)\t\t\t(mm)\t(mm)\t  %\t   %\t    %\t   (plm)\t\t (m3)\t\t  (m3)\t\t  (m3)";
						listBoxNadpis.Items.Add(cap1);

						// Must come before ZobrazitVysledek, which reads the price fields this
						// call fills.
						if (simplex.ocenit)
								PVBasic.AgregaceCen(simplex.drevina, out CVytezStred, out CCelkemStred, out CVytezBok, out CCelkemBok, out CVytezPiliny, out CCelkemPiliny, out CVytezStepky, out CCelkemStepky, out CMena);

						ZobrazitVysledek();
				}

				/// <summary>
				/// Copies the text built by VratText to the clipboard; passing true keeps the text
				/// there after the application exits.
				/// </summary>
				private void mnuKopirovat_Click(object sender, System.EventArgs e)
				{
						string kopirovani = VratText();
						Clipboard.SetDataObject(kopirovani, true);
				}

				/// <summary>
				/// Looks up the selected row in IndexSuroviny; a row with index 0 or above is a
				/// data row and enables the schema menu.
				/// </summary>
				private void listBoxVysledek_SelectedIndexChanged(object sender, System.EventArgs e)
				{
						int index_suroviny = (int)IndexSuroviny[listBoxVysledek.SelectedIndex];
						if (index_suroviny >= 0) mnuSchema.Enabled = true; else mnuSchema.Enabled = false;
				}

				/// <summary>
				/// Recomputes and shows the cutting schema for the selected data row, using the cut
				/// type, thickness and width stored in its drevina entry.
				/// </summary>
				private void mnuSchema_Click(object sender, System.EventArgs e)
				{
						// Starts from an empty variant whose volume is set to the row's
						// raw-material amount, so the schema shows that amount.
						porezovavarianta varianta = PVBasic.PrazdnaVarianta();
						int index_suroviny = (int)IndexSuroviny[listBoxVysledek.SelectedIndex];
						vysledek_detail y = (vysledek_detail)Simplex.drevina[index_suroviny];
						// The row's raw-material group is passed to each calculator through
						// AktualizaceSkupinyTrideni.
						int skupinatrideni = y.index_suroviny;
						varianta.vyber_objemu = vyber.surovina;
						varianta.objem = y.velikost_promenne;
						// Each cut type has its own calculator, output type and schema form. All
						// three get the length from Simplex.delka and the row's thickness and
						// width.
						switch (y.porez)
						{
								case druh_porezu.prizma:
										Prizma2005 prizma = new Prizma2005(projekt, varianta);
										prizma.Delka = Simplex.delka;
										prizma.Tloustka = y.tloustka;
										prizma.Sirka = y.sirka;
										prizma.AktualizaceSkupinyTrideni(projekt.Surovina, skupinatrideni);
										vystup_prizma vyst_prizma = prizma.Vypocet();
										frmCutSchemaPrizma frm_prizma = new frmCutSchemaPrizma();
										// The row's price yield is copied to the form only when
										// pricing is on and its stred value is not negative.
										if ((Simplex.ocenit) && (y.cenovavytez.stred >= 0))
										{
												frm_prizma.CenovaVytez = PVBasic.KopirujCenovouVytez(y.cenovavytez);
												frm_prizma.VariantaOcenena = true;
										}
										frm_prizma.VystupPrizma = vyst_prizma;
										frm_prizma.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
										// The new form goes into the same MDI parent as this
										// result form.
										frm_prizma.MdiParent = MdiParent;
										frm_prizma.Show();
										break;
								case druh_porezu.na_ostro:
										Ostrota2005 ostro = new Ostrota2005(projekt, varianta);
										ostro.Delka = Simplex.delka;
										ostro.Tloustka = y.tloustka;
										ostro.Sirka = y.sirka;
										// Both sharp-cut kinds take the rozriznutadren setting;
										// only the trimmed kind also takes fragmentsirky.
										ostro.RozriznoutDren = y.rozriznutadren;
										ostro.AktualizaceSkupinyTrideni(projekt.Surovina, skupinatrideni);
										vystup_ostro vyst_ostro = ostro.Vypocet();
										frmCutSchemaOstro frm_ostro = new frmCutSchemaOstro();
										if ((Simplex.ocenit) && (y.cenovavytez.stred >= 0))
										{
												frm_ostro.CenovaVytez = PVBasic.KopirujCenovouVytez(y.cenovavytez);
												frm_ostro.VariantaOcenena = true;
										}
										frm_ostro.VystupOstro = vyst_ostro;
										frm_ostro.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
										frm_ostro.MdiParent = MdiParent;
										frm_ostro.Show();
										break;
								case druh_porezu.ostro_s_omitanim:
										OstrotaOmitana2005 ostroomitana = new OstrotaOmitana2005(projekt, varianta);
										ostroomitana.Delka = Simplex.delka;
										ostroomitana.Tloustka = y.tloustka;
										ostroomitana.Sirka = y.sirka;
										ostroomitana.FragmentSirky = y.fragmentsirky;
										ostroomitana.RozriznoutDren = y.rozriznutadren;
										ostroomitana.AktualizaceSkupinyTrideni(projekt.Surovina, skupinatrideni);
										vystup_ostro_omitane vyst_ostroomitane = ostroomitana.Vypocet();
										frmCutSchemaOstroOmitane frm_ostroomitane = new frmCutSchemaOstroOmitane();
										if ((Simplex.ocenit) && (y.cenovavytez.stred >= 0))
										{
												frm_ostroomitane.CenovaVytez = PVBasic.KopirujCenovouVytez(y.cenovavytez);
												frm_ostroomitane.VariantaOcenena = true;
										}
										frm_ostroomitane.VystupOstroOmitane = vyst_ostroomitane;
										frm_ostroomitane.Nadmerky = PVBasic.KopieNadmerku(projekt.Nadmerky);
										frm_ostroomitane.MdiParent = MdiParent;
										frm_ostroomitane.Show();
										break;
						}
				}

				/// <summary>
				/// Renders one page. A new 1000×750 bitmap is drawn with the header and the next
				/// PerPage lines, then copied onto the page.
				/// </summary>
				private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
				{
						// The previous page's bitmap and Graphics are released before new ones are
						// made, so only one page bitmap exists at a time.
						if(dc != null)
								dc.Dispose();
						if(TextImage != null)
								TextImage.Dispose();

						TextImage = new Bitmap(1000, 750);
						dc = Graphics.FromImage(TextImage);

						TiskZahlavi();
						TiskVysledku();
			
						// The bitmap is placed 100 px from the left and 50 px from the top of the
						// printable area.
						Point point = new Point(100, 50);
						// SY goes back to 0 so the next page's header starts at the top of its own
						// bitmap.
						SY = 0;

						e.Graphics.DrawImage(TextImage,point);

						// Another page is requested while CurrentLine is below the last tisk
						// index. With 60 lines CurrentLine reaches 25, then 50, then 75, so three
						// pages are printed.
						if(CurrentLine < tisk.Count - 1)
								e.HasMorePages = true;
						else
								e.HasMorePages = false;
				}

				private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
				{
						CurrentLine = 0;
						PageNumer = 1;
						SY = 0;
				}

				/// <summary>
				/// Prepares the drawing tools and tisk, shows the print preview, then releases the
				/// page resources.
				/// </summary>
				private void mnuTisk_Click(object sender, System.EventArgs e)
				{

						// Sizes are in pixels, so text size on the page follows the bitmap scale
						// and not the printer's resolution.
						pismo = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12, FontStyle.Regular, GraphicsUnit.Pixel);
						tucnepismo = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 18, FontStyle.Regular, GraphicsUnit.Pixel);
						BlackBrush = new SolidBrush(Color.Black);
			
						printDocument1.DefaultPageSettings.Landscape = true;
						// tisk is emptied before it is rebuilt, so repeated printing does not
						// repeat the rows.
						tisk.Clear();
						PripravitTisk();

						// Reset here as well as in BeginPrint, so the counters are right before
						// the first job starts.
						CurrentLine = 0;
						PageNumer = 1;

						printPreviewDialog1.Document = printDocument1;
						// Under the Mono runtime the document is printed directly first, and the
						// counters are then reset so the preview that follows starts again at page
						// 1.
						if (Type.GetType("Mono.Runtime") != null) { printDocument1.Print(); CurrentLine = 0; PageNumer = 1; }	// pod Mono tlačítko tisku v náhledu netiskne
						printPreviewDialog1.ShowDialog();
						printPreviewDialog1.Close();

						// Releases the last page's bitmap, its Graphics and the brush after the
						// preview dialog closes.
						if (dc != null) dc.Dispose();
						if(TextImage != null)
								TextImage.Dispose();
						BlackBrush.Dispose();
				}
				/// <summary>
				/// Asks for a file name and writes the optimisation result to it as XML; cancelling
				/// the dialog writes nothing.
				/// </summary>
				private void mnuXMLOptimaSave_Click(object sender, System.EventArgs e)
				{
						string soubor = "";
						// Suggests a default file name in the application's startup folder, and
						// offers only .xml files.
						saveFileDialog1.FileName = "OptimalizaceSurovina.xml";
						saveFileDialog1.Filter = "(*.xml)|*.xml";
						saveFileDialog1.AddExtension = true;
						string directory = System.Windows.Forms.Application.StartupPath + "\\";
						saveFileDialog1.InitialDirectory = directory;
						if (saveFileDialog1.ShowDialog() == DialogResult.OK)
						{
								soubor = saveFileDialog1.FileName.Replace("\\", "\\\\");
								// A null encoding makes XmlTextWriter write UTF-8.
								XmlTextWriter textWritter = new XmlTextWriter(soubor, null);
								//zformatování XML souboru, jinak se celý soubor zapisuje na jeden řádek
								textWritter.Formatting = System.Xml.Formatting.Indented;
								// Writes the XML declaration. PVBasic.WriteOptimalizaceXmlSurovina
								// then writes the content from Simplex.
								textWritter.WriteStartDocument();

								PVBasic.WriteOptimalizaceXmlSurovina(textWritter, Simplex);
	
								// WriteEndDocument closes any elements still open; Flush and Close
								// then write out the file and release it.
								textWritter.WriteEndDocument();
								textWritter.Flush();
								textWritter.Close();
						}
						else
								return;
				}
		}
}

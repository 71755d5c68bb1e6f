/*
 * Shows the result of a "NA OSTRO" cut variant in a fixed-size window, either as a summary of the
 * whole diameter group or as a detail page for one diameter class. The detail page has a drawn log
 * cross-section and a text block beside it. AktualniIndexCepu is the shared state that picks the
 * mode: -1 means the summary, and 0 up to cep.Count-1 selects one class. The buttons change that
 * index and invalidate the form, and every Paint rebuilds the bitmaps through ZobrazInfo, or
 * through ZobrazSchema then ZobrazText. Printing, clipboard copy and JPEG save reuse the bitmaps
 * from the last paint, and text copy rebuilds the same figures as tab-aligned text. The caller
 * must set VystupOstro before the form paints, and Nadmerky before a detail page paints.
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
	/// Summary description for frmCutSchemaOstro.
	/// </summary>
	public class frmCutSchemaOstro : System.Windows.Forms.Form
	{
		/// <summary>
		/// Allowance table read by SNadmirou: mira holds thresholds and nadmira holds the matching
		/// allowances. The lookup stops at the first threshold above the value, so thresholds must
		/// be in ascending order.
		/// </summary>
		public nadmerky Nadmerky; 
		/// <summary>
		/// Result data for every diameter class; its lists (cep, procentocep, objem_vyrezu,
		/// vytez_*, desky_stred_ostro, *_bok_tam) are parallel and all indexed by
		/// AktualniIndexCepu.
		/// </summary>
		private vystup_ostro vystupostro;
		/// <summary>
		/// Per-plm prices for each product. They are read only while VariantaOcenena is true, and a
		/// negative price counts as not set in the summary.
		/// </summary>
		public cenova_vytez CenovaVytez;
		/// <summary>
		/// True once prices exist; it widens the summary and adds price columns to it.
		/// </summary>
		private bool variantaocenena = false;


		private System.Windows.Forms.Button btnMainInfo_O;
		private System.Windows.Forms.Button btnCepDetail_O;
		private System.Windows.Forms.Button btnPrevious_O;
		private System.Windows.Forms.Button btnNext_O;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuCutSchemaCopy;
		private System.Windows.Forms.MenuItem mnuCutSchemaSave;
		private System.Windows.Forms.MenuItem mnuSep1;
		private System.Windows.Forms.MenuItem mnuTextCopy;
		private System.Windows.Forms.MenuItem mnuSep2;
		private System.Windows.Forms.MenuItem mnuPrint;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuOcenitVariantu;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.MenuItem mnuXMLSchemaSave;

		/// <summary>
		/// Summary bitmap, rebuilt on each summary paint and drawn, printed or measured from there;
		/// the other paint methods dispose it.
		/// </summary>
		private System.Drawing.Bitmap InfoImage;
		/// <summary>
		/// Cross-section bitmap of the current class, imagesize square; it is replaced on each
		/// detail paint and disposed by a summary paint.
		/// </summary>
		private System.Drawing.Bitmap SchemaImage;
		/// <summary>
		/// Text bitmap of the current class, 350 wide and imagesize+20 high, drawn to the right of
		/// the schema.
		/// </summary>
		private System.Drawing.Bitmap TextImage;
		/// <summary>
		/// Side of the schema bitmap in pixels; the log circle is drawn with a 10 px margin, so its
		/// diameter is imagesize-20 = 380.
		/// </summary>
		private int imagesize                     = 400;
		/// <summary>
		/// -1 selects the summary page; any other value indexes the per-class lists of vystupostro
		/// and selects that class's detail page.
		/// </summary>
		private int AktualniIndexCepu;

		/// <summary>
		/// Pixels per millimetre, set in ZobrazSchema before any board is drawn; pixel() and ostro
		/// multiply millimetre sizes by it.
		/// </summary>
		private double ratio;

		/// <summary>
		/// Centre of the schema bitmap, set to imagesize/2 = 200 in Load; the board drawing
		/// measures offsets from here.
		/// </summary>
		private int Sx;
		private int Sy;

		/// <summary>
		/// Graphics of whichever bitmap is being built; each Zobraz method creates it from its own
		/// bitmap and disposes it at the end, so the schema helpers must only run inside
		/// ZobrazSchema.
		/// </summary>
		private System.Drawing.Graphics dc;
		/// <summary>
		/// Pen and brushes for the cross-section, created at the start of ZobrazSchema and used by
		/// ZobrazCep, ostro, ostrodeska and ostroboktam.
		/// </summary>
		private System.Drawing.Pen BlackPen;
		private System.Drawing.Pen WhitePen;
		private System.Drawing.SolidBrush CepBrush;
		private System.Drawing.SolidBrush WhiteBrush;
		/// <summary>
		/// Dark hatch for central boards; SideWoodBrush is the lighter hatch for side boards that
		/// run the full length.
		/// </summary>
		private System.Drawing.Drawing2D.HatchBrush WoodBrush;
		private System.Drawing.Drawing2D.HatchBrush SideWoodBrush;

        /// <summary>
        /// The result to display; it must be set before the first paint, because the summary reads
        /// cep[0] and the other lists at once.
        /// </summary>
        public vystup_ostro VystupOstro 
        {
            get { return this.vystupostro; }
            set { this.vystupostro = value; }
        }
		public bool VariantaOcenena 
		{
			get { return this.variantaocenena; }
			set { this.variantaocenena = value; }
		}
        //-----------------------------------------------------------------------
        private System.ComponentModel.Container components = null;

		public frmCutSchemaOstro()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// White back colour, so the white bitmaps blend into the form with no visible border.
			this.BackColor = Color.White;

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCutSchemaOstro));
			this.btnMainInfo_O = new System.Windows.Forms.Button();
			this.btnCepDetail_O = new System.Windows.Forms.Button();
			this.btnPrevious_O = new System.Windows.Forms.Button();
			this.btnNext_O = new System.Windows.Forms.Button();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuCutSchemaCopy = new System.Windows.Forms.MenuItem();
			this.mnuCutSchemaSave = new System.Windows.Forms.MenuItem();
			this.mnuXMLSchemaSave = new System.Windows.Forms.MenuItem();
			this.mnuSep1 = new System.Windows.Forms.MenuItem();
			this.mnuTextCopy = new System.Windows.Forms.MenuItem();
			this.mnuSep2 = new System.Windows.Forms.MenuItem();
			this.mnuPrint = new System.Windows.Forms.MenuItem();
			this.mnuSep3 = new System.Windows.Forms.MenuItem();
			this.mnuOcenitVariantu = new System.Windows.Forms.MenuItem();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.SuspendLayout();
			// 
			// btnMainInfo_O
			// 
			this.btnMainInfo_O.Location = new System.Drawing.Point(24, 424);
			this.btnMainInfo_O.Name = "btnMainInfo_O";
			this.btnMainInfo_O.Size = new System.Drawing.Size(120, 24);
			this.btnMainInfo_O.TabIndex = 0;
			this.btnMainInfo_O.Text = "Souhrnné informace";
			this.btnMainInfo_O.Click += new System.EventHandler(this.btnMainInfo_O_Click);
			// 
			// btnCepDetail_O
			// 
			this.btnCepDetail_O.Location = new System.Drawing.Point(24, 424);
			this.btnCepDetail_O.Name = "btnCepDetail_O";
			this.btnCepDetail_O.Size = new System.Drawing.Size(120, 23);
			this.btnCepDetail_O.TabIndex = 1;
			this.btnCepDetail_O.Text = "Jednotlivé čepy";
			this.btnCepDetail_O.Click += new System.EventHandler(this.btnCepDetail_O_Click);
			// 
			// btnPrevious_O
			// 
			this.btnPrevious_O.Location = new System.Drawing.Point(168, 424);
			this.btnPrevious_O.Name = "btnPrevious_O";
			this.btnPrevious_O.Size = new System.Drawing.Size(96, 24);
			this.btnPrevious_O.TabIndex = 2;
			this.btnPrevious_O.Text = "Předchozí čep";
			this.btnPrevious_O.Click += new System.EventHandler(this.btnPrevious_O_Click);
			// 
			// btnNext_O
			// 
			this.btnNext_O.Location = new System.Drawing.Point(296, 424);
			this.btnNext_O.Name = "btnNext_O";
			this.btnNext_O.Size = new System.Drawing.Size(96, 24);
			this.btnNext_O.TabIndex = 3;
			this.btnNext_O.Text = "Následující čep";
			this.btnNext_O.Click += new System.EventHandler(this.btnNext_O_Click);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuCutSchemaCopy,
																						  this.mnuCutSchemaSave,
																						  this.mnuXMLSchemaSave,
																						  this.mnuSep1,
																						  this.mnuTextCopy,
																						  this.mnuSep2,
																						  this.mnuPrint,
																						  this.mnuSep3,
																						  this.mnuOcenitVariantu});
			// 
			// mnuCutSchemaCopy
			// 
			this.mnuCutSchemaCopy.Index = 0;
			this.mnuCutSchemaCopy.Text = "kopírovat pořezové schema";
			this.mnuCutSchemaCopy.Click += new System.EventHandler(this.mnuCutSchemaCopy_Click);
			// 
			// mnuCutSchemaSave
			// 
			this.mnuCutSchemaSave.Index = 1;
			this.mnuCutSchemaSave.Text = "uložit pořezové schema jako obrázek";
			this.mnuCutSchemaSave.Click += new System.EventHandler(this.mnuCutSchemaSave_Click);
			// 
			// mnuXMLSchemaSave
			// 
			this.mnuXMLSchemaSave.Index = 2;
			this.mnuXMLSchemaSave.Text = "uložit pořezové schema jako XML soubor";
			this.mnuXMLSchemaSave.Click += new System.EventHandler(this.mnuXMLSchemaSave_Click);
			// 
			// mnuSep1
			// 
			this.mnuSep1.Index = 3;
			this.mnuSep1.Text = "-";
			// 
			// mnuTextCopy
			// 
			this.mnuTextCopy.Index = 4;
			this.mnuTextCopy.Text = "kopírovat text";
			this.mnuTextCopy.Click += new System.EventHandler(this.mnuTextCopy_Click);
			// 
			// mnuSep2
			// 
			this.mnuSep2.Index = 5;
			this.mnuSep2.Text = "-";
			// 
			// mnuPrint
			// 
			this.mnuPrint.Index = 6;
			this.mnuPrint.Text = "tisk";
			this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
			// 
			// mnuSep3
			// 
			this.mnuSep3.Index = 7;
			this.mnuSep3.Text = "-";
			// 
			// mnuOcenitVariantu
			// 
			this.mnuOcenitVariantu.Index = 8;
			this.mnuOcenitVariantu.Text = "ocenit pořezovou variantu";
			this.mnuOcenitVariantu.Click += new System.EventHandler(this.mnuOcenitVariantu_Click);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(88, 116);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// frmCutSchemaOstro
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(826, 462);
			this.ContextMenu = this.contextMenu1;
			this.Controls.Add(this.btnNext_O);
			this.Controls.Add(this.btnPrevious_O);
			this.Controls.Add(this.btnCepDetail_O);
			this.Controls.Add(this.btnMainInfo_O);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCutSchemaOstro";
			this.Text = "NA OSTRO";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmCutSchemaOstro_MouseDown);
			this.Load += new System.EventHandler(this.frmCutSchemaOstro_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCutSchemaOstro_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		#region Proc
		/// <summary>
		/// Adds a drawing allowance to a size S: it walks mira in order, keeps the nadmira of the
		/// last threshold S reaches, and stops at the first threshold above S. Example: mira [0,
		/// 25, 50], nadmira [1, 2, 3], S = 30 gives j=0 -&gt; 1, j=1 -&gt; 2, j=2 breaks, so 32. A
		/// value below the first threshold, or an empty table, returns S unchanged.
		/// </summary>
		private double SNadmirou(double S)
		{
			double nadmira = 0.0f;
			for (int j = 0; j < Nadmerky.mira.Count; j++) 
			{
				// The lists hold boxed doubles, so the values are unboxed with casts.
				if (S >= (double)Nadmerky.mira[j])
					nadmira = (double)Nadmerky.nadmira[j];
				else 
					break;
			}
			return S + nadmira;
		}
		//--------------------------------------------- 
		private void frmCutSchemaOstro_Load(object sender, System.EventArgs e)
		{
			// help file
			string helpFile;
			// The help file is looked up beside the executable; F1 on the form opens the results
			// topic.
			helpFile = Application.StartupPath+ "\\";
			helpFile += "Pila2006.chm";
			helpProvider1.HelpNamespace = helpFile;
			helpProvider1.SetHelpKeyword(this, "html\\schemata.htm#vysledek");
			helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);

			// The form always opens on the summary, so the first branch is the one that runs here;
			// the else branch mirrors the state set by the detail button.
			this.AktualniIndexCepu = -1;
			if (AktualniIndexCepu < 0) 
			{ 
				btnMainInfo_O.Visible = false;
				btnPrevious_O.Visible = false;
				btnNext_O.Visible     = false;
				btnCepDetail_O.Visible = true;
			} 
			else 
			{ 
				btnMainInfo_O.Visible  = true;
				btnPrevious_O.Visible = true;
				btnNext_O.Visible     = true;
				btnCepDetail_O.Visible = false;
			}
			this.Text = "NA OSTRO";

			// Centre of the square schema image: 400/2 = 200 on both axes.
			Sx = this.imagesize / 2;
			Sy = this.imagesize / 2;

		}
		//--------------------------------------------- 
		private void frmCutSchemaOstro_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Both pages start their first bitmap at 16,16 in the client area.
			Point bodmapki = new Point(16, 16);
			if ( AktualniIndexCepu < 0) 
			{   
				// Rebuilding the image on every paint keeps it in step with the mode,
				// VariantaOcenena and CenovaVytez, which the menu handlers change just before they
				// invalidate.
				ZobrazInfo();
				e.Graphics.DrawImage(InfoImage, bodmapki);
			} 
			else 
			{  

				// The schema is drawn first; the text bitmap goes to its right at x = 32+400 =
				// 432, which is why both detail methods set the width to 832.
				ZobrazSchema();
				e.Graphics.DrawImage(SchemaImage, bodmapki);

				Point bodtext = new Point(32 + this.imagesize, 16);
				ZobrazText();
				e.Graphics.DrawImage(TextImage, bodtext);
			}
		}
		//--------------------------------------------- 
		private string VratTextInfo()
		{
			double ucetniObjem;
			string text = "";
			string senina = "";
			text += "Souhrnné informace o pořezovém schematu";
			text += "\n\n\n";
			text += "druh pořezu:\t\t\t\t\t";
			text += "NA OSTRO";
			text += "\n\n";
			text += "skupina třídění suroviny:\t\t\t\t";
			// The first and last cep entries are shown as the diameter range of the group; an
			// empty cep list would throw here.
			double nejnizsicep = (double)vystupostro.cep[0];
			double nejvyssicep = (double)vystupostro.cep[vystupostro.cep.Count - 1];
			senina = String.Format("{0:0.00} cm - {1:0.00} cm", nejnizsicep, nejvyssicep);
			text += senina;
			text += "\n";
			text += "pořezané množství suroviny:\t\t\t";
			double objem_suroviny = vystupostro.objem_suroviny;
			senina = String.Format("{0:0.000} plm", objem_suroviny);
			text += senina;
			text += "\n";
			text += "počet pořezaných výřezů ve skupině:\t\t";
			// Log count = sum over classes of (raw volume x class share) / volume of one log.
			// Example: 100 plm, shares 0.4 and 0.6, log volumes 0.5 and 0.8 m3 give 80 + 75 =
			// 155.0 ks; a log volume of zero would make the result infinite.
			double pocetKsCepSkup = 0;
			double objem_cepu = 0;
			for (int i = 0; i < vystupostro.cep.Count; i++) 
			{
                objem_cepu = objem_suroviny * (double)vystupostro.procentocep[i];
                pocetKsCepSkup = pocetKsCepSkup + (objem_cepu / (double)vystupostro.objem_vyrezu[i]);
			}
			senina = String.Format("{0:0.0} ks", pocetKsCepSkup);
			text += senina;

			text += "\n\n";
			text += "tloušťka středového řeziva:\t\t\t";
			// ucetniObjem is only a scratch variable here, reused for thickness, width and length.
			ucetniObjem = vystupostro.tloustka_stred;
			senina = String.Format("{0:0} mm", ucetniObjem);
			text += senina;
			
			text += "\n";
			text += "minimální šířka středového řeziva:\t\t";
			ucetniObjem = vystupostro.min_sirka_stred;
			senina = String.Format("{0:0} mm", ucetniObjem);
			text += senina;
			
			text += "\n";
			text += "délka středového řeziva:\t\t\t\t";
			ucetniObjem = vystupostro.delka; 
			senina = String.Format("{0:0.00} m", ucetniObjem);
			text += senina;

			// Product volumes are the yield fractions times the raw volume. Example: 100 plm with
			// stred 0.45 and bok 0.20 gives 65.000 m3 and 65.00 %.
			double vetez_stred_bok = objem_suroviny * (vystupostro.celkem_vytez_stred + 
				vystupostro.celkem_vytez_bok);
			double vetez_stred = objem_suroviny * vystupostro.celkem_vytez_stred;
			double vetez_bok =     objem_suroviny * vystupostro.celkem_vytez_bok;
			double vetez_bok_vcetne =     objem_suroviny * vystupostro.celkem_vytez_bok_tam;

			text += "\n\n";
			text += "řezivo celkem:\t\t\t\t\t";
			senina = String.Format("{0:0.000} m3",  vetez_stred_bok);
			// Tab padding by length: "65.000 m3" has 9 characters and gets one tab; anything under
			// 8 gets two, so the percent column lines up.
			if (senina.Length < 8) senina += "\t\t"; else senina += "\t"; 
			text += senina;
			senina = String.Format("{0:0.00} %", 100 *
				(vystupostro.celkem_vytez_stred + vystupostro.celkem_vytez_bok));
			text += senina;

			// The total price per plm adds only the positive prices of stred, bokTAM and bokZPET.
			// Example: 1200, 800 and -1 give 2000 per plm, and 200000 for 100 plm.
			if (VariantaOcenena) 
			{
				double cena;
				cena = 0;
				if (CenovaVytez.stred > 0) cena = cena + CenovaVytez.stred;
				if (CenovaVytez.bokTAM > 0) cena = cena + CenovaVytez.bokTAM;
				if (CenovaVytez.bokZPET > 0) cena = cena + CenovaVytez.bokZPET;
				senina = "\t" +
					String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				text += senina;
				// The appended price text is replaced by padding chosen from its length. Only one
				// branch takes effect: the first leaves a length of 3 and the second leaves 2, so
				// the later tests fail.
				if (senina.Length < 8) senina = "\t\t\t";
				if (senina.Length >= 8 && senina.Length <= 16) senina = "\t\t";
				if (senina.Length > 16) senina = "\t";
				text += senina;
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				text += senina;
			}


			text += "\n";
			text += "řezivo celkem střed:\t\t\t\t";
			senina = String.Format("{0:0.000} m3",  vetez_stred);
			if (senina.Length < 8) senina += "\t\t"; else senina += "\t";
			text += senina;
			// "00.00" keeps at least two integer digits, for example 5.3 becomes "05.30 %"; Trim
			// removes only surrounding whitespace.
			senina = String.Format("{0:00.00} %",  100 * vystupostro.celkem_vytez_stred);
			text += senina.Trim();

			// The centre row is priced only when its price is not negative.
			if (VariantaOcenena && CenovaVytez.stred >= 0) 
			{
				double cena;
				cena = 0;
				cena = cena + CenovaVytez.stred;
				senina = "\t" +
					String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				text += senina;
				if (senina.Length < 8) senina = "\t\t\t";
				if (senina.Length >= 8 && senina.Length <= 16) senina = "\t\t";
				if (senina.Length > 16) senina = "\t";
				text += senina;
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				text += senina;
			}

			text += "\n";
			text += "řezivo celkem bok:\t\t\t\t";
			senina = String.Format("{0:0.000} m3",  vetez_bok);
			if (senina.Length < 8) senina += "\t\t"; else senina += "\t"; 
			text += senina;
			senina = String.Format("{0:00.00} %",  100 * vystupostro.celkem_vytez_bok);
			text += senina.Trim();

			// In this text the side row uses only bokTAM, while the drawn summary also adds
			// bokZPET.
			if (VariantaOcenena && CenovaVytez.bokTAM >= 0) 
			{
				double cena;
				cena = 0;
				if (CenovaVytez.bokTAM > 0) cena = cena + CenovaVytez.bokTAM;
				senina = "\t" +
					String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				text += senina;
				if (senina.Length < 8) senina = "\t\t\t";
				if (senina.Length >= 8 && senina.Length <= 16) senina = "\t\t";
				if (senina.Length > 16) senina = "\t";
				text += senina;
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				text += senina;
			}
			
			text += "\n";
			text += "řezivo celkem bok TAM:\t\t\t\t";
			senina = String.Format("{0:0.000} m3",  vetez_bok_vcetne);
			if (senina.Length < 8) senina += "\t\t"; else senina += "\t"; 
			text += senina;
			senina = String.Format("{0:00.00} %",  100 * vystupostro.celkem_vytez_bok_tam);
			text += senina.Trim();

			if (VariantaOcenena && CenovaVytez.bokTAM >= 0) 
			{
				double cena;
				cena = 0;
				if (CenovaVytez.bokTAM > 0) cena = cena + CenovaVytez.bokTAM;
				senina = "\t" +
					String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				text += senina;
				if (senina.Length < 8) senina = "\t\t\t";
				if (senina.Length >= 8 && senina.Length <= 16) senina = "\t\t";
				if (senina.Length > 16) senina = "\t";
				text += senina;
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				text += senina;
			}

			// Sawdust and chips use the same volume rule: raw volume times the yield fraction.
			double vetez_piliny = objem_suroviny * vystupostro.celkem_vytez_piliny;
			double vetez_stepky = objem_suroviny * vystupostro.celkem_vytez_stepky;



			text += "\n\n";
			text += "piliny celkem:\t\t\t\t\t";
			senina = String.Format("{0:0.000} m3",  vetez_piliny);
			if (senina.Length < 8) senina += "\t\t"; else senina += "\t"; 
			text += senina;
			senina = String.Format("{0:00.00} %",  100 * vystupostro.celkem_vytez_piliny);
			text += senina.Trim();

			if (VariantaOcenena && CenovaVytez.piliny >= 0) 
			{
				double cena;
				cena = 0;
				if (CenovaVytez.piliny > 0) cena = cena + CenovaVytez.piliny;
				senina = "\t" +
					String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				text += senina;
				if (senina.Length < 8) senina = "\t\t\t";
				if (senina.Length >= 8 && senina.Length <= 16) senina = "\t\t";
				if (senina.Length > 16) senina = "\t";
				text += senina;
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				text += senina;
			}

			text += "\n";
			text += "štěpky celkem:\t\t\t\t\t";
			senina = String.Format("{0:0.000} m3",  vetez_stepky);
			if (senina.Length < 8) senina += "\t\t"; else senina += "\t";
			text += senina;
			senina = String.Format("{0:00.00} %",  100 * vystupostro.celkem_vytez_stepky);
			text += senina.Trim();

			if (VariantaOcenena && CenovaVytez.stepky >= 0) 
			{
				double cena;
				cena = 0;
				if (CenovaVytez.stepky > 0) cena = cena + CenovaVytez.stepky;
				senina = "\t" +
					String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				text += senina;
				if (senina.Length < 8) senina = "\t\t\t";
				if (senina.Length >= 8 && senina.Length <= 16) senina = "\t\t";
				if (senina.Length > 16) senina = "\t";
				text += senina;
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				text += senina;
			}

			text += "\n\n";
			text += "počet desek středového řeziva ve výřezu:\t\t";
			senina = String.Format("{0:0} ks", vystupostro.pocet_desek_stred); 
			text += senina;
			// Total boards = logs per class x boards per log, summed over classes. Example: 155
			// logs x 4 boards = 620.0 ks. pocetKsCepSkup is overwritten here for each class, not
			// summed.
			double pocetKsDeskySkup = 0;
			for (int i = 0; i < vystupostro.cep.Count; i++) 
			{
                objem_cepu = objem_suroviny * (double)vystupostro.procentocep[i];
                pocetKsCepSkup = objem_cepu / (double)vystupostro.objem_vyrezu[i];
				pocetKsDeskySkup = pocetKsDeskySkup + (pocetKsCepSkup * vystupostro.pocet_desek_stred);
			}

			text += "\n";
			text += "celkový počet desek středového řeziva:\t\t";
			senina = String.Format("{0:0.0} ks", pocetKsDeskySkup); 
			text += senina;

			return text;

		}
		//--------------------------------------------- 
		private void ZobrazInfo()
		{
			// A priced summary needs the extra columns at ZacatekDat+170 and +300, so both form
			// and bitmap widen: 800/780 instead of 500/450.
			if(VariantaOcenena) this.Width = 800; else this.Width = 500;
			// All three bitmaps are disposed, so after a summary paint only InfoImage is valid;
			// the right-click menu therefore disables schema copy and save in this mode.
			if (InfoImage != null) InfoImage.Dispose();
			if (TextImage != null) TextImage.Dispose();
			if (SchemaImage != null) SchemaImage.Dispose();

			if(VariantaOcenena) InfoImage  = new Bitmap(780, imagesize);
			else InfoImage  = new Bitmap(450, imagesize);

			dc = Graphics.FromImage(InfoImage);

			double ucetniObjem;
			// radek is the running y position; odskok1 (25) separates groups, odskok2 (18)
			// separates lines within a group, and values start at x 300 with percentages at +100.
			float radek = 0.0f;
			float odskok1 = 25.0f;
			float odskok2 = 18.0f;
			float ZacatekDat = 300.0f;			
			string senina = "";

			// The brush is navy despite its name; all summary text uses it.
			SolidBrush BlackBrush = new SolidBrush(Color.Navy);
			Font tiskfont = new Font("Times New Roman", 11);
			Font tiskfontsmall = new Font("Times New Roman", 11, FontStyle.Bold);
			Font tiskprocenta = new Font("Times New Roman", 15, FontStyle.Bold);

			dc.DrawString("Souhrnné informace o pořezovém schematu", tiskfontsmall, BlackBrush, 0, radek);
			radek = radek + 2 * odskok1;

			dc.DrawString("druh pořezu:", tiskfont, BlackBrush, 0, radek);
			dc.DrawString("NA OSTRO", tiskfont, BlackBrush,  ZacatekDat, radek);
			radek = radek + odskok1;
			
			dc.DrawString("skupina třídění suroviny:", tiskfont, BlackBrush, 0, radek);
			// cep[0] and the last cep are shown as the group range, as in VratTextInfo.
			double nejnizsicep = (double)vystupostro.cep[0];
			double nejvyssicep = (double)vystupostro.cep[vystupostro.cep.Count - 1];
			senina = String.Format("{0:0.00} cm - {1:0.00} cm", nejnizsicep, nejvyssicep);
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat, radek);
			radek = radek + odskok2;
			
			dc.DrawString("pořezané množství suroviny:", tiskfont, BlackBrush, 0, radek);
			double objem_suroviny = vystupostro.objem_suroviny;
			senina = String.Format("{0:0.000} plm", objem_suroviny);
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat, radek);
			radek = radek + odskok2;
			
			dc.DrawString("počet pořezaných výřezů ve skupině:", tiskfont, BlackBrush, 0, radek);
			double pocetKsCepSkup = 0;
			double objem_cepu;
			// Same log count as in VratTextInfo: the class share of the raw volume divided by one
			// log volume, summed over classes.
			for (int i = 0; i < vystupostro.cep.Count; i++) 
			{
                objem_cepu = objem_suroviny * (double)vystupostro.procentocep[i];
                pocetKsCepSkup = pocetKsCepSkup + (objem_cepu / (double)vystupostro.objem_vyrezu[i]);
			}
			senina = String.Format("{0:0.0} ks", pocetKsCepSkup);

			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat, radek);
			radek = radek + odskok1;

			dc.DrawString("tloušťka středového řeziva:", tiskfont, BlackBrush, 0, radek);
			ucetniObjem = vystupostro.tloustka_stred;
			senina = String.Format("{0:0} mm", ucetniObjem);
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat, radek);
			radek = radek + odskok2;
			
			dc.DrawString("minimální šířka středového řeziva:", tiskfont, BlackBrush, 0, radek);
			ucetniObjem = vystupostro.min_sirka_stred;
			senina = String.Format("{0:0} mm", ucetniObjem);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat, radek);
			radek = radek + odskok2;
			
			dc.DrawString("délka středového řeziva:", tiskfont, BlackBrush, 0, radek);
			ucetniObjem = vystupostro.delka; 
			senina = String.Format("{0:0.00} m", ucetniObjem);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat, radek);

			double vetez_stred_bok = objem_suroviny * (vystupostro.celkem_vytez_stred + 
				vystupostro.celkem_vytez_bok);
			double vetez_stred =     objem_suroviny * vystupostro.celkem_vytez_stred;
			double vetez_bok =       objem_suroviny * vystupostro.celkem_vytez_bok;
			double vetez_bok_vcetne =     objem_suroviny * vystupostro.celkem_vytez_bok_tam;

			radek = radek + odskok1;
			dc.DrawString("řezivo celkem:", tiskfont, BlackBrush, 0, radek);
			senina = String.Format("{0:0.000} m3",  vetez_stred_bok);
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat, radek);
			senina = String.Format("{0:0.00} %", 100 *
				(vystupostro.celkem_vytez_stred + vystupostro.celkem_vytez_bok));
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +100, radek);

			// The total row is priced by summing the positive prices of the three sawn products;
			// the rate goes at +170 and rate x raw volume at +300.
			if (VariantaOcenena) 
			{
				double cena;
				cena = 0;
				if (CenovaVytez.stred > 0) cena = cena + CenovaVytez.stred;
				if (CenovaVytez.bokTAM > 0) cena = cena + CenovaVytez.bokTAM;
				if (CenovaVytez.bokZPET > 0) cena = cena + CenovaVytez.bokZPET;
				senina = String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +170, radek);

				senina = String.Format("{0:0.00} ", cena  * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +300, radek);
			}

			radek = radek + odskok2;
			dc.DrawString("řezivo celkem střed:", tiskfont, BlackBrush, 0, radek);
			senina = String.Format("{0:0.000} m3",  vetez_stred);
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat, radek);
			senina = String.Format("{0:0.00} %",  100 * vystupostro.celkem_vytez_stred);
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat+100, radek);

			// The centre row is priced only when the centre price is not negative.
			if (VariantaOcenena && CenovaVytez.stred >= 0) 
			{
				double cena;
				cena = 0;
				cena = cena + CenovaVytez.stred;
				senina = String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +170, radek);

				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +300, radek);
			}

			radek = radek + odskok2;
			dc.DrawString("řezivo celkem bok:", tiskfont, BlackBrush, 0, radek);
			senina = String.Format("{0:0.000} m3",  vetez_bok);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat, radek);
			senina = String.Format("{0:0.00} %",  100 * vystupostro.celkem_vytez_bok);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat+100, radek);

			// The side row is priced when either side price is present, and only the positive ones
			// are added, so a -1 on one side contributes nothing.
			if (VariantaOcenena && (CenovaVytez.bokTAM >= 0 || CenovaVytez.bokZPET >= 0) ) 
			{
				double cena;
				cena = 0;
				if (CenovaVytez.bokTAM > 0) cena = cena + CenovaVytez.bokTAM;
				if (CenovaVytez.bokZPET > 0) cena = cena + CenovaVytez.bokZPET;
				senina = String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +170, radek);
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +300, radek);
			}

			radek = radek + odskok2;
			dc.DrawString("řezivo celkem bok TAM:", tiskfont, BlackBrush, 0,radek);
			senina = String.Format("{0:0.000} m3",  vetez_bok_vcetne);
			dc.DrawString(senina, tiskfont, BlackBrush,    ZacatekDat,radek);
			senina = String.Format("{0:0.00} %",  100 * vystupostro.celkem_vytez_bok_tam);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat+100, radek);

			// The bok TAM row uses the bokTAM price on its own.
			if (VariantaOcenena && CenovaVytez.bokTAM >= 0) 
			{
				double cena;
				cena = 0;
				cena = cena + CenovaVytez.bokTAM;
				senina = String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +170, radek);

				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +300, radek);
			}
			double vetez_piliny = objem_suroviny * vystupostro.celkem_vytez_piliny;
			double vetez_stepky = objem_suroviny * vystupostro.celkem_vytez_stepky;

			radek = radek + odskok1;
			dc.DrawString("piliny celkem:", tiskfont, BlackBrush, 0, radek);
			senina = String.Format("{0:0.000} m3",  vetez_piliny);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat, radek);
			senina = String.Format("{0:0.00} %",  100 * vystupostro.celkem_vytez_piliny);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat+100, radek);

			if (VariantaOcenena && CenovaVytez.piliny >= 0) 
			{
				double cena;
				cena = 0;
				cena = cena + CenovaVytez.piliny;
				senina = String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +170, radek);
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +300, radek);
			}
			radek = radek + odskok2;
			dc.DrawString("štěpky celkem:", tiskfont, BlackBrush, 0, radek);
			senina = String.Format("{0:0.000} m3",  vetez_stepky);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat, radek);
			senina = String.Format("{0:0.00} %",  100 * vystupostro.celkem_vytez_stepky);
			dc.DrawString(senina, tiskfont, BlackBrush, ZacatekDat+100, radek);

			if (VariantaOcenena && CenovaVytez.stepky >= 0) 
			{
				double cena;
				cena = 0;
				cena = cena + CenovaVytez.stepky;
				senina = String.Format("{0:0.00} ", cena) +  CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +170, radek);
				senina = String.Format("{0:0.00} ", cena * vystupostro.objem_suroviny) +
					CenovaVytez.mena.Trim();
				dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat +300, radek);
			}


			radek = radek + odskok1;
			dc.DrawString("počet desek středového řeziva ve výřezu:", tiskfont, BlackBrush, 0, radek);
			senina = String.Format("{0:0} ks", vystupostro.pocet_desek_stred); 
			dc.DrawString(senina, tiskfont, BlackBrush,   ZacatekDat, radek);
			double pocetKsDeskySkup = 0;
			// Boards in the group: per class, logs x boards per log, summed; the result is shown
			// with one decimal because log counts are fractional.
			for (int i = 0; i < vystupostro.cep.Count; i++) 
			{
                objem_cepu = objem_suroviny * (double)vystupostro.procentocep[i];
                pocetKsCepSkup = objem_cepu / (double)vystupostro.objem_vyrezu[i];
				pocetKsDeskySkup = pocetKsDeskySkup + (pocetKsCepSkup * vystupostro.pocet_desek_stred);
			}

			radek = radek + odskok2;
			dc.DrawString("celkový počet desek středového řeziva:", tiskfont, BlackBrush, 0, radek);
			senina = String.Format("{0:0.0} ks", pocetKsDeskySkup); 
			dc.DrawString(senina, tiskfont, BlackBrush,  ZacatekDat, radek);

			// Fonts, brush and Graphics are created anew on each paint and released here; the
			// bitmap itself stays for printing and copying.
			tiskfont.Dispose();
			tiskfontsmall.Dispose();
			tiskprocenta.Dispose();
			BlackBrush.Dispose();
			dc.Dispose();
		}
		//--------------------------------------------- 
		private string VratTextCep()
		{
			string text="";
			double objem_suroviny = vystupostro.objem_suroviny;
			// Volumes on this page are scaled to the class: raw volume x class share, for example
			// 100 plm x 0.4 = 40.000 plm.
			objem_suroviny = objem_suroviny * (double)vystupostro.procentocep[AktualniIndexCepu];
			text += "čepový průměr:\t\t\t";
			double jednocep = (double)vystupostro.cep[AktualniIndexCepu];
			string senina = String.Format("{0:0.00} cm", jednocep); 
			text += senina;

			text += "\n\n";
			text += "objem výřezu:\t\t\t";
			jednocep = (double)vystupostro.objem_vyrezu[AktualniIndexCepu]; 
			senina = String.Format("{0:0.0000} m3", jednocep); 
			text += senina;
			
			text += "\n";
			text += "délka výřezu:\t\t\t";
			jednocep = vystupostro.delka; 
			senina = String.Format("{0:0.0} m", jednocep); 
			text += senina;

			text += "\n\n";
			text += "množství suroviny v čepu:\t";
			senina = String.Format("{0:0.000} plm", objem_suroviny); 
			text += senina;
			text += "\n";
			text += "podíl suroviny ve skupině:\t";
			senina = String.Format("{0:0.00} %", 100 * (double)vystupostro.procentocep[AktualniIndexCepu]); 
			text += senina;

			text += "\n";
			text += "počet výřezů v čepu:\t\t"; 
			// Logs in the class = class raw volume / one log volume, for example 40 / 0.5 = 80.0
			// ks.
			jednocep = objem_suroviny / (double)vystupostro.objem_vyrezu[AktualniIndexCepu];
			senina = String.Format("{0:0.0} ks", jednocep); 
			text += senina;

			text += "\n\n";
			text += "tloušťka řeziva střed:\t\t";
			jednocep = vystupostro.tloustka_stred;
			senina = String.Format("{0:0} mm", jednocep); 
			text += senina;
			
			text += "\n";
			text += "nejmenší šířka řeziva střed:\t";
			jednocep = vystupostro.min_sirka_stred;
			senina = String.Format("{0:0} mm", jednocep); 
			text += senina;

			// Central board widths for this class. The last element is listed first, as "1 x" when
			// the board count is odd (one middle board) and "2 x" when it is even. Up to three
			// more follow from the end of the list, and a second line takes up to four after
			// those. Example with Count 6: the first line shows elements 5, 4, 3, 2 and the second
			// shows 1 and 0. With Count 10 the second line shows 5 to 2 and adds " ..." because
			// Count > 8. An empty list would throw.
			ArrayList temparray = (ArrayList)vystupostro.desky_stred_ostro[AktualniIndexCepu];
			int desek = vystupostro.pocet_desek_stred;
			text += "\n";
			senina = String.Format("šířky řeziva střed ( {0} ks středových desek):", vystupostro.pocet_desek_stred);
			text += senina;
			string odesek = " 1 x ";
			if (desek % 2 == 0) odesek = " 2 x ";
			senina = odesek + temparray[temparray.Count - 1].ToString() + " mm";
			if (temparray.Count > 1)
			{
				for (int j = 1; j < Math.Min(4, temparray.Count); j++)
				{
					// Width elements are boxed doubles.
					jednocep = (double)temparray[temparray.Count - 1 - j];
					senina += String.Format(", 2 x {0} mm", jednocep);
				}

			}
			text += "\n";
			text += senina;
			senina = "";
			string carka = "";
			if (temparray.Count > 4)
			{
				for (int j = 1; j < Math.Min(5, temparray.Count - 3); j++)
				{
					jednocep = (double)temparray[temparray.Count - 4 - j];
					// carka is empty for the first item, so the second line starts without a
					// comma.
					senina += String.Format("{0} 2 x {1} mm", carka, jednocep);
					carka = ",";
				}
				if (temparray.Count > 8) senina = senina  + " ...";
				text += "\n";
				text += senina;
			}
			text += "\n\n";
			text += "řezivo v čepu celkem:\t\t";
			jednocep = ((double)vystupostro.vytez_stred[AktualniIndexCepu] + (double)vystupostro.vytez_bok[AktualniIndexCepu])  *objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 100 * 
				((double)vystupostro.vytez_stred[AktualniIndexCepu] + (double)vystupostro.vytez_bok[AktualniIndexCepu]) ); 
			text += senina;

			text += "\n";
			text += "řezivo v čepu celkem střed:\t";
			jednocep = (double)vystupostro.vytez_stred[AktualniIndexCepu] * objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 
				100 * (double)vystupostro.vytez_stred[AktualniIndexCepu] ); 
			text += senina;
			text += "\n";
			text += "řezivo v čepu celkem bok:\t";
			jednocep = (double)vystupostro.vytez_bok[AktualniIndexCepu]* objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep,
				100 * (double)vystupostro.vytez_bok[AktualniIndexCepu]); 
			text += senina;

			text += "\n\n";
			text += "piliny v čepu:\t\t\t";
			jednocep = (double)vystupostro.vytez_piliny[AktualniIndexCepu] * objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 
				100 * ((double)vystupostro.vytez_piliny[AktualniIndexCepu]) ); 
			text += senina;
			text += "\n";
			text += "štěpky v čepu:\t\t\t";
			jednocep = (double)vystupostro.vytez_stepky[AktualniIndexCepu] * objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 
				100 * (double)vystupostro.vytez_stepky[AktualniIndexCepu]); 
			text += senina;

			// The bok TAM data are arrays with four slots; only slots with a positive width are
			// counted. The printing loop then takes slots from 0 up to that count, so the filled
			// slots are expected to come first.
			int pocet_bool = 0;
			double[] tlouststy_celkem = (double[])vystupostro.tloustka_bok_tam[AktualniIndexCepu];
			double[] sirky_celkem = (double[])vystupostro.sirka_bok_tam[AktualniIndexCepu];
			double[] delky_celkem = (double[])vystupostro.delka_bok_tam[AktualniIndexCepu];
			for (int i = 0; i < 4; i++) 
			{
				if (sirky_celkem[i] > 0) pocet_bool++;
			}


			text += "\n\n";
			text += "bok TAM:";
			for (int i = 0; i < pocet_bool; i++) 
			{
				text += "\n";
				senina = String.Format("{0:0} mm x {1:0} mm x {2:0.0} m", tlouststy_celkem[i], sirky_celkem[i], delky_celkem[i]); 
				text += senina;
			}
			return text;
		}
		//---------------------------------------------
		private void ZobrazText()
		{
			// 832 fits the 400 px schema plus the 350 px text beside it; InfoImage is disposed
			// because the summary is not shown in this mode.
			this.Width = 832;
			if (InfoImage != null) InfoImage.Dispose();
			if (TextImage != null) TextImage.Dispose();
			TextImage  = new Bitmap(350, this.imagesize +20);
			dc = Graphics.FromImage(TextImage);

			float radek = 0.0f;
			float odskok1 = 25.0f;
			float odskok2 = 18.0f;
			string senina = "";
			double objem_suroviny = this.vystupostro.objem_suroviny;
			// Class share of the raw volume; every volume below is a yield fraction times this
			// amount.
			objem_suroviny = objem_suroviny * (double)this.vystupostro.procentocep[AktualniIndexCepu];

			SolidBrush BlackBrush = new SolidBrush(Color.Black);
			Font tiskfont = new Font("Times New Roman", 11);
			Font tiskfontsmall = new Font("Times New Roman", 11, FontStyle.Bold);


			dc.DrawString("čepový průměr:", tiskfontsmall, BlackBrush, 0 , radek);
			double jednocep = (double)this.vystupostro.cep[AktualniIndexCepu];
			senina = String.Format("{0:0.00} cm", jednocep); 
			dc.DrawString(senina, tiskfontsmall, BlackBrush, 200, radek);
			radek = radek + odskok1;

			dc.DrawString("objem výřezu:", tiskfont, BlackBrush, 0 ,radek);
			jednocep = (double)vystupostro.objem_vyrezu[AktualniIndexCepu]; 
			senina = String.Format("{0:0.0000} m3", jednocep); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok2;
			
			dc.DrawString("délka výřezu:", tiskfont, BlackBrush, 0 ,radek);
			jednocep = vystupostro.delka; 
			senina = String.Format("{0:0.0} m", jednocep); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok1;

			dc.DrawString("množství suroviny v čepu:", tiskfont, BlackBrush, 0 , radek);
			senina = String.Format("{0:0.000} plm", objem_suroviny); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok2;
			
			dc.DrawString("podíl suroviny ve skupině:", tiskfont, BlackBrush, 0 , radek);
			senina = String.Format("{0:0.00} %", 100 * (double)vystupostro.procentocep[AktualniIndexCepu]); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok2;
			
			dc.DrawString("počet výřezů v čepu:", tiskfont, BlackBrush, 0 , radek);
			jednocep = objem_suroviny / (double)vystupostro.objem_vyrezu[AktualniIndexCepu];
			senina = String.Format("{0:0.0} ks", jednocep); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok1;


			dc.DrawString("tloušťka řeziva střed:", tiskfont, BlackBrush, 0 , radek);
			jednocep = vystupostro.tloustka_stred;
			senina = String.Format("{0:0} mm", jednocep); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok2;
			
			dc.DrawString("nejmenší šířka řeziva střed:", tiskfont, BlackBrush, 0 , radek);
			jednocep = vystupostro.min_sirka_stred;
			senina = String.Format("{0:0} mm", jednocep); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);



			// Board widths are listed the same way as in VratTextCep: the last element first, then
			// up to three and up to four more from the end.
			ArrayList temparray = (ArrayList)vystupostro.desky_stred_ostro[AktualniIndexCepu];

			int desek = vystupostro.pocet_desek_stred;


			radek = radek + odskok2;
			senina = String.Format("šířky řeziva střed ( {0} ks středových desek):", vystupostro.pocet_desek_stred);
			dc.DrawString(senina, tiskfont, BlackBrush, 0, radek);
			string odesek = " 1 x ";
			if (desek % 2 == 0) odesek = " 2 x ";
			senina = odesek + temparray[temparray.Count - 1].ToString() + " mm";
			if (temparray.Count > 1)
			{
				for (int j = 1; j < Math.Min(4, temparray.Count); j++)
				{
					jednocep = (double)temparray[temparray.Count - 1 - j];
					senina += String.Format(", 2 x {0} mm", jednocep);
				}

			}
			radek = radek + odskok2;
			dc.DrawString(senina, tiskfont, BlackBrush, 0, radek);
			senina = "";
			string carka = "";
			if (temparray.Count > 4)
			{
				for (int j = 1; j < Math.Min(5, temparray.Count - 3); j++)
				{
					jednocep = (double)temparray[temparray.Count - 4 - j];
					senina += String.Format("{0} 2 x {1} mm", carka, jednocep);
					carka = ",";
				}
				if (temparray.Count > 8) senina = senina  + " ...";
				radek = radek + odskok2;
				dc.DrawString(senina, tiskfont, BlackBrush, 0, radek);
			}
			radek = radek + odskok1;
			dc.DrawString("řezivo v čepu celkem:", tiskfont, BlackBrush, 0, radek);
			jednocep = ((double)vystupostro.vytez_stred[AktualniIndexCepu] + (double)vystupostro.vytez_bok[AktualniIndexCepu]) * objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 100 * 
				((double)vystupostro.vytez_stred[AktualniIndexCepu] + 
                (double)vystupostro.vytez_bok[AktualniIndexCepu]) ); 

			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok2;
			dc.DrawString("řezivo v čepu celkem střed:", tiskfont, BlackBrush, 0, radek);
			jednocep = (double)vystupostro.vytez_stred[AktualniIndexCepu] * objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 
				100 * (double)vystupostro.vytez_stred[AktualniIndexCepu] ); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok2;
			dc.DrawString("řezivo v čepu celkem bok:", tiskfont, BlackBrush, 0, radek);
			jednocep = (double)vystupostro.vytez_bok[AktualniIndexCepu]* objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep,
				100 * (double)vystupostro.vytez_bok[AktualniIndexCepu]); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok1;

			dc.DrawString("piliny v čepu:", tiskfont, BlackBrush, 0, radek);
			jednocep = (double)vystupostro.vytez_piliny[AktualniIndexCepu] * objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 
				100 * ((double)vystupostro.vytez_piliny[AktualniIndexCepu]) ); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);
			radek = radek + odskok2;
			dc.DrawString("štěpky v čepu:", tiskfont, BlackBrush, 0, radek);
			jednocep = (double)vystupostro.vytez_stepky[AktualniIndexCepu] * objem_suroviny;
			senina = String.Format("{0:0.000} m3    {1:0.00} %", jednocep, 
				100 * (double)vystupostro.vytez_stepky[AktualniIndexCepu]); 
			dc.DrawString(senina, tiskfont, BlackBrush, 200, radek);

			// Only side slots with a positive width are listed, one line each as thickness x width
			// x length.
			int pocet_bool = 0;
			double[] tlouststy_celkem = (double[])vystupostro.tloustka_bok_tam[AktualniIndexCepu];
			double[] sirky_celkem = (double[])vystupostro.sirka_bok_tam[AktualniIndexCepu];
			double[] delky_celkem = (double[])vystupostro.delka_bok_tam[AktualniIndexCepu];
			for (int i = 0; i < 4; i++) 
			{
				if (sirky_celkem[i] > 0) pocet_bool++;
			}

			radek = radek + odskok1;
			dc.DrawString("bok TAM:", tiskfont, BlackBrush, 0, radek);
			for (int i = 0; i < pocet_bool; i++) 
			{
				radek = radek + odskok2;
				senina = String.Format("{0:0} mm x {1:0} mm x {2:0.0} m", tlouststy_celkem[i], sirky_celkem[i], delky_celkem[i]); 
				dc.DrawString(senina, tiskfont, BlackBrush, 0, radek);
			}

			// Releases the drawing objects made for this paint; TextImage stays for printing.
			tiskfont.Dispose();
			tiskfontsmall.Dispose();
			BlackBrush.Dispose();
			dc.Dispose();
		}
		//---------------------------------------------
		private void ZobrazCep()
		{
			BlackPen.Width = 5.0f;
			dc.DrawEllipse(BlackPen, 10, 10, this.imagesize - 20, this.imagesize - 20);
			dc.FillEllipse(CepBrush, 10, 10, this.imagesize - 20, this.imagesize - 20);
			BlackPen.Width = 1.0f;
			for (int j = 1; j < (this.imagesize - 20) / 20; j++) 
			{
				dc.DrawEllipse(BlackPen, 10 + j * 10, 10 + j * 10, this.imagesize - 20 - j * 20, this.imagesize - 20 - j * 20);					
			}
		}
		//---------------------------------------------
		private int pixel(double rozmer)
		{
			return (int)Math.Round(rozmer * this.ratio);
		}
		//---------------------------------------------
		private void ostroboktam(double zona)
		{
			double tloust_temp, sirka_temp;
			int w, y;
			int poc_bool = 0;
			double[] tlouststy_celkem = new double[4];
			double[] sirky_celkem = new double[4];
			double[] delky_celkem = new double[4];
			tlouststy_celkem = (double[])vystupostro.tloustka_bok_tam[AktualniIndexCepu];
			sirky_celkem = (double[])vystupostro.sirka_bok_tam[AktualniIndexCepu];
			delky_celkem = (double[])vystupostro.delka_bok_tam[AktualniIndexCepu];
			for (int i = 0; i < 4; i++) 
			{
				if (sirky_celkem[i] > 0) poc_bool++;
			}
			// With no side boards nothing is drawn, and the pen width stays as ostro left it.
			if (poc_bool <= 0) return;
			BlackPen.Width = 2.0f;
			double spara = vystupostro.rezna_spara_tam;
			double dlouzka = vystupostro.delka;
			// Half the block width, so the first left board starts one kerf outside the block
			// edge.
			double otoceni = zona / 2;
			w = Sx - pixel(otoceni);
			Rectangle tempbok = new Rectangle(w, 0, 0, 0);
			
			//ZAKRESLENÍ DESEK
			for (int j = 0; j < poc_bool; j++) 
			{
				// Drawing sizes include the allowance; the label further down shows the nominal
				// sizes.
				tloust_temp = SNadmirou(tlouststy_celkem[j]);
				sirka_temp = SNadmirou(sirky_celkem[j]);

				w = w - pixel(tloust_temp + spara);
				// Each board is centred vertically on the log centre.
				y = Sy - pixel(sirka_temp / 2);
				tempbok.X = w;
				tempbok.Y = y;
				tempbok.Width  = pixel(tloust_temp);
				tempbok.Height = pixel(sirka_temp);
				if (dlouzka == delky_celkem[j]) dc.FillRectangle(SideWoodBrush, tempbok);
				else dc.FillRectangle(WhiteBrush, tempbok);
				dc.DrawRectangle(BlackPen, tempbok);
			}
			// The right side mirrors the left: it starts one kerf beyond the block edge and then
			// moves right by thickness plus kerf for each board.
			w = Sx + pixel(otoceni + spara);

			//ZAKRESLENÍ OBĚLÍ
			SizeF SizeF1 = new SizeF(0.0f, 0.0f);
			for (int j = 0; j < poc_bool; j++) 
			{
				tloust_temp = SNadmirou(tlouststy_celkem[j]);
				sirka_temp = SNadmirou(sirky_celkem[j]);
				y = Sy - pixel(sirka_temp / 2);
				tempbok.X = w;
				tempbok.Y = y;
				tempbok.Width  = pixel(tloust_temp);
				tempbok.Height = pixel(sirka_temp);

				if (dlouzka == delky_celkem[j]) dc.FillRectangle(SideWoodBrush, tempbok);
				else dc.FillRectangle(WhiteBrush, tempbok);

					// Vertical label inside the board rectangle, with a white backing box sized to
					// the measured text plus 4 px. The board outline is drawn after it, so the
					// label never covers the edge.
					Rectangle popisdesky1 = new Rectangle(0, 0, 0, 0);
					Font tisk1 = new Font(FontFamily.GenericSansSerif, 9.0f, GraphicsUnit.Pixel);
					SolidBrush BlackBrush = new SolidBrush(Color.Black);
					StringFormat popisdesky = new StringFormat();
					popisdesky.Alignment = StringAlignment.Center;
					popisdesky.LineAlignment = StringAlignment.Center;
					popisdesky.FormatFlags = StringFormatFlags.DirectionVertical;
					string senina = "";
					double sumara = tlouststy_celkem[j];
					double dolarka = delky_celkem[j];
					double wadceku = sirky_celkem[j];
					senina = "";
					senina = String.Format("{0:0} x {1:0} x {2:0.00}", sumara, wadceku, dolarka);
					SizeF1 = dc.MeasureString(senina, tisk1, 0, popisdesky);
					popisdesky1.Height = (int)(SizeF1.Height + 4);
					popisdesky1.Width = (int)(SizeF1.Width + 4);
					// Centres the label box inside the board: the offset is half the size
					// difference, in integer pixels.
					popisdesky1.Y = y + ((tempbok.Height - popisdesky1.Height) / 2);
					popisdesky1.X = w + ((tempbok.Width - popisdesky1.Width) / 2);
					dc.FillRectangle(WhiteBrush, popisdesky1);
					dc.DrawRectangle(WhitePen, popisdesky1);
					dc.DrawString(senina, tisk1, BlackBrush, popisdesky1, popisdesky);
					tisk1.Dispose();
					BlackBrush.Dispose();
				dc.DrawRectangle(BlackPen, tempbok);
				w = w + pixel(tloust_temp + spara);
			}
		}
		//---------------------------------------------
		private void ostrodeska(float w, float d, double tloustkaS, double sirkaS, bool zapsat_rozmer)
		{
			// Local floats shadow the Sx/Sy fields with the same centre value.
			float Sx = this.imagesize / 2;
			float Sy = this.imagesize / 2;
			float D  = this.imagesize - 20;
			PointF[] Points = new PointF[7];
			PointF[] temp = new PointF[2];

			float poly1 = (float)(Math.Sqrt(D * D - 4 * (w * w)) / 2);
			float poly2 = (float)(Math.Sqrt(D * D - 4 * (((w + (d / 2)) * (w + (d / 2))))) / 2);
			float poly3 = (float)(Math.Sqrt(D * D - 4 * ((w + d) * (w + d))) / 2);
			
			Points[0] = new PointF(Sx + w, Sy - poly1);
			Points[1] = new PointF(Sx + w + (d / 2), Sy - poly2);
			Points[2] = new PointF(Sx + w + d, Sy - poly3);
			Points[3] = new PointF(Sx + w + d, Sy + poly3);
			Points[4] = new PointF(Sx + w + (d / 2), Sy + poly2);
			Points[5] = new PointF(Sx + w, Sy + poly1);
			// Repeats the first point so the polygon closes.
			Points[6] = new PointF(Sx + w, Sy - poly1);
			dc.FillPolygon(WoodBrush, Points, System.Drawing.Drawing2D.FillMode.Winding);
			temp[0] = Points[0];
			temp[1] = Points[5];
			dc.DrawLines(BlackPen, temp);
			temp[0] = Points[2];
			temp[1] = Points[3];
			dc.DrawLines(BlackPen, temp);


			// Only some boards get a size label; ostro passes true for the boards of its second
			// loop.
			if (zapsat_rozmer) 
			{
				SizeF SizeF1 = new SizeF(0.0f, 0.0f);
				Rectangle popisdesky1 = new Rectangle(0, 0, 0, 0);
				Font tisk1 = new Font(FontFamily.GenericSansSerif, 9.0f, GraphicsUnit.Pixel);
				SolidBrush BlackBrush = new SolidBrush(Color.Black);
				StringFormat popisdesky = new StringFormat();
				popisdesky.Alignment = StringAlignment.Center;
				popisdesky.LineAlignment = StringAlignment.Center;
				popisdesky.FormatFlags = StringFormatFlags.DirectionVertical;

				// The label shows nominal thickness and width and the full length; it is centred
				// on the board horizontally and on the log centre vertically.
				double dolarka = vystupostro.delka;
				string senina = "";
				senina = String.Format("{0:0} x {1:0} x {2:0.00}", tloustkaS, sirkaS, dolarka);
				SizeF1 = dc.MeasureString(senina, tisk1, 0, popisdesky);
				popisdesky1.Height = (int)(SizeF1.Height + 4);
				popisdesky1.Width = (int)(SizeF1.Width + 4);
				popisdesky1.Y = (int)(Sy - (popisdesky1.Height / 2));
				popisdesky1.X = (int)(Sx + w + ((d - popisdesky1.Width) / 2));
				dc.FillRectangle(WhiteBrush, popisdesky1);
				dc.DrawRectangle(WhitePen, popisdesky1);
				dc.DrawString(senina, tisk1, BlackBrush, popisdesky1, popisdesky);
				tisk1.Dispose();
				BlackBrush.Dispose();
			}

		}
		//---------------------------------------------
		private void ostro()
		{
			double tloust_stredu = vystupostro.tloustka_stred;
			ArrayList temparray = (ArrayList)vystupostro.desky_stred_ostro[AktualniIndexCepu];
			// Geometry uses the thickness with allowance, while labels get the nominal thickness
			// and listed widths; the drawn height comes from the circle, not from the width.
			double temp = SNadmirou(vystupostro.tloustka_stred);
			float sirka = (float)temp;
			float cara = (float)(sirka + vystupostro.rezna_spara_tam);
			int temp_2 = vystupostro.pocet_desek_stred;
			double SirkaCal = temp_2 * temp + (temp_2 - 1) * vystupostro.rezna_spara_tam;
			float Sirka = (float)(SirkaCal / 2);
            
			for (int j = 0; j < (temp_2 / 2); j++) 
			{
				// Offsets are scaled with ratio directly as floats, without the rounding that
				// pixel() applies.
				ostrodeska(-Sirka * (float)this.ratio, sirka * (float)this.ratio, tloust_stredu, (double)temparray[j], false);
				Sirka = Sirka - cara;
			}
			for (int j = 0; j < ((temp_2 / 2) + (temp_2 % 2)); j++) 
			{
				ostrodeska(-Sirka * (float)this.ratio, sirka * (float)this.ratio, tloust_stredu, (double)temparray[temparray.Count - 1 - j], true);
				Sirka = Sirka - cara;
			}
			// The side boards are placed from the same block width, so they line up with the outer
			// central boards plus one kerf.
			ostroboktam(SirkaCal);
		}
		//---------------------------------------------
		private void ZobrazSchema()
		{
			this.Width = 832;
			if (InfoImage != null) InfoImage.Dispose();
			if (SchemaImage != null) SchemaImage.Dispose();
			SchemaImage = new Bitmap(imagesize, imagesize);
			dc = Graphics.FromImage(SchemaImage);
			BlackPen = new Pen(Color.Black, 5.0f);
			WhitePen = new Pen(Color.White, 1.0f);
			CepBrush = new SolidBrush(Color.White);
			WhiteBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
			WoodBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal, Color.Black, Color.White);
			SideWoodBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal, Color.Black, Color.White);

			dc.FillRectangle(WhiteBrush, 0, 0, this.imagesize, this.imagesize);

			// The cep value is treated as centimetres, so x10 gives millimetres. Example: cep 38
			// gives 380 / 380 = 1 px per mm, and the log fills the 380 px circle.
			ratio = ((double)this.imagesize - 20) / (10 * (double)this.VystupOstro.cep[AktualniIndexCepu]);
			ZobrazCep();
			ostro();
			WoodBrush.Dispose();
			SideWoodBrush.Dispose();
			BlackPen.Dispose();
			CepBrush.Dispose();
			WhiteBrush.Dispose();
			dc.Dispose();
		}
		//---------------------------------------------
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (AktualniIndexCepu >= 0) 
			{
				Point pos1 = new Point(120, 150);
				e.Graphics.DrawImage(SchemaImage, pos1);

				Point pos2 = new Point(596, 150);
				e.Graphics.DrawImage(TextImage, pos2); 
			} 
			else 
			{
				Point pos1 = new Point(100, 150);
				e.Graphics.DrawImage(InfoImage, pos1);
			}
			e.HasMorePages = false;
		}
		#endregion

		#region Events
		/// <summary>
		/// Steps to the previous class and wraps from the first to the last; the repaint rebuilds
		/// both detail bitmaps.
		/// </summary>
		private void btnPrevious_O_Click(object sender, System.EventArgs e)
		{
			if (this.AktualniIndexCepu > 0) this.AktualniIndexCepu--;
			else this.AktualniIndexCepu = this.vystupostro.cep.Count - 1;

			this.Invalidate();
		}

		/// <summary>
		/// Steps to the next class and wraps from the last back to 0.
		/// </summary>
		private void btnNext_O_Click(object sender, System.EventArgs e)
		{
			if (this.AktualniIndexCepu < this.vystupostro.cep.Count - 1) this.AktualniIndexCepu++;
			else this.AktualniIndexCepu = 0;

				this.Invalidate();
		}

		/// <summary>
		/// Switches to detail mode at the first class. The pricing menu item and its separator are
		/// hidden because pricing always returns to the summary.
		/// </summary>
		private void btnCepDetail_O_Click(object sender, System.EventArgs e)
		{
			this.AktualniIndexCepu = 0;


			btnMainInfo_O.Visible = true;
			btnPrevious_O.Visible = true;
			btnNext_O.Visible = true;
			btnCepDetail_O.Visible = false;
			this.mnuSep3.Visible = false;
            this.mnuOcenitVariantu.Visible = false;
			this.Invalidate();
        
		}

		/// <summary>
		/// Back to the summary; the pricing item reappears and the repaint rebuilds InfoImage.
		/// </summary>
		private void btnMainInfo_O_Click(object sender, System.EventArgs e)
		{
			this.AktualniIndexCepu = -1;
			btnMainInfo_O.Visible = false;
			btnPrevious_O.Visible = false;
			btnNext_O.Visible = false;
			btnCepDetail_O.Visible = true;
			this.mnuSep3.Visible = true;
            this.mnuOcenitVariantu.Visible = true;


			this.Invalidate();
		}

		/// <summary>
		/// The detail page is always landscape, because schema and text lie side by side. The
		/// summary is landscape only when priced with a centre price, which uses the 780 px wide
		/// bitmap.
		/// </summary>
		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			if (AktualniIndexCepu < 0) 
			{
				printDocument1.DefaultPageSettings.Landscape=false;
				if(VariantaOcenena && CenovaVytez.stred >= 0) 
					printDocument1.DefaultPageSettings.Landscape=true;
			}
			else 
			{
				printDocument1.DefaultPageSettings.Landscape=true;
			}

			printPreviewDialog1.Document = printDocument1;
			// The preview dialog is still shown afterwards, so under Mono the page prints once and
			// is also previewed.
			if (Type.GetType("Mono.Runtime") != null) printDocument1.Print();	// pod Mono tlačítko tisku v náhledu netiskne
			printPreviewDialog1.ShowDialog();
			printPreviewDialog1.Close();
		}

		private void frmCutSchemaOstro_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Before the context menu opens, its items are enabled for the current mode: schema
			// copy and save need SchemaImage, which the summary paint disposes.
			if(e.Button == MouseButtons.Right) 
			{
				this.Select();

				if (AktualniIndexCepu < 0) 
				{
					this.mnuCutSchemaCopy.Enabled = false;
					this.mnuCutSchemaSave.Enabled = false;

					this.mnuTextCopy.Enabled = true;
					this.mnuPrint.Enabled = true;
				} 
				else 
				{
					this.mnuCutSchemaCopy.Enabled = true;
					this.mnuCutSchemaSave.Enabled = true;

					this.mnuTextCopy.Enabled = true;
					this.mnuPrint.Enabled = true;
				}
			}
		}

		private void mnuCutSchemaCopy_Click(object sender, System.EventArgs e)
		{
			// Copies the bitmap from the last detail paint; true keeps it on the clipboard after
			// the application exits.
			Clipboard.SetDataObject(SchemaImage, true);

		}


		/// <summary>
		/// Saves the current schema bitmap as JPEG; the dialog starts in the program folder with a
		/// default name.
		/// </summary>
		private void mnuCutSchemaSave_Click(object sender, System.EventArgs e)
		{
			string tempjmenosouboru = "";
			this.saveFileDialog1.FileName = "PorezoveSchema.jpg"; 
			this.saveFileDialog1.Filter = "Pořezová schemata(*.jpg)|*.jpg";
			this.saveFileDialog1.AddExtension = true;
			string myFolder;
			myFolder = Application.StartupPath+ "\\";
			
			saveFileDialog1.InitialDirectory = myFolder;
			if(saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				tempjmenosouboru = saveFileDialog1.FileName.Replace("\\", "\\\\");
				SchemaImage.Save(tempjmenosouboru, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			else
			{
			}
		}

		/// <summary>
		/// Copies the page that is shown as tab-aligned text, built again from vystupostro rather
		/// than read from the bitmaps.
		/// </summary>
		private void mnuTextCopy_Click(object sender, System.EventArgs e)
		{
			string text = "";
			if (AktualniIndexCepu < 0) 
			{
				text = VratTextInfo();
			} 
			else 
			{
				text = VratTextCep();
			}
			Clipboard.SetDataObject(text, true);

		}

		/// <summary>
		/// Prices the variant with the project price list, after a confirmation that names the
		/// parent form as owner; the form is expected to be an MDI child of frmMain. On success a
		/// copy of the price result is stored, the flag is set, and the form returns to the summary
		/// so the price columns appear. On failure the error text from PVBasic is shown.
		/// </summary>
		private void mnuOcenitVariantu_Click(object sender, System.EventArgs e)
		{
			frmMain MainForm = (frmMain)this.MdiParent;

			DialogResult dialogResult1 = MessageBox.Show(MainForm, "Varianta bude přeceněna podle aktuálního ceníku projektu! Mám pokračovat?", "", 
				MessageBoxButtons.YesNo);
			if (dialogResult1 == DialogResult.No) return;

			// Without a price list loaded in the project, pricing stops with a message.
			if(MainForm.dataprojektu.booCenik==false)
            {
				MessageBox.Show("Variantu nelze ocenit, chybí ceník projektu!");
            } else {
				cenova_vytez tempcenovavytez = new cenova_vytez();
				vystup_ostro currVvystup = this.vystupostro;
                string strErr = "";
				if (PVBasic.OcenitVariantu(MainForm.dataprojektu.Cenik, currVvystup, out tempcenovavytez, out strErr)) 
				{
					// A copy is stored, so the form keeps its own price data apart from the
					// temporary result.
					this.CenovaVytez = PVBasic.KopirujCenovouVytez(tempcenovavytez);
					this.VariantaOcenena = true;
					this.AktualniIndexCepu = -1;
					this.Invalidate();
				} 
				else 
				{
					MessageBox.Show(strErr);
                }
			}
		}

		/// <summary>
		/// Writes the variant as indented XML through PVBasic.WriteOstroXml, passing the price data
		/// and the priced flag along with the results.
		/// </summary>
		private void mnuXMLSchemaSave_Click(object sender, System.EventArgs e)
		{
			string tempjmenosouboru = "";
            saveFileDialog1.FileName = "PorezoveSchemaOstro.xml";
			saveFileDialog1.Filter = "Pořezová schemata(*.xml)|*.xml";
			saveFileDialog1.AddExtension = true;
			string myFolder;
			myFolder = Application.StartupPath+ "\\";
			
			saveFileDialog1.InitialDirectory = myFolder;
			if(saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				tempjmenosouboru = saveFileDialog1.FileName.Replace("\\", "\\\\");

                // A null encoding makes XmlTextWriter write UTF-8.
                XmlTextWriter xmlWriter = new XmlTextWriter(tempjmenosouboru, null);

                xmlWriter.Formatting = Formatting.Indented;

                xmlWriter.WriteStartDocument();
				PVBasic.WriteOstroXml(xmlWriter, vystupostro, this.CenovaVytez, this.variantaocenena);
                xmlWriter.WriteEndDocument();
                xmlWriter.Flush();
                xmlWriter.Close();
			}
			else
			{
			}
		}
		#endregion
	}
}

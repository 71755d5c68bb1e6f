/*
 * Shows one sawing result from vystupostroomitane in one of two modes, chosen by
 * AktualniIndexCepu. At -1 a summary over all entries of cep is drawn into InfoImage. At 0 or
 * above, the selected entry is drawn as a scaled cross-section in SchemaImage (a circle with
 * rectangles for middle and side boards) and as a text panel in TextImage. The Paint handler
 * rebuilds these bitmaps on every repaint, and the buttons only change the index and call
 * Invalidate. The context menu reuses the last built bitmaps for printing, copying and JPEG
 * saving, copies a tab-separated text twin of the current view, reprices the variant through
 * PVBasic and writes XML.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using VeltaLia;

namespace PV2004
{
	/// <summary>
	/// Before the form is painted, the caller must assign VystupOstroOmitane, and Nadmerky if a
	/// schema will be shown. CenovaVytez is read only while VariantaOcenena is true. Load must also
	/// have run, because it sets the schema centre Sx, Sy.
	/// </summary>
	public class frmCutSchemaOstroOmitane : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnMainInfo;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCepDetail;

		/// <summary>
		/// Holds the result being displayed. Its lists procentocep, objem_vyrezu,
		/// desky_stred_ostro, the vytez_* lists and the bok_tam arrays are all indexed in parallel
		/// with cep, so one AktualniIndexCepu selects matching items from each.
		/// </summary>
		private vystup_ostro_omitane vystupostroomitane;
		/// <summary>
		/// SNadmirou reads mira and nadmira as parallel lists, walking mira in order from the
		/// start.
		/// </summary>
		public nadmerky Nadmerky;
		public cenova_vytez CenovaVytez;
		/// <summary>
		/// The three bitmaps are disposed and recreated during painting. Print, copy and save use
		/// whichever instances were built last, so they always show the current mode.
		/// </summary>
		private Bitmap InfoImage;
		private Bitmap SchemaImage;
		private Bitmap TextImage;
		/// <summary>
		/// A value of -1 selects the summary view. Values from 0 to cep.Count-1 select one entry
		/// for the schema and text panel.
		/// </summary>
		private int AktualniIndexCepu;
		/// <summary>
		/// Pixels per board-size unit, set in ZobrazSchema so that 10 * cep spans the circle's
		/// imagesize-20 pixels. With imagesize 400 and cep 30: ratio = 380 / 300 ≈ 1.267, so a 25
		/// mm board becomes pixel(25) = 32 px.
		/// </summary>
		private double ratio;
		/// <summary>
		/// Sx and Sy are the centre of the schema bitmap. Load sets both to imagesize/2, which is
		/// 200.
		/// </summary>
		private int Sx;
		private int Sy;
		/// <summary>
		/// The shared Graphics object. Each Zobraz* method points it at its own bitmap and disposes
		/// it at the end, and the drawing helpers draw on whichever bitmap it currently targets.
		/// </summary>
		Graphics dc;
		/// <summary>
		/// The pens and brushes are created at the start of ZobrazSchema and disposed at its end.
		/// ZobrazCep and the board helpers may only run between those two points.
		/// </summary>
		Pen BlackPen;
		Pen WhitePen;
		SolidBrush CepBrush;
		SolidBrush WhiteBrush;
		HatchBrush WoodBrush;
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
		/// A lighter hatch than WoodBrush, used for side boards whose length equals delka. Side
		/// boards of any other length are filled white instead.
		/// </summary>
		HatchBrush SideWoodBrush;

		public vystup_ostro_omitane VystupOstroOmitane
		{
			get
			{
				return vystupostroomitane;
			}
			set
			{
				vystupostroomitane = value;
			}
		}
		/// <summary>
		/// When true, the summary adds price-per-unit and total-price columns, widens the form and
		/// InfoImage, and can switch printing to landscape.
		/// </summary>
		public bool VariantaOcenena 
		{
			get 
			{
				return variantaocenena;
			}
			set 
			{
				variantaocenena = value;
			}
		}

		/// <summary>
		/// Adds to S the nadmira value of the last mira threshold that S reaches, returning at the
		/// first threshold above S. Example: with mira {0,100,200} and nadmira {2,3,4}, S=150 gives
		/// N=2, then N=3, then stops at 200 and returns 153. If S is below the first threshold, or
		/// the lists are empty, S is returned unchanged. If S reaches every threshold, the last
		/// nadmira is used. The early return only works as intended when mira is ascending.
		/// </summary>
		private double SNadmirou(double S)
		{
			double N = 0;
			for (int i=0; i<Nadmerky.mira.Count; i++)
			{
				if(S >= (double)Nadmerky.mira[i])
				{
					N = (double)Nadmerky.nadmira[i];
				}
				else
				{
					return S + N;
				}
			}
			return S + N;
		}
			
		/// <summary>
		/// Draws the outer circle inset 10 px with a 5 px pen, then fills it with CepBrush, so the
		/// fill covers the inner half of the stroke. The rings that follow step inward by 10 px.
		/// With imagesize 400, (380)/20 = 19, so i runs from 1 to 18 and the diameters shrink from
		/// 360 to 20 px.
		/// </summary>
		private void ZobrazCep()
		{
			BlackPen.Width = 5;
			dc.DrawEllipse(BlackPen,10,10,imagesize-20,imagesize-20);
			dc.FillEllipse(CepBrush,10,10,imagesize-20,imagesize-20);
			BlackPen.Width = 1;
			for(int i=1;i<((imagesize-20)/20);i++)
			{
				dc.DrawEllipse(BlackPen,10+i*10,10+i*10,imagesize-20-i*20,imagesize-20-i*20);
			}
		}
		/// <summary>
		/// Converts a size to whole pixels with the current ratio, rounding to nearest. Every
		/// rectangle edge in the schema is rounded separately.
		/// </summary>
		private int pixel(double rozmer)
		{
			return (int)Math.Round(rozmer * ratio);
		}

		/// <summary>
		/// Builds a tab-aligned plain-text version of the summary for the clipboard. It computes
		/// the same figures as ZobrazInfo, but lines up columns with tabs instead of pixel offsets.
		/// </summary>
		private string VratTextInfo()
		{
			double x;
			string sInfo = "";
			string s = "";
			sInfo += "Souhrnné informace o pořezovém schematu";
			sInfo += "\n\n\n";

			sInfo += "druh pořezu:"+"\t\t\t\t\t";
			sInfo += "NA OSTRO S OMÍTÁNÍM";
			sInfo += "\n\n";

			sInfo += "skupina třídění suroviny:"+"\t\t\t\t";
			// The group range is taken from the first and last items of cep. An empty cep list
			// makes this index throw.
			double cep1 = (double)vystupostroomitane.cep[0];
			double cep2 = (double)vystupostroomitane.cep[vystupostroomitane.cep.Count-1];
			s = String.Format("{0:0.00} cm - {1:0.00} cm",cep1, cep2);
			sInfo += s;
			sInfo += "\n";

			sInfo += "pořezané množství suroviny:"+"\t\t\t";
			double Objem = vystupostroomitane.objem_suroviny;
			s = String.Format("{0:0.000} plm",Objem);
			sInfo += s;
			sInfo += "\n";

			sInfo += "počet pořezaných výřezů ve skupině:"+"\t\t";
			double poc = 0;
			double objemcep;
			// Pieces are summed over entries as Objem × procentocep[i] / objem_vyrezu[i]. Example:
			// Objem 10, shares {0.4, 0.6} and piece volumes {0.2, 0.3} give 20 + 20 = 40.0 ks.
			for (int i=0; i < vystupostroomitane.cep.Count; i++)
			{
				objemcep = Objem * (double)vystupostroomitane.procentocep[i];
				poc += objemcep / (double)vystupostroomitane.objem_vyrezu[i];
			}
			s = String.Format("{0:0.0} ks",poc);
			sInfo += s;
			sInfo += "\n\n";
 
			sInfo += "tloušťka středového řeziva:"+"\t\t\t";
			double tl = vystupostroomitane.tloustka_stred;
			s = String.Format("{0:0} mm",tl);
			sInfo += s;
			sInfo += "\n";

			sInfo += "minimální šířka středového řeziva:"+"\t\t";
			double sirka = vystupostroomitane.min_sirka_stred;
			s = String.Format("{0:0} mm",sirka);
			sInfo += s;
			sInfo += "\n";

			sInfo += "délka středového řeziva:"+"\t\t\t\t";
			double delka = vystupostroomitane.delka;
			s = String.Format("{0:0.00} m",delka);
			sInfo += s;

			// The celkem_vytez_* values are fractions of the input volume, so multiplying by Objem
			// gives volumes. The first total adds the stred and bok fractions.
			double vytezhrout = Objem * (vystupostroomitane.celkem_vytez_stred + vystupostroomitane.celkem_vytez_bok);
			double vytezstred = Objem * vystupostroomitane.celkem_vytez_stred;
			double vytezbok = Objem * vystupostroomitane.celkem_vytez_bok;
			double vytezboktam = Objem * vystupostroomitane.celkem_vytez_bok_tam;

			sInfo += "\n\n";
			sInfo += "řezivo celkem:"+"\t\t\t\t\t";
			s = String.Format("{0:0.000} m3",vytezhrout);
			// Values shorter than 8 characters get two tabs so the percentage column lines up.
			// "1.234 m3" is exactly 8 characters, so it gets one tab.
			if(s.Length < 8) s += "\t\t"; else s += "\t";
			sInfo += s; 
			s = String.Format("{0:0.00} %",100 * (vystupostroomitane.celkem_vytez_stred + vystupostroomitane.celkem_vytez_bok));
			sInfo += s;
			// The per-unit price adds only the positive components, so a negative stred, bokTAM or
			// bokZPET contributes nothing. The total price is that rate times objem_suroviny.
			if(VariantaOcenena)
			{
				x = 0;
				if(CenovaVytez.stred > 0) x += CenovaVytez.stred;
				if(CenovaVytez.bokTAM > 0) x += CenovaVytez.bokTAM;
				if(CenovaVytez.bokZPET > 0) x += CenovaVytez.bokZPET;
				s = "\t"+String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				sInfo += s;
				// s is reused to choose the padding before the total-price column. A price string
				// of 8 to 16 characters, including its leading tab, gets two tabs, and a longer
				// one gets one tab.
				if(s.Length < 8) s = "\t\t\t";
				if(s.Length >= 8 && s.Length <= 16) s = "\t\t";
				if(s.Length > 16) s = "\t";
				sInfo += s;
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				sInfo += s;
			}

			sInfo += "\n";
			sInfo += "řezivo celkem střed:"+"\t\t\t\t";
			s = String.Format("{0:0.000} m3",vytezstred);
			if(s.Length < 8) s += "\t\t"; else s += "\t";
			sInfo += s; 
			// The 00.00 format pads to two integer digits, so 5.3 % prints as "05.30 %".
			s = String.Format("{0:00.00} %",100 * vystupostroomitane.celkem_vytez_stred);
			sInfo += s.Trim();	
			// A negative stred price suppresses the price columns on this row. A zero price still
			// prints 0.00.
			if(VariantaOcenena && CenovaVytez.stred >= 0)
			{
				x = 0;
				x += CenovaVytez.stred;
				s = "\t"+String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				sInfo += s;
				if(s.Length < 8) s = "\t\t\t";
				if(s.Length >= 8 && s.Length <= 16) s = "\t\t";
				if(s.Length > 16) s = "\t";
				sInfo += s;
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				sInfo += s;
			}
			sInfo += "\n";
			sInfo += "řezivo celkem bok:"+"\t\t\t\t";
			s = String.Format("{0:0.000} m3",vytezbok);
			if(s.Length < 8) s += "\t\t"; else s += "\t";
			sInfo += s; 
			s = String.Format("{0:00.00} %",100 * vystupostroomitane.celkem_vytez_bok);
			sInfo += s.Trim();	
			// Only bokTAM feeds this row's rate, and a negative bokTAM hides the price columns.
			if(VariantaOcenena && CenovaVytez.bokTAM >= 0)
			{
				x = 0;
				if(CenovaVytez.bokTAM > 0) x += CenovaVytez.bokTAM;
				s = "\t"+String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				sInfo += s;
				if(s.Length < 8) s = "\t\t\t";
				if(s.Length >= 8 && s.Length <= 16) s = "\t\t";
				if(s.Length > 16) s = "\t";
				sInfo += s;
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				sInfo += s;
			}
			sInfo += "\n";
			sInfo += "řezivo celkem bok TAM:"+"\t\t\t\t";
			s = String.Format("{0:0.000} m3",vytezboktam);
			if(s.Length < 8) s += "\t\t"; else s += "\t";
			sInfo += s; 
			s = String.Format("{0:00.00} %",100 * vystupostroomitane.celkem_vytez_bok_tam);
			sInfo += s.Trim();	
			if(VariantaOcenena && CenovaVytez.bokTAM >= 0)
			{
				x = 0;
				if(CenovaVytez.bokTAM > 0) x += CenovaVytez.bokTAM;
				s = "\t"+String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				sInfo += s;
				if(s.Length < 8) s = "\t\t\t";
				if(s.Length >= 8 && s.Length <= 16) s = "\t\t";
				if(s.Length > 16) s = "\t";
				sInfo += s;
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				sInfo += s;
			}

			// Sawdust (piliny) and chips (stepky) are turned into volumes the same way as the
			// lumber fractions, by multiplying by Objem.
			double piliny = Objem * vystupostroomitane.celkem_vytez_piliny;
			double stepky = Objem * vystupostroomitane.celkem_vytez_stepky;
			sInfo += "\n\n";
			sInfo += "piliny celkem:"+"\t\t\t\t\t";
			s = String.Format("{0:0.000} m3",piliny);
			if(s.Length < 8) s += "\t\t"; else s += "\t";
			sInfo += s; 
			s = String.Format("{0:00.00} %",100 * vystupostroomitane.celkem_vytez_piliny);
			sInfo += s.Trim();	
			if(VariantaOcenena && CenovaVytez.piliny >= 0)
			{
				x = 0;
				if(CenovaVytez.piliny > 0) x += CenovaVytez.piliny;
				s = "\t"+String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				sInfo += s;
				if(s.Length < 8) s = "\t\t\t";
				if(s.Length >= 8 && s.Length <= 16) s = "\t\t";
				if(s.Length > 16) s = "\t";
				sInfo += s;
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				sInfo += s;
			}
			sInfo += "\n";
			sInfo += "štěpky celkem:"+"\t\t\t\t\t";
			s = String.Format("{0:0.000} m3",stepky);
			if(s.Length < 8) s += "\t\t"; else s += "\t";
			sInfo += s; 
			s = String.Format("{0:00.00} %",100 * vystupostroomitane.celkem_vytez_stepky);
			sInfo += s.Trim();	
			if(VariantaOcenena && CenovaVytez.stepky >= 0)
			{
				x = 0;
				if(CenovaVytez.stepky > 0) x += CenovaVytez.stepky;
				s = "\t"+String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				sInfo += s;
				if(s.Length < 8) s = "\t\t\t";
				if(s.Length >= 8 && s.Length <= 16) s = "\t\t";
				if(s.Length > 16) s = "\t";
				sInfo += s;
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				sInfo += s;
			}

			sInfo += "\n\n";
			sInfo += "počet desek středového řeziva ve výřezu:"+"\t\t";
			double pocet = vystupostroomitane.pocet_desek_stred;
			s = String.Format("{0:0} ks",pocet);
			sInfo += s;
 
			// Repeats the piece count per entry and multiplies it by pocet_desek_stred. This
			// equals the piece total above times the boards per piece: 40 pieces × 4 boards gives
			// 160.0 ks.
			double Pocet = 0;
			double ObjemCep; 
			double Obj;
			for (int i=0; i < vystupostroomitane.cep.Count; i++)
			{
				ObjemCep = Objem * (double)vystupostroomitane.procentocep[i];
				Obj = ObjemCep / (double)vystupostroomitane.objem_vyrezu[i];
				Pocet += Obj * vystupostroomitane.pocet_desek_stred;
			}
			sInfo += "\n";
			sInfo += "celkový počet desek středového řeziva:"+"\t\t";
			s = String.Format("{0:0.0} ks",Pocet);
			sInfo += s;
			return sInfo;
		}
		/// <summary>
		/// Draws the summary onto a new InfoImage. It disposes all three bitmaps first, so
		/// SchemaImage and TextImage are stale in this mode, which is why right-click disables the
		/// schema copy and save items here.
		/// </summary>
		private void ZobrazInfo()
		{
			// A priced variant needs room for the columns at tab3+170 and tab3+300, so both the
			// form and the bitmap are widened.
			if (VariantaOcenena) Width = 800; else Width = 500;
			if(InfoImage != null) InfoImage.Dispose();
			if(TextImage != null) TextImage.Dispose();
			if(SchemaImage != null) SchemaImage.Dispose();
			if (VariantaOcenena) InfoImage = new Bitmap(780,imagesize); else InfoImage = new Bitmap(450,imagesize);
			dc = Graphics.FromImage(InfoImage);
			double x;
			// y advances by tab (25 px) between groups of rows and by tab2 (18 px) between rows in
			// a group. Values start at x = tab3 (300), percentages at +100, rates at +170 and
			// totals at +300.
			float y = 0;
			float tab = 25;
			float tab2 = 18;
			float tab3 = 300;

			string s = "";

			SolidBrush CernyStetec = new SolidBrush(Color.Navy);

			Font textFont1 = new Font("Times New Roman",11,FontStyle.Regular);
			Font textFont2 = new Font("Times New Roman",11,FontStyle.Bold);
			Font textFont3 = new Font("Times New Roman",15,FontStyle.Bold);


			dc.DrawString("Souhrnné informace o pořezovém schematu",textFont2,CernyStetec,0,y);
			y += 2 * tab;

			dc.DrawString("druh pořezu:",textFont1,CernyStetec,0,y);
			dc.DrawString("NA OSTRO S OMÍTÁNÍM",textFont1,CernyStetec,tab3,y);
			y += tab;

			dc.DrawString("skupina třídění suroviny:",textFont1,CernyStetec,0,y);
			// As in the text version, the range comes from the first and last items of cep, and an
			// empty list throws.
			double cep1 = (double)vystupostroomitane.cep[0];
			double cep2 = (double)vystupostroomitane.cep[vystupostroomitane.cep.Count-1];
			s = String.Format("{0:0.00} cm - {1:0.00} cm",cep1, cep2);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y);
			y += tab2;

			dc.DrawString("pořezané množství suroviny:",textFont1,CernyStetec,0,y);
			double Objem = vystupostroomitane.objem_suroviny;
			s = String.Format("{0:0.000} plm",Objem);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y);
			y += tab2;

			dc.DrawString("počet pořezaných výřezů ve skupině:",textFont1,CernyStetec,0,y);
			double poc = 0;
			double objemcep;
			// Same piece count as VratTextInfo: each entry's share of the input volume divided by
			// its piece volume.
			for (int i=0; i < vystupostroomitane.cep.Count; i++)
			{
				objemcep = Objem * (double)vystupostroomitane.procentocep[i];
				poc += objemcep / (double)vystupostroomitane.objem_vyrezu[i];
			}
			s = String.Format("{0:0.0} ks",poc);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y);
			y += tab;
 
			dc.DrawString("tloušťka středového řeziva:",textFont1,CernyStetec,0,y);
			double tl = vystupostroomitane.tloustka_stred;
			s = String.Format("{0:0} mm",tl);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y);
			y += tab2;

			dc.DrawString("minimální šířka středového řeziva:",textFont1,CernyStetec,0,y);
			double sirka = vystupostroomitane.min_sirka_stred;
			s = String.Format("{0:0} mm",sirka);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y);
			y += tab2;
			
			dc.DrawString("délka středového řeziva:",textFont1,CernyStetec,0,y);
			double delka = vystupostroomitane.delka;
			s = String.Format("{0:0.00} m",delka);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y);

			double vytezhrout = Objem * (vystupostroomitane.celkem_vytez_stred + vystupostroomitane.celkem_vytez_bok);
			double vytezstred = Objem * vystupostroomitane.celkem_vytez_stred;
			double vytezbok = Objem * vystupostroomitane.celkem_vytez_bok;
			double vytezboktam = Objem * vystupostroomitane.celkem_vytez_bok_tam;

			y += tab;
			dc.DrawString("řezivo celkem:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.000} m3",vytezhrout);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y); 
			s = String.Format("{0:0.00} %",100 * (vystupostroomitane.celkem_vytez_stred + vystupostroomitane.celkem_vytez_bok));
			dc.DrawString(s,textFont1,CernyStetec,tab3+100,y);
			// The rate sums the positive stred, bokTAM and bokZPET prices, so negative values are
			// treated as absent.
			if(VariantaOcenena)
			{
				x = 0;
				if(CenovaVytez.stred > 0) x += CenovaVytez.stred;
				if(CenovaVytez.bokTAM > 0) x += CenovaVytez.bokTAM;
				if(CenovaVytez.bokZPET > 0) x += CenovaVytez.bokZPET;
				s = String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(s,textFont1,CernyStetec,tab3+170,y);
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				dc.DrawString(s,textFont1,CernyStetec,tab3+300,y); 
			}

			y += tab2;
			dc.DrawString("řezivo celkem střed:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.000} m3",vytezstred);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y); 
			s = String.Format("{0:0.00} %",100 * vystupostroomitane.celkem_vytez_stred);
			dc.DrawString(s,textFont1,CernyStetec,tab3+100,y);	
			if(VariantaOcenena && CenovaVytez.stred >= 0)
			{
				x = 0;
				x += CenovaVytez.stred;
				s = String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(s,textFont1,CernyStetec,tab3+170,y);
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				dc.DrawString(s,textFont1,CernyStetec,tab3+300,y);
			}

			y += tab2;
			dc.DrawString("řezivo celkem bok:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.000} m3",vytezbok);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y); 
			s = String.Format("{0:0.00} %",100 * vystupostroomitane.celkem_vytez_bok);
			dc.DrawString(s,textFont1,CernyStetec,tab3+100,y);	
			// This row is priced when either side price is nonnegative, and it adds whichever of
			// the two is positive.
			if(VariantaOcenena && (CenovaVytez.bokTAM >= 0 || CenovaVytez.bokZPET >= 0))
			{
				x = 0;
				if(CenovaVytez.bokTAM > 0) x += CenovaVytez.bokTAM;
				if(CenovaVytez.bokZPET > 0) x += CenovaVytez.bokZPET;
				s = String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(s,textFont1,CernyStetec,tab3+170,y);
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				dc.DrawString(s,textFont1,CernyStetec,tab3+300,y); 
			}

			y += tab2;
			dc.DrawString("řezivo celkem bok TAM:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.000} m3",vytezboktam);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y); 
			s = String.Format("{0:0.00} %",100 * vystupostroomitane.celkem_vytez_bok_tam);
			dc.DrawString(s,textFont1,CernyStetec,tab3+100,y);	
			// The bok TAM row uses bokTAM alone. A negative value hides its price columns.
			if(VariantaOcenena && CenovaVytez.bokTAM >= 0)
			{
				x = 0;
				x += CenovaVytez.bokTAM;
				s = String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(s,textFont1,CernyStetec,tab3+170,y); 
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				dc.DrawString(s,textFont1,CernyStetec,tab3+300,y); 
			}

			double piliny = Objem * vystupostroomitane.celkem_vytez_piliny;
			double stepky =  Objem * vystupostroomitane.celkem_vytez_stepky;
			y += tab;
			dc.DrawString("piliny celkem:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.000} m3",piliny);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y); 
			s = String.Format("{0:0.00} %",100 * vystupostroomitane.celkem_vytez_piliny);
			dc.DrawString(s,textFont1,CernyStetec,tab3+100,y);	
			if(VariantaOcenena && CenovaVytez.piliny >= 0)
			{
				x = 0;
				x += CenovaVytez.piliny;
				s = String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(s,textFont1,CernyStetec,tab3+170,y);
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				dc.DrawString(s,textFont1,CernyStetec,tab3+300,y);
			}

			y += tab2;
			dc.DrawString("štěpky celkem:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.000} m3",stepky);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y); 
			s = String.Format("{0:0.00} %",100 * vystupostroomitane.celkem_vytez_stepky);
			dc.DrawString(s,textFont1,CernyStetec,tab3+100,y);	
			if(VariantaOcenena && CenovaVytez.stepky >= 0)
			{
				x = 0;
				x += CenovaVytez.stepky;
				s = String.Format("{0:0.00} ",x) + CenovaVytez.mena.Trim() + "/plm";
				dc.DrawString(s,textFont1,CernyStetec,tab3+170,y); 
				s = String.Format("{0:0.00} ",x * vystupostroomitane.objem_suroviny) + CenovaVytez.mena.Trim();
				dc.DrawString(s,textFont1,CernyStetec,tab3+300,y); 
			}

			y += tab;
			dc.DrawString("počet desek středového řeziva ve výřezu:",textFont1,CernyStetec,0,y);
			double pocet = vystupostroomitane.pocet_desek_stred;
			s = String.Format("{0:0} ks",pocet);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y); 
			// Total middle boards equal pieces per entry × pocet_desek_stred, summed over all
			// entries.
			double Pocet = 0;
			double ObjemCep; 
			double Obj;
			for (int i=0; i < vystupostroomitane.cep.Count; i++)
			{
				ObjemCep = Objem * (double)vystupostroomitane.procentocep[i];
				Obj = ObjemCep / (double)vystupostroomitane.objem_vyrezu[i];
				Pocet += Obj * vystupostroomitane.pocet_desek_stred;
			}
			y += tab2;
			dc.DrawString("celkový počet desek středového řeziva:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.0} ks",Pocet);
			dc.DrawString(s,textFont1,CernyStetec,tab3,y);

			// Releases the fonts, the brush and the Graphics. The dc field still refers to the
			// disposed Graphics until the next Zobraz* call replaces it.
			textFont1.Dispose();
			textFont2.Dispose();
			textFont3.Dispose();
			CernyStetec.Dispose();
			dc.Dispose();
		}

		/// <summary>
		/// Builds the tab-aligned clipboard text for the entry at AktualniIndexCepu, matching what
		/// ZobrazText draws. It must only be called when the index is 0 or above.
		/// </summary>
		private string VratTextCep()
		{
			string s = "";
			// ObjemV is the part of the input volume that belongs to this entry: objem_suroviny ×
			// procentocep[index].
			double ObjemV = vystupostroomitane.objem_suroviny;
			ObjemV *= (double)vystupostroomitane.procentocep[AktualniIndexCepu];
			s += "čepový průměr:"+"\t\t\t";
			double cep = (double)vystupostroomitane.cep[AktualniIndexCepu];
			string slovo = String.Format("{0:0.00} cm",cep);
			s += slovo;
			s += "\n\n";
			s += "objem výřezu:"+"\t\t\t";
			cep = (double)vystupostroomitane.objem_vyrezu[AktualniIndexCepu];
			slovo = String.Format("{0:0.0000} m3",cep);
			s += slovo;
			s += "\n";
			s += "délka výřezu:"+"\t\t\t";
			cep = vystupostroomitane.delka;
			slovo = String.Format("{0:0.0} m",cep);
			s += slovo;
			s += "\n\n";
			s += "množství suroviny v čepu:"+"\t";
			slovo = String.Format("{0:0.000} plm",ObjemV);
			s += slovo;
			s += "\n";
			s += "podíl suroviny ve skupině:"+"\t";
			slovo = String.Format("{0:0.00} %", 100*(double)vystupostroomitane.procentocep[AktualniIndexCepu]);
			s += slovo;
			s += "\n";
			s += "počet výřezů v čepu:"+"\t\t";
			cep = ObjemV / (double)vystupostroomitane.objem_vyrezu[AktualniIndexCepu];
			slovo = String.Format("{0:0.0} ks",cep);
			s += slovo;
			s += "\n\n";

			s += "tloušťka řeziva střed:"+"\t\t";
			cep = vystupostroomitane.tloustka_stred;
			slovo = String.Format("{0:0} mm",cep);
			s += slovo;
			s += "\n";
			s += "nejmenší šířka řeziva střed:"+"\t";
			cep = vystupostroomitane.min_sirka_stred;
			slovo = String.Format("{0:0} mm",cep);
			s += slovo;
			
			// The last item of desky is the innermost width. Items before it are listed moving
			// outward, each labelled "2 x" because the schema draws them as mirrored pairs.
			ArrayList desky = (ArrayList)vystupostroomitane.desky_stred_ostro[AktualniIndexCepu];
            int SPocet = vystupostroomitane.pocet_desek_stred;

			s += "\n";
			slovo =String.Format("šířky řeziva střed ( {0} ks středových desek):",vystupostroomitane.pocet_desek_stred);
			s += slovo;
			string I1 = " 1 x ";
			// An even pocet_desek_stred means there is no single central board, so the innermost
			// width is also a pair. Example: pocet 5 with desky {a,b,c} gives " 1 x c mm, 2 x b
			// mm, 2 x a mm".
			if(SPocet % 2 == 0) I1 = " 2 x ";
			
			slovo = I1 + desky[desky.Count-1].ToString() + " mm";
			if(desky.Count > 1)
			{
				// The first line shows at most four widths, from indices Count-1 down to Count-4.
				for(int i=1; i < Math.Min(4,desky.Count) ; i++)
				{
					cep = (double)desky[desky.Count-1-i];
					slovo += String.Format(", 2 x {0} mm",cep);
				}
			}
			s += "\n";
			s += slovo;

			slovo = "";
			string carka = "";
			// Up to four further widths, from indices Count-5 downward, go on a second line.
			// Example: Count 10 prints indices 5, 4, 3, 2 and then adds " ..." because Count > 8.
			// Count 6 prints indices 1 and 0.
			if(desky.Count > 4)
			{
                for (int i = 1; i < Math.Min(5, desky.Count - 3); i++)
				{
					cep = (double)desky[desky.Count-4-i];
					slovo += String.Format("{0} 2 x {1} mm",carka,cep);
					// carka stays empty for the first item, so only later items are preceded by a
					// comma.
					carka = ",";
				}
				if(desky.Count > 8)     slovo += " ...";
				s+= "\n";
				s += slovo;
			}
			s+= "\n\n";
			
			s += "řezivo v čepu celkem:"+"\t\t";
			// Each yield row shows volume = fraction × ObjemV, followed by the fraction as a
			// percentage.
			cep = ((double) vystupostroomitane.vytez_stred[AktualniIndexCepu] + (double) vystupostroomitane.vytez_bok[AktualniIndexCepu]) * ObjemV;
			slovo = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * ((double) vystupostroomitane.vytez_stred[AktualniIndexCepu] + (double) vystupostroomitane.vytez_bok[AktualniIndexCepu]));
			s += slovo;
			s += "\n";
			s += "řezivo v čepu celkem střed:"+"\t";
			cep = (double) vystupostroomitane.vytez_stred[AktualniIndexCepu] * ObjemV;
			slovo = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_stred[AktualniIndexCepu]);
			s += slovo;
			s += "\n";
			s += "řezivo v čepu celkem bok:"+"\t";
			cep = (double) vystupostroomitane.vytez_bok[AktualniIndexCepu] * ObjemV;
			slovo = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_bok[AktualniIndexCepu]);
			s += slovo;
			s += "\n\n";
			s += "piliny v čepu:"+"\t\t\t";
			cep = (double) vystupostroomitane.vytez_piliny[AktualniIndexCepu] * ObjemV;
			slovo = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_piliny[AktualniIndexCepu]);
			s += slovo;
			s += "\n";
			s += "štěpky v čepu:"+"\t\t\t";
			cep = (double) vystupostroomitane.vytez_stepky[AktualniIndexCepu] * ObjemV;
			slovo = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_stepky[AktualniIndexCepu]);
			s += slovo;
	
			// Each entry stores up to four side boards in fixed-size arrays, and pocetbt counts
			// the slots with a positive width. Only the first pocetbt slots are printed, so used
			// slots are expected to be at the front.
			int pocetbt =0;
			double [] tlboktam = new double [4];
			tlboktam = (double[])vystupostroomitane.tloustka_bok_tam[AktualniIndexCepu];
			double [] sbktam = new double[4];
			sbktam =(double[])vystupostroomitane.sirka_bok_tam[AktualniIndexCepu];
			double [] dbktam =new double[4];
			dbktam = (double[])vystupostroomitane.delka_bok_tam[AktualniIndexCepu];
			for(int i =0; i<4;i++)
			{
				if(sbktam[i]>0) pocetbt +=1;
			}
			s += "\n\n";
			s+= "bok TAM:";
			for(int i =0; i < pocetbt; i++)
			{
				s += "\n";
				slovo = String.Format("{0:0} mm x {1:0} mm x {2:0.0} m", tlboktam[i], sbktam[i], dbktam[i]);
				s += slovo;
			}
			return s;
		}
		/// <summary>
		/// Draws the per-entry text panel onto TextImage at 350 × (imagesize+20) px, with values at
		/// x = 200. Paint calls it after ZobrazSchema, so it keeps SchemaImage and disposes only
		/// InfoImage and the old TextImage.
		/// </summary>
		private void ZobrazText()
		{
			// The form must fit the schema at x = 16 and the panel at x = 32 + imagesize, so its
			// width is 400 + 432 = 832.
			Width = imagesize + 432;
			if(InfoImage != null) InfoImage.Dispose();
			if(TextImage != null) TextImage.Dispose();
			TextImage = new Bitmap(350,imagesize+20);
			dc = Graphics.FromImage(TextImage);
			float y = 0;
			float tab = 25;
			float tab2 = 18;
			double ObjemV = vystupostroomitane.objem_suroviny;
			ObjemV *= (double)vystupostroomitane.procentocep[AktualniIndexCepu];

			Font textFont1 = new Font("Times New Roman",11,FontStyle.Regular);
			Font textFont2 = new Font("Times New Roman",11,FontStyle.Bold);

			SolidBrush CernyStetec = new SolidBrush(Color.Black);
			dc.DrawString("čepový průměr:",textFont2,CernyStetec,0,y);
			double cep = (double)vystupostroomitane.cep[AktualniIndexCepu];
			string s = String.Format("{0:0.00} cm",cep);
			dc.DrawString(s,textFont2,CernyStetec,200,y);
			y += tab;
			dc.DrawString("objem výřezu:",textFont1,CernyStetec,0,y);
			cep = (double)vystupostroomitane.objem_vyrezu[AktualniIndexCepu];
			s = String.Format("{0:0.0000} m3",cep);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab2;
			dc.DrawString("délka výřezu:",textFont1,CernyStetec,0,y);
			cep = vystupostroomitane.delka;
			s = String.Format("{0:0.0} m",cep);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab;
			dc.DrawString("množství suroviny v čepu:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.000} plm",ObjemV);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab2;
			dc.DrawString("podíl suroviny ve skupině:",textFont1,CernyStetec,0,y);
			s = String.Format("{0:0.00} %", 100*(double)vystupostroomitane.procentocep[AktualniIndexCepu]);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab2;
			dc.DrawString("počet výřezů v čepu:",textFont1,CernyStetec,0,y);
			cep = ObjemV / (double)vystupostroomitane.objem_vyrezu[AktualniIndexCepu];
			s = String.Format("{0:0.0} ks",cep);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab;
			dc.DrawString("tloušťka řeziva střed:",textFont1,CernyStetec,0,y);
			cep = vystupostroomitane.tloustka_stred;
			s = String.Format("{0:0} mm",cep);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab2;
			dc.DrawString("nejmenší šířka řeziva střed:",textFont1,CernyStetec,0,y);
			cep = vystupostroomitane.min_sirka_stred;
			s = String.Format("{0:0} mm",cep);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			
			// Uses the same innermost-first width listing as VratTextCep: a central "1 x" or "2 x"
			// entry, up to three more pairs, then an optional second line.
			ArrayList desky = (ArrayList)vystupostroomitane.desky_stred_ostro[AktualniIndexCepu];
            int SPocet = vystupostroomitane.pocet_desek_stred;
			y += tab2;
			s =String.Format("šířky řeziva střed ( {0} ks středových desek):",vystupostroomitane.pocet_desek_stred);
			dc.DrawString(s,textFont1,CernyStetec,0,y);
			string I1 = " 1 x ";
			if(SPocet % 2 == 0) I1 = " 2 x ";
			
			s = I1 + desky[desky.Count-1].ToString() + " mm";
			if(desky.Count > 1)
			{
				for(int i=1; i < Math.Min(4,desky.Count) ; i++)
				{
					cep = (double)desky[desky.Count-1-i];
					s += String.Format(", 2 x {0} mm",cep);
				}
			}
			
			y += tab2;
			dc.DrawString(s,textFont1,CernyStetec,0,y);
			s = "";
			string carka = "";
			if(desky.Count > 4)
			{
                for (int i = 1; i < Math.Min(5, desky.Count - 3); i++)
				{
					cep = (double)desky[desky.Count-4-i];
					s += String.Format("{0} 2 x {1} mm",carka,cep);
					carka = ",";
				}
				if(desky.Count > 8)     s += " ...";
				y+= tab2;
				dc.DrawString(s,textFont1,CernyStetec,0,y);
			}
			y+= tab;
			
			dc.DrawString("řezivo v čepu celkem:",textFont1,CernyStetec,0,y);
			cep = ((double) vystupostroomitane.vytez_stred[AktualniIndexCepu] + (double) vystupostroomitane.vytez_bok[AktualniIndexCepu]) * ObjemV;
			s = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * ((double) vystupostroomitane.vytez_stred[AktualniIndexCepu] + (double) vystupostroomitane.vytez_bok[AktualniIndexCepu]));
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab2;
			dc.DrawString("řezivo v čepu celkem střed:",textFont1,CernyStetec,0,y);
			cep = (double) vystupostroomitane.vytez_stred[AktualniIndexCepu] * ObjemV;
			s = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_stred[AktualniIndexCepu]);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab2;
			dc.DrawString("řezivo v čepu celkem bok:",textFont1,CernyStetec,0,y);
			cep = (double) vystupostroomitane.vytez_bok[AktualniIndexCepu] * ObjemV;
			s = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_bok[AktualniIndexCepu]);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab;
			dc.DrawString("piliny v čepu:",textFont1,CernyStetec,0,y);
			cep = (double) vystupostroomitane.vytez_piliny[AktualniIndexCepu] * ObjemV;
			s = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_piliny[AktualniIndexCepu]);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
			y += tab2;
			dc.DrawString("štěpky v čepu:",textFont1,CernyStetec,0,y);
			cep = (double) vystupostroomitane.vytez_stepky[AktualniIndexCepu] * ObjemV;
			s = String.Format("{0:0.000} m3    {1:0.00} %",cep, 100 * (double) vystupostroomitane.vytez_stepky[AktualniIndexCepu]);
			dc.DrawString(s,textFont1,CernyStetec,200,y);
	
			// Side boards are counted by their positive widths, and only the leading pocetbt slots
			// are drawn.
			int pocetbt =0;
			double [] tlboktam = new double [4];
			tlboktam = (double[])vystupostroomitane.tloustka_bok_tam[AktualniIndexCepu];
			double [] sbktam = new double[4];
			sbktam =(double[])vystupostroomitane.sirka_bok_tam[AktualniIndexCepu];
			double [] dbktam =new double[4];
			dbktam = (double[])vystupostroomitane.delka_bok_tam[AktualniIndexCepu];
			for(int i =0; i<4;i++)
			{
				if(sbktam[i]>0) pocetbt +=1;
			}
			y += tab;
			dc.DrawString("bok TAM:",textFont1,CernyStetec,0,y);
			for(int i =0; i < pocetbt; i++)
			{
				y += tab2;
				s = String.Format("{0:0} mm x {1:0} mm x {2:0.0} m", tlboktam[i], sbktam[i], dbktam[i]);
				dc.DrawString(s,textFont1,CernyStetec,0,y);
			}
			textFont1.Dispose();
			textFont2.Dispose();
			CernyStetec.Dispose();
			dc.Dispose();
		}

		/// <summary>
		/// Draws this entry's side boards on both sides of a central zone zona wide, measured in
		/// board units. The left side starts at Sx - zona/2 and steps left by thickness plus kerf
		/// before each board. The right side starts a kerf beyond Sx + zona/2, draws, then steps
		/// right. Each board is enlarged by SNadmirou before scaling, centred vertically on Sy, and
		/// labelled with its nominal sizes only on the right side.
		/// </summary>
		private void ostroboktam(double zona)
		{
			double tl,sir;
			int x,y;
			int pocetbt =0;

			double [] tlboktam = new double [4];
			tlboktam = (double[])vystupostroomitane.tloustka_bok_tam[AktualniIndexCepu];
			double [] sbktam = new double[4];
			sbktam =(double[])vystupostroomitane.sirka_bok_tam[AktualniIndexCepu];
			double [] dbktam =new double[4];
			dbktam = (double[])vystupostroomitane.delka_bok_tam[AktualniIndexCepu];
			for(int i =0; i<4;i++)
			{
				if(sbktam[i]>0) pocetbt +=1;
			}
			// Returns when no slot has a positive width, so nothing is drawn.
			if(!(pocetbt > 0)) return;

			BlackPen.Width = 2;
			double rez = vystupostroomitane.rezna_spara_tam;
			double arr = vystupostroomitane.delka;
			// Example: with ratio 1.267 and zona 100, the left start is 200 - pixel(50) = 137. A
			// 25 mm board with 4 mm kerf then moves x by pixel(29) = 37 to 100, and the board is
			// 32 px wide.
			double zonapix = zona / 2;
			x = Sx - pixel(zonapix);

			Rectangle wood = new Rectangle(x,0,0,0);

			for (int i = 0; i < pocetbt; i++)
			{
				tl = SNadmirou(tlboktam[i]);
				sir = SNadmirou(sbktam[i]);
				x -= pixel(tl + rez);
				y = Sy - pixel(sir / 2);
				wood.X = x;
				wood.Y = y;
				wood.Width = pixel(tl);
				wood.Height = pixel(sir);
				// Exact double equality: only side boards whose length exactly equals delka get
				// the hatch.
				if(arr == dbktam[i])
				{
					dc.FillRectangle(SideWoodBrush,wood);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,wood);
				}
				dc.DrawRectangle(BlackPen,wood);
			}

			x = Sx + pixel(zonapix + rez);

			SizeF textSize = new SizeF(0,0);

			for (int i = 0; i < pocetbt; i++)
			{
				tl = SNadmirou(tlboktam[i]);
				sir = SNadmirou(sbktam[i]);
				y = Sy - pixel(sir / 2);
				wood.X = x;
				wood.Y = y;
				wood.Width = pixel(tl);
				wood.Height = pixel(sir);
				
				double Headline;
				double Topline;
				double Sideline;
				string text = "";

				if(arr == dbktam[i])
				{
					dc.FillRectangle(SideWoodBrush,wood);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,wood);
				}

				Rectangle textArea = new Rectangle(0,0,0,0);

				Font textFont = new Font(FontFamily.GenericSansSerif,9,GraphicsUnit.Pixel);
				SolidBrush textBrush = new SolidBrush(Color.Black);
				StringFormat stringFormat = new StringFormat();

				// Center text alignment
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.FormatFlags = StringFormatFlags.DirectionVertical; //Set text to VERTICAL!!! 

				Headline = tlboktam[i];
				Topline = sbktam[i];
				Sideline = dbktam[i];
				text = "";
				text = String.Format("{0:0} x {1:0} x {2:0.00}",Headline,Topline,Sideline);

				// The label is measured with the vertical format so its box matches the rotated
				// text. The box is padded 4 px, centred in the board, and filled white so the
				// hatch does not run under the text. The board outline is drawn after the label so
				// it stays on top.
				textSize = dc.MeasureString(text,textFont,0,stringFormat);
				textArea.Height = (int)(textSize.Height + 4);
				textArea.Width = (int)(textSize.Width + 4);
				textArea.Y = y + (wood.Height - textArea.Height)/2;
				textArea.X = x + (wood.Width - textArea.Width)/2;

				dc.FillRectangle(WhiteBrush,textArea);
				dc.DrawRectangle(WhitePen,textArea);

				dc.DrawString(text,textFont,textBrush,textArea,stringFormat);
				textFont.Dispose();
				textBrush.Dispose();

				dc.DrawRectangle(BlackPen,wood);	

				x += pixel(tl + rez);

			}

		}

		/// <summary>
		/// Draws the single central middle board used when pocet_desek_stred is odd. It takes the
		/// width from the last item of desky, and its left edge is Sx + pixel(tl/2) - pixel(tl), so
		/// it straddles the centre. The label shows nominal thickness, width and delka.
		/// </summary>
		private void prvnideska()
		{
			ArrayList desky = (ArrayList)vystupostroomitane.desky_stred_ostro[AktualniIndexCepu]; 
			double tl, sir;
			int x,y;
			int SPocet = desky.Count -1; 
			
			BlackPen.Width = 2;

			double rez = vystupostroomitane.rezna_spara_tam;
			double arr = vystupostroomitane.delka;

			tl = SNadmirou(vystupostroomitane.tloustka_stred);
			sir = SNadmirou((double)desky[SPocet]);
			double temp = tl / 2;
			x = Sx + pixel(temp);
			Rectangle wood = new Rectangle(x,0,0,0);

			x -= pixel(tl);
			y = Sy - pixel(sir / 2);
			wood.X = x;
			wood.Y = y;
			wood.Width = pixel(tl);
			wood.Height = pixel(sir);
			dc.FillRectangle(WoodBrush,wood);

			SizeF textSize = new SizeF(0,0);
			Rectangle textArea = new Rectangle(0,0,0,0);

			Font textFont = new Font(FontFamily.GenericSansSerif,9,GraphicsUnit.Pixel);
			SolidBrush textBrush = new SolidBrush(Color.Black);
			StringFormat stringFormat = new StringFormat();

			// Center text alignment
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.DirectionVertical; //Set text to VERTICAL!!!

			double Headline = vystupostroomitane.tloustka_stred;
			double Topline = (double) desky[SPocet];
			double Sideline = arr;
		
			string text = "";
			text = String.Format("{0:0} x {1:0} x {2:0.00}",Headline,Topline,Sideline);

			textSize = dc.MeasureString(text,textFont,0,stringFormat);
			textArea.Height = (int)(textSize.Height + 4);
			textArea.Width = (int)(textSize.Width + 4);
			textArea.Y = y + (wood.Height - textArea.Height)/2;
			textArea.X = x + (wood.Width - textArea.Width)/2;

			dc.FillRectangle(WhiteBrush,textArea);
			dc.DrawRectangle(WhitePen,textArea);

			dc.DrawString(text,textFont,textBrush,textArea,stringFormat);
			textFont.Dispose();
			textBrush.Dispose();

			dc.DrawRectangle(BlackPen,wood);	
		}

		/// <summary>
		/// Draws N mirrored pairs of middle boards around a central gap of zona. The innermost pair
		/// uses desky[N-1] and the outermost uses desky[0], matching the text listing. The left
		/// copies are unlabelled, and the right copies carry vertical labels.
		/// </summary>
		private void omitaneostrodesky(int N, double zona)
		{
			ArrayList desky = (ArrayList)vystupostroomitane.desky_stred_ostro[AktualniIndexCepu];

			// When N is 0, as with a single middle board, there are no pairs and nothing is drawn.
			if(!(N > 0)) return;
			BlackPen.Width = 2;

			double tl, sir;
			int x,y;
			double rez = vystupostroomitane.rezna_spara_tam;
			double arr = vystupostroomitane.delka;
			double zonapix = zona / 2; 

			// Example for the even case, where zona = -rez: x starts at Sx + pixel(rez/2). The
			// first left board then spans to about Sx - rez/2, and the right side also starts at
			// Sx + pixel(rez/2), so one kerf sits centred on Sx.
			x = Sx - pixel(zonapix);
			Rectangle wood = new Rectangle(x,0,0,0);

			for(int i = (1); i <= N; i++)
			{
				tl = SNadmirou(vystupostroomitane.tloustka_stred);
				sir = SNadmirou((double)desky[N-i]);
				x -= pixel(tl + rez);
				y = Sy - pixel((sir / 2));
				wood.X = x;
				wood.Y = y;
				wood.Width = pixel(tl);
				wood.Height = pixel(sir);
				dc.FillRectangle(WoodBrush,wood);
				dc.DrawRectangle(BlackPen,wood);
			}

			x = Sx + pixel(zonapix + rez);

			SizeF textSize = new SizeF(0,0);

			double Headline = vystupostroomitane.tloustka_stred;
			double Topline;
			double Sideline = arr; 
		
			string text= "";

			Rectangle textArea = new Rectangle(0,0,0,0);

			Font textFont = new Font(FontFamily.GenericSansSerif,9,GraphicsUnit.Pixel);
			SolidBrush textBrush = new SolidBrush(Color.Black);
			StringFormat stringFormat = new StringFormat();

			// Center text alignment
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.DirectionVertical; //Set text to VERTICAL!!!
 
			for(int i = (1); i <= N; i++)
			{
				tl = SNadmirou(vystupostroomitane.tloustka_stred);
				sir = SNadmirou((double)desky[N-i]);
				y = Sy - pixel(sir / 2);
				wood.X = x;
				wood.Y = y;
				wood.Width = pixel(tl);
				wood.Height = pixel(sir);
				dc.FillRectangle(WoodBrush,wood);

				Topline = (double) desky[N-i];
				text = "";
				text = String.Format("{0:0} x {1:0} x {2:0.00}",Headline,Topline,Sideline);

				textSize = dc.MeasureString(text,textFont,0,stringFormat);
				textArea.Height = (int)(textSize.Height + 4);
				textArea.Width = (int)(textSize.Width + 4);
				textArea.Y = y + (wood.Height - textArea.Height)/2;
				textArea.X = x + (wood.Width - textArea.Width)/2;
				dc.FillRectangle(WhiteBrush,textArea);
				dc.DrawRectangle(WhitePen,textArea);
				dc.DrawString(text,textFont,textBrush,textArea,stringFormat);

				dc.DrawRectangle(BlackPen,wood);
				x += pixel(tl + rez);
			}
			textFont.Dispose();
			textBrush.Dispose();
		}

		/// <summary>
		/// Splits pocet_desek_stred into pairs plus an optional central board. Example: 5 gives
		/// test 1 and 2 pairs, so prvnideska draws the centre and the pairs start half a board
		/// away. 4 gives 2 pairs around a single central kerf.
		/// </summary>
		private void omitaneostrostred()
		{
			int SPocet = vystupostroomitane.pocet_desek_stred;
			int test = SPocet % 2;
			SPocet /=2;
			// A negative zona lets omitaneostrodesky add one kerf at the centre, so two pairs of
			// boards with no central board are separated by exactly one kerf.
			double zona = -1 * vystupostroomitane.rezna_spara_tam;

			if(test == 0)
			{
				omitaneostrodesky(SPocet, zona);
			}
			else
			{
				prvnideska();
				zona = SNadmirou(vystupostroomitane.tloustka_stred);
				omitaneostrodesky(SPocet, zona);
			}
		}

		/// <summary>
		/// The full middle zone is n boards plus n-1 kerfs, so the side boards start beyond it.
		/// Example: 4 boards of 27 mm with a 4 mm kerf give 108 + 12 = 120, so side boards begin 60
		/// units from the centre.
		/// </summary>
		private void omitaneostro()
		{
			double tl = SNadmirou(vystupostroomitane.tloustka_stred); //jedna deska 
			float tlpix = (float) tl; 
			float zonaHD = (float)(tlpix + vystupostroomitane.rezna_spara_tam); 
			int SPocet = vystupostroomitane.pocet_desek_stred; 
			double zona = (SPocet * tl) + (SPocet-1)* vystupostroomitane.rezna_spara_tam;
			float zonaHDpix = (float) (zona/2);

			omitaneostrostred();
			ostroboktam(zona);
		}


		/// <summary>
		/// Rebuilds SchemaImage for the current entry. It creates the pens and brushes the helpers
		/// use, fills the bitmap white, sets ratio, draws the circle, then draws the boards on top,
		/// and finally disposes the drawing objects.
		/// </summary>
		private void ZobrazSchema()
		{
			Width = imagesize + 432;
			if(InfoImage != null) InfoImage.Dispose();
			if(SchemaImage != null) SchemaImage.Dispose();
			SchemaImage = new Bitmap(imagesize,imagesize);
			dc = Graphics.FromImage(SchemaImage);

			BlackPen = new Pen(Color.Black,5);
			WhitePen = new Pen(Color.White,1);
			CepBrush = new SolidBrush(Color.White);
			WhiteBrush = new SolidBrush(Color.FromArgb(255,255,255));
			dc.FillRectangle(WhiteBrush,0,0,imagesize,imagesize);
			WoodBrush = new HatchBrush(HatchStyle.DarkUpwardDiagonal,Color.Black,Color.White);
			SideWoodBrush = new HatchBrush(HatchStyle.LightUpwardDiagonal,Color.Black,Color.White);

			// Scales the entry's cep, times 10, to the 380 px circle diameter, so boards appear at
			// the same scale as the circle.
			ratio = (imagesize-20) / (10 * (double)VystupOstroOmitane.cep[AktualniIndexCepu]);

			ZobrazCep();
			omitaneostro();

			WoodBrush.Dispose();
			SideWoodBrush.Dispose();
			BlackPen.Dispose();
			CepBrush.Dispose();
			WhiteBrush.Dispose();
			dc.Dispose();
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Backing field for VariantaOcenena. It is false until the variant is priced or the caller
		/// sets it.
		/// </summary>
		private bool variantaocenena = false;

		/// <summary>
		/// The side length of the schema bitmap. It also sets the circle size, Sx and Sy, the form
		/// width and the position of the text panel.
		/// </summary>
		private int imagesize = 400;

		/// <summary>
		/// Sets up the designer controls and a white background. Data and the display mode are set
		/// later by the caller and by Load.
		/// </summary>
		public frmCutSchemaOstroOmitane()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.BackColor = Color.White;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The bitmaps are not disposed in this
			// method.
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
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCutSchemaOstroOmitane));
			this.btnMainInfo = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCepDetail = new System.Windows.Forms.Button();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuCutSchemaCopy = new System.Windows.Forms.MenuItem();
			this.mnuCutSchemaSave = new System.Windows.Forms.MenuItem();
			this.mnuSep1 = new System.Windows.Forms.MenuItem();
			this.mnuTextCopy = new System.Windows.Forms.MenuItem();
			this.mnuSep2 = new System.Windows.Forms.MenuItem();
			this.mnuPrint = new System.Windows.Forms.MenuItem();
			this.mnuSep3 = new System.Windows.Forms.MenuItem();
			this.mnuOcenitVariantu = new System.Windows.Forms.MenuItem();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.mnuXMLSchemaSave = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// btnMainInfo
			// 
			this.btnMainInfo.Location = new System.Drawing.Point(24, 424);
			this.btnMainInfo.Name = "btnMainInfo";
			this.btnMainInfo.Size = new System.Drawing.Size(120, 24);
			this.btnMainInfo.TabIndex = 0;
			this.btnMainInfo.Text = "Souhrnné informace";
			this.btnMainInfo.Click += new System.EventHandler(this.btnMainInfo_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(160, 424);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(96, 24);
			this.btnPrevious.TabIndex = 1;
			this.btnPrevious.Text = "Předchozí čep";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(272, 424);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(96, 24);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Následující čep";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCepDetail
			// 
			this.btnCepDetail.Location = new System.Drawing.Point(24, 424);
			this.btnCepDetail.Name = "btnCepDetail";
			this.btnCepDetail.Size = new System.Drawing.Size(120, 24);
			this.btnCepDetail.TabIndex = 3;
			this.btnCepDetail.Text = "Jednotlivé čepy";
			this.btnCepDetail.Click += new System.EventHandler(this.btnCepDetail_Click);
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
			this.printPreviewDialog1.Location = new System.Drawing.Point(44, 58);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// mnuXMLSchemaSave
			// 
			this.mnuXMLSchemaSave.Index = 2;
			this.mnuXMLSchemaSave.Text = "uložit pořezové schema jako XML soubor";
			this.mnuXMLSchemaSave.Click += new System.EventHandler(this.mnuXMLSchemaSave_Click);
			// 
			// frmCutSchemaOstroOmitane
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(826, 462);
			this.ContextMenu = this.contextMenu1;
			this.Controls.Add(this.btnCepDetail);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnMainInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCutSchemaOstroOmitane";
			this.Text = "NA OSTRO S OMÍTÁNÍM";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmCutSchemaOstroOmitane_MouseDown);
			this.Load += new System.EventHandler(this.frmCutSchemaOstroOmitane_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCutSchemaOstroOmitane_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Points the help provider at a .chm file in the startup folder and opens the form in
		/// summary mode. The index is set to -1 just before the test, so on load only the first
		/// branch runs.
		/// </summary>
		private void frmCutSchemaOstroOmitane_Load(object sender, System.EventArgs e)
		{
			string pom = Application.StartupPath + "\\";
			pom += "Pila2006.chm";   
			helpProvider1.HelpNamespace = pom;
			helpProvider1.SetHelpKeyword(this, "html\\schemata.htm#vysledek");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic); 
			AktualniIndexCepu = -1;

			if(AktualniIndexCepu < 0)
			{
				btnMainInfo.Visible = false;
				btnPrevious.Visible = false;
				btnNext.Visible = false;
				btnCepDetail.Visible=true;
			}
			else
			{
				btnMainInfo.Visible = true;
				btnPrevious.Visible = true;
				btnNext.Visible = true;
				btnCepDetail.Visible=false;
			}
			Text = "NA OSTRO S OMÍTÁNÍM";
			
			// The schema centre must be set before any schema is drawn. Schemas only appear after
			// the user presses btnCepDetail, which happens after Load.
			Sx = imagesize / 2;
			Sy = imagesize / 2;
		}

		/// <summary>
		/// Rebuilds the bitmaps for the current mode on every repaint and draws them at (16,16). In
		/// detail mode the text panel is drawn at 32 + imagesize.
		/// </summary>
		private void frmCutSchemaOstroOmitane_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Point orig = new Point(16,16);
			if(AktualniIndexCepu < 0) 
			{
				ZobrazInfo();
				e.Graphics.DrawImage(InfoImage,orig);
			}
			else 
			{
				ZobrazSchema();
				e.Graphics.DrawImage(SchemaImage,orig);

				Point text = new Point(32+imagesize,16);
				ZobrazText();
				e.Graphics.DrawImage(TextImage,text);
			}
		}

		/// <summary>
		/// Wraps around: moving back from index 0 jumps to the last entry. The button is hidden in
		/// summary mode, so it is not pressed at -1.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			if(AktualniIndexCepu > 0) AktualniIndexCepu -= 1; else AktualniIndexCepu = vystupostroomitane.cep.Count-1;
			Invalidate();
		}

		/// <summary>
		/// Wraps around: moving forward from the last entry returns to 0.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if(AktualniIndexCepu < vystupostroomitane.cep.Count-1) AktualniIndexCepu += 1; else AktualniIndexCepu = 0;
			Invalidate();
		}

		/// <summary>
		/// Returns to the summary and shows the pricing menu item again, because pricing only makes
		/// sense from this view.
		/// </summary>
		private void btnMainInfo_Click(object sender, System.EventArgs e)
		{
			AktualniIndexCepu = -1;
			btnMainInfo.Visible = false;
			btnPrevious.Visible = false;
			btnNext.Visible = false;
			btnCepDetail.Visible=true;
			mnuSep3.Visible = true;
			mnuOcenitVariantu.Visible = true;
			Invalidate();
		}

		/// <summary>
		/// Opens detail mode at the first entry and hides the pricing item, since pricing switches
		/// the form back to the summary.
		/// </summary>
		private void btnCepDetail_Click(object sender, System.EventArgs e)
		{
			AktualniIndexCepu = 0;
			btnMainInfo.Visible = true;
			btnPrevious.Visible = true;
			btnNext.Visible = true;
			btnCepDetail.Visible=false;
			mnuSep3.Visible = false;
			mnuOcenitVariantu.Visible = false;
			Invalidate();
		}

		/// <summary>
		/// Prints the bitmaps built by the last paint at fixed page offsets, always on a single
		/// page.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if(!(AktualniIndexCepu < 0)) 
			{
				Point imPoint1 = new Point(120,150);
				e.Graphics.DrawImage(SchemaImage,imPoint1);
				Point imPoint2 = new Point(596,150);
				e.Graphics.DrawImage(TextImage,imPoint2);
			}
			else 
			{
				Point imPoint1 = new Point(100,150);
				e.Graphics.DrawImage(InfoImage, imPoint1);
			}
			e.HasMorePages = false;
		}

		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			// The summary prints in portrait unless it is priced with a nonnegative stred price,
			// in which case the wider InfoImage needs landscape. Detail mode always prints in
			// landscape so the schema and the text fit side by side.
			if(AktualniIndexCepu < 0) 
			{ 
				printDocument1.DefaultPageSettings.Landscape = false;
				if(VariantaOcenena && CenovaVytez.stred >= 0) printDocument1.DefaultPageSettings.Landscape = true;  
			}
			else 
			{
				printDocument1.DefaultPageSettings.Landscape = true;
			}

			printPreviewDialog1.Document = printDocument1;       

			if (Type.GetType("Mono.Runtime") != null) printDocument1.Print();	// pod Mono tlačítko tisku v náhledu netiskne
			printPreviewDialog1.ShowDialog();
			printPreviewDialog1.Close();
		}

		/// <summary>
		/// Right-clicking enables the menu items for the current mode. Schema copy and save are
		/// enabled only in detail mode, the only mode in which SchemaImage is current.
		/// </summary>
		private void frmCutSchemaOstroOmitane_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{ Select();
				if(AktualniIndexCepu < 0)
				{
					mnuCutSchemaCopy.Enabled = false;
					mnuCutSchemaSave.Enabled = false;
					mnuTextCopy.Enabled = true;
					mnuPrint.Enabled = true;
				}
				else
				{
					mnuCutSchemaCopy.Enabled = true;
					mnuCutSchemaSave.Enabled = true; 
					mnuTextCopy.Enabled = true;
					mnuPrint.Enabled = true;
				}

			}
		}

		private void mnuCutSchemaCopy_Click(object sender, System.EventArgs e)
		{
			// Passing true keeps the image on the clipboard after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(SchemaImage, true);
		}

		/// <summary>
		/// Saves the current SchemaImage as JPEG, starting in the application folder. Nothing
		/// happens if the dialog is cancelled.
		/// </summary>
		private void mnuCutSchemaSave_Click(object sender, System.EventArgs e)
		{
			string pom = "";
			saveFileDialog1.FileName = "PorezoveSchema.jpg";
			saveFileDialog1.Filter = "Pořezová schemata(*.jpg)|*.jpg";
			saveFileDialog1.AddExtension = true; 
			string aplikace =Application.StartupPath+"\\";
			saveFileDialog1.InitialDirectory = aplikace;
			if(saveFileDialog1.ShowDialog()==DialogResult.OK) 
			{
				pom = saveFileDialog1.FileName.Replace(@"\",@"\\");
				SchemaImage.Save(pom, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			else {}
		}

		private void mnuTextCopy_Click(object sender, System.EventArgs e)
		{
			// Chooses the same text source as the visible mode: the summary text at -1, otherwise
			// the current entry.
			string schemaTXT = "";
			if(AktualniIndexCepu < 0)
			{
				schemaTXT = VratTextInfo();
			}
			else 
			{
				schemaTXT = VratTextCep();
			}
			System.Windows.Forms.Clipboard.SetDataObject(schemaTXT, true);
		}

		private void mnuOcenitVariantu_Click(object sender, System.EventArgs e)
		{
			// Assumes the form is an MDI child of frmMain, because the price list and its
			// availability flag come from that parent's dataprojektu.
			frmMain f = (frmMain)this.MdiParent;
			DialogResult zprava = MessageBox.Show(f,"Varianta bude přeceněna podle aktuálního ceníku projektu! Mám pokračovat?","",MessageBoxButtons.YesNo);
			if(zprava == DialogResult.No) return;
			if(!f.dataprojektu.booCenik)
			{
				MessageBox.Show("Variantu nelze ocenit, chybí ceník projektu!");
				return;
			}

			vystup_ostro_omitane vo = vystupostroomitane;
			string chyba = "";
			cenova_vytez cv = default(cenova_vytez);

			// OcenitVariantu reports success through its return value and sends back either the
			// prices in cv or a message in chyba. On success, a copy of cv is stored, the flag is
			// set and the form returns to the summary, where the price columns appear.
			if (PVBasic.OcenitVariantu(f.dataprojektu.Cenik, vo, out cv, out chyba))
			{
				CenovaVytez = PVBasic.KopirujCenovouVytez(cv);
				VariantaOcenena = true;
				AktualniIndexCepu = -1;
				Invalidate();
			}
			else
			{
				MessageBox.Show(chyba);
			}
		}

		/// <summary>
		/// Writes the variant as XML to the chosen file. The body comes from
		/// PVBasic.WriteOstroOmitaneXml, which also receives CenovaVytez and the pricing flag. With
		/// a null encoding, XmlTextWriter writes UTF-8.
		/// </summary>
		private void mnuXMLSchemaSave_Click(object sender, System.EventArgs e)
		{
			string pom = "";
			saveFileDialog1.FileName = "PorezoveSchemaOstroOmitane.xml";
			saveFileDialog1.Filter = "Pořezová schemata(*.xml)|*.xml";
			saveFileDialog1.AddExtension = true;
			string aplikace =Application.StartupPath+"\\";
			saveFileDialog1.InitialDirectory = aplikace;
			if(saveFileDialog1.ShowDialog()==DialogResult.OK) 
			{
				pom = saveFileDialog1.FileName.Replace(@"\",@"\\");
				System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(pom, null);
				// Formatting.None writes the document without indentation.
				w.Formatting = System.Xml.Formatting.None;
				w.WriteStartDocument();
				PVBasic.WriteOstroOmitaneXml(w, this.vystupostroomitane,this.CenovaVytez, this.variantaocenena);
				w.WriteEndDocument();
				w.Flush();
				w.Close();
			}
			else {}
		}
	}
}

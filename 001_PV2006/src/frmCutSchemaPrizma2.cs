/*
 * Shows the result of a double-prism cut from a VeltaLia.vystup_prizma2 object in one window that
 * works in two modes, chosen by AktualniIndexCepu. At -1 the window shows a summary over all
 * entries of the per-index lists. ZobrazInfo draws it into InfoImage, with price columns once the
 * variant has been priced. At 0 or above the window shows one entry. ZobrazSchema draws the log
 * circle with the centre boards and side boards scaled by ratio into SchemaImage, and ZobrazText
 * draws that entry's figures into TextImage. The Paint handler rebuilds the bitmaps on every
 * paint. Printing, clipboard copy and image save reuse whichever bitmaps were built last.
 * VystupPrizma2 and Nadmerky must be assigned before the form is shown, and Load must run before
 * the first paint because it sets the drawing centre Sx/Sy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Resources;

namespace PV2004
{
	public class frmCutSchemaPrizma2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnMainInfo;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCepDetail;
		/// <summary>
		/// Threshold table read by SNadmirou. Its mira and nadmira lists are read at the same
		/// index, so they need equal counts, and mira is walked as if sorted in ascending order.
		/// </summary>
		public VeltaLia.nadmerky Nadmerky;
		/// <summary>
		/// Every per-index list on this object (cep, procentocep, objem_vyrezu, the vytez_ lists
		/// and the tloustka/sirka/delka side-board lists) is read with the same index, so each must
		/// be at least as long as cep.
		/// </summary>
		private VeltaLia.vystup_prizma2 vystupprizma2;
        /// <summary>
        /// Read only while variantaocenena is true. After a successful pricing it is replaced by
        /// the copy returned from PVBasic.KopirujCenovouVytez.
        /// </summary>
        public VeltaLia.cenova_vytez CenovaVytez;

		/// <summary>
		/// These three bitmaps are disposed and rebuilt on each paint and kept in fields so that
		/// printing, copying and saving use exactly what was last shown. ZobrazInfo disposes all
		/// three, so SchemaImage and TextImage are unusable while the summary is displayed.
		/// </summary>
		private Bitmap InfoImage;
		private Bitmap SchemaImage;
        private Bitmap TextImage;
        /// <summary>
        /// -1 selects the summary. Values 0 to cep.Count-1 select one entry of the per-index lists
        /// for the schematic and its text. The navigation buttons keep it inside that range.
        /// </summary>
        private int AktualniIndexCepu;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        // pomer pro prepocet metry -> pixely
        // hodnota je primo zavisla na promenne imagesize
        private double ratio;
		/// <summary>
		/// When true, the summary adds price and value columns, uses a wider bitmap and window, and
		/// may print in landscape.
		/// </summary>
		private bool variantaocenena = false;
		/// <summary>
		/// Side in pixels of the square schematic bitmap. The circle diameter (imagesize-20), the
		/// ring count, ratio, the centre Sx/Sy and the text bitmap height all derive from it.
		/// </summary>
		private int imagesize = 400;
		/// <summary>
		/// Centre of the schematic bitmap, set in Load to imagesize/2 = 200 (Sy likewise). Every
		/// board routine positions its rectangles relative to this point.
		/// </summary>
		private int Sx;
		private int Sy;
		/// <summary>
		/// Shared drawing surface. Each Zobraz method points it at a new Graphics over its own
		/// bitmap and disposes it at the end, so the drawing helpers only work while ZobrazSchema
		/// is running.
		/// </summary>
		private Graphics dc;
		/// <summary>
		/// Created and disposed inside ZobrazSchema. The helpers change its Width (5 for the
		/// outline, 1 for rings, 2 for boards), so each helper sets the width it needs before
		/// drawing.
		/// </summary>
		private Pen BlackPen;
		private Pen WhitePen;
		/// <summary>
		/// CepBrush fills the log circle, and WhiteBrush fills the background, short side boards
		/// and label boxes. Both are created and disposed per ZobrazSchema call.
		/// </summary>
		private SolidBrush CepBrush;
		private SolidBrush WhiteBrush;
		/// <summary>
		/// Dense hatch used for the centre boards. SideWoodBrush below is a lighter hatch used for
		/// side boards whose length equals delka; shorter side boards are filled white instead.
		/// </summary>
		private System.Drawing.Drawing2D.HatchBrush WoodBrush;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.MenuItem mnuCutSchemaCopy;
		private System.Windows.Forms.MenuItem mnuCutSchemaSave;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuTextCopy;
        private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuPrint;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuOcenitVariantu;
		private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.MenuItem mnuXMLSchemaSave;
        private System.Drawing.Drawing2D.HatchBrush SideWoodBrush;

        /// <summary>
        /// The result shown by the form. It must be set before the form loads, because Paint, the
        /// navigation buttons and the pricing and XML menus all read it.
        /// </summary>
        public VeltaLia.vystup_prizma2 VystupPrizma2
        {
            get { return vystupprizma2; }
            set { vystupprizma2 = value; }
        }
        public bool VariantaOcenena
        {
            get { return variantaocenena; }
            set { variantaocenena = value; }
        }
        /// <summary>
        /// The white BackColor matters because the text and info bitmaps are never filled. A new
        /// Bitmap starts fully transparent, so the form's white background shows behind the text.
        /// </summary>
        public frmCutSchemaPrizma2()
        {
            InitializeComponent();
            this.BackColor = Color.White;
        }
        #region SNadmirou
        /// <summary>
        /// Adds the allowance for size S. It scans mira from the start and remembers the nadmira of
        /// each threshold that S reaches, then returns at the first threshold above S. Example:
        /// mira {0, 25, 50}, nadmira {2, 3, 4}, S = 30 gives p = 2, then 3, then 30 &lt; 50 returns
        /// 33. With an empty table, or S below the first threshold, S comes back unchanged.
        /// </summary>
        private double SNadmirou(double S)
		{
			double p=0;
			for (int i=0; i<Nadmerky.mira.Count; i++)
			{
				if (S>=(double)Nadmerky.mira[i])
				{
					p=(double)(Nadmerky.nadmira[i]);
				}
				else
				{
					return S+p;
				}
			}
			
			// Reached when S is at or above every threshold (the last nadmira applies) or the
			// table is empty (p stays 0).
			return S+p;
		}
		#endregion
		#region ZobrazCep
		/// <summary>
		/// Draws the log end. The outer circle spans 10 to imagesize-10 (380 px for imagesize 400),
		/// the same span that ratio maps to the diameter, so boards scale to this circle.
		/// </summary>
		private void ZobrazCep()
		{
            BlackPen.Width = 5;
			// The fill comes after the 5 px outline and paints over its inner half, leaving a
			// thinner rim. The pen is then reset to 1 for the rings.
			dc.DrawEllipse(BlackPen,10,10,(imagesize-20),(imagesize-20));
			dc.FillEllipse(CepBrush,10,10,(imagesize-20),(imagesize-20));
            BlackPen.Width = 1;
			// Rings every 10 px inwards: with imagesize 400 the bound is (200-10)/10 = 19, so i
			// runs 1 to 18 and the smallest ring is 380-360 = 20 px across.
			for (int i=1; i<(((imagesize/2)-10)/10); i++)
			{
				dc.DrawEllipse(BlackPen,10+i*10,10+i*10,((imagesize-20)-i*20),((imagesize-20)-i*20));
			}
		}
		#endregion
		/// <summary>
		/// Converts a size to pixels with the current ratio. Math.Round rounds halves to even by
		/// default, so 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		private int pixel(double rozmer)
		{
            return (int)System.Math.Round(rozmer * ratio);
		}
		#region DPrizmaStred1
		/// <summary>
		/// Draws the left column of centre boards: pocet_desek_stred boards of width S1 and height
		/// S, stacked top to bottom. The left and right columns together are centred on Sx, and the
		/// stack is centred on Sy. Only the first board gets a size label.
		/// </summary>
		private void dprizmastred1()
		{
			int x;
			int y;

			double S = SNadmirou(vystupprizma2.tloustka_stred);
			double S1 = SNadmirou(vystupprizma2.sirka_stred);
			double S2 = SNadmirou(vystupprizma2.sirka_stred2);
			// Stack height is the board count times the board height plus one gap fewer. Example:
			// 3 boards, S = 52, rezna_spara_zpet = 4 gives H = 156 + 8 = 164.
			double H=(vystupprizma2.pocet_desek_stred*S)+((vystupprizma2.pocet_desek_stred-1)*vystupprizma2.rezna_spara_zpet);
			// Total width of both columns with the gap between them. The left column starts half
			// of that to the left of Sx.
			double R1=(S1+S2+vystupprizma2.rezna_spara_tam);
			x=Sx-(pixel(R1/2));
			y=Sy-(pixel(H/2));


			// The width comes from S1 and the height from S (both with allowance). The same
			// rectangle is moved down for each board.
			Rectangle R= new Rectangle(x,y,pixel(S1),pixel(S));
			BlackPen.Width=2;
			for (int i=0; i<vystupprizma2.pocet_desek_stred; i++)
			{
				dc.FillRectangle(WoodBrush,R);
				dc.DrawRectangle(BlackPen,R);

				// Kotovaci informace
				// Popisek bedny
				if (i==0)
				{
					// Label drawn once, centred on the first board. The printed sizes are the raw
					// tloustka_stred and sirka_stred, not the allowance-adjusted S and S1 used for
					// the rectangle.
					SizeF Ts= new SizeF(0,0);
					Rectangle TR = new Rectangle(0,0,0,0);
					Font F = new Font(FontFamily.GenericSansSerif, 9,GraphicsUnit.Pixel);
					SolidBrush FB = new SolidBrush(Color.Black); 
					StringFormat F1 = new StringFormat();

					F1.Alignment=StringAlignment.Center;
					F1.LineAlignment=StringAlignment.Center;
					
					double tloustka_stred = vystupprizma2.tloustka_stred;
					double sirka_stred = vystupprizma2.sirka_stred;
					double delka = vystupprizma2.delka;
					string s="";
					s = string.Format(" {0:0} x {1:0} x {2:0.00} ", tloustka_stred, sirka_stred, delka);
					Ts=dc.MeasureString(s,F,0,F1);
					TR.Height=((int)Ts.Height)+4;
					TR.Width=((int)Ts.Width)+4;
					// Centres the label box inside the board. A label wider than the board gets a
					// negative offset and extends past both edges.
					TR.Y=(y+((R.Height-TR.Height)/2));
					TR.X=(x+((R.Width-TR.Width)/2));
					dc.FillRectangle(WhiteBrush,TR);
					dc.DrawRectangle(WhitePen,TR);
					dc.DrawString(s,F,FB,TR,F1);
					F.Dispose();
					FB.Dispose();
				}
				// Each step is board height plus gap, rounded on its own, so after several boards
				// the stack can differ by a pixel from pixel(H).
				R.Y+=pixel(S+vystupprizma2.rezna_spara_zpet);
			}
		}
		#endregion
		#region dPrizmaStred2
		/// <summary>
		/// Same stack as dprizmastred1 but for the right column, using sirka_stred2 (S2) as the
		/// width. The label shows sirka_stred2.
		/// </summary>
		private void dprizmastred2()
		{
			int x;
			int y;

			double S = SNadmirou(vystupprizma2.tloustka_stred);
			double S1 = SNadmirou(vystupprizma2.sirka_stred);
			double S2 = SNadmirou(vystupprizma2.sirka_stred2);
			double H=(vystupprizma2.pocet_desek_stred*S)+((vystupprizma2.pocet_desek_stred-1)*vystupprizma2.rezna_spara_zpet);
			double R1=(S1+S2+vystupprizma2.rezna_spara_tam);
			
			// The right column starts after the left column's width S1 and the gap
			// rezna_spara_tam, both measured from the shared left edge.
			x=Sx-(pixel(R1/2))+pixel(S1+vystupprizma2.rezna_spara_tam);
			y=Sy-(pixel(H/2));


			Rectangle R= new Rectangle(x,y,pixel(S2),pixel(S));
			BlackPen.Width=2;
			for (int i=0; i<vystupprizma2.pocet_desek_stred; i++)
			{
				dc.FillRectangle(WoodBrush,R);
				dc.DrawRectangle(BlackPen,R);

				// Kotovaci informace
				// Popisek bedny
				if (i==0)
				{
					SizeF Ts= new SizeF(0,0);
					Rectangle TR = new Rectangle(0,0,0,0);
					Font F = new Font(FontFamily.GenericSansSerif, 9,GraphicsUnit.Pixel);
					SolidBrush FB = new SolidBrush(Color.Black); 
					StringFormat F1 = new StringFormat();

					F1.Alignment=StringAlignment.Center;
					F1.LineAlignment=StringAlignment.Center;

					double tloustka_stred = vystupprizma2.tloustka_stred;
					double sirka_stred2 = vystupprizma2.sirka_stred2;
					double delka = vystupprizma2.delka;
					string s="";
					s = string.Format(" {0:0} x {1:0} x {2:0.00} ", tloustka_stred, sirka_stred2, delka);
					Ts=dc.MeasureString(s,F,0,F1);
					TR.Height=((int)Ts.Height)+4;
					TR.Width=((int)Ts.Width)+4;
					TR.Y=(y+((R.Height-TR.Height)/2));
					TR.X=(x+((R.Width-TR.Width)/2));
					dc.FillRectangle(WhiteBrush,TR);
					dc.DrawRectangle(WhitePen,TR);
					dc.DrawString(s,F,FB,TR,F1);
					F.Dispose();
					FB.Dispose();
				}
				R.Y+=pixel(S+vystupprizma2.rezna_spara_zpet);
			}
		}
		#endregion
		#region DPrizmaBokZpet1
		/// <summary>
		/// Draws the side boards above and below the left centre column for the current index.
		/// Boards are right-aligned to that column's right edge. The upper set is labelled and
		/// grows upwards; the lower set is drawn unlabelled and grows downwards. Each set is a
		/// mirror copy of the same list.
		/// </summary>
		private void dprizmabokzpet1()
		{
			int x;
			int y;
			double S = SNadmirou(vystupprizma2.tloustka_stred);
			double S1 = SNadmirou(vystupprizma2.sirka_stred);
			double S2 = SNadmirou(vystupprizma2.sirka_stred2);
			double H=(vystupprizma2.pocet_desek_stred*S)+((vystupprizma2.pocet_desek_stred-1)*vystupprizma2.rezna_spara_zpet);
			double R2=(S1+S2+vystupprizma2.rezna_spara_tam);
			double W=(vystupprizma2.delka);

			int PocetPasku=0;
			double[] st1= new double[4];
			double[] st2= new double[4];
			double[] dl1 = new double[4];
			// Each list entry at the current index holds a four-element array: thicknesses, widths
			// and lengths for up to four boards.
			st1 = (double[])vystupprizma2.tloustka_bok_zpet[AktualniIndexCepu];
			st2 = (double[])vystupprizma2.sirka_bok_zpet[AktualniIndexCepu];
			dl1 = (double[])vystupprizma2.delka_bok_zpet[AktualniIndexCepu];
			// Slots with a positive width are counted, and only the first PocetPasku slots are
			// drawn, so filled slots are expected at the front of each array.
			for (int i=0; i<4; i++)
			{
				if (st2[i]>0) PocetPasku++;
			}
			x =Sx-(pixel(R2/2));
			H= vystupprizma2.pocet_desek_stred*S+((vystupprizma2.pocet_desek_stred-1)*vystupprizma2.rezna_spara_zpet);
			y=Sy-(pixel(H/2));

			Rectangle R= new Rectangle(x,y,0,0);
			BlackPen.Width=2;
			// Popisek bedny
			SizeF Ts= new SizeF(0,0);
			string s="";
			for (int i=0; i<PocetPasku; i++)
			{
				// Moves up by the raw thickness plus gap before drawing, so the first board sits
				// just above the centre stack. The height below uses the thickness with allowance.
				R.Y-=pixel(st1[i]+vystupprizma2.rezna_spara_zpet);
				// Right-aligns the board: its left edge is the column's right edge minus its width
				// with allowance.
				R.X=x+pixel(S1-SNadmirou(st2[i]));
				R.Width=pixel(SNadmirou(st2[i]));
				R.Height=pixel(SNadmirou(st1[i]));

				// A board as long as the centre boards (delka) gets the side hatch; any other
				// length is drawn white. The comparison is exact equality on doubles.
				if (dl1[i]==W)
				{
					dc.FillRectangle(SideWoodBrush,R);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,R);
				}
				dc.DrawRectangle(BlackPen,R);
				Rectangle TR = new Rectangle(0,0,0,0);
				Font F = new Font(FontFamily.GenericSansSerif, 9,GraphicsUnit.Pixel);
				SolidBrush FB = new SolidBrush(Color.Black); 
				StringFormat F1 = new StringFormat();

				F1.Alignment=StringAlignment.Center;
				F1.LineAlignment=StringAlignment.Center;
                double of = st1[i];
                double sf = st2[i];
                double dl = dl1[i];
				s="";
				s = string.Format("{0:0} x {1:0} x {2:0.00}", of, sf, dl); 
				Ts=dc.MeasureString(s,F,0,F1);
				TR.Height=((int)Ts.Height)+4;
				TR.Width=((int)Ts.Width)+4;
				TR.Y=(R.Y+((R.Height-TR.Height)/2));
				TR.X=(R.X+((R.Width-TR.Width)/2));
				dc.FillRectangle(WhiteBrush,TR);
				dc.DrawRectangle(WhitePen,TR);
				dc.DrawString(s,F,FB,TR,F1);
				F.Dispose();
				FB.Dispose();
				dc.DrawRectangle(BlackPen,R);
			}
			// The lower set starts one gap below the bottom of the centre stack and moves down by
			// each raw thickness plus gap.
			R.Y=Sy+pixel(H/2+vystupprizma2.rezna_spara_zpet);
			for (int i=0; i<PocetPasku; i++)
			{
				R.X=x+pixel(S1-SNadmirou(st2[i]));
				R.Width=pixel(SNadmirou(st2[i]));
				R.Height=pixel(SNadmirou(st1[i]));

				if (dl1[i]==W)
				{
					dc.FillRectangle(SideWoodBrush,R);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,R);
				}
				dc.DrawRectangle(BlackPen,R);
				R.Y+=pixel(st1[i]+vystupprizma2.rezna_spara_zpet);
			}

		}
		#endregion
		#region DPrizmaBokZpet2
		/// <summary>
		/// Mirror of dprizmabokzpet1 for the right centre column, reading the zpet2 lists. Here
		/// boards are left-aligned to that column's left edge, because R.X is never changed after
		/// the start position.
		/// </summary>
		private void dprizmabokzpet2()
		{
			int x;
			int y;
			double S = SNadmirou(vystupprizma2.tloustka_stred);
			double S1 = SNadmirou(vystupprizma2.sirka_stred);
			double S2 = SNadmirou(vystupprizma2.sirka_stred2);
			double H=(vystupprizma2.pocet_desek_stred*S)+((vystupprizma2.pocet_desek_stred-1)*vystupprizma2.rezna_spara_zpet);
			double R2=(S1+S2+vystupprizma2.rezna_spara_tam);
			double W=(vystupprizma2.delka);

			int PocetPasku=0;
			double[] st1 = new double[4];
			double[] st2 = new double[4];
			double[] dl1 = new double[4];
			st1 = (double[])vystupprizma2.tloustka_bok_zpet2[AktualniIndexCepu];
			st2 = (double[])vystupprizma2.sirka_bok_zpet2[AktualniIndexCepu];
			dl1 = (double[])vystupprizma2.delka_bok_zpet2[AktualniIndexCepu];
            for (int i = 0; i < 4; i++) if (st2[i] > 0) PocetPasku++;
			x =Sx-(pixel(R2/2));
			// Shifts the start to the right column's left edge: past S1 and the gap
			// rezna_spara_tam.
			x+=pixel(S1+vystupprizma2.rezna_spara_tam);
			H= vystupprizma2.pocet_desek_stred*S+((vystupprizma2.pocet_desek_stred-1)*vystupprizma2.rezna_spara_zpet);
			y=Sy-(pixel(H/2));

			Rectangle R= new Rectangle(x,y,0,0);
			BlackPen.Width=2;
			SizeF Ts= new SizeF(0,0);
			double of=0, sf=0, dl=0.0;
			string s="";
			for (int i=0; i<PocetPasku; i++)
			{
				R.Y-=pixel(st1[i]+vystupprizma2.rezna_spara_zpet);
				R.Width=pixel(SNadmirou(st2[i]));
				R.Height=pixel(SNadmirou(st1[i]));
				if (dl1[i]==W)
				{
					dc.FillRectangle(SideWoodBrush,R);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,R);
				}
				dc.DrawRectangle(BlackPen,R);
				Rectangle TR = new Rectangle(0,0,0,0);
				Font F = new Font(FontFamily.GenericSansSerif, 9,GraphicsUnit.Pixel);
				SolidBrush FB = new SolidBrush(Color.Black); 
				StringFormat F1 = new StringFormat();

				F1.Alignment=StringAlignment.Center;
				F1.LineAlignment=StringAlignment.Center;
				of=st1[i];
				sf=st2[i];
				dl=dl1[i];
				s="";
				s = string.Format("{0:0} x {1:0} x {2:0.00}", of, sf, dl); 
				Ts=dc.MeasureString(s,F,0,F1);
				TR.Height=((int)Ts.Height)+4;
				TR.Width=((int)Ts.Width)+4;
				TR.Y=(R.Y+((R.Height-TR.Height)/2));
				TR.X=(R.X+((R.Width-TR.Width)/2));
				dc.FillRectangle(WhiteBrush,TR);
				dc.DrawRectangle(WhitePen,TR);
				dc.DrawString(s,F,FB,TR,F1);
				F.Dispose();
				FB.Dispose();
				dc.DrawRectangle(BlackPen,R);
			}
			R.Y=Sy+pixel(H/2+vystupprizma2.rezna_spara_zpet);
			for (int i=0; i<PocetPasku; i++)
			{
				R.Width=pixel(SNadmirou(st2[i]));
				R.Height=pixel(SNadmirou(st1[i]));

				if (dl1[i]==W)
				{
					dc.FillRectangle(SideWoodBrush,R);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,R);
				}
				dc.DrawRectangle(BlackPen,R);
				R.Y+=pixel(st1[i]+vystupprizma2.rezna_spara_zpet);
			}
		}
		#endregion
		#region DprizmaBokTam
		/// <summary>
		/// Draws the side boards to the left and right of both centre columns. Each board stands
		/// upright: its thickness st1 sets the horizontal size and its width st2 the vertical size,
		/// centred on Sy. The left set is unlabelled; the right set carries vertical labels.
		/// </summary>
		private void dprizmaboktam()
		{
			double S;
			double St;
			int X;
			int Y;
			int PocetPasku=0;
			double[] st1= new double[4];
			double[] st2= new double[4];
			double[] dl1 = new double[4];
			st1 = (double[])vystupprizma2.tloustka_bok_tam[AktualniIndexCepu];
			st2 = (double[])vystupprizma2.sirka_bok_tam[AktualniIndexCepu];
			dl1 = (double[])vystupprizma2.delka_bok_tam[AktualniIndexCepu];
			for (int i=0; i<4; i++)
			{
				if (st2[i]>0) PocetPasku++;
			}
			// Nothing is drawn when no slot has a positive width, so a result without these boards
			// skips both sets.
			if (PocetPasku<=0) return;
			// Here St is the combined width of both centre columns plus the gap. Later the loops
			// reuse it for each board's width.
			St=SNadmirou(vystupprizma2.sirka_stred)+SNadmirou(vystupprizma2.sirka_stred2)+vystupprizma2.rezna_spara_tam;
			BlackPen.Width=2;
			double RezBok=vystupprizma2.rezna_spara_tam;
			double W=(vystupprizma2.delka);
			double Stp=St/2.0;
			// Example: column widths 102 and 102 with rezna_spara_tam 4 give St = 208 and Stp =
			// 104, so X starts 104 units left of Sx, at the left edge of the centre block.
			X=Sx-(pixel(Stp));

			Rectangle R= new Rectangle(X,0,0,0);
			for (int i=0; i<PocetPasku; i++)
			{
				S=SNadmirou(st1[i]);
				St=SNadmirou(st2[i]);
				// Each left board moves X left by its thickness plus one gap, so the gap lies
				// between it and whatever is to its right.
				X-=pixel(S+RezBok);
				Y=Sy-(pixel(St/2.0));

				R.X=X;
				R.Y=Y;
				R.Width=pixel(S);
				R.Height=pixel(St);
				if (W == dl1[i])
				{
					dc.FillRectangle(SideWoodBrush,R);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,R);
				}
				dc.DrawRectangle(BlackPen,R);
			}
			// The right set starts one gap right of the centre block, and X then advances past
			// each board after it is drawn.
			X=Sx+pixel(Stp+RezBok);
			SizeF Ts= new SizeF(0,0);
			double of=0, sf=0, dl=0.0;
			string s="";
			for (int i=0; i<PocetPasku; i++)
			{
				S=SNadmirou(st1[i]);
				St=SNadmirou(st2[i]);
				Y=Sy-(pixel(St/2));

				R.X=X;
				R.Y=Y;
				R.Width=pixel(S);
				R.Height=pixel(St);
				if (W == dl1[i])
				{
					dc.FillRectangle(SideWoodBrush,R);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,R);
				}
				Rectangle TR = new Rectangle(0,0,0,0);
				Font F = new Font(FontFamily.GenericSansSerif, 9,GraphicsUnit.Pixel);
				SolidBrush FB = new SolidBrush(Color.Black); 
				StringFormat F1 = new StringFormat();

				F1.Alignment=StringAlignment.Center;
				F1.LineAlignment=StringAlignment.Center;
				// DirectionVertical turns the label text so that it runs along the upright board.
				// MeasureString uses the same format, so the measured width and height already fit
				// the rotated text.
				F1.FormatFlags = StringFormatFlags.DirectionVertical;
				of=st1[i];
				sf=st2[i];
				dl=dl1[i];
				s="";
				s = string.Format("{0:0} x {1:0} x {2:0.00}", of, sf, dl); 
				Ts=dc.MeasureString(s,F,0,F1);
				TR.Height=((int)Ts.Height)+4;
				TR.Width=((int)Ts.Width)+4;
				TR.Y=(R.Y+((R.Height-TR.Height)/2));
				TR.X=(R.X+((R.Width-TR.Width)/2));
				dc.FillRectangle(WhiteBrush,TR);
				dc.DrawRectangle(WhitePen,TR);
				dc.DrawString(s,F,FB,TR,F1);
				F.Dispose();
				FB.Dispose();
				dc.DrawRectangle(BlackPen,R);
				X+=pixel(S+RezBok);
			}

		}
		#endregion
		#region DVojitaPrizma
		/// <summary>
		/// Draws the centre columns first, then the side boards on both sides and above and below.
		/// All of it lands on top of the circle that ZobrazCep drew into the same bitmap.
		/// </summary>
		private void dvojitaprizma()
		{
			dprizmastred1();
			dprizmastred2();
			dprizmaboktam();
			dprizmabokzpet1();
			dprizmabokzpet2();
		}
		#endregion
		#region VratTextCep
		/// <summary>
		/// Builds the tab-separated plain-text form of the per-index panel that ZobrazText draws,
		/// for the clipboard. It uses the same figures and lines, separated by tabs and newlines
		/// instead of pixel positions.
		/// </summary>
		private string VratTextCep()
		{
			string s="";
			double M;
			// Amount attributed to this entry: the whole objem_suroviny times its share. Example:
			// 100 × 0.25 = 25.
			M=vystupprizma2.objem_suroviny;
			M*=(double)vystupprizma2.procentocep[AktualniIndexCepu];
            
            s += "čepový průměr:\t\t\t";
            double ss = (double)vystupprizma2.cep[AktualniIndexCepu];
            string sss = string.Format("{0:0.00} cm", ss);
            s += sss;
            s += "\n\n";
            s += "objem výřezu:\t\t\t";
            ss = (double)vystupprizma2.objem_vyrezu[AktualniIndexCepu];
            sss = string.Format("{0:0.0000} m3", ss);
            s += sss;
            s += "\n";
            s += "délka výřezu:\t\t\t";
            ss = vystupprizma2.delka;
            sss = string.Format("{0:0.0} m", ss);
            s += sss;
            s += "\n\n";
            s += "množství suroviny v čepu:\t";
            sss = string.Format("{0:0.000} plm", M);
            s += sss;
            s += "\n";
            s += "podíl suroviny ve skupině:\t";
            sss = string.Format("{0:0.00} %", 100.0 * (double)vystupprizma2.procentocep[AktualniIndexCepu]);
            s += sss;
            s += "\n";
            s += "počet výřezů v čepu:\t\t";
            // Piece count is that amount divided by objem_vyrezu. Example: 25 / 0.5 = 50.0. An
            // objem_vyrezu of 0 gives Infinity or NaN, not an exception, since this is double
            // division.
            ss = M / (double)vystupprizma2.objem_vyrezu[AktualniIndexCepu];
            sss = string.Format("{0:0.0} ks", ss);
            s += sss;
            s += "\n\n";
            s += "tloušťka řeziva střed:\t\t";
            ss = vystupprizma2.tloustka_stred;
            sss = string.Format("{0:0} mm", ss);
            s += sss;
            s += "\n";
            s += "šířky řeziva střed:\t\t";
            ss = vystupprizma2.sirka_stred;
            sss = string.Format("{0:0} mm , {1:0} mm", ss, vystupprizma2.sirka_stred2);
            s += sss;
            s += "\n\n";
            s += "řezivo v čepu celkem:\t\t";
            // The vytez_ values are fractions. Each line shows the fraction times M as a volume
            // and times 100 as a percent. Example: 0.4 + 0.15 with M = 25 gives 13.750 m3 and
            // 55.00 %.
            ss = ((double)vystupprizma2.vytez_stred[AktualniIndexCepu] + (double)vystupprizma2.vytez_bok[AktualniIndexCepu]) * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * ((double)vystupprizma2.vytez_stred[AktualniIndexCepu] + (double)vystupprizma2.vytez_bok[AktualniIndexCepu]));
            s += sss;
            s += "\n";
            s += "řezivo v čepu celkem střed:\t";
            ss = (double)vystupprizma2.vytez_stred[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_stred[AktualniIndexCepu]);
            s += sss;
            s += "\n";
            s += "řezivo v čepu celkem bok:\t";
            ss = (double)vystupprizma2.vytez_bok[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_bok[AktualniIndexCepu]);
            s += sss;
            s += "\n";
            s += "řezivo v čepu bok TAM:\t\t";
            ss = (double)vystupprizma2.vytez_bok_tam[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_bok_tam[AktualniIndexCepu]);
            s += sss;
            s += "\n";
            s += "řezivo v čepu bok ZPĚT:\t\t";
            ss = (double)vystupprizma2.vytez_bok_zpet[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_bok_zpet[AktualniIndexCepu]);
            s += sss;
            s += "\n\n";
            s += "piliny v čepu:\t\t\t";
            ss = (double)vystupprizma2.vytez_piliny[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_piliny[AktualniIndexCepu]);
            s += sss;
            s += "\n";
            s += "štěpky v čepu:\t\t\t";
            ss = (double)vystupprizma2.vytez_stepky[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_stepky[AktualniIndexCepu]);
            s += sss;

            // COUNT BOK TAM
            int PocetBedenTAM = 0;
			double[] st1= new double[4];
            st1 = (double[])vystupprizma2.tloustka_bok_tam[AktualniIndexCepu];
            double[] st2 = (double[])vystupprizma2.sirka_bok_tam[AktualniIndexCepu];
            double[] dl1 = (double[])vystupprizma2.delka_bok_tam[AktualniIndexCepu];
			for (int i=0; i<4; i++)
			{
				if (st2[i]>0) PocetBedenTAM++;
			}
            // COUNT BOK ZPET
			int PocetBedenZPET = 0;
            double[] st3 = (double[])vystupprizma2.tloustka_bok_zpet[AktualniIndexCepu];
            double[] st4 = (double[])vystupprizma2.sirka_bok_zpet[AktualniIndexCepu];
            double[] dl2 = (double[])vystupprizma2.delka_bok_zpet[AktualniIndexCepu];
			for (int i=0; i<4; i++)
			{
				if (st4[i]>0) PocetBedenZPET++;
			}
            s += "\n\n";
            s += "bok TAM:\t\t\t";
            s += "bok ZPĚT:";
			// Writes the two lists side by side, one row per index up to the longer list.
			for (int i=0; i<(System.Math.Max(PocetBedenTAM,PocetBedenZPET)); i++)
			{
				s+="\n";
				if (PocetBedenTAM>i) 
				{
					sss=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m\t",st1[i],st2[i],dl1[i]);
					s+=sss;
				}
				if (PocetBedenZPET>i) 
				{
					// When the first column has already run out, four tabs stand in for it so the
					// second column's entry stays under its heading.
					if (PocetBedenTAM<=i) sss=String.Format("\t\t\t\t{0:0} mm x {1:0} mm x {2:0.0} m",st3[i],st4[i],dl2[i]);
					else sss=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",st3[i],st4[i],dl2[i]);
					s+=sss;
				}
			}

			// BOK ZPET 2
            // COUNT
			int PocetBedenZPET2 = 0;
            double[] st5 = (double[])vystupprizma2.tloustka_bok_zpet2[AktualniIndexCepu];
            double[] st6 = (double[])vystupprizma2.sirka_bok_zpet2[AktualniIndexCepu];
            double[] dl3 = (double[])vystupprizma2.delka_bok_zpet2[AktualniIndexCepu];
			for (int i=0; i<4; i++)
			{
				if (st6[i]>0) PocetBedenZPET2++;
			}
            // The zpet2 boards are appended in the second column only, after a row of dots, and
            // only when at least one exists.
            if (PocetBedenZPET2 > 0)
            {
                s += "\n";
                s += "\t\t\t\t. . .";
                for (int i = 0; i < PocetBedenZPET2; i++)
                {
                    s += "\n";
                    sss = String.Format("\t\t\t\t{0:0} mm x {1:0} mm x {2:0.0} m", st5[i], st6[i], dl3[i]);
                    s += sss;
                }
            }
			return s;
		}
		#endregion
		#region ZobrazText
		/// <summary>
		/// Draws the per-index figures into a new TextImage, placed to the right of the schematic.
		/// Labels go at x = 0 and values at x = 200, and the first line is bold. It resizes the
		/// window for the schematic-and-text layout.
		/// </summary>
		private void ZobrazText()
		{
			this.Width=832;
			this.Height=554;
			// Disposes the previous summary and text bitmaps before replacing them. SchemaImage is
			// handled by ZobrazSchema, which Paint calls just before this.
			if (InfoImage!=null) InfoImage.Dispose();
			if (TextImage!=null) TextImage.Dispose();
            // 350 px wide and imagesize + 160 = 560 px high. With many side boards in both lists
            // the lower rows can run past this height and be cut off.
            TextImage = new Bitmap(350, imagesize + 160);
			dc =Graphics.FromImage(TextImage);

			// Vypis textu
			float dy=0;
            
			// ritekx (25) is the spacing after a group and riteky (18) the spacing between lines
			// within a group. dy accumulates these to place each line.
			float ritekx=25;
			float riteky=18;
			string s;
			double M;
			M=vystupprizma2.objem_suroviny;
			M*=(double)vystupprizma2.procentocep[AktualniIndexCepu];

			SolidBrush FB = new SolidBrush(Color.Black); 
            Font F1 = new System.Drawing.Font("Times New Roman", 11);
            Font FT1 = new Font("Times New Roman", 11, FontStyle.Bold);

            dc.DrawString("čepový průměr:", FT1, FB, 0, dy);
            double ss = (double)vystupprizma2.cep[AktualniIndexCepu];
            string sss = string.Format("{0:0.00} cm", ss);
            dc.DrawString(sss, FT1, FB, 200, dy);
            dy += ritekx;
            dc.DrawString("objem výřezu:", F1, FB, 0, dy);
            ss = (double)vystupprizma2.objem_vyrezu[AktualniIndexCepu];
            sss = string.Format("{0:0.0000} m3", ss);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("délka výřezu:", F1, FB, 0, dy);
            ss = vystupprizma2.delka;
            sss = string.Format("{0:0.0} m", ss);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += ritekx;
            dc.DrawString("množství suroviny v čepu:", F1, FB, 0, dy);
            sss = string.Format("{0:0.000} plm", M);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("podíl suroviny ve skupině:", F1, FB, 0, dy);
            sss = string.Format("{0:0.00} %", 100.0 * (double)vystupprizma2.procentocep[AktualniIndexCepu]);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("počet výřezů v čepu:", F1, FB, 0, dy);
            // Same piece count as in VratTextCep: this entry's amount divided by its objem_vyrezu.
            ss = M / (double)vystupprizma2.objem_vyrezu[AktualniIndexCepu];
            sss = string.Format("{0:0.0} ks", ss);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += ritekx;
            dc.DrawString("tloušťka řeziva střed:", F1, FB, 0, dy);
            ss = vystupprizma2.tloustka_stred;
            sss = string.Format("{0:0} mm", ss);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("šířky řeziva střed:", F1, FB, 0, dy);
            ss = vystupprizma2.sirka_stred;
            sss = string.Format("{0:0} mm , {1:0} mm ", ss, vystupprizma2.sirka_stred2);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += ritekx;
            dc.DrawString("řezivo v čepu celkem:", F1, FB, 0, dy);
            ss = ((double)vystupprizma2.vytez_stred[AktualniIndexCepu] + (double)vystupprizma2.vytez_bok[AktualniIndexCepu]) * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * ((double)vystupprizma2.vytez_stred[AktualniIndexCepu] + (double)vystupprizma2.vytez_bok[AktualniIndexCepu]));
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("řezivo v čepu celkem střed:", F1, FB, 0, dy);
            ss = (double)vystupprizma2.vytez_stred[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_stred[AktualniIndexCepu]);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("řezivo v čepu celkem bok:", F1, FB, 0, dy);
            ss = (double)vystupprizma2.vytez_bok[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_bok[AktualniIndexCepu]);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("řezivo v čepu bok TAM:", F1, FB, 0, dy);
            ss = (double)vystupprizma2.vytez_bok_tam[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_bok_tam[AktualniIndexCepu]);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("řezivo v čepu bok ZPĚT:", F1, FB, 0, dy);
            ss = (double)vystupprizma2.vytez_bok_zpet[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_bok_zpet[AktualniIndexCepu]);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += ritekx;
            dc.DrawString("piliny v čepu:", F1, FB, 0, dy);
            ss = (double)vystupprizma2.vytez_piliny[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_piliny[AktualniIndexCepu]);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += riteky;
            dc.DrawString("štěpky v čepu:", F1, FB, 0, dy);
            ss = (double)vystupprizma2.vytez_stepky[AktualniIndexCepu] * M;
            sss = string.Format("{0:0.000} m3    {1:0.00} %", ss, 100.0 * (double)vystupprizma2.vytez_stepky[AktualniIndexCepu]);
            dc.DrawString(sss, F1, FB, 200, dy);
            dy += ritekx;

            // COUNT BOK TAM
            int PocetBedenTAM = 0;
            double[] st1 = (double[])vystupprizma2.tloustka_bok_tam[AktualniIndexCepu];
            double[] st2 = (double[])vystupprizma2.sirka_bok_tam[AktualniIndexCepu];
            double[] dl1 = (double[])vystupprizma2.delka_bok_tam[AktualniIndexCepu];
            for (int i = 0; i < 4; i++)
            {
                if (st2[i] > 0) PocetBedenTAM++;
            }
            // COUNT BOK ZPET
            int PocetBedenZPET = 0;
            double[] st3 = (double[])vystupprizma2.tloustka_bok_zpet[AktualniIndexCepu];
            double[] st4 = (double[])vystupprizma2.sirka_bok_zpet[AktualniIndexCepu];
            double[] dl2 = (double[])vystupprizma2.delka_bok_zpet[AktualniIndexCepu];
            for (int i = 0; i < 4; i++)
            {
                if (st4[i] > 0) PocetBedenZPET++;
            }

            dc.DrawString("bok TAM:", F1, FB, 0, dy);
            dc.DrawString("bok ZPĚT:", F1, FB, 200, dy);

            // Rows advance by riteky. Each column is written only while its own list still has
            // entries, so the shorter column just ends early.
            for (int i=0; i<(System.Math.Max(PocetBedenTAM,PocetBedenZPET)); i++)
			{
				dy+=riteky;
				if (PocetBedenTAM>i) 
				{
					s=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",st1[i],st2[i],dl1[i]);
					dc.DrawString(s,F1,FB,0,dy);
				}
				if (PocetBedenZPET>i) 
				{
					s=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",st3[i],st4[i],dl2[i]);
					dc.DrawString(s,F1,FB,200,dy);
				}
			}
			// BOK ZPET 2
            // COUNT
			int PocetBedenZPET2 = 0;
            double[] st5 = (double[])vystupprizma2.tloustka_bok_zpet2[AktualniIndexCepu];
            double[] st6 = (double[])vystupprizma2.sirka_bok_zpet2[AktualniIndexCepu];
            double[] dl3 = (double[])vystupprizma2.delka_bok_zpet2[AktualniIndexCepu];
			for (int i=0; i<4; i++)
			{
				if (st6[i]>0) PocetBedenZPET2++;
			}
            // The zpet2 boards follow in the right column under a bold row of dots.
            if (PocetBedenZPET2 > 0)
            {
                dy += riteky;
                dc.DrawString(". . .", FT1, FB, 200, dy);
                for (int i = 0; i < PocetBedenZPET2; i++)
                {
                    dy += riteky;
                    s = String.Format("{0:0} mm x {1:0} mm x {2:0.0} m", st5[i], st6[i], dl3[i]);
                    dc.DrawString(s, F1, FB, 200, dy);
                }
            }
            F1.Dispose();
            FT1.Dispose();
            FB.Dispose();
			// Releases the Graphics. The TextImage bitmap stays alive for the next print or paint.
			dc.Dispose();
		}
		#endregion
		#region ZobrazSchema
		/// <summary>
		/// Rebuilds SchemaImage for the current index. It creates the pens and brushes that the
		/// drawing helpers share through fields, clears the bitmap to white, sets ratio from this
		/// entry's cep, draws the circle and boards, and then disposes the tools again.
		/// </summary>
		private void ZobrazSchema()
		{
			this.Width=832;
			if (InfoImage!=null) InfoImage.Dispose();
			if (SchemaImage!=null) SchemaImage.Dispose();
            SchemaImage = new Bitmap(imagesize, imagesize);
			dc=Graphics.FromImage(SchemaImage);
            // These must exist before ZobrazCep and the board routines run, because those read
            // them from the fields rather than taking them as parameters.
            BlackPen=new Pen(Color.Black,5);
			WhitePen=new Pen(Color.White,1);
			CepBrush = new SolidBrush(Color.White);
			WhiteBrush = new SolidBrush(Color.FromArgb(255,255,255));
            // Unlike the text bitmaps, the schematic is filled white, so a copied or saved image
            // has an opaque background.
            dc.FillRectangle(WhiteBrush,0,0,imagesize,imagesize);
			WoodBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal,Color.Black,Color.White);
            SideWoodBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal, Color.Black, Color.White);

            // vypocet promenne ratio
            ratio = (imagesize - 20) / (10.0 * (double)VystupPrizma2.cep[AktualniIndexCepu]);
            // cep is printed in cm and board sizes in mm, so the factor 10 puts both in mm. With
            // imagesize 400 and cep 30, ratio = 380 / 300 ≈ 1.267 px per mm, and 300 mm spans the
            // 380 px circle. pixel() reads ratio, so it must be set before drawing.
            ZobrazCep();
            dvojitaprizma();
			// The tools are disposed only after all drawing is done. Any helper called after this
			// point would use disposed objects.
			WoodBrush.Dispose();
            SideWoodBrush.Dispose();
			BlackPen.Dispose();
			CepBrush.Dispose();
			WhiteBrush.Dispose();
			dc.Dispose();
		}
		#endregion
		#region VratTextInfo
		/// <summary>
		/// Builds the tab-separated plain-text form of the summary, for the clipboard. The figures
		/// match ZobrazInfo, but the columns are aligned with tabs padded according to string
		/// length.
		/// </summary>
		private string VratTextInfo()
		{
			string s="";
			string h="";
			double cenacelkem= 0.0;
			s+="Souhrnné informace o pořezovém schematu";
			s+="\n\n\n";
            s += "druh pořezu:\t\t\t\t\t";
            s += "DVOJITÁ PRIZMA";
            s += "\n\n";
			s+="skupina třídění suroviny:\t\t\t\t";
			// The range shows the first and last entries of cep as they are stored.
			double velicina_true1 = (double)vystupprizma2.cep[0];
			double velicina_true2 = (double)vystupprizma2.cep[vystupprizma2.cep.Count - 1];
			h = string.Format("{0:0.00} cm - {1:0.00} cm", velicina_true1, velicina_true2);
			s+=h;
			s+="\n";
			s+="pořezané množství suroviny:\t\t\t";
			double M;
			M=vystupprizma2.objem_suroviny;
			h = string.Format("{0:0.000} plm", M);
			s+=h;
			s+="\n";
			s+="počet pořezaných výřezů ve skupině:\t\t";
			double PocetVyrezu=0;
			double MSkup;
			// Pieces are summed over all entries as share of the amount divided by that entry's
			// objem_vyrezu. Example: M = 100, shares 0.4 and 0.6, volumes 0.2 and 0.3 gives 200 +
			// 200 = 400.0 ks.
			for (int i=0; i<vystupprizma2.cep.Count; i++)
			{
				MSkup=M*(double)vystupprizma2.procentocep[i];
				PocetVyrezu+=(MSkup/(double)vystupprizma2.objem_vyrezu[i]);
			}
			h = string.Format("{0:0.0} ks", PocetVyrezu);
			s+=h;
			s+="\n\n";
			s+="tloušťka středového řeziva:\t\t\t";
			h = string.Format("{0:0} mm", vystupprizma2.tloustka_stred);
			s+=h;
			s+="\n";
			s+="šířka středového řeziva:\t\t\t\t";
			h = string.Format("{0:0} mm", vystupprizma2.sirka_stred);
			s+=h;
			s+="\n";
			s+="druhá šířka středového řeziva:\t\t\t";
			h = string.Format("{0:0} mm", vystupprizma2.sirka_stred2);
			s+=h;
			s+="\n";
			s+="délka středového řeziva:\t\t\t\t";
			h = string.Format("{0:0.00} m", vystupprizma2.delka);
			s+=h;
			// vytez celkem
			double VtCelkem;
			double VtStredCelkem;
			double VtBokCelkem;
			double VtBokCelkemTam;
			double VtBokCelkemZpet;
			// Whole-run volumes are objem_suroviny times the celkem_ fractions. The total counts
			// the centre and side boards only, not piliny or stepky.
			VtCelkem=M*(vystupprizma2.celkem_vytez_stred+vystupprizma2.celkem_vytez_bok);
			VtStredCelkem=M*(vystupprizma2.celkem_vytez_stred);
			VtBokCelkem=M*vystupprizma2.celkem_vytez_bok;		
			VtBokCelkemTam=M*vystupprizma2.celkem_vytez_bok_tam;		
			VtBokCelkemZpet=M*vystupprizma2.celkem_vytez_bok_zpet;		
			s+="\n\n";
			s+="řezivo celkem:\t\t\t\t\t";
			h = string.Format("{0:0.000} m3", VtCelkem);
			// A value text shorter than 8 characters gets two tabs so the percent column lands on
			// the same tab stop.
			if (h.Length<8) h+="\t\t"; else h+="\t";
			s+=h;
			h = string.Format("{0:0.00} %", 100*(vystupprizma2.celkem_vytez_stred+vystupprizma2.celkem_vytez_bok));
			s+=h;
			// The total price per plm adds the centre and both side-board prices, counting only
			// positive ones. The value is that price times objem_suroviny.
			if (variantaocenena)
			{
				cenacelkem=0.0;
				if (CenovaVytez.stred>0.0) cenacelkem+=CenovaVytez.stred;
				if (CenovaVytez.bokTAM>0.0) cenacelkem+=CenovaVytez.bokTAM;
				if (CenovaVytez.bokZPET>0.0) cenacelkem+=CenovaVytez.bokZPET;
                h = "\t" + string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
				s+=h;
				// h is reused as padding after the price text, chosen by the length of the price
				// text: under 8 gives three tabs, 8 to 16 gives two, and more gives one. Example:
				// "\t12.50 X/plm" is 12 characters, so two tabs follow.
				if (h.Length<8)  h="\t\t\t";
				if (h.Length>=8 & h.Length<=16)  h="\t\t";
				if (h.Length>16)  h="\t";
				s+=h;
				h = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
				s+=h;
			}
			s+="\n";
			s+="řezivo celkem střed:\t\t\t\t";
			h = string.Format("{0:0.000} m3", VtStredCelkem);
			if (h.Length<8) h+="\t\t"; else h+="\t";
			s+=h;
			// The format 00.00 pads to two integer digits, so 5.3 prints as "05.30 %" and keeps a
			// fixed width below 100 % for the tab alignment.
			h = string.Format("{0:00.00} %", 100*vystupprizma2.celkem_vytez_stred);
			s+=h.Trim();
			// A negative price hides the price columns for that row. Zero still prints as 0.00.
			if (variantaocenena & CenovaVytez.stred>=0.0)
			{
				cenacelkem=0.0;
				cenacelkem+=CenovaVytez.stred;
                h = "\t" + string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
				s+=h;
				if (h.Length<8)  h="\t\t\t";
				if (h.Length>=8 & h.Length<=16)  h="\t\t";
				if (h.Length>16)  h="\t";
				s+=h;
				h = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
				s+=h;
			}
			s+="\n";
			s+="řezivo celkem bok:\t\t\t\t";
			h = string.Format("{0:0.000} m3", VtBokCelkem);
			if (h.Length<8) h+="\t\t"; else h+="\t";
			s+=h;
			h = string.Format("{0:00.00} %", 100*vystupprizma2.celkem_vytez_bok);
			s+=h.Trim();
			// The side-board row shows prices if either side price is zero or more, but it sums
			// only the positive ones.
			if (variantaocenena & (CenovaVytez.bokTAM>=0.0 | CenovaVytez.bokZPET>=0.0))
			{
				cenacelkem=0.0;
				if (CenovaVytez.bokTAM>0.0) cenacelkem+=CenovaVytez.bokTAM;
				if (CenovaVytez.bokZPET>0.0) cenacelkem+=CenovaVytez.bokZPET;
                h = "\t" + string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
				s+=h;
				if (h.Length<8)  h="\t\t\t";
				if (h.Length>=8 & h.Length<=16)  h="\t\t";
				if (h.Length>16)  h="\t";
				s+=h;
				h = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
				s+=h;
			}
			s+="\n";
			s+="řezivo celkem bok TAM:\t\t\t\t";
			h = string.Format("{0:0.000} m3", VtBokCelkemTam);
			if (h.Length<8) h+="\t\t"; else h+="\t";
			s+=h;
			h = string.Format("{0:00.00} %", 100*vystupprizma2.celkem_vytez_bok_tam);
			s+=h.Trim();
			if (variantaocenena & CenovaVytez.bokTAM>=0.0 )
			{
				cenacelkem=0.0;
				if (CenovaVytez.bokTAM>0.0) cenacelkem+=CenovaVytez.bokTAM;
                h = "\t" + string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
				s+=h;
				if (h.Length<8)  h="\t\t\t";
				if (h.Length>=8 & h.Length<=16)  h="\t\t";
				if (h.Length>16)  h="\t";
				s+=h;
				h = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
				s+=h;
			}
			s+="\n";
			s+="řezivo celkem bok ZPĚT:\t\t\t";
			h = string.Format("{0:0.000} m3", VtBokCelkemZpet);
			if (h.Length<8) h+="\t\t"; else h+="\t";
			s+=h;
			h = string.Format("{0:00.00} %", 100*vystupprizma2.celkem_vytez_bok_zpet);
			s+=h.Trim();
			if (variantaocenena & CenovaVytez.bokZPET>=0.0 )
			{
				cenacelkem=0.0;
				if (CenovaVytez.bokZPET>0.0) cenacelkem+=CenovaVytez.bokZPET;
                h = "\t" + string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
				s+=h;
				if (h.Length<8)  h="\t\t\t";
				if (h.Length>=8 & h.Length<=16)  h="\t\t";
				if (h.Length>16)  h="\t";
				s+=h;
				h = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
				s+=h;
			}
			
			double VpCelkem;
			double VsCelkem;
			VpCelkem=M*vystupprizma2.celkem_vytez_piliny;
			VsCelkem=M*vystupprizma2.celkem_vytez_stepky;

			s+="\n\n";
			s+="piliny celkem:\t\t\t\t\t";
			h = string.Format("{0:0.000} m3", VpCelkem);
			if (h.Length<8) h+="\t\t"; else h+="\t";
			s+=h;
			h = string.Format("{0:00.00} %", 100*vystupprizma2.celkem_vytez_piliny);
			s+=h.Trim();
			if (variantaocenena & CenovaVytez.piliny>=0.0)
			{
				cenacelkem=0.0;
				if (CenovaVytez.piliny>0.0) cenacelkem+=CenovaVytez.piliny;
                h = "\t" + string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
				s+=h;
				if (h.Length<8)  h="\t\t\t";
				if (h.Length>=8 & h.Length<=16)  h="\t\t";
				if (h.Length>16)  h="\t";
				s+=h;
				h = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
				s+=h;
			}
			s+="\n";
			s+="štěpky celkem:\t\t\t\t\t";
			h = string.Format("{0:0.000} m3", VsCelkem);
			if (h.Length<8) h+="\t\t"; else h+="\t";
			s+=h;
			h = string.Format("{0:00.00} %", 100*vystupprizma2.celkem_vytez_stepky);
			s+=h.Trim();
			if (variantaocenena & CenovaVytez.stepky >=0.0)
			{
				cenacelkem=0.0;
				if (CenovaVytez.stepky>0.0) cenacelkem+=CenovaVytez.stepky;
                h = "\t" + string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
				s+=h;
				if (h.Length<8)  h="\t\t\t";
				if (h.Length>=8 & h.Length<=16)  h="\t\t";
				if (h.Length>16)  h="\t";
				s+=h;
				h = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
				s+=h;
			}

			s+="\n\n";
			s+="počet desek středového řeziva ve výřezu:\t\t";
			h = string.Format("{0:0} ks", vystupprizma2.pocet_desek_stred);
			s+=h;
			double PocetDesek=0;
			// Total centre boards are pieces per entry times pocet_desek_stred, summed over
			// entries. Example: 400 pieces × 3 boards = 1200.0 ks.
			for (int i=0; i<vystupprizma2.cep.Count; i++)
			{
				MSkup=M*(double)vystupprizma2.procentocep[i];
				PocetVyrezu=(MSkup/(double)vystupprizma2.objem_vyrezu[i]);
				PocetDesek+=(PocetVyrezu*vystupprizma2.pocet_desek_stred);
			}
			s+="\n";
			s+="celkový počet desek středového řeziva:\t\t";
			h = string.Format("{0:0.0} ks", PocetDesek);
			s+=h;

			return s;
		}
		#endregion
		#region ZobrazInfo
		/// <summary>
		/// Draws the summary into InfoImage: labels at x = 0 and values at pravyokraj = 300,
		/// percents at 400. When the variant is priced, price per plm goes at 470 and total value
		/// at 600. The bitmap and window are wider when priced so those columns fit.
		/// </summary>
		private void ZobrazInfo()
		{
			this.Height=494;
			if (variantaocenena) this.Width=800;
			else this.Width=500;

			// All three bitmaps are disposed here, including the schematic ones. This is why the
			// schematic copy and save menu items are disabled while the summary is shown.
			if (InfoImage!=null) InfoImage.Dispose();
			if (TextImage!=null) TextImage.Dispose();
			if (SchemaImage!=null) SchemaImage.Dispose();
			if (variantaocenena) InfoImage = new Bitmap(780,imagesize);
			else InfoImage = new Bitmap(450,imagesize);
			dc =Graphics.FromImage(InfoImage);

			// Vypis textu
			float dy=0;
			float ritekx=25;
			float riteky=18;
			// Column x positions are offsets from pravyokraj: +100 for percent, +170 for price per
			// plm, +300 for total value.
			float pravyokraj=300;
			string s="";
			double M;
			double cenacelkem;
			M=vystupprizma2.objem_suroviny;

			SolidBrush FB = new SolidBrush(Color.Navy);
            Font F1 = new Font("Times New Roman", 11);
            Font FT1 = new Font("Times New Roman", 11, FontStyle.Bold);
            Font FTT1 = new Font("Times New Roman", 15, FontStyle.Bold);
			// Souhrnné informace
			dc.DrawString("Souhrnné informace o pořezovém schematu",FT1,FB,0,dy);
			// skupina tridni
			dy+=2*ritekx;
			dc.DrawString("druh pořezu:",F1,FB,0,dy);
			dc.DrawString("DVOJITÁ PRIZMA",F1,FB,pravyokraj,dy);
			dy+=ritekx;
			dc.DrawString("skupina třídění suroviny:",F1,FB,0,dy);
            double so = (double)vystupprizma2.cep[0];
            double sm = (double)vystupprizma2.cep[vystupprizma2.cep.Count - 1];
            s = string.Format("{0:0.00} cm - {1:0.00} cm", so, sm);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            dy += riteky;
            dc.DrawString("pořezané množství suroviny:", F1, FB, 0, dy);
            M = vystupprizma2.objem_suroviny;
            s = string.Format("{0:0.000} plm", M);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            dy += riteky;
            dc.DrawString("počet pořezaných výřezů ve skupině:", F1, FB, 0, dy);
            double PocetVyrezu = 0;
			double MSkup;
			// Same piece sum as VratTextInfo: each entry's share of objem_suroviny divided by its
			// objem_vyrezu.
			for (int i=0; i<vystupprizma2.cep.Count; i++)
			{
				MSkup=M*(double)vystupprizma2.procentocep[i];
				PocetVyrezu+=(MSkup/(double)vystupprizma2.objem_vyrezu[i]);
			}
            s = string.Format("{0:0.0} ks", PocetVyrezu);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            dy += ritekx;
            dc.DrawString("tloušťka středového řeziva:", F1, FB, 0, dy);
            s = string.Format("{0:0} mm", vystupprizma2.tloustka_stred);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            dy += riteky;
            dc.DrawString("šířka středového řeziva:", F1, FB, 0, dy);
            s = string.Format("{0:0} mm", vystupprizma2.sirka_stred);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            dy += riteky;
            dc.DrawString("druhá šířka středového řeziva:", F1, FB, 0, dy);
            s = string.Format("{0:0} mm", vystupprizma2.sirka_stred2);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            dy += riteky;
            dc.DrawString("délka středového řeziva:", F1, FB, 0, dy);
            s = string.Format("{0:0.00} m", vystupprizma2.delka);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            // vytez celkem
            double VtCelkem;
			double VtStredCelkem;
			double VtBokCelkem;
			double VtBokCelkemTam;
			double VtBokCelkemZpet;
			VtCelkem=M*(vystupprizma2.celkem_vytez_stred+vystupprizma2.celkem_vytez_bok);
			VtStredCelkem=M*(vystupprizma2.celkem_vytez_stred);
			VtBokCelkem=M*vystupprizma2.celkem_vytez_bok;		
			VtBokCelkemTam=M*vystupprizma2.celkem_vytez_bok_tam;		
			VtBokCelkemZpet=M*vystupprizma2.celkem_vytez_bok_zpet;		
			
			dy+=ritekx;
			dc.DrawString("řezivo celkem:",F1,FB,0,dy);
			s = string.Format("{0:0.000} m3", VtCelkem);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            s = string.Format("{0:0.00} %", 100.0 * (vystupprizma2.celkem_vytez_stred + vystupprizma2.celkem_vytez_bok));
            dc.DrawString(s, F1, FB, pravyokraj + 100, dy);
            // Price columns use the same rules as the text version. The total row sums only
            // positive prices, and the other rows appear only when their price is zero or more.
            if (variantaocenena)
            {
                cenacelkem = 0.0;
                if (CenovaVytez.stred > 0.0) cenacelkem += CenovaVytez.stred;
                if (CenovaVytez.bokTAM > 0.0) cenacelkem += CenovaVytez.bokTAM;
                if (CenovaVytez.bokZPET > 0.0) cenacelkem += CenovaVytez.bokZPET;
                s = string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(s, F1, FB, pravyokraj + 170, dy);
                s = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(s, F1, FB, pravyokraj + 300, dy);
            }
			dy+=riteky;
			dc.DrawString("řezivo celkem střed:",F1,FB,0,dy);
			s = string.Format("{0:0.000} m3", VtStredCelkem);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            s = string.Format("{0:0.00} %", 100.0 * vystupprizma2.celkem_vytez_stred);
            dc.DrawString(s, F1, FB, pravyokraj + 100, dy);
            if (variantaocenena && CenovaVytez.stred >= 0.0)
            {
                cenacelkem = 0.0;
                cenacelkem += CenovaVytez.stred;
                s = string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(s, F1, FB, pravyokraj + 170, dy);
                s = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(s, F1, FB, pravyokraj + 300, dy);
            }
			dy+=riteky;
			dc.DrawString("řezivo celkem bok:",F1,FB,0,dy);
			s = string.Format("{0:0.000} m3", VtBokCelkem);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            s = string.Format("{0:0.00} %", 100.0 * vystupprizma2.celkem_vytez_bok);
            dc.DrawString(s, F1, FB, pravyokraj + 100, dy);
            if (variantaocenena && (CenovaVytez.bokTAM >= 0.0 || CenovaVytez.bokZPET >= 0.0))
            {
                cenacelkem = 0.0;
                if (CenovaVytez.bokTAM > 0.0) cenacelkem += CenovaVytez.bokTAM;
                if (CenovaVytez.bokZPET > 0.0) cenacelkem += CenovaVytez.bokZPET;
                s = string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(s, F1, FB, pravyokraj + 170, dy);
                s = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(s, F1, FB, pravyokraj + 300, dy);
            }
			dy+=riteky;
			dc.DrawString("řezivo celkem bok TAM:",F1,FB,0,dy);
			s = string.Format("{0:0.000} m3", VtBokCelkemTam);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            s = string.Format("{0:0.00} %", 100.0 * vystupprizma2.celkem_vytez_bok_tam);
            dc.DrawString(s, F1, FB, pravyokraj + 100, dy);
            if (variantaocenena && CenovaVytez.bokTAM >= 0.0)
            {
                cenacelkem = 0.0;
                cenacelkem += CenovaVytez.bokTAM;
                s = string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(s, F1, FB, pravyokraj + 170, dy);
                s = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(s, F1, FB, pravyokraj + 300, dy);
            }
			dy+=riteky;
			dc.DrawString("řezivo celkem bok ZPĚT:",F1,FB,0,dy);
			s = string.Format("{0:0.000} m3", VtBokCelkemZpet);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            s = string.Format("{0:0.00} %", 100.0 * vystupprizma2.celkem_vytez_bok_zpet);
            dc.DrawString(s, F1, FB, pravyokraj + 100, dy);
            if (variantaocenena && CenovaVytez.bokZPET >= 0.0)
            {
                cenacelkem = 0.0;
                cenacelkem += CenovaVytez.bokZPET;
                s = string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(s, F1, FB, pravyokraj + 170, dy);
                s = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(s, F1, FB, pravyokraj + 300, dy);
            }
			double VpCelkem;
			double VsCelkem;
			VpCelkem=M*vystupprizma2.celkem_vytez_piliny;
			VsCelkem=M*vystupprizma2.celkem_vytez_stepky;

			dy+=ritekx;
			dc.DrawString("piliny celkem:",F1,FB,0,dy);
			s = string.Format("{0:0.000} m3", VpCelkem);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            s = string.Format("{0:0.00} %", 100.0 * vystupprizma2.celkem_vytez_piliny);
            dc.DrawString(s, F1, FB, pravyokraj + 100, dy);
            if (variantaocenena && CenovaVytez.piliny >= 0.0)
            {
                cenacelkem = 0.0;
                if (CenovaVytez.piliny > 0.0) cenacelkem += CenovaVytez.piliny;
                s = string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(s, F1, FB, pravyokraj + 170, dy);
                s = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(s, F1, FB, pravyokraj + 300, dy);
            }
			dy+=riteky;
			dc.DrawString("štěpky celkem:",F1,FB,0,dy);
			s = string.Format("{0:0.000} m3", VsCelkem);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            s = string.Format("{0:0.00} %", 100.0 * vystupprizma2.celkem_vytez_stepky);
            dc.DrawString(s, F1, FB, pravyokraj + 100, dy);
            if (variantaocenena && CenovaVytez.stepky >= 0.0)
            {
                cenacelkem = 0.0;
                if (CenovaVytez.stepky > 0.0) cenacelkem += CenovaVytez.stepky;
                s = string.Format("{0:0.00} ", cenacelkem) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(s, F1, FB, pravyokraj + 170, dy);
                s = string.Format("{0:0.00} ", cenacelkem * vystupprizma2.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(s, F1, FB, pravyokraj + 300, dy);
            }
			// celkovy pocet desek
			dy+=ritekx;
			dc.DrawString("počet desek středového řeziva ve výřezu:",F1,FB,0,dy);
			s = string.Format("{0:0} ks", vystupprizma2.pocet_desek_stred);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            // Total centre boards: each entry's piece count times pocet_desek_stred, accumulated
            // over all entries.
            double PocetDesek = 0;
			for (int i=0; i<vystupprizma2.cep.Count; i++)
			{
				MSkup=M*(double)vystupprizma2.procentocep[i];
				PocetVyrezu=(MSkup/(double)vystupprizma2.objem_vyrezu[i]);
				PocetDesek+=(PocetVyrezu*vystupprizma2.pocet_desek_stred);
			}
			dy+=riteky;
			dc.DrawString("celkový počet desek středového řeziva:",F1,FB,0,dy);
			s = string.Format("{0:0.0} ks", PocetDesek);
            dc.DrawString(s, F1, FB, pravyokraj, dy);
            F1.Dispose();
            FT1.Dispose();
            FTT1.Dispose();
			FB.Dispose();
			dc.Dispose();
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Releases the designer container. The bitmaps kept in fields are not released here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCutSchemaPrizma2));
            this.btnMainInfo = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCepDetail = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuCutSchemaCopy = new System.Windows.Forms.MenuItem();
            this.mnuCutSchemaSave = new System.Windows.Forms.MenuItem();
            this.mnuXMLSchemaSave = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuTextCopy = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuPrint = new System.Windows.Forms.MenuItem();
            this.mnuSep3 = new System.Windows.Forms.MenuItem();
            this.mnuOcenitVariantu = new System.Windows.Forms.MenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // btnMainInfo
            // 
            this.btnMainInfo.Location = new System.Drawing.Point(24, 484);
            this.btnMainInfo.Name = "btnMainInfo";
            this.btnMainInfo.Size = new System.Drawing.Size(128, 24);
            this.btnMainInfo.TabIndex = 0;
            this.btnMainInfo.Text = "Souhrnná informace";
            this.btnMainInfo.Click += new System.EventHandler(this.btnMainInfo_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(160, 484);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(96, 24);
            this.btnPrevious.TabIndex = 1;
            this.btnPrevious.Text = "Předchozí čep";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(272, 484);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(96, 24);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Následující čep";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCepDetail
            // 
            this.btnCepDetail.Location = new System.Drawing.Point(160, 424);
            this.btnCepDetail.Name = "btnCepDetail";
            this.btnCepDetail.Size = new System.Drawing.Size(120, 24);
            this.btnCepDetail.TabIndex = 3;
            this.btnCepDetail.Text = "Jednotlivé čepy";
            this.btnCepDetail.Click += new System.EventHandler(this.btnCepDetail_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCutSchemaCopy,
            this.mnuCutSchemaSave,
            this.mnuXMLSchemaSave,
            this.menuItem1,
            this.mnuTextCopy,
            this.menuItem2,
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
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "-";
            // 
            // mnuTextCopy
            // 
            this.mnuTextCopy.Index = 4;
            this.mnuTextCopy.Text = "kopírovat text";
            this.mnuTextCopy.Click += new System.EventHandler(this.mnuTextCopy_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 5;
            this.menuItem2.Text = "-";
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
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Location = new System.Drawing.Point(110, 145);
            this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;
            // 
            // frmCutSchemaPrizma2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(826, 522);
            this.ContextMenu = this.contextMenu1;
            this.Controls.Add(this.btnCepDetail);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnMainInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCutSchemaPrizma2";
            this.Text = "DVOJITÁ PRIZMA";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmCutSchemaPrizma2_MouseDown);
            this.Load += new System.EventHandler(this.frmCutSchemaPrizma2_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCutSchema_Paint);
            this.ResumeLayout(false);

		}
		#endregion
		#region frmCutSchemaPrizma2_Load
		/// <summary>
		/// Sets up F1 help from the .chm beside the executable, starts in summary mode and fixes
		/// the schematic centre. Paint depends on these values, so Load must run before the first
		/// paint.
		/// </summary>
		private void frmCutSchemaPrizma2_Load(object sender, System.EventArgs e)
		{
			// The help file path is the application start folder plus the fixed file name. The
			// keyword selects a topic and anchor inside that file.
			string myhelp=System.Windows.Forms.Application.StartupPath+"\\";
			myhelp+="Pila2006.chm";
			helpProvider1.HelpNamespace=myhelp;
			helpProvider1.SetHelpKeyword(this, "html\\schemata.htm#vysledek");
			helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic); 

			// Zde je zobrazen info
            AktualniIndexCepu = -1;

            // AktualniIndexCepu was just set to -1, so the window opens in summary mode with only
            // the per-entry button visible.
            if (AktualniIndexCepu < 0) // First zobrazit informace
			{
				btnMainInfo.Visible = false;
				btnPrevious.Visible = false;
				btnNext.Visible = false;
				btnCepDetail.Visible = true;
			}
			else
			{
				btnMainInfo.Visible = true;
				btnPrevious.Visible= true;
				btnNext.Visible=true;
				btnCepDetail.Visible=false;
			}
			// nadpis okna je zde
            this.Text = "DVOJITÁ PRIZMA";

			// stred obrazku
			Sx=imagesize/2;
			// Together with Sx above, this is the centre of the 400 × 400 schematic, around which
			// all boards are laid out.
			Sy=imagesize/2;



		}
		#endregion
        #region frmCutSchema_Paint
		/// <summary>
		/// Every paint rebuilds the bitmaps for the current mode and draws them at (16,16). In
		/// schema mode the text bitmap goes 16 px right of the schematic, at x = 32 + imagesize =
		/// 432.
		/// </summary>
		private void frmCutSchema_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Point org = new Point(16,16);
			if (AktualniIndexCepu<0)
			{
				ZobrazInfo();
				e.Graphics.DrawImage(InfoImage,org);
			}
			else
			{
				ZobrazSchema();
				e.Graphics.DrawImage(SchemaImage,org);
				org=new Point(32+imagesize,16);
				ZobrazText();
				e.Graphics.DrawImage(TextImage,org);
			}
		}
		#endregion
		#region btnMainInfo_Click
		/// <summary>
		/// Returns to summary mode. Only here is the pricing menu item shown, so pricing always
		/// redraws the summary.
		/// </summary>
		private void btnMainInfo_Click(object sender, System.EventArgs e)
		{
			AktualniIndexCepu=-1;
			btnMainInfo.Visible=false;
			btnPrevious.Visible=false;
			btnNext.Visible=false;
			btnCepDetail.Visible=true;
			mnuOcenitVariantu.Visible=true;
            mnuSep3.Visible = true;
			this.Invalidate();
		}
		#endregion
		#region btnPrevious_Click
		/// <summary>
		/// Steps back through the entries and wraps: with 5 entries, index 0 goes to 4. Invalidate
		/// triggers Paint, which rebuilds the schematic and text for the new index.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// predchozi a dalsi cep jen cyklicky
			if (AktualniIndexCepu>0) AktualniIndexCepu--; else AktualniIndexCepu=vystupprizma2.cep.Count-1;
			this.Invalidate();
		}
		#endregion
		#region btnNext_Click
		/// <summary>
		/// Steps forward and wraps: with 5 entries, index 4 goes to 0.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
            if (AktualniIndexCepu < vystupprizma2.cep.Count - 1) AktualniIndexCepu++; else AktualniIndexCepu = 0;
			this.Invalidate();
		}
		#endregion
		#region btnCepDetail_Click
		/// <summary>
		/// Enters schema mode at the first entry. It shows the navigation buttons and hides the
		/// pricing menu item with its separator.
		/// </summary>
		private void btnCepDetail_Click(object sender, System.EventArgs e)
		{
			AktualniIndexCepu=0;
			btnMainInfo.Visible=true;
			btnPrevious.Visible=true;
			btnNext.Visible=true;
			btnCepDetail.Visible=false;
			mnuOcenitVariantu.Visible=false;
			mnuSep3.Visible=false;
			this.Invalidate();
		}
		#endregion

		#region printDocument1_PrintPage
        /// <summary>
        /// Prints the bitmaps built by the last paint, at fixed offsets: schematic at (120,150) and
        /// text at (596,150), or the summary at (100,150). Mode changes always invalidate, so these
        /// bitmaps match the current mode. The output is always a single page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (AktualniIndexCepu >= 0)
            {
                Point org = new Point(120, 150);
                e.Graphics.DrawImage(SchemaImage, org);
                org = new Point(596, 150);
                e.Graphics.DrawImage(TextImage, org);
            }
            else
            {
                Point org = new Point(100, 150);
                e.Graphics.DrawImage(InfoImage, org);

            }
            // Indicate that this is the last page to print.
            e.HasMorePages = false;
        }
		#endregion
		#region mnuPrint_Click
        /// <summary>
        /// Picks the orientation for the preview and print. The schematic with its text needs
        /// landscape, while the summary needs it only when the wider priced layout is shown.
        /// </summary>
        private void mnuPrint_Click(object sender, System.EventArgs e)
        {
            if (AktualniIndexCepu < 0)
            {
                // tisk informaci
                printDocument1.DefaultPageSettings.Landscape = false;
                // The priced summary bitmap is 780 px wide, so landscape is used when the variant
                // is priced and the centre price is not negative.
                if (variantaocenena && CenovaVytez.stred >= 0.0) printDocument1.DefaultPageSettings.Landscape = true;
            }
            else
            {
                // tisk schematu
                printDocument1.DefaultPageSettings.Landscape=true;
            }
            printPreviewDialog1.Document=printDocument1;
            // Under Mono the page is sent to the printer directly before the preview opens, so
            // printing does not depend on the preview's button.
            if (Type.GetType("Mono.Runtime") != null) printDocument1.Print();	// pod Mono tlačítko tisku v náhledu netiskne
            printPreviewDialog1.ShowDialog();
            printPreviewDialog1.Close();
        }
		#endregion
		#region frmCutSchemaPrizma2_MouseDown
		/// <summary>
		/// On a right click, activates the form and enables the context-menu items for the current
		/// mode before the menu opens.
		/// </summary>
		private void frmCutSchemaPrizma2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button==System.Windows.Forms.MouseButtons.Right)
			{
				Select();

				// In summary mode the schematic bitmap has been disposed by ZobrazInfo, so the
				// copy and save items for it are disabled.
				if (AktualniIndexCepu<0)
				{
					mnuCutSchemaCopy.Enabled=false;
					mnuCutSchemaSave.Enabled=false;
					mnuTextCopy.Enabled=true;
					mnuPrint.Enabled=true;
				}
				else
				{
					mnuCutSchemaCopy.Enabled=true;
					mnuCutSchemaSave.Enabled=true;
					mnuTextCopy.Enabled=true;
					mnuPrint.Enabled=true;
				}
			}
		}
		#endregion
		#region mnuCutSchemaCopy_Click
		/// <summary>
		/// Puts the last drawn schematic on the clipboard. The true argument keeps it there after
		/// the application exits.
		/// </summary>
		private void mnuCutSchemaCopy_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetDataObject(SchemaImage,true);
		}
		#endregion
		#region mnuCutSchemaSave_Click
		/// <summary>
		/// Lets the user choose a .jpg path, starting in the application folder, and saves the last
		/// drawn schematic there. Cancelling returns without saving.
		/// </summary>
		private void mnuCutSchemaSave_Click(object sender, System.EventArgs e)
		{
			string fname="";
			saveFileDialog1.FileName="PorezoveSchema.jpg";
			saveFileDialog1.Filter="Pořezová schemata(*.jpg)|*.jpg";
			saveFileDialog1.AddExtension=true;
            string aktAdresar = System.Windows.Forms.Application.StartupPath + "\\";
			saveFileDialog1.InitialDirectory=aktAdresar;
			if (saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				fname=saveFileDialog1.FileName.Replace("\\","\\\\");
				SchemaImage.Save(fname);
			}
			else
			{
				return;
			}
		}
		#endregion
		#region mnuTextCopy_Click
		/// <summary>
		/// Copies the plain-text version that matches the current mode: the summary text at -1,
		/// otherwise the text for the current entry.
		/// </summary>
		private void mnuTextCopy_Click(object sender, System.EventArgs e)
		{
			string s="";
			if (AktualniIndexCepu<0)
			{
				s=VratTextInfo();
			}
			else
			{
				s=VratTextCep();
			}
			System.Windows.Forms.Clipboard.SetDataObject(s,true);
		}
		#endregion
		#region mnuOcenitVariantu_Click
        /// <summary>
        /// Prices the variant from the project price list held by the MDI parent, which must be a
        /// frmMain. It asks for confirmation first and stops if the project has no price list.
        /// </summary>
        private void mnuOcenitVariantu_Click(object sender, System.EventArgs e)
        {
            frmMain aform = (frmMain)MdiParent;
            System.Windows.Forms.DialogResult rslt;
            rslt = MessageBox.Show(aform, "Varianta bude přeceněna podle aktuálního ceníku projektu! Mám pokračovat?", "", MessageBoxButtons.YesNo);
            if (rslt == DialogResult.No) return;

            // Without a project price list, pricing stops after showing a message.
            if (!aform.dataprojektu.booCenik)
            {
                MessageBox.Show("Variantu nelze ocenit, chybí ceník projektu!");
                return;

            }

            VeltaLia.vystup_prizma2 v = vystupprizma2;
            string serr = "";

            VeltaLia.cenova_vytez CV;
            CV = new VeltaLia.cenova_vytez();
            // OcenitVariantu returns success and fills CV, or fills serr with the message shown on
            // failure.
            if (VeltaLia.PVBasic.OcenitVariantu(aform.dataprojektu.Cenik, v, out CV, out serr))
            {
                CenovaVytez = VeltaLia.PVBasic.KopirujCenovouVytez(CV);
                variantaocenena = true;
                // Switches back to summary mode and redraws it, so the new price columns appear at
                // once.
                AktualniIndexCepu = -1;
                this.Invalidate();
            }
            else
            {
                MessageBox.Show(serr);
            }
        }
		#endregion
        #region mnuXMLSchemaSave_Click
        /// <summary>
        /// Lets the user choose an .xml path, starting in the application folder, and writes the
        /// result there. Cancelling returns without writing.
        /// </summary>
        private void mnuXMLSchemaSave_Click(object sender, System.EventArgs e)
        {
            string fname = "";
            saveFileDialog1.FileName = "PorezoveSchemaDvojitaPrizma.xml";
            saveFileDialog1.Filter = "Pořezová schemata(*.xml)|*.xml";
            saveFileDialog1.AddExtension = true;
            string aktAdresar = System.Windows.Forms.Application.StartupPath + "\\";
            saveFileDialog1.InitialDirectory = aktAdresar;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                fname = saveFileDialog1.FileName.Replace("\\", "\\\\");
                // Indented XML output. The start and end document calls wrap everything that
                // WriteDvojitaPrizmaXml writes, and Flush and Close finish the file.
                XmlTextWriter myxml = new XmlTextWriter(fname, null);
                myxml.Formatting = Formatting.Indented;
                myxml.WriteStartDocument();
                // The price data is passed along with variantaocenena, so WriteDvojitaPrizmaXml
                // gets both the prices and whether the variant was priced.
                VeltaLia.PVBasic.WriteDvojitaPrizmaXml(myxml, vystupprizma2, CenovaVytez, variantaocenena);
                myxml.WriteEndDocument();
                myxml.Flush();
                myxml.Close();

            }
            else
            {
                return;
            }
        }
        #endregion
    }
}

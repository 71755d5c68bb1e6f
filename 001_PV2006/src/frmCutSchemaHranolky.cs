/*
 * Displays the result of a centre-board sawing calculation held in a vystup_late_hranolky object.
 * It shows either a summary for the whole group of log diameters or, for one diameter at a time, a
 * scaled cross-section drawing beside a detail table. Everything is painted into bitmaps on each
 * Paint: AktualniIndexCepu -1 selects ZobrazInfo, and any other value selects ZobrazSchema and
 * then ZobrazText, while the buttons only change that index and call Invalidate. The drawing
 * helpers share the dc Graphics, the pens and brushes, ratio and the centre point Sx, Sy, and
 * ZobrazSchema and the Load handler set these before any helper runs. The context menu reuses the
 * bitmaps left by the last paint for copying, saving and printing, rebuilds the same figures as
 * tab-separated text for the clipboard, prices the variant through PVBasic and writes it out as
 * XML.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

using VeltaLia;

namespace PV2004
{
	/// <summary>
	/// Zobrazi schema pro vyrobu latek a hranolku
	/// </summary>
	public class frmCutSchemaHranolky : System.Windows.Forms.Form
	{
		#region atributy

		private System.Windows.Forms.Button btnMainInfo;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCepDetail;
		/// <summary>
		/// Allowance table read by SNadmirou: mira holds size thresholds and nadmira the allowance
		/// that applies from each threshold upward. It has to be assigned before any schema is
		/// drawn.
		/// </summary>
		public VeltaLia.nadmerky Nadmerky;
		/// <summary>
		/// Calculation result shown by the form. Its per-diameter lists (cep, procentocep,
		/// objem_vyrezu, the yield lists, desky_stred_hranolky and the bok TAM arrays) are indexed
		/// by AktualniIndexCepu.
		/// </summary>
		private VeltaLia.vystup_late_hranolky vystuplatehranolky;
		/// <summary>
		/// Price result, read only while VariantaOcenena is true; mnuOcenitVariantu_Click replaces
		/// it with a copy of a fresh pricing.
		/// </summary>
		public VeltaLia.cenova_vytez CenovaVytez;
		/// <summary>
		/// Output bitmaps are rebuilt on every paint. Printing, copying and saving use whichever of
		/// them the last paint left undisposed.
		/// </summary>
		private System.Drawing.Bitmap InfoImage;
		private System.Drawing.Bitmap SchemaImage;
		private System.Drawing.Bitmap TextImage;
		/// <summary>
		/// -1 selects the summary view; 0 to cep.Count-1 selects one log diameter for the detail
		/// view.
		/// </summary>
		private int AktualniIndexCepu;
		/// <summary>
		/// Pixels per millimetre for the current diameter, set in ZobrazSchema. A 20 cm diameter
		/// gives (400-20)/200 = 1.9.
		/// </summary>
		private double ratio;
		/// <summary>
		/// Centre of the log in bitmap pixels, set to imagesize/2 = 200 in the Load handler; every
		/// board position is drawn as an offset from it.
		/// </summary>
		private int Sx;
		private int Sy;
		/// <summary>
		/// Graphics of the bitmap currently being built. Each Zobraz method creates it and disposes
		/// it at its end, so the drawing helpers only work inside that span.
		/// </summary>
		private System.Drawing.Graphics dc;
		/// <summary>
		/// ZobrazSchema creates these pens and brushes before ZobrazCep and hranolky draw with
		/// them.
		/// </summary>
		private System.Drawing.Pen BlackPen;
		private System.Drawing.Pen WhitePen;
		private System.Drawing.SolidBrush CepBrush;
		private System.Drawing.SolidBrush WhiteBrush;
		private System.Drawing.Drawing2D.HatchBrush WoodBrush;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuCutSchemaCopy;
		private System.Windows.Forms.MenuItem mnuCutSchemaSave;
		private System.Windows.Forms.MenuItem mnuSep1;
		private System.Windows.Forms.MenuItem mnuTextCopy;
		private System.Windows.Forms.MenuItem mnuSep2;
		private System.Windows.Forms.MenuItem mnuPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuOcenitVariantu;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		/// <summary>
		/// Backing field of VariantaOcenena; it starts false, so the price columns stay hidden
		/// until a pricing succeeds or a caller sets the property.
		/// </summary>
		private bool variantaocenena=false;
		private System.Windows.Forms.MenuItem mnuXMLSchemaSave;
		private System.Drawing.Drawing2D.HatchBrush SideWoodBrush;
		private System.ComponentModel.Container components = null;

		// const
		private int imagesize=400;
	
		#endregion

		public frmCutSchemaHranolky()
		{
			InitializeComponent();
			// White background matches the white bitmaps painted onto the form.
			this.BackColor=System.Drawing.Color.White;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCutSchemaHranolky));
			this.btnMainInfo = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCepDetail = new System.Windows.Forms.Button();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuCutSchemaCopy = new System.Windows.Forms.MenuItem();
			this.mnuCutSchemaSave = new System.Windows.Forms.MenuItem();
			this.mnuSep1 = new System.Windows.Forms.MenuItem();
			this.mnuTextCopy = new System.Windows.Forms.MenuItem();
			this.mnuSep2 = new System.Windows.Forms.MenuItem();
			this.mnuPrint = new System.Windows.Forms.MenuItem();
			this.mnuSep3 = new System.Windows.Forms.MenuItem();
			this.mnuOcenitVariantu = new System.Windows.Forms.MenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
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
			this.printPreviewDialog1.Location = new System.Drawing.Point(66, 87);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// mnuXMLSchemaSave
			// 
			this.mnuXMLSchemaSave.Index = 2;
			this.mnuXMLSchemaSave.Text = "Uložit pořezové schema jako XML soubor";
			this.mnuXMLSchemaSave.Click += new System.EventHandler(this.mnuXMLSchemaSave_Click);
			// 
			// frmCutSchemaHranolky
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(824, 460);
			this.ContextMenu = this.contextMenu1;
			this.Controls.Add(this.btnCepDetail);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnMainInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCutSchemaHranolky";
			this.Text = "LATĚ, HRANOLKY";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmCutSchemaHranolky_MouseDown);
			this.Load += new System.EventHandler(this.frmCutSchemaHranolky_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCutSchemaHranolky_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		#region Vlasnosti

		/// <summary>
		/// Calculation result to display. It must be set before the first paint, because ZobrazInfo
		/// reads it immediately.
		/// </summary>
		public VeltaLia.vystup_late_hranolky VystupLateHranolky
		{
			get {return vystuplatehranolky;}
			set {vystuplatehranolky=value;}
		}


		/// <summary>
		/// When true, the summary adds a price-per-plm column and a total-price column from
		/// CenovaVytez, and the form and bitmap widen to make room for them.
		/// </summary>
		public bool VariantaOcenena
		{
			get {return variantaocenena;}
			set {variantaocenena=value;}
		}
		#endregion

		#region private metody

		/// <summary>
		/// Adds the allowance for size S by walking the thresholds in order, keeping the nadmira of
		/// the last threshold S reaches, and returning at the first threshold above S. Example:
		/// mira {0,25,50} with nadmira {2,3,4} and S=30 reaches 0 and 25, stops at 50 and returns
		/// 33. Below the first threshold, or with empty lists, S comes back unchanged. This gives
		/// the right bracket when the thresholds are ascending.
		/// </summary>
		private double SNadmirou(double S)
		{
			double Snm=0;
			for (int i=0;i<Nadmerky.mira.Count;i++)
			{
				if (S>=(double)Nadmerky.mira[i])
				{
					Snm=(double)Nadmerky.nadmira[i];
				}
				else
				{
					return S+Snm;
				}
			}
			return S+Snm;
		}

		/// <summary>
		/// Builds the same summary figures as ZobrazInfo, but as tab-separated lines for the
		/// clipboard.
		/// </summary>
		private string VratTextInfo()
		{
			string tmpStr="";
			string s="";
			double hodnota=0.0;
		
			tmpStr+="Souhrnné informace o pořezovém schematu";
			tmpStr+="\n\n\n";
			tmpStr+="druh pořezu:\t\t\t\t\t";
			tmpStr+="LATĚ, HRANOLKY";
			tmpStr+="\n\n";
			tmpStr+="skupina třídění suroviny:\t\t\t\t";
			// The first and last cep entries are shown as the bounds of the group, so cep needs at
			// least one entry.
			double cep1=(double)vystuplatehranolky.cep[0];
			double cep2=(double)vystuplatehranolky.cep[vystuplatehranolky.cep.Count-1];
			s=String.Format("{0:0.00} cm - {1:0.00} cm",cep1,cep2);
			tmpStr+=s;
			
			tmpStr+="\n";
			tmpStr+="pořezané množství suroviny:\t\t\t";
			double objemSuroviny=vystuplatehranolky.objem_suroviny;
			s=String.Format("{0:0.000} plm",objemSuroviny);
			tmpStr+=s;

			tmpStr+="\n";
			tmpStr+="počet pořezaných výřezů ve skupině:\t\t";
			// Log count sums, over all diameters, raw volume × share ÷ single-log volume. For
			// example, 10 plm with a 0.4 share and a 0.25 m3 log gives 16 pieces for that
			// diameter.
			double CelkemVyrezu=0;
			double TmpVyrezu;
			for(int i=0; i<vystuplatehranolky.cep.Count; i++)
			{
				TmpVyrezu=objemSuroviny*(double)vystuplatehranolky.procentocep[i];
				CelkemVyrezu+=TmpVyrezu/(double)vystuplatehranolky.objem_vyrezu[i];
			}
			s=String.Format("{0:0.0} ks",CelkemVyrezu);
			tmpStr+=s;

			tmpStr+="\n\n";
			tmpStr+="tloušťka středového řeziva:\t\t\t";
			s=String.Format("{0:0} mm",vystuplatehranolky.tloustka_stred);
			tmpStr+=s;

			tmpStr+="\n";
			tmpStr+="šířka středového řeziva:\t\t\t\t";
			s=String.Format("{0:0} mm",vystuplatehranolky.sirka_stred);
			tmpStr+=s;

			tmpStr+="\n";
			tmpStr+="délka středového řeziva:\t\t\t\t";
			s=String.Format("{0:0.00} m",vystuplatehranolky.delka);
			tmpStr+=s;


			// Yields are fractions of the raw volume, so multiplying by objemSuroviny gives cubic
			// metres; 10 plm at a combined yield of 0.55 prints 5.500 m3.
			double celkem=objemSuroviny*(vystuplatehranolky.celkem_vytez_stred+vystuplatehranolky.celkem_vytez_bok);
			double celkemStred=objemSuroviny*vystuplatehranolky.celkem_vytez_stred;
			double celkemBok=objemSuroviny*vystuplatehranolky.celkem_vytez_bok;
			double celkemBokTAM=objemSuroviny*vystuplatehranolky.celkem_vytez_bok_tam;
			tmpStr+="\n\n";
			//hlavicka
			tmpStr+="řezivo celkem:\t\t\t\t\t";

			s=String.Format("{0:0.000} m3",celkem);
			// Tab padding keeps the percentage column aligned: one tab after values of eight
			// characters or more, two tabs after shorter ones.
			if (s.Length<8) s+="\t\t";else s+="\t";
			tmpStr+=s;
			s=String.Format("{0:0.00} %",100*(vystuplatehranolky.celkem_vytez_stred+vystuplatehranolky.celkem_vytez_bok));
			tmpStr+=s;
			// The summary price adds only positive centre and bok TAM prices, so a negative price
			// contributes nothing. The total is that per-plm price times objem_suroviny, for
			// example 120.00/plm over 10 plm gives 1200.00.
			if (VariantaOcenena)
			{
				hodnota=0.0;
				if (CenovaVytez.stred>0.0) hodnota+=CenovaVytez.stred;
				if (CenovaVytez.bokTAM>0.0) hodnota+=CenovaVytez.bokTAM;
				s="\t"+String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				tmpStr+=s;
				// s is reused to hold padding chosen from the length of the price text just
				// appended: under 8 characters three tabs, 8 to 16 two tabs, above 16 one tab.
				if (s.Length<8) s="\t\t\t";
				if (s.Length>=8 && s.Length<=16) s="\t\t";
				if (s.Length>16) s="\t";
				tmpStr+=s;
				s=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				tmpStr+=s;
			}
			tmpStr+="\n";
			//stred
			tmpStr+="řezivo celkem střed:\t\t\t\t";
			s=String.Format("{0:0.000} m3",celkemStred);
			if (s.Length<8) s+="\t\t";else s+="\t";
			tmpStr+=s;
			s=String.Format("{0:00.00} %",100*(vystuplatehranolky.celkem_vytez_stred));
			tmpStr+=s.Trim();
			// A negative centre price drops this row's price columns; zero still prints 0.00.
			if (VariantaOcenena && CenovaVytez.stred>=0.0)
			{
				hodnota=0.0;
				hodnota+=CenovaVytez.stred;
				s="\t"+String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				tmpStr+=s;
				if (s.Length<8) s="\t\t\t";
				if (s.Length>=8 && s.Length<=16) s="\t\t";
				if (s.Length>16) s="\t";
				tmpStr+=s;
				s=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				tmpStr+=s;
			}
			tmpStr+="\n";
			//bok
			tmpStr+="řezivo celkem bok:\t\t\t\t";
			s=String.Format("{0:0.000} m3",celkemBok);
			if (s.Length<8) s+="\t\t";else s+="\t";
			tmpStr+=s;
			s=String.Format("{0:00.00} %",100*(vystuplatehranolky.celkem_vytez_bok));
			tmpStr+=s.Trim();
			if (VariantaOcenena && CenovaVytez.bokTAM>=0.0)
			{
				hodnota=0.0;
				if (CenovaVytez.bokTAM>0.0) hodnota+=CenovaVytez.bokTAM;
				s="\t"+String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				tmpStr+=s;
				if (s.Length<8) s="\t\t\t";
				if (s.Length>=8 && s.Length<=16) s="\t\t";
				if (s.Length>16) s="\t";
				tmpStr+=s;
				s=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				tmpStr+=s;
			}
			//dreneve desky
			if (vystuplatehranolky.tloustka_vyrezu_drene>0.0)
			{
				// Pith-board rows appear only when the calculation produced a pith board, that is,
				// when its thickness is positive.
				tmpStr+="\n\n";
				//hlavicka
				tmpStr+="dřeňové desky celkem:\t\t\t\t";
				s=String.Format("{0:0.000} m3",objemSuroviny*vystuplatehranolky.celkem_vytez_dren);
				if (s.Length<8) s+="\t\t";else s+="\t";
				tmpStr+=s;
				s=String.Format("{0:00.00} %",100*(vystuplatehranolky.celkem_vytez_dren));
				tmpStr+=s.Trim();
				//ocenena varianta
				if (VariantaOcenena && CenovaVytez.dren>=0.0)
				{
					hodnota=0.0;
					if (CenovaVytez.dren>0.0) hodnota+=CenovaVytez.dren;
					s="\t"+String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
					tmpStr+=s;
					if (s.Length<8) s="\t\t\t";
					if (s.Length>=8 && s.Length<=16) s="\t\t";
					if (s.Length>16) s="\t";
					tmpStr+=s;
					s=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
					tmpStr+=s;
				}
			}
			// Sawdust and chips are reported like the timber rows: a yield fraction times raw
			// volume, plus optional price columns.
			double celkemPiliny=objemSuroviny*vystuplatehranolky.celkem_vytez_piliny;
			double celkemStepky=objemSuroviny*vystuplatehranolky.celkem_vytez_stepky;
			tmpStr+="\n\n";
			//piliny
			//hlavicka
			tmpStr+="piliny celkem:\t\t\t\t\t";

			s=String.Format("{0:0.000} m3",celkemPiliny);
			if (s.Length<8) s+="\t\t";else s+="\t";
			tmpStr+=s;
			s=String.Format("{0:00.00} %",100*(vystuplatehranolky.celkem_vytez_piliny));
			tmpStr+=s.Trim();
			if (VariantaOcenena && CenovaVytez.piliny>=0.0)
			{
				hodnota=0.0;
				if (CenovaVytez.piliny>0.0) hodnota+=CenovaVytez.piliny;
				s="\t"+String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				tmpStr+=s;
				if (s.Length<8) s="\t\t\t";
				if (s.Length>=8 && s.Length<=16) s="\t\t";
				if (s.Length>16) s="\t";
				tmpStr+=s;
				s=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				tmpStr+=s;
			}
			tmpStr+="\n";
			//stepky
			//hlavicka
			tmpStr+="štěpky celkem:\t\t\t\t\t";

			s=String.Format("{0:0.000} m3",celkemStepky);
			if (s.Length<8) s+="\t\t";else s+="\t";
			tmpStr+=s;
			s=String.Format("{0:00.00} %",100*(vystuplatehranolky.celkem_vytez_stepky));
			tmpStr+=s.Trim();
			if (VariantaOcenena && CenovaVytez.stepky>=0.0)
			{
				hodnota=0.0;
				if (CenovaVytez.stepky>0.0) hodnota+=CenovaVytez.stepky;
				s="\t"+String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				tmpStr+=s;
				if (s.Length<8) s="\t\t\t";
				if (s.Length>=8 && s.Length<=16) s="\t\t";
				if (s.Length>16) s="\t";
				tmpStr+=s;
				s=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				tmpStr+=s;
			}

			tmpStr+="\n\n";
			tmpStr+="počet desek středového řeziva ve výřezu:\t\t";
			s=String.Format("{0:0} ks",vystuplatehranolky.pocet_desek_stred);
			tmpStr+=s;

			// Total laths = for each diameter, logs in that diameter × pieces cut per log, summed.
			// The per-log count comes from desky_stred_hranolky.
			double PocetLati=0.0;
			int PocetNaDesce;
			for(int j=0; j<vystuplatehranolky.cep.Count; j++)
			{
				TmpVyrezu=objemSuroviny*(double)vystuplatehranolky.procentocep[j];
				CelkemVyrezu=TmpVyrezu/(double)vystuplatehranolky.objem_vyrezu[j];
				ArrayList ListaNaDesce;
				PocetNaDesce=0;
				ListaNaDesce=(ArrayList)vystuplatehranolky.desky_stred_hranolky[j];
				// With an even board count the first list entry is a pair of boards either side of
				// the axis, so it counts twice; with an odd count it is the single middle board.
				// Every later entry is a mirrored pair. Example: 3 boards with list {4,3} gives
				// 4+2×3 = 10 pieces per log, so 16 logs give 160.0.
				if (vystuplatehranolky.pocet_desek_stred%2==0)
					PocetNaDesce+=2*(int)ListaNaDesce[0];
				else
					PocetNaDesce+=(int)ListaNaDesce[0];
				for(int i=1;i<ListaNaDesce.Count;i++)
				{
					PocetNaDesce+=2*(int)ListaNaDesce[i];
				}
				PocetLati+=CelkemVyrezu*PocetNaDesce;
			}

			tmpStr+="\n";
			tmpStr+="celkový počet latí,hranolků:\t\t\t";
			s=String.Format("{0:0.0} ks",PocetLati);
			tmpStr+=s;
			return tmpStr;
		}
		/// <summary>
		/// Draws the summary into InfoImage as label/value rows. It uses the same arithmetic as
		/// VratTextInfo, placing values at fixed x positions instead of padding with tabs.
		/// </summary>
		private void ZobrazInfo()
		{
			if(VariantaOcenena)
				this.Width=800;
			else
				this.Width=500;
			// Releasing all three bitmaps leaves only InfoImage alive. This is why the right-click
			// handler disables the schema copy and save items in summary mode.
			if (InfoImage  !=null) InfoImage.Dispose();
			if (TextImage  !=null) TextImage.Dispose();
			if (SchemaImage  !=null) SchemaImage.Dispose();
			// The priced layout needs 780 px to fit the price columns at sloupec1+170 and
			// sloupec1+300.
			if (VariantaOcenena)
				InfoImage=new System.Drawing.Bitmap(780,imagesize);//800
			else
				InfoImage=new System.Drawing.Bitmap(450,imagesize);//500
			dc=Graphics.FromImage(InfoImage);

			double hodnota;
			// docasnaY is the running row position. SpaceY (25) separates groups of rows, Space
			// (18) separates rows within a group, and sloupec1 (300) is the x of the value column.
			float docasnaY=0;
			float SpaceY=25;
			float Space=18;
			float sloupec1=300;
			string tmpStr="";
			SolidBrush brush1=new SolidBrush(Color.Navy);
			Font font1=new Font("Times New Roman",11);
			Font font2=new Font("Times New Roman",11,FontStyle.Bold);
			Font FontNadpisu=new Font("Times New Roman",15,FontStyle.Bold);

			dc.DrawString("Souhrnné informace o pořezovém schematu",font2,brush1,0,docasnaY);
			docasnaY+=2*SpaceY;
			dc.DrawString("druh pořezu:",font1,brush1,0,docasnaY);
			dc.DrawString("LATĚ, HRANOLKY",font1,brush1,sloupec1,docasnaY);
			docasnaY+=SpaceY;
			dc.DrawString("skupina třídění suroviny:",font1,brush1,0,docasnaY);
			double cep1=(double)vystuplatehranolky.cep[0];
			double cep2=(double)vystuplatehranolky.cep[vystuplatehranolky.cep.Count-1];
			tmpStr=String.Format("{0:0.00} cm - {1:0.00} cm",cep1,cep2);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			docasnaY+=Space;
			dc.DrawString("pořezané množství suroviny:",font1,brush1,0,docasnaY);
			double objemSuroviny=vystuplatehranolky.objem_suroviny;
			tmpStr=String.Format("{0:0.000} plm",objemSuroviny);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			docasnaY+=Space;
			dc.DrawString("počet pořezaných výřezů ve skupině:",font1,brush1,0,docasnaY);
			double CelkemVyrezu=0;
			double TmpVyrezu;
			for(int i=0; i<vystuplatehranolky.cep.Count; i++)
			{
				TmpVyrezu=objemSuroviny*(double)vystuplatehranolky.procentocep[i];
				CelkemVyrezu+=TmpVyrezu/(double)vystuplatehranolky.objem_vyrezu[i];
			}
			tmpStr=String.Format("{0:0.0} ks",CelkemVyrezu);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);

			docasnaY+=SpaceY;
			dc.DrawString("tloušťka středového řeziva:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0} mm",vystuplatehranolky.tloustka_stred);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			docasnaY+=Space;
			dc.DrawString("šířka středového řeziva:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0} mm",vystuplatehranolky.sirka_stred);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			docasnaY+=Space;
			dc.DrawString("délka středového řeziva:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.00} m",vystuplatehranolky.delka);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);

			double celkem=objemSuroviny*(vystuplatehranolky.celkem_vytez_stred+vystuplatehranolky.celkem_vytez_bok);
			double celkemStred=objemSuroviny*vystuplatehranolky.celkem_vytez_stred;
			double celkemBok=objemSuroviny*vystuplatehranolky.celkem_vytez_bok;
			double celkemBokTAM=objemSuroviny*vystuplatehranolky.celkem_vytez_bok_tam;
			docasnaY+=SpaceY;
			//hlavicka
			dc.DrawString("řezivo celkem:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.000} m3",celkem);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			tmpStr=String.Format("{0:0.00} %",100*(vystuplatehranolky.celkem_vytez_stred+vystuplatehranolky.celkem_vytez_bok));
			// The percentage sits 100 px right of the value column.
			dc.DrawString(tmpStr,font1,brush1,sloupec1+100,docasnaY);
			if (VariantaOcenena)
			{
				hodnota=0.0;
				if (CenovaVytez.stred>0.0) hodnota+=CenovaVytez.stred;
				if (CenovaVytez.bokTAM>0.0) hodnota+=CenovaVytez.bokTAM;
				tmpStr=String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				dc.DrawString(tmpStr,font1,brush1,sloupec1+170,docasnaY);
				tmpStr=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				dc.DrawString(tmpStr,font1,brush1,sloupec1+300,docasnaY);
			}
			docasnaY+=Space;
			//stred
			dc.DrawString("řezivo celkem střed:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.000} m3",celkemStred);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			tmpStr=String.Format("{0:0.00} %",100*(vystuplatehranolky.celkem_vytez_stred));
			dc.DrawString(tmpStr,font1,brush1,sloupec1+100,docasnaY);
			if (VariantaOcenena && CenovaVytez.stred>=0.0)
			{
				hodnota=0.0;
				hodnota+=CenovaVytez.stred;
				tmpStr=String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				dc.DrawString(tmpStr,font1,brush1,sloupec1+170,docasnaY);
				tmpStr=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				dc.DrawString(tmpStr,font1,brush1,sloupec1+300,docasnaY);
			}
			docasnaY+=Space;
			//bok
			dc.DrawString("řezivo celkem bok:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.000} m3",celkemBok);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			tmpStr=String.Format("{0:0.00} %",100*(vystuplatehranolky.celkem_vytez_bok));
			dc.DrawString(tmpStr,font1,brush1,sloupec1+100,docasnaY);
			if (VariantaOcenena && CenovaVytez.bokTAM>=0.0)
			{
				hodnota=0.0;
				if (CenovaVytez.bokTAM>0.0) hodnota+=CenovaVytez.bokTAM;
				tmpStr=String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				dc.DrawString(tmpStr,font1,brush1,sloupec1+170,docasnaY);
				tmpStr=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				dc.DrawString(tmpStr,font1,brush1,sloupec1+300,docasnaY);
			}
			//dreneve desky
			if (vystuplatehranolky.tloustka_vyrezu_drene>0.0)
			{
				docasnaY+=SpaceY;
				//hlavicka
				dc.DrawString("dřeňové desky celkem:",font1,brush1,0,docasnaY);
				tmpStr=String.Format("{0:0.000} m3",objemSuroviny*vystuplatehranolky.celkem_vytez_dren);
				dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
				tmpStr=String.Format("{0:0.00} %",100*(vystuplatehranolky.celkem_vytez_dren));
				dc.DrawString(tmpStr,font1,brush1,sloupec1+100,docasnaY);
				//ocenena varianta
				if (VariantaOcenena && CenovaVytez.dren>=0.0)
				{
					hodnota=0.0;
					if (CenovaVytez.dren>0.0) hodnota+=CenovaVytez.dren;
					tmpStr=String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
					dc.DrawString(tmpStr,font1,brush1,sloupec1+170,docasnaY);
					tmpStr=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
					dc.DrawString(tmpStr,font1,brush1,sloupec1+300,docasnaY);
				}
			}
			double celkemPiliny=objemSuroviny*vystuplatehranolky.celkem_vytez_piliny;
			double celkemStepky=objemSuroviny*vystuplatehranolky.celkem_vytez_stepky;
			docasnaY+=SpaceY;
			//piliny
			//hlavicka
			dc.DrawString("piliny celkem:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.000} m3",celkemPiliny);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			tmpStr=String.Format("{0:0.00} %",100*(vystuplatehranolky.celkem_vytez_piliny));
			dc.DrawString(tmpStr,font1,brush1,sloupec1+100,docasnaY);
			if (VariantaOcenena && CenovaVytez.piliny>=0.0)
			{
				hodnota=0.0;
				if (CenovaVytez.piliny>0.0) hodnota+=CenovaVytez.piliny;
				tmpStr=String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				dc.DrawString(tmpStr,font1,brush1,sloupec1+170,docasnaY);
				tmpStr=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				dc.DrawString(tmpStr,font1,brush1,sloupec1+300,docasnaY);
			}
			docasnaY+=Space;
			//stepky
			//hlavicka
			dc.DrawString("štěpky celkem:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.000} m3",celkemStepky);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			tmpStr=String.Format("{0:0.00} %",100*(vystuplatehranolky.celkem_vytez_stepky));
			dc.DrawString(tmpStr,font1,brush1,sloupec1+100,docasnaY);
			if (VariantaOcenena && CenovaVytez.stepky>=0.0)
			{
				hodnota=0.0;
				if (CenovaVytez.stepky>0.0) hodnota+=CenovaVytez.stepky;
				tmpStr=String.Format("{0:0.00} ",hodnota)+CenovaVytez.mena.Trim()+"/plm";
				dc.DrawString(tmpStr,font1,brush1,sloupec1+170,docasnaY);
				tmpStr=String.Format("{0:0.00} ",hodnota*vystuplatehranolky.objem_suroviny)+CenovaVytez.mena.Trim();
				dc.DrawString(tmpStr,font1,brush1,sloupec1+300,docasnaY);
			}
			docasnaY+=SpaceY;
			dc.DrawString("počet desek středového řeziva ve výřezu:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0} ks",vystuplatehranolky.pocet_desek_stred);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);
			// Lath count follows the same parity rule as in VratTextInfo.
			double PocetLati=0.0;
			int PocetNaDesce;
			for(int j=0; j<vystuplatehranolky.cep.Count; j++)
			{
				TmpVyrezu=objemSuroviny*(double)vystuplatehranolky.procentocep[j];
				CelkemVyrezu=TmpVyrezu/(double)vystuplatehranolky.objem_vyrezu[j];
				ArrayList ListaNaDesce;
				PocetNaDesce=0;
				ListaNaDesce=(ArrayList)vystuplatehranolky.desky_stred_hranolky[j];
				if (vystuplatehranolky.pocet_desek_stred%2==0)
					PocetNaDesce+=2*(int)ListaNaDesce[0];
				else
					PocetNaDesce+=(int)ListaNaDesce[0];
				for(int i=1;i<ListaNaDesce.Count;i++)
				{
					PocetNaDesce+=2*(int)ListaNaDesce[i];
				}
				PocetLati+=CelkemVyrezu*PocetNaDesce;
			}

			docasnaY+=Space;
			dc.DrawString("celkový počet latí,hranolků:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.0} ks",PocetLati);
			dc.DrawString(tmpStr,font1,brush1,sloupec1,docasnaY);

			// The fonts, brush and Graphics are local to this call and are released here;
			// InfoImage is kept for painting, printing and copying.
			font1.Dispose();
			font2.Dispose();
			FontNadpisu.Dispose();
			brush1.Dispose();
			dc.Dispose();
		}

		/// <summary>
		/// Builds the per-diameter detail for AktualniIndexCepu as clipboard text, with the same
		/// content as ZobrazText.
		/// </summary>
		private string VratTextCep()
		{
			string tmpStr="";

			double objemSuroviny=vystuplatehranolky.objem_suroviny;
			// Raw volume is narrowed to this diameter's share; every m3 figure below is based on
			// this reduced volume.
			objemSuroviny*=(double)vystuplatehranolky.procentocep[AktualniIndexCepu];
			tmpStr+="čepový průměr:\t\t";
			double hodnota=(double)vystuplatehranolky.cep[AktualniIndexCepu];
			String s=String.Format("{0:0.00} cm",hodnota);
			tmpStr+=s;

			tmpStr+="\n\n";
			tmpStr+="objem výřezu:\t\t\t";
			hodnota=(double)vystuplatehranolky.objem_vyrezu[AktualniIndexCepu];
			s=String.Format("{0:0.0000} m3",hodnota);
			tmpStr+=s;
			tmpStr+="\n";
			tmpStr+="délka výřezu:\t\t\t";
			hodnota=vystuplatehranolky.delka;
			s=String.Format("{0:0.0} m",hodnota);
			tmpStr+=s;

			tmpStr+="\n\n";
			tmpStr+="množství suroviny v čepu:\t";
			s=String.Format("{0:0.000} plm",objemSuroviny);
			tmpStr+=s;
			tmpStr+="\n";
			tmpStr+="podíl suroviny ve skupině:\t";
			s=String.Format("{0:0.00} %",100*(double)vystuplatehranolky.procentocep[AktualniIndexCepu]);
			tmpStr+=s;
			tmpStr+="\n";
			tmpStr+="počet výřezů v čepu:\t\t";
			// Logs of this diameter = its raw volume ÷ single-log volume; 4 plm over 0.25 m3 gives
			// 16.0.
			hodnota=objemSuroviny/(double)vystuplatehranolky.objem_vyrezu[AktualniIndexCepu];
			s=String.Format("{0:0.0} ks",hodnota);
			tmpStr+=s;

			tmpStr+="\n\n";
			tmpStr+="tloušťka řeziva střed:\t\t";
			hodnota=vystuplatehranolky.tloustka_stred;
			s=String.Format("{0:0} mm",hodnota);
			tmpStr+=s;
			tmpStr+="\n";
			tmpStr+="šířka řeziva střed:\t\t";
			hodnota=vystuplatehranolky.sirka_stred;
			s=String.Format("{0:0} mm",hodnota);
			tmpStr+=s;

			ArrayList ListaNaDesce=(ArrayList)vystuplatehranolky.desky_stred_hranolky[AktualniIndexCepu];
			int PocetNaDesce=vystuplatehranolky.pocet_desek_stred;
			int PocetKoncovejDesky=0;
			tmpStr+="\n";
			s=String.Format("počty latí (hranolků) ve středových deskách:");
			tmpStr+=s;
			// The first figure is marked "1 x" for an odd board count (one middle board) and "2 x"
			// for an even count (a pair). Later entries are always pairs.
			string sep=" 1 x ";
			if (PocetNaDesce%2==0)
				sep=" 2 x ";
			s=sep+ListaNaDesce[0].ToString()+" ks";
			if (ListaNaDesce.Count>1)
			{
				// The first line lists at most entries 1 to 3 after the leading one.
				for(int i=1; i<System.Math.Min(4,ListaNaDesce.Count);i++)
				{
					PocetKoncovejDesky=(int)ListaNaDesce[i];
					s+=String.Format(", 2 x {0} ks",PocetKoncovejDesky);
				}
			}
			tmpStr+="\n";
			tmpStr+=s;
			s="";
			string sep2="";
			if (ListaNaDesce.Count>4)
			{
				// The second line holds entries 4 to 7; any list longer than 8 ends with "...".
				for(int i=4; i<System.Math.Min(8, ListaNaDesce.Count);i++)
				{
					PocetKoncovejDesky=(int)ListaNaDesce[i];
					s+=String.Format("{0} 2 x {1} ks",sep2,PocetKoncovejDesky);
					sep2=",";
				}
				if (ListaNaDesce.Count>8) s+=" ...";
				tmpStr+="\n";
				tmpStr+=s;
			}

			if (vystuplatehranolky.tloustka_vyrezu_drene>0.0)
			{
				tmpStr+="\n";
				tmpStr+="dřeňová deska:\t\t\t";
				hodnota=(double)vystuplatehranolky.vytez_dren[AktualniIndexCepu]*objemSuroviny;
				s=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_dren[AktualniIndexCepu]);
				tmpStr+=s;
			}

			tmpStr+="\n\n";
			tmpStr+="řezivo v čepu celkem:\t\t";
			// Timber total is centre yield plus side yield for this diameter, shown as m3 and as a
			// percentage.
			hodnota=((double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]+(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu])*objemSuroviny;
			s=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*((double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]+(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu]));
			tmpStr+=s;
			tmpStr+="\n";
			tmpStr+="řezivo v čepu celkem střed:\t";
			hodnota=(double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]*objemSuroviny;
			s=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]);
			tmpStr+=s;
			tmpStr+="\n";
			tmpStr+="řezivo v čepu celkem bok:\t";
			hodnota=(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu]*objemSuroviny;
			s=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu]);
			tmpStr+=s;

			tmpStr+="\n\n";
			tmpStr+="piliny v čepu:\t\t\t";
			hodnota=(double)vystuplatehranolky.vytez_piliny[AktualniIndexCepu]*objemSuroviny;
			s=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_piliny[AktualniIndexCepu]);
			tmpStr+=s;
			tmpStr+="\n";
			tmpStr+="štěpky v čepu:\t\t\t";
			hodnota=(double)vystuplatehranolky.vytez_stepky[AktualniIndexCepu]*objemSuroviny;
			s=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_stepky[AktualniIndexCepu]);
			tmpStr+=s;

			// bok TAM data comes as three parallel four-slot arrays. pocetijko counts the slots
			// with positive width, and the loop prints that many slots from the start.
			int pocetijko=0;
			double[] tonidata =new double[4];
			tonidata=(double[])vystuplatehranolky.tloustka_bok_tam[AktualniIndexCepu];
			double[] sirkabokudata =new double[4];
			sirkabokudata=(double[])vystuplatehranolky.sirka_bok_tam[AktualniIndexCepu];
			double[] delkabokudata =new double[4];
			delkabokudata=(double[])vystuplatehranolky.delka_bok_tam[AktualniIndexCepu];
		
			for(int i=0;i<4;i++)
			{
				if (sirkabokudata[i]>0.0)
					pocetijko++;
			}
			tmpStr+="\n\n";
			tmpStr+="bok TAM:";
			for(int i=0;i<pocetijko;i++)
			{
				tmpStr+="\n";
			s=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",tonidata[i],sirkabokudata[i],delkabokudata[i]);
				tmpStr+=s;
			}
		
			
			return tmpStr;
		}

		/// <summary>
		/// Draws the per-diameter detail table into TextImage, with labels at x 0 and values at x
		/// 200.
		/// </summary>
		private void ZobrazText()
		{
			this.Width=832;

			// SchemaImage is left alone because Paint builds it just before this call and still
			// needs it.
			if (InfoImage  !=null) InfoImage.Dispose();
			if (TextImage  !=null) TextImage.Dispose();
			// The table is 20 px taller than the schema to fit the side-piece lines at the bottom.
			TextImage=new System.Drawing.Bitmap(350,imagesize+20);
			dc=Graphics.FromImage(TextImage);
			float docasnaY=0;
			float SpaceY=25;
			float Space=18;
			string tmpStr="";
			double objemSuroviny=vystuplatehranolky.objem_suroviny;
			objemSuroviny*=(double)vystuplatehranolky.procentocep[AktualniIndexCepu];
			SolidBrush brush1=new SolidBrush(Color.Black);
			Font font1=new Font("Times New Roman",11);
			Font font2=new Font("Times New Roman",11,FontStyle.Bold);

			dc.DrawString("čepový průměr:",font2,brush1,0,docasnaY);
			double hodnota=(double)vystuplatehranolky.cep[AktualniIndexCepu];
			tmpStr=String.Format("{0:0.00} cm",hodnota);
			dc.DrawString(tmpStr,font2,brush1,200,docasnaY);

			docasnaY+=SpaceY;
			dc.DrawString("objem výřezu:",font1,brush1,0,docasnaY);
			hodnota=(double)vystuplatehranolky.objem_vyrezu[AktualniIndexCepu];
			tmpStr=String.Format("{0:0.0000} m3",hodnota);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			docasnaY+=Space;
			dc.DrawString("délka výřezu:",font1,brush1,0,docasnaY);
			hodnota=vystuplatehranolky.delka;
			tmpStr=String.Format("{0:0.0} m",hodnota);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);

			docasnaY+=SpaceY;
			dc.DrawString("množství suroviny v čepu:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.000} plm",objemSuroviny);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			docasnaY+=Space;
			dc.DrawString("podíl suroviny ve skupině:",font1,brush1,0,docasnaY);
			tmpStr=String.Format("{0:0.00} %",100*(double)vystuplatehranolky.procentocep[AktualniIndexCepu]);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			docasnaY+=Space;
			dc.DrawString("počet výřezů v čepu:",font1,brush1,0,docasnaY);
			hodnota=objemSuroviny/(double)vystuplatehranolky.objem_vyrezu[AktualniIndexCepu];
			tmpStr=String.Format("{0:0.0} ks",hodnota);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);

			docasnaY+=SpaceY;
			dc.DrawString("tloušťka řeziva střed:",font1,brush1,0,docasnaY);
			hodnota=vystuplatehranolky.tloustka_stred;
			tmpStr=String.Format("{0:0} mm",hodnota);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			docasnaY+=Space;
			dc.DrawString("šířka řeziva střed:",font1,brush1,0,docasnaY);
			hodnota=vystuplatehranolky.sirka_stred;
			tmpStr=String.Format("{0:0} mm",hodnota);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
            
			ArrayList ListaNaDesce=(ArrayList)vystuplatehranolky.desky_stred_hranolky[AktualniIndexCepu];
			int PocetNaDesce=vystuplatehranolky.pocet_desek_stred;
			int PocetKoncovejDesky=0;
			docasnaY+=Space;
			tmpStr=String.Format("počty latí (hranolků) ve středových deskách:");
			dc.DrawString(tmpStr,font1,brush1,0,docasnaY);
			string sep=" 1 x ";
			if (PocetNaDesce%2==0)
				sep=" 2 x ";
			tmpStr=sep+ListaNaDesce[0].ToString()+" ks";
			if (ListaNaDesce.Count>1)
			{
				for(int i=1; i<System.Math.Min(4,ListaNaDesce.Count);i++)
				{
					PocetKoncovejDesky=(int)ListaNaDesce[i];
					tmpStr+=String.Format(", 2 x {0} ks",PocetKoncovejDesky);
				}
			}
			docasnaY+=Space;
			dc.DrawString(tmpStr,font1,brush1,0,docasnaY);
			tmpStr="";
			string sep2="";
			if (ListaNaDesce.Count>4)
			{
				for(int i=4; i<System.Math.Min(8, ListaNaDesce.Count);i++)
				{
					PocetKoncovejDesky=(int)ListaNaDesce[i];
					tmpStr+=String.Format("{0} 2 x {1} ks",sep2,PocetKoncovejDesky);
					sep2=",";
				}
				if (ListaNaDesce.Count>8) tmpStr+=" ...";
				docasnaY+=Space;
				dc.DrawString(tmpStr,font1,brush1,0,docasnaY);
			}

			if (vystuplatehranolky.tloustka_vyrezu_drene>0.0)
			{
				docasnaY+=Space;
				dc.DrawString("dřeňová deska:",font1,brush1,0,docasnaY);
				hodnota=(double)vystuplatehranolky.vytez_dren[AktualniIndexCepu]*objemSuroviny;
				tmpStr=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_dren[AktualniIndexCepu]);
				dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			}
			docasnaY+=SpaceY;
			dc.DrawString("řezivo v čepu celkem:",font1,brush1,0,docasnaY);
			hodnota=((double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]+(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu])*objemSuroviny;
			tmpStr=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*((double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]+(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu]));
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			docasnaY+=Space;
			dc.DrawString("řezivo v čepu celkem střed:",font1,brush1,0,docasnaY);
			hodnota=(double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]*objemSuroviny;
			tmpStr=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_stred[AktualniIndexCepu]);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			docasnaY+=Space;
			dc.DrawString("řezivo v čepu celkem bok:",font1,brush1,0,docasnaY);
			hodnota=(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu]*objemSuroviny;
			tmpStr=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_bok[AktualniIndexCepu]);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);

			docasnaY+=SpaceY;
			dc.DrawString("piliny v čepu:",font1,brush1,0,docasnaY);
			hodnota=(double)vystuplatehranolky.vytez_piliny[AktualniIndexCepu]*objemSuroviny;
			tmpStr=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_piliny[AktualniIndexCepu]);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
			docasnaY+=Space;
			dc.DrawString("štěpky v čepu:",font1,brush1,0,docasnaY);
			hodnota=(double)vystuplatehranolky.vytez_stepky[AktualniIndexCepu]*objemSuroviny;
			tmpStr=String.Format("{0:0.000} m3    {1:0.00} %",hodnota,100*(double)vystuplatehranolky.vytez_stepky[AktualniIndexCepu]);
			dc.DrawString(tmpStr,font1,brush1,200,docasnaY);

			int pocetijko=0;
			double[] tonidata =new double[4];
			tonidata=(double[])vystuplatehranolky.tloustka_bok_tam[AktualniIndexCepu];
			double[] sirkabokudata =new double[4];
			sirkabokudata=(double[])vystuplatehranolky.sirka_bok_tam[AktualniIndexCepu];
			double[] delkabokudata =new double[4];
			delkabokudata=(double[])vystuplatehranolky.delka_bok_tam[AktualniIndexCepu];
		
			for(int i=0;i<4;i++)
			{
				if (sirkabokudata[i]>0.0)
					pocetijko++;
			}
			// Side pieces are laid out two per line: slots 0 and 1 on the first line, slots 2 and
			// 3 on the next. Each slot is drawn only when its width is positive.
			if (sirkabokudata[0]>0.0)
			{
				docasnaY+=SpaceY;
				dc.DrawString("bok TAM:",font1,brush1,0,docasnaY);
				docasnaY+=Space;
				tmpStr=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",tonidata[0],sirkabokudata[0],delkabokudata[0]);
				dc.DrawString(tmpStr,font1,brush1,0,docasnaY);
				if (sirkabokudata[1]>0.0)
				{
					tmpStr=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",tonidata[1],sirkabokudata[1],delkabokudata[1]);
					dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
				}
			}
			if (sirkabokudata[2]>0.0)
			{
				docasnaY+=Space;
				tmpStr=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",tonidata[2],sirkabokudata[2],delkabokudata[2]);
				dc.DrawString(tmpStr,font1,brush1,0,docasnaY);
				if (sirkabokudata[3]>0.0)
				{
					tmpStr=String.Format("{0:0} mm x {1:0} mm x {2:0.0} m",tonidata[3],sirkabokudata[3],delkabokudata[3]);
					dc.DrawString(tmpStr,font1,brush1,200,docasnaY);
				}
			}

			font1.Dispose();
			font2.Dispose();
			brush1.Dispose();
			dc.Dispose();
		}

		/// <summary>
		/// Draws the log end: a 5 px outline of diameter imagesize-20 = 380 at offset 10, then thin
		/// concentric rings.
		/// </summary>
		private void ZobrazCep()
		{
			BlackPen.Width=5;
			dc.DrawEllipse(BlackPen,10,10,imagesize-20,imagesize-20);
			// Filling after the outline paints over the inner half of the thick pen, leaving a
			// thinner visible rim.
			dc.FillEllipse(CepBrush,10,10,imagesize-20,imagesize-20);
			BlackPen.Width=1;
			// (400-20)/20 = 19, so i runs 1..18. Each ring is inset 10 px per step: i=1 is 360 px
			// wide at (20,20), and i=18 is 20 px wide at (190,190).
			for (int i=1; i<(imagesize-20)/20; i++)
			{
				dc.DrawEllipse(BlackPen,10+i*10,10+i*10,imagesize-20-i*20,imagesize-20-i*20);
			}
		}

		/// <summary>
		/// Converts millimetres to whole pixels with the current ratio; at 1.9 px/mm, 50 mm becomes
		/// 95 px.
		/// </summary>
		private int pixel(double rozmer)
		{
			return (int)System.Math.Round(rozmer*ratio);
		}


		/// <summary>
		/// Draws one board column whose left edge is x mm from the centre. The column is T thick
		/// and cut into M pieces of width S stacked vertically, with optional vertical size text.
		/// Positions use the allowance-inclusive sizes, while the label shows the nominal ones.
		/// </summary>
		private void deskahranolek(double x, double T, double S, int M, bool popsat)
		{
			double y=0;
			double Tt=SNadmirou(T);
			double St=SNadmirou(S);
	
			// Half-chord of the log circle at x: with diameter D = 10×cep mm, this is
			// sqrt(D²-(2x)²)/2. For cep 20 (D 200) and x 30 it gives about 95.4 mm, and the saw
			// line is drawn from that height above the centre to the same distance below.
			y=System.Math.Sqrt(100*(double)vystuplatehranolky.cep[AktualniIndexCepu]*(double)vystuplatehranolky.cep[AktualniIndexCepu]-System.Math.Pow(System.Math.Abs(2*x),2));
			y/=2;
			BlackPen.DashStyle=DashStyle.Solid;
			BlackPen.Width=0.5f;
			dc.DrawLine(BlackPen,Sx+pixel(x),Sy-pixel(y),Sx+pixel(x),Sy+pixel(y));
			// Second saw line at the board's far face, x+Tt.
			y=System.Math.Sqrt(100*(double)vystuplatehranolky.cep[AktualniIndexCepu]*(double)vystuplatehranolky.cep[AktualniIndexCepu]-System.Math.Pow(System.Math.Abs(2*(x+Tt)),2));
			y/=2;
			dc.DrawLine(BlackPen,Sx+pixel(x+Tt),Sy-pixel(y),Sx+pixel(x+Tt),Sy+pixel(y));

			Rectangle rect1=new Rectangle(0,0,0,0);

			// Starts from half the stack height so that the M pieces and M-1 kerfs are centred on
			// the axis. With M=3, St=52 and kerf 4, y=82, and the piece tops fall at 82, 26 and
			// -30 mm, ending at -82.
			y=(M*St+(M-1)*vystuplatehranolky.rezna_spara_zpet)/2;
			double zac=y;
			BlackPen.Width=1;
			for(int i=0; i<M; i++)
			{
				rect1.X=Sx+pixel(x);
				rect1.Y=Sy-pixel(y);
				rect1.Width=pixel(Tt);
				rect1.Height=pixel(St);

				dc.FillRectangle(WoodBrush,rect1);
				dc.DrawRectangle(BlackPen,rect1);
				// Moves down by one piece plus one back-kerf for the next rectangle.
				y=y-St-vystuplatehranolky.rezna_spara_zpet;
			}
			// The label is measured with vertical text so the box fits the rotated string, then
			// drawn on a white patch centred on the log's horizontal axis.
			if (popsat)
			{
				Rectangle rekt=new Rectangle(0,0,0,0);
				Font fontNum=new Font(FontFamily.GenericSansSerif,9,GraphicsUnit.Pixel);
				SolidBrush cernyCepKurvaStet=new SolidBrush(Color.Black);
				StringFormat Format=new StringFormat();
				Format.Alignment=StringAlignment.Center;
				Format.LineAlignment=StringAlignment.Center;
				Format.FormatFlags=StringFormatFlags.DirectionVertical;
				double delka=vystuplatehranolky.delka;
				string txt="";
				txt=String.Format("{0:0} x {1:0} x {2:0.00}",T,S,delka);
				SizeF rozm=new SizeF(0,0);
				rozm=dc.MeasureString(txt,fontNum,0,Format);
				rekt.Height=(int)(rozm.Height+4);
				rekt.Width=(int)(rozm.Width+4);

				rekt.Y=Sy-(rekt.Height/2);
				// The label box is centred over the column's allowance thickness. For columns
				// right of centre, when a pith board exists, the centring span also includes
				// rezna_spara_tam.
				if (x<0)
					rekt.X=(int)(Sx+x+pixel((Tt-rekt.Width)/2));
				else
				{
					if (vystuplatehranolky.tloustka_vyrezu_drene>0.0)
						rekt.X=(int)(Sx+x+pixel((vystuplatehranolky.rezna_spara_tam+Tt-rekt.Width)/2));
					else
						rekt.X=(int)(Sx+x+pixel((Tt-rekt.Width)/2));
				}

				dc.FillRectangle(WhiteBrush,rekt);
				dc.DrawRectangle(WhitePen,rekt);
				dc.DrawString(txt,fontNum,cernyCepKurvaStet,rekt,Format);
				fontNum.Dispose();
				cernyCepKurvaStet.Dispose();
			}
		}

		/// <summary>
		/// Lays out the centre boards symmetrically around the axis and then hands the total block
		/// width to ostroboktam for the side pieces. y tracks, in millimetres, the next free
		/// position to the right of the centre.
		/// </summary>
		private void hranolky()
		{
			double hloubka=0;
			double y=0.0;
			// Number of centre boards across the log; its parity decides whether there is a single
			// middle board.
			int M=vystuplatehranolky.pocet_desek_stred;
			int K=0;
			double Spd=vystuplatehranolky.rezna_spara_tam;
			double Td=vystuplatehranolky.tloustka_vyrezu_drene;
			double Sd=(double)vystuplatehranolky.sirka_vyrezu_drene[AktualniIndexCepu];
			double To=vystuplatehranolky.tloustka_stred;
			double So=vystuplatehranolky.sirka_stred;
			ArrayList koncove=(ArrayList)vystuplatehranolky.desky_stred_hranolky[AktualniIndexCepu];
			// Only boards drawn while this is still true get a size label, so the middle board or
			// the first right-hand board carries the text.
			bool jiPri1=true;//nastaveni pro vykresleni First

			// With a pith board, that board sits centred on the axis with its own per-diameter
			// width, followed by one kerf.
			if (Td>0.0)
			{			
				y=SNadmirou(vystuplatehranolky.tloustka_vyrezu_drene)/2;
				deskahranolek(-1.0*y,Td,Sd,1,true);
				y+=Spd;
			}//konec if
			else
			{
				// An odd count puts one board centred on the axis, using koncove[0]. An even count
				// starts half a kerf from the axis, so the two middle boards are one kerf apart.
				if (M%2>0)//lichy pocet
				{
					y=SNadmirou(To)/2;
					K=(int)koncove[0];//sirka koncove desky
					deskahranolek(-1.0*y,To,So,K,true);
					jiPri1=false;
					y+=Spd;
				}//konec if
				else
					y=Spd/2;
			}//konec else

			// Each pass draws a board to the right at y, then its mirror to the left ending one
			// kerf before the centre block. Example: even M=2, allowance thickness 27, kerf 4: the
			// right board spans 2..29, the left board spans -29..-2, and y ends at 33.
			for(int i=M%2; i<M/2+M%2; i++)
			{
				K=(int)koncove[i];//sirka koncove desky
				deskahranolek(y,To,So,K,jiPri1);
				jiPri1=false;
				y+=SNadmirou(To);
				deskahranolek(-1.0*y,To,So,K,jiPri1);
				y+=Spd;

			}//konec for

			if (Td<=0.0)
			{
				// Width of the centre block in millimetres. For M=3, thickness 27 and kerf 4 it is
				// 81+8 = 89, whose half (44.5) is the outer face of the last boards drawn above.
				hloubka=M*SNadmirou(vystuplatehranolky.tloustka_stred)+(M-1)*Spd;
			}
			else
			{
				hloubka=SNadmirou(vystuplatehranolky.tloustka_vyrezu_drene)+M*(SNadmirou(vystuplatehranolky.tloustka_stred)+Spd);
			}
			BlackPen.DashStyle=DashStyle.Solid;
			ostroboktam(hloubka);
		}
		//nakresli osty/steky z boku TAM
		private void ostroboktam(double zona)
		{
			// Draws up to four side pieces on each side of the centre block, which is zona
			// millimetres wide. On both sides slot 0 sits nearest the block. The left pieces are
			// unlabelled; the right pieces carry their size text.
			double dilec_T;
			double dilec_S;
			int sirka;
			int vyska;
			int pomoc=0;
			double[] tonidata =new double[4];
			tonidata=(double[])vystuplatehranolky.tloustka_bok_tam[AktualniIndexCepu];
			double[] sirkabokudata =new double[4];
			sirkabokudata=(double[])vystuplatehranolky.sirka_bok_tam[AktualniIndexCepu];
			double[] delkabokudata =new double[4];
			delkabokudata=(double[])vystuplatehranolky.delka_bok_tam[AktualniIndexCepu];
		
			// Counts the slots with positive width; the loops below draw that many slots from the
			// start.
			for(int i=0;i<4;i++)
			{
				if (sirkabokudata[i]>0.0)
					pomoc++;
			}
			
			// With no side pieces nothing is drawn on either side.
			if (pomoc<=0)
				return;

			BlackPen.Width=2;
			double Spd=vystuplatehranolky.rezna_spara_tam;
			double delka=vystuplatehranolky.delka;
			// Half the block width: the left pieces start from this edge and the right pieces
			// start one kerf beyond it.
			double y=zona/2;

			// malovani z rohu od horniho v poradi do dolniho
			sirka=Sx-pixel(y);
			Rectangle rekt=new Rectangle(sirka,0,0,0);
			// Each left piece steps left by its thickness plus one kerf and is centred vertically
			// on its own width.
			for(int i=0;i<pomoc;i++)
			{
				dilec_T=SNadmirou(tonidata[i]);
				dilec_S=SNadmirou(sirkabokudata[i]);
				sirka-=pixel(dilec_T+Spd);
				vyska=Sy-pixel(dilec_S/2);
				rekt.X=sirka;
				rekt.Y=vyska;
				rekt.Width=pixel(dilec_T);
				rekt.Height=pixel(dilec_S);

				// Pieces whose length matches the centre length are hatched; shorter ones are left
				// white.
				if (delka==delkabokudata[i])
				{
					dc.FillRectangle(SideWoodBrush,rekt);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,rekt);
				}
				dc.DrawRectangle(BlackPen,rekt);
			}

			// popsani od horniho rohu do dolniho
			sirka=Sx+pixel(y+Spd);
			// Right side mirrors the left, stepping outward by thickness plus kerf after each
			// piece.
			System.Drawing.SizeF rozmery=new SizeF(0,0);
			double sirkao,tloustkao,delkao;
			string text="";
			for(int i=0;i<pomoc;i++)
			{
				dilec_T=SNadmirou(tonidata[i]);
				dilec_S=SNadmirou(sirkabokudata[i]);
				vyska=Sy-pixel(dilec_S/2);
				rekt.X=sirka;
				rekt.Y=vyska;
				rekt.Width=pixel(dilec_T);
				rekt.Height=pixel(dilec_S);
				if (delka==delkabokudata[i])
				{
					dc.FillRectangle(SideWoodBrush,rekt);
				}
				else
				{
					dc.FillRectangle(WhiteBrush,rekt);
				}
				Rectangle rect1=new Rectangle(0,0,0,0);
				Font fontNum=new Font(FontFamily.GenericSansSerif,9,GraphicsUnit.Pixel);
				SolidBrush cernyCepKurvaStet=new SolidBrush(Color.Black);

				// pro kresleni pisma sirka, vyska
				StringFormat Format=new StringFormat();
				Format.Alignment=StringAlignment.Center;
				Format.LineAlignment=StringAlignment.Center;
				Format.FormatFlags=StringFormatFlags.DirectionVertical;

				//konstruovani textu
				sirkao=tonidata[i];
				tloustkao=sirkabokudata[i];
				delkao=delkabokudata[i];
				text="";
				// Label order is thickness × width × length, taken from tloustka_bok_tam,
				// sirka_bok_tam and delka_bok_tam.
				text=String.Format("{0:0} x {1:0} x {2:0.00}",sirkao,tloustkao,delkao);
				rozmery=dc.MeasureString(text,fontNum,0,Format);
				rect1.Height=(int)(rozmery.Height+4);
				rect1.Width=(int)(rozmery.Width+4);
				
				// The label box is centred inside the piece rectangle; the outline is drawn
				// afterwards so it stays on top of the white patch.
				rect1.Y=vyska+((rekt.Height-rect1.Height)/2);
				rect1.X=sirka+((rekt.Width-rect1.Width)/2);

				dc.FillRectangle(WhiteBrush,rect1);
				dc.DrawRectangle(WhitePen,rect1);
				dc.DrawString(text,fontNum,cernyCepKurvaStet,rect1,Format);

				fontNum.Dispose();
				cernyCepKurvaStet.Dispose();

				dc.DrawRectangle(BlackPen,rekt);
				sirka+=pixel(dilec_T+Spd);
			}
		}
		
		/// <summary>
		/// Builds SchemaImage for the current diameter. It creates the drawing tools, sets the
		/// scale, draws the log and then the boards, and finally releases the tools and the
		/// Graphics.
		/// </summary>
		private void ZobrazSchema()
		{
			this.Width=832;
			if (InfoImage  !=null) InfoImage.Dispose();
			if (SchemaImage  !=null) SchemaImage.Dispose();
			SchemaImage=new System.Drawing.Bitmap(imagesize,imagesize);
			dc=Graphics.FromImage(SchemaImage);

			// The pens and brushes must exist before ZobrazCep and hranolky, which use them
			// through the shared fields.
			BlackPen =new System.Drawing.Pen(Color.Black,5);
			WhitePen =new System.Drawing.Pen(Color.White,1);
			CepBrush=new SolidBrush(Color.White);
			WhiteBrush=new SolidBrush(Color.FromArgb(255,255,255));
			dc.FillRectangle(WhiteBrush,0,0,imagesize,imagesize);
			WoodBrush=new HatchBrush(HatchStyle.DarkUpwardDiagonal,Color.Black,Color.White);
			SideWoodBrush=new HatchBrush(HatchStyle.LightUpwardDiagonal,Color.Black,Color.White);
			// Scale fits the log diameter (10×cep mm) into 380 px; it must be set before any
			// pixel() call.
			ratio=(imagesize-20)/(10*(double)VystupLateHranolky.cep[AktualniIndexCepu]);

			// The log is drawn first so that the boards are painted over it.
			ZobrazCep();
			
			hranolky();

			WoodBrush.Dispose();
			SideWoodBrush.Dispose();
			BlackPen.Dispose();
			CepBrush.Dispose();
			WhiteBrush.Dispose();
			dc.Dispose();
		}


		#endregion

		#region Event handlery

		/// <summary>
		/// Points F1 help at the application's help file, then opens the form in summary mode with
		/// only the detail button visible.
		/// </summary>
		private void frmCutSchemaHranolky_Load(object sender, System.EventArgs e)
		{
			//naplni se umisteni napovedy pro tuhle formu
			string NazevSouboruHelpProvider=System.Windows.Forms.Application.StartupPath+"\\";
			NazevSouboruHelpProvider+="Pila2006.chm";
			helpProvider1.HelpNamespace=NazevSouboruHelpProvider;
			helpProvider1.SetHelpKeyword(this,"html\\schemata.htm#vysledek");
			helpProvider1.SetHelpNavigator(this,System.Windows.Forms.HelpNavigator.Topic);
			
			// Starting at -1 makes the first paint show the summary.
			AktualniIndexCepu=-1;
			if (AktualniIndexCepu<0)
			{
				btnMainInfo.Visible=false;
				btnPrevious.Visible=false;
				btnNext.Visible=false;
				btnCepDetail.Visible=true;
			}
			else
			{
				btnMainInfo.Visible=true;
				btnPrevious.Visible=true;
				btnNext.Visible=true;
				btnCepDetail.Visible=false;
			}
			this.Text="LATĚ, HRANOLKY";
			// The log centre is the middle of the 400 px schema bitmap.
			Sx=imagesize/2;
			Sy=imagesize/2;
		}

		/// <summary>
		/// Rebuilds the bitmaps for the current mode on every paint. The summary goes at (16,16).
		/// In detail mode the schema goes at (16,16) and the table at 32+400 = 432, so the schema
		/// bitmap must be built before the table.
		/// </summary>
		private void frmCutSchemaHranolky_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Point LeftTop =new Point(16,16);
		
			
			if (AktualniIndexCepu<0)
			{
				ZobrazInfo();
				e.Graphics.DrawImage(InfoImage,LeftTop);
			}
			else
			{
				ZobrazSchema();
				e.Graphics.DrawImage(SchemaImage,LeftTop);
				Point RightTop =new Point(32+imagesize,16);
				ZobrazText();
				e.Graphics.DrawImage(TextImage,RightTop);
			}

		}

		/// <summary>
		/// Steps back one diameter, wrapping from the first to the last.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			if (AktualniIndexCepu>0)
				AktualniIndexCepu--;
			else
				AktualniIndexCepu=vystuplatehranolky.cep.Count-1;
			this.Invalidate();
		}

		/// <summary>
		/// Steps forward one diameter, wrapping from the last to the first.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (AktualniIndexCepu<vystuplatehranolky.cep.Count-1)
				AktualniIndexCepu++;
			else
				AktualniIndexCepu=0;
			this.Invalidate();
		}

		/// <summary>
		/// Returns to summary mode; the pricing menu item is offered only there.
		/// </summary>
		private void btnMainInfo_Click(object sender, System.EventArgs e)
		{
			AktualniIndexCepu=-1;
			btnMainInfo.Visible=false;
			btnPrevious.Visible=false;
			btnNext.Visible=false;
			btnCepDetail.Visible=true;
			mnuOcenitVariantu.Visible=true;
			mnuSep3.Visible=true;
			this.Invalidate();		
		}

		/// <summary>
		/// Switches to the first diameter's detail and hides the pricing menu item.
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

		/// <summary>
		/// Prints the bitmaps left by the last paint, on a single page: schema and table side by
		/// side in detail mode, otherwise the summary.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (AktualniIndexCepu>=0)
			{
				Point Pos1 = new Point(120, 150);
				e.Graphics.DrawImage(SchemaImage,Pos1);
				Point Pos2 = new Point(596, 150);
				e.Graphics.DrawImage(TextImage,Pos2);  
			}
			else
			{
				Point Pos1 = new Point(100, 150);
				e.Graphics.DrawImage(InfoImage,Pos1);  
			}
			e.HasMorePages=false;
		}

		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			// An unpriced summary prints portrait. A priced summary prints landscape when the
			// centre price is not negative, and detail mode always prints landscape, so the wide
			// content fits.
			if (AktualniIndexCepu<0)
			{
				printDocument1.DefaultPageSettings.Landscape=false;
				if (VariantaOcenena && CenovaVytez.stred>=0.0)
					printDocument1.DefaultPageSettings.Landscape=true;
			}
			else
			{
				printDocument1.DefaultPageSettings.Landscape=true;
			}
			printPreviewDialog1.Document=printDocument1;
		    if (Type.GetType("Mono.Runtime") != null) printDocument1.Print();	// pod Mono tlačítko tisku v náhledu netiskne
		    // The preview dialog is modal; printing runs from its print button through
		    // printDocument1_PrintPage.
		    printPreviewDialog1.ShowDialog();
		    printPreviewDialog1.Close();
		}
		
		#endregion

		private void frmCutSchemaHranolky_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The context menu items are enabled to match the mode: schema copy and save only in
			// detail mode, where SchemaImage is still alive.
			if (e.Button==MouseButtons.Right)
			{
				this.Select();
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

		private void mnuCutSchemaCopy_Click(object sender, System.EventArgs e)
		{
			// Copies the schema bitmap from the last paint; the second argument keeps it on the
			// clipboard after the program exits.
			Clipboard.SetDataObject(SchemaImage,true);
		}

		private void mnuCutSchemaSave_Click(object sender, System.EventArgs e)
		{
			string FileName="";
			saveFileDialog1.FileName="PorezoveSchema.jpg";
			saveFileDialog1.Filter="Pořezová schemata(*.jpg)|*.jpg";
			saveFileDialog1.AddExtension=true;
			string MyDirectory=System.Windows.Forms.Application.StartupPath+"\\";
			saveFileDialog1.InitialDirectory=MyDirectory;
			
			if(saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				// Each backslash in the chosen path is doubled before the bitmap is saved to it.
				FileName=saveFileDialog1.FileName.Replace("\\","\\\\");
				SchemaImage.Save(FileName);
			}
			else
			{
			}

		}

		/// <summary>
		/// The text copied matches the current mode: the summary text for index -1, otherwise the
		/// current diameter's detail.
		/// </summary>
		private void mnuTextCopy_Click(object sender, System.EventArgs e)
		{
			string text="";
			if (AktualniIndexCepu<0)
			{
				text=VratTextInfo();
			}
			else
			{
				text=VratTextCep();
			}
			Clipboard.SetDataObject(text,true);		
		}

		/// <summary>
		/// Ocenení aktuální pořezové varianty
		/// </summary>		
		private void mnuOcenitVariantu_Click(object sender, System.EventArgs e)
		{

			// Pricing works through the MDI parent's project data. The user must confirm, and the
			// project must have a price list, before anything changes.
			frmMain MyfrmMain=(frmMain)this.MdiParent;
			DialogResult result=MessageBox.Show(MyfrmMain,"Varianta bude přeceněna podle aktuálního ceníku projektu! Mám pokračovat?","",MessageBoxButtons.YesNo);
			if (result==DialogResult.No) return;

			if (!MyfrmMain.dataprojektu.booCenik)
			{
				MessageBox.Show("Variantu nelze ocenit, chybí ceník projektu!");
				return;
			}
			VeltaLia.vystup_late_hranolky VylatkoKOceneni=this.vystuplatehranolky;
			string chyba="";
			VeltaLia.cenova_vytez LocalCenovaVytez;
			LocalCenovaVytez=new cenova_vytez();

			// On success the result is copied into CenovaVytez, the flag is set and the form
			// returns to the summary so the price columns are painted. On failure the error text
			// returned through chyba is shown.
			if (PVBasic.OcenitVariantu(MyfrmMain.dataprojektu.Cenik,VylatkoKOceneni,out LocalCenovaVytez,out chyba))
			{
				this.CenovaVytez=PVBasic.KopirujCenovouVytez(LocalCenovaVytez);
				this.VariantaOcenena=true;
				AktualniIndexCepu=-1;
				this.Invalidate();
			}
			else
			{
				MessageBox.Show(chyba);
			}
		}

		/// <summary>
		/// Writes the current result, and its pricing if present, to a user-chosen XML file.
		/// </summary>
		private void mnuXMLSchemaSave_Click(object sender, System.EventArgs e)
		{
			string FileName="";
			saveFileDialog1.FileName="PorezoveSchemaLateHranolky.xml";
			saveFileDialog1.Filter="Pořezová schemata(*.xml)|*.xml";
			saveFileDialog1.AddExtension=true;
			string MyDirectory=System.Windows.Forms.Application.StartupPath+"\\";
			saveFileDialog1.InitialDirectory=MyDirectory;

			if(saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				FileName=saveFileDialog1.FileName.Replace("\\","\\\\");
				// Indented output; WriteStartDocument adds the XML declaration before PVBasic
				// writes the content.
				XmlTextWriter writer=new XmlTextWriter(FileName,null);

				writer.Formatting=Formatting.Indented;
				writer.WriteStartDocument();

				// The pricing and the flag are passed together so the writer can include or skip
				// the price data.
				PVBasic.WriteHranolkyXml(writer,this.vystuplatehranolky,this.CenovaVytez,this.variantaocenena);

				writer.WriteEndDocument();
				writer.Flush();
				writer.Close();
			}
			else
			{
			}
		}
	}
}

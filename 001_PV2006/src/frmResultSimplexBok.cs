/*
 * Lists the rezivoBok items from the public bok list, with subtotals, in a fixed-size form, and
 * lets the user print the list, copy it as text or save it as XML. The same grouping pass is
 * written three times: SeznamReziva fills the on-screen list box on Load, PripravitTisk fills tisk
 * for printing, and VratText builds the clipboard string, so any change to grouping or column
 * layout must be made in all three. Printing runs mnuTisk_Click, then PripravitZahlavi and
 * PripravitTisk, then the preview dialog, which raises BeginPrint and then PrintPage once per
 * page; these steps share CurrentLine, PageNumer, SY, dc and TextImage as fields. bok and Nazev
 * must be assigned before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Media ;
using System.Xml;
using VeltaLia;
namespace PV2004 {
	/// <summary>
	/// Summary description for frmResultSimplexBok.
	/// </summary>
    public class frmResultSimplexBok : System.Windows.Forms.Form {

		private System.Windows.Forms.Label lblNazev;
		private System.Windows.Forms.ListBox listBoxNadpis;
		private System.Windows.Forms.ListBox listBoxVysledek;
		private System.Windows.Forms.ContextMenu contextMenuSprava;
		private System.Windows.Forms.MenuItem mnuTisk;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuKopirovat;
        private System.Drawing.Printing.PrintDocument printDocument1;
        /// <summary>
        /// Shown in lblNazev, used as the first header line when printing and the first clipboard
        /// line, and passed to the XML writer.
        /// </summary>
        private string nazev;
        /// <summary>
        /// Every element is cast to rezivoBok, so an element of any other type throws
        /// InvalidCastException in the listing methods. Grouping only joins adjacent elements, so
        /// the caller's order decides which rows get subtotals.
        /// </summary>
        public System.Collections.ArrayList bok;
        public string Nazev{ get { return nazev; } set { nazev=value; } }
        /// <summary>
        /// Page bitmap that PrintPage draws into and then copies onto the printer page; it is
        /// replaced on every page and disposed after the preview closes.
        /// </summary>
        private Bitmap TextImage = null;
        /// <summary>
        /// Graphics over TextImage. TiskTabelator, TiskVysledku and TiskZahlavi draw through it, so
        /// PrintPage must create it before calling them.
        /// </summary>
        private Graphics dc;
        private SolidBrush BlackBrush;
        private Font pismo;
        private Font tucnepismo;
        /// <summary>
        /// Index in tisk of the first line for the next page. TiskVysledku advances it and
        /// PrintPage compares it with tisk.Count to decide whether more pages follow.
        /// </summary>
        private int CurrentLine;
        
        /// <summary>
        /// Lines of the printed body, built by PripravitTisk, with '^' as the column separator.
        /// </summary>
        ArrayList tisk = new ArrayList();
        /// <summary>
        /// Header lines printed at the top of every page, built by PripravitZahlavi; they use '\t',
        /// which TiskTabelator converts.
        /// </summary>
        private ArrayList zahlavitisk = new ArrayList();

        /// <summary>
        /// Vertical drawing position in pixels on the page bitmap. TiskZahlavi and TiskVysledku
        /// advance it, and PrintPage and BeginPrint reset it to 0.
        /// </summary>
        float SY = 0;
        /// <summary>
        /// Column width in pixels: each separator moves the x position by 50, so the n-th column
        /// starts at n*50.
        /// </summary>
        float tab = 50;
        /// <summary>
        /// Gap after the title line and after the header block.
        /// </summary>
        float bigDif = 25;
        /// <summary>
        /// Line height for each header and body line.
        /// </summary>
        float smallDif = 18;
        /// <summary>
        /// Body lines per page. At 18 px each, 45 lines take 810 px below the header.
        /// </summary>
        int PerPage = 45;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuXMLOptimaSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Page number printed in the title line. BeginPrint sets it to 1 and TiskZahlavi
        /// increments it after printing it.
        /// </summary>
        int PageNumer = 0;

		/// <summary>
        /// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public frmResultSimplexBok()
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
		protected override  void Dispose(bool disposing)
		{
			// Only managed components are released when called from Dispose(); on the finalizer
			// path they are left alone.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// Draws one line at height SY, starting at SX and moving right by dif for each tab or '^'.
        /// Consecutive separators skip columns. Example with dif 50: "25^100^^0.500" puts "25" at x
        /// 0, "100" at 50, nothing at 100 and "0.500" at 150.
        /// </summary>
        private void TiskTabelator(string S, float SY, float SX, float dif)
        {
            int p = 0;
            int i;
            string text = S;
            // Tabs are normalised to '^' so header lines written with '\t' and body lines written
            // with '^' go through the same loop.
            text = text.Replace("\t", "^");
            while (p < text.Length)
            {
                i = text.IndexOf("^", p);
                // No separator left, so the rest of the string is the last cell. A trailing
                // separator ends the loop without drawing anything, because p then equals the
                // length.
                if (i < 0)
                {
                    dc.DrawString(text.Substring(p), pismo, BlackBrush, SX, SY);
                    return;
                }
                // An empty cell between two adjacent separators is not drawn, but the column still
                // advances below.
                if (i > p)
                {
                    string bb = text.Substring(p, i - p);
                    dc.DrawString(bb, pismo, BlackBrush, SX, SY);
                }
                SX += dif;
                p = i + 1;
            }
        }
        /// <summary>
        /// Draws at most PerPage lines of tisk starting at CurrentLine. CurrentLine then moves by a
        /// full PerPage even on the last, shorter page, so it can end up past tisk.Count.
        /// </summary>
        private void TiskVysledku()
        {
            string strTmp;
            for (int i = CurrentLine; i < Math.Min((CurrentLine + PerPage), tisk.Count); i++)
            {
                strTmp = (string)tisk[i];
                TiskTabelator(strTmp, SY, 0, tab);
                SY += smallDif;
            }
            CurrentLine += PerPage;
        }
        /// <summary>
        /// Draws the title and page number, then the header lines, leaving SY where the body should
        /// start. The page number sits at x 9*tab = 450.
        /// </summary>
        private void TiskZahlavi()
        {
            dc.DrawString(this.Text, pismo, BlackBrush, 0, SY);
            dc.DrawString("list: " + PageNumer.ToString(), pismo, BlackBrush, 9 * tab, SY);
            SY += bigDif;
            SY += bigDif;
            // Incremented after drawing, so with BeginPrint setting 1 the first page shows 1.
            PageNumer++;
            string strTmp;
            for (int i = 0; i < zahlavitisk.Count; i++)
            {
                strTmp = (string)zahlavitisk[i];
                TiskTabelator(strTmp, SY, 0, tab);
                SY += smallDif;
            }
            SY += bigDif;
        }
        /// <summary>
        /// Rebuilds the header lines: nazev, a blank line and two column heading rows. It clears
        /// the list first, so repeated printing does not stack headers.
        /// </summary>
        private void PripravitZahlavi()
        {
            zahlavitisk.Clear();
            string str;
            str = nazev;
            zahlavitisk.Add(str);
            zahlavitisk.Add("");
            str = "tloušťka\tšířka\tdélka\t\tobjem\t\tpočet";
            zahlavitisk.Add(str);
            str = "  (mm)\t(mm)\t  (m)\t\t  (m3)\t\tdesek";
            zahlavitisk.Add(str);
        }
        /// <summary>
        /// Fills tisk with one row per rezivoBok whose objem is above 0, plus subtotal rows and a
        /// final total. A sirka subtotal closes each run of adjacent rows with the same tloustka
        /// and sirka, and a tloustka subtotal closes each run with the same tloustka. Example, rows
        /// (25,100,0.5,10), (25,100,0.3,6), (25,150,0.2,4), (32,100,0.4,5): a sirka subtotal "25
        /// 100 .... 0.800 16.0" comes before the third row, a tloustka subtotal "25 .... .... 1.000
        /// 20.0" comes before the fourth, and the total is 1.400 and 25.0.
        /// </summary>
        private void PripravitTisk()
        {
            string str, strobjem;
            rezivoBok B;
            double Obj = 0;
            double Pocet = 0;
            double Tloustka;
            double Sirka;
            int Tloustkapocet = 0;
            int Sirkapocet = 0;
            double TloustkaObj = 0, TloustkaPocet = 0;
            double SirkaObj = 0, SirkaPocet = 0;
            tisk.Clear();
            // -1 means no group is open yet, so the Tloustka > 0 checks skip any subtotal before
            // the first counted row.
            Tloustka = -1;
            Sirka = -1;
            for (int i = 0; i < bok.Count; i++)
            {
                B = (rezivoBok)bok[i];
                // Rows with objem 0 or below are neither listed nor summed, and they do not break
                // a running group.
                if (B.objem > 0)
                {
                    // Same tloustka but a new sirka closes the sirka run. It is written only if
                    // the run had at least two rows, because a one-row subtotal would repeat that
                    // row.
                    if (Tloustka > 0)
                        if (Tloustka == B.tloustka)
                            if (Sirka != B.sirka)
                                if (Sirkapocet > 1)
                                {
                                    str = string.Format("{0:0}", Tloustka) + "^";
                                    str = str + string.Format("{0:0}", Sirka) + "^";
                                    str = str + " .... " + "^^";
                                    strobjem = string.Format("{0:0.000}", SirkaObj);
                                    str = str + strobjem;
                                    // Volume strings longer than 8 characters get one separator
                                    // and shorter ones get two, so the pocet column lines up. For
                                    // example, "0.500" gets "^^".
                                    if (strobjem.Length > 8)
                                        str = str + "^";
                                    else
                                        str = str + "^^";
                                    str = str + string.Format("{0:0.0}", SirkaPocet);
                                    tisk.Add(str);
                                    // Zeroing the counter stops the following tloustka check and
                                    // the end-of-list flush from writing this sirka subtotal a
                                    // second time.
                                    Sirkapocet = 0;
                                }
                    // A change of tloustka closes both runs: first any pending sirka subtotal,
                    // then the tloustka subtotal. Here the tloustka subtotal is written when the
                    // run has one row or more.
                    if (Tloustka > 0)
                        if (Tloustka != B.tloustka)
                            if (Tloustkapocet > 0)
                            {
                                if (Sirkapocet > 1)
                                {
                                    str = string.Format("{0:0}", Tloustka) + "^";
                                    str = str + string.Format("{0:0}", Sirka) + "^";
                                    str = str + " .... " + "^^";
                                    strobjem = string.Format("{0:0.000}", SirkaObj);
                                    str = str + strobjem;
                                    if (strobjem.Length > 8)
                                        str = str + "^";
                                    else
                                        str = str + "^^";
                                    str = str + string.Format("{0:0.0}", SirkaPocet);
                                    tisk.Add(str);
                                    Sirkapocet = 0;
                                }
                                // Tloustka subtotal row: both sirka and delka cells show " .... ".
                                str = string.Format("{0:0}", Tloustka) + "^";
                                str = str + " .... " + "^" + " .... " + "^^";
                                strobjem = string.Format("{0:0.000}", TloustkaObj);
                                str = str + strobjem;
                                if (strobjem.Length > 8)
                                    str = str + "^";
                                else
                                    str = str + "^^";
                                str = str + string.Format("{0:0.0}", TloustkaPocet);
                                tisk.Add(str);
                                Tloustkapocet = 0;
                            }
                    // Detail row for the current element: tloustka and sirka with no decimals,
                    // delka with 2, objem with 3, pocet with 1.
                    str = string.Format("{0:0}", B.tloustka) + "^";
                    str = str + string.Format("{0:0}", B.sirka) + "^";
                    str = str + string.Format("{0:0.00}", B.delka) + "^^";
                    strobjem = string.Format("{0:0.000}", B.objem);
                    str = str + strobjem;
                    if (strobjem.Length > 8)
                        str = str + "^";
                    else
                        str = str + "^^";
                    str = str + string.Format("{0:0.0}", B.pocet);
                    tisk.Add(str);
                    Obj += B.objem;
                    Pocet += B.pocet;
                    // If either value differs, a new sirka run starts with this row. A change of
                    // tloustka alone also restarts it, even when sirka is unchanged.
                    if (Tloustka != B.tloustka 
                        | Sirka != B.sirka)
                    {
                        Sirka = B.sirka;
                        SirkaObj = B.objem;
                        SirkaPocet = B.pocet;
                        Sirkapocet = 1;
                    }
                    else
                    {
                        if (Sirka != B.sirka) Sirka = B.sirka;
                        SirkaObj += B.objem;
                        SirkaPocet += B.pocet;
                        Sirkapocet++;
                    }
                    // The tloustka run restarts only when tloustka changes, so it spans all sirka
                    // runs of that tloustka.
                    if (Tloustka != B.tloustka)
                    {
                        Tloustka = B.tloustka;
                        TloustkaObj = B.objem;
                        TloustkaPocet = B.pocet;
                        Tloustkapocet = 1;
                    }
                    else
                    {
                        TloustkaObj += B.objem;
                        TloustkaPocet += B.pocet;
                        Tloustkapocet++;
                    }
                }
            }
            // Flushes the runs still open after the last row. At this point the tloustka subtotal
            // is written only for runs of two or more rows.
            if (Sirkapocet > 1)
            {
                str = string.Format("{0:0}", Tloustka) + "^";
                str = str + string.Format("{0:0}", Sirka) + "^";
                str = str + " .... " + "^^";
                strobjem = string.Format("{0:0.000}", SirkaObj);
                str = str + strobjem;
                if (strobjem.Length > 8)
                    str = str + "^";
                else
                    str = str + "^^";
                str = str + string.Format("{0:0.0}", SirkaPocet);
                tisk.Add(str);
            }
            if (Tloustkapocet > 1)
            {
                str = string.Format("{0:0}", Tloustka) + "^";
                str = str + " .... " + "^" + " .... " + "^^";
                strobjem = string.Format("{0:0.000}", TloustkaObj);
                str = str + strobjem;
                if (strobjem.Length > 8)
                    str = str + "^";
                else
                    str = str + "^^";
                str = str + string.Format("{0:0.0}", TloustkaPocet);
                tisk.Add(str);
            }
            // A blank row, then the grand total of objem and pocet over all counted rows, placed
            // in the volume and pocet columns.
            tisk.Add("");
            strobjem = string.Format("{0:0.000}", Obj);
            str = "celkem:" + "^^^^" + strobjem;
            if (strobjem.Length > 8)
                str = str + "^";
            else
                str = str + "^^";
            str = str + string.Format("{0:0.0}", Pocet);
            tisk.Add(str);
        }
        /// <summary>
        /// Builds the same grouped list as PripravitTisk as a single string with '\n' line ends and
        /// tab separators, for the clipboard. It uses two tabs after the tloustka column and
        /// chooses the padding with Length &lt; 8, so an 8-character volume gets one tab here but
        /// two in the other two methods.
        /// </summary>
        private string VratText()
        {
            string str;
            string strs;
            string strobjem;
            rezivoBok B;
            double Obj = 0;
            double Pocet = 0;
            double Tloustka;
            double Sirka;
            int Tloustkapocet = 0;
            int Sirkapocet = 0;
            double TloustkaObj = 0, TloustkaPocet = 0;
            double SirkaObj = 0, SirkaPocet = 0;
            // The string starts with nazev and the two heading rows, so the copied text stands
            // alone without the form.
            str = nazev+"\n\n";
            strs = "tloušťka\t\tšířka\tdélka\t\tobjem\t\tpočet";
            str = str + strs + "\n";
            strs = "  (mm)\t\t(mm)\t  (m)\t\t  (m3)\t\tdesek";
            str = str + strs + "\n\n";
            Tloustka = -1;
            Sirka = -1;
            for (int i = 0; i < bok.Count; i++)
            {
                B = (rezivoBok)bok[i];
                if (B.objem > 0)
                {
                    if (Tloustka > 0)
                        if (Tloustka == B.tloustka)
                            if (Sirka != B.sirka)
                                if (Sirkapocet > 1)
                                {
                                    strs = string.Format("{0:0}", Tloustka) + "\t\t";
                                    strs = strs + string.Format("{0:0}", Sirka) + "\t";
                                    strs = strs + " .... " + "\t\t";
                                    strobjem = string.Format("{0:0.000}", SirkaObj);
                                    strs = strs + strobjem;
                                    if (strobjem.Length < 8)
                                        strs = strs + "\t\t";
                                    else
                                        strs = strs + "\t";
                                    strs = strs + string.Format("{0:0.0}", SirkaPocet);
                                    str = str + strs + "\n";
                                    Sirkapocet = 0;
                                }
                    if (Tloustka > 0)
                        if (Tloustka != B.tloustka)
                            if (Tloustkapocet > 0)
                            {
                                if (Sirkapocet > 1)
                                {
                                    strs = string.Format("{0:0}", Tloustka) + "\t\t";
                                    strs = strs + string.Format("{0:0}", Sirka) + "\t";
                                    strs = strs + " .... " + "\t\t";
                                    strobjem = string.Format("{0:0.000}", SirkaObj);
                                    strs = strs + strobjem;
                                    if (strobjem.Length < 8)
                                        strs = strs + "\t\t";
                                    else
                                        strs = strs + "\t";
                                    strs = strs + string.Format("{0:0.0}", SirkaPocet);
                                    str = str + strs + "\n";
                                    Sirkapocet = 0;
                                }
                                strs = string.Format("{0:0}", Tloustka) + "\t\t";
                                strs = strs + " .... " + "\t" + " .... " + "\t\t";
                                strobjem = string.Format("{0:0.000}", TloustkaObj);
                                strs = strs + strobjem;
                                if (strobjem.Length < 8)
                                    strs = strs + "\t\t";
                                else
                                    strs = strs + "\t";
                                strs = strs + string.Format("{0:0.0}", TloustkaPocet);
                                str = str + strs + "\n";
                                Tloustkapocet = 0;
                            }
                    strs = string.Format("{0:0}", B.tloustka) + "\t\t";
                    strs = strs + string.Format("{0:0}", B.sirka) + "\t";
                    strs = strs + string.Format("{0:0.00}", B.delka) + "\t\t";
                    strobjem = string.Format("{0:0.000}", B.objem);
                    strs = strs + strobjem;
                    if (strobjem.Length < 8)
                        strs = strs + "\t\t";
                    else
                        strs = strs + "\t";
                    strs = strs + string.Format("{0:0.0}", B.pocet);
                    str = str + strs + "\n";
                    Obj += B.objem;
                    Pocet += B.pocet;
                    if (Tloustka != B.tloustka
                        | Sirka != B.sirka)
                    {
                        Sirka = B.sirka;
                        SirkaObj = B.objem;
                        SirkaPocet = B.pocet;
                        Sirkapocet = 1;
                    }
                    else
                    {
                        if (Sirka != B.sirka) Sirka = B.sirka;
                        SirkaObj += B.objem;
                        SirkaPocet += B.pocet;
                        Sirkapocet++;
                    }
                    if (Tloustka != B.tloustka)
                    {
                        Tloustka = B.tloustka;
                        TloustkaObj = B.objem;
                        TloustkaPocet = B.pocet;
                        Tloustkapocet = 1;
                    }
                    else
                    {
                        TloustkaObj += B.objem;
                        TloustkaPocet += B.pocet;
                        Tloustkapocet++;
                    }
                }
            }
            if (Sirkapocet > 1)
            {
                strs = string.Format("{0:0}", Tloustka) + "\t\t";
                strs = strs + string.Format("{0:0}", Sirka) + "\t";
                strs = strs + " .... " + "\t\t";
                strobjem = string.Format("{0:0.000}", SirkaObj);
                strs = strs + strobjem;
                if (strobjem.Length < 8)
                    strs = strs + "\t\t";
                else
                    strs = strs + "\t";
                strs = strs + string.Format("{0:0.0}", SirkaPocet);
                str = str + strs + "\n";
            }
            if (Tloustkapocet > 1)
            {
                strs = string.Format("{0:0}", Tloustka) + "\t\t";
                strs = strs + " .... " + "\t" + " .... " + "\t\t";
                strobjem = string.Format("{0:0.000}", TloustkaObj);
                strs = strs + strobjem;
                if (strobjem.Length < 8)
                    strs = strs + "\t\t";
                else
                    strs = strs + "\t";
                strs = strs + string.Format("{0:0.0}", TloustkaPocet);
                str = str + strs + "\n";
            }
            // The total line comes after two blank line breaks; the five tabs move it under the
            // volume column of the layout above.
            str = str + "\n\n";
            strs = string.Format("{0:0.000}", Obj);
            str = str + "celkem:" + "\t\t\t\t\t" + strs;
            if (strs.Length < 8)
                str = str + "\t\t";
            else
                str = str + "\t";
            str = str + string.Format("{0:0.0}", Pocet);
            str = str + "\n";
            return str;
        }
        
        /// <summary>
        /// Appends the grouped list to listBoxVysledek using the same rules as PripravitTisk, with
        /// tabs in place of '^'. The box is not cleared first, so a second call would duplicate
        /// every row.
        /// </summary>
        private void SeznamReziva()
        {
            string str, strobjem;
            rezivoBok B;
            double Obj = 0;
            double Pocet = 0;
            double Tloustka;
            double Sirka;
            int Tloustkapocet = 0;
            int Sirkapocet = 0;
            double TloustkaObj = 0, TloustkaPocet = 0;
            double SirkaObj = 0, SirkaPocet = 0;
            Tloustka = -1;
            Sirka = -1;
            for (int i = 0; i < bok.Count; i++)
            {
                B = (rezivoBok)bok[i];
                if (B.objem > 0)
                {
                    if (Tloustka > 0)
                        if (Tloustka == B.tloustka)
                            if (Sirka != B.sirka)
                                if (Sirkapocet > 1)
                                {
                                    str = string.Format("{0:0}", Tloustka) + "\t";
                                    str = str + string.Format("{0:0}", Sirka) + "\t";
                                    str = str + " .... " + "\t\t";
                                    strobjem = string.Format("{0:0.000}", SirkaObj);
                                    str = str + strobjem;
                                    if (strobjem.Length > 8)
                                        str = str + "\t";
                                    else
                                        str = str + "\t\t";
                                    str = str + string.Format("{0:0.0}", SirkaPocet);
                                    listBoxVysledek.Items.Add(str);
                                    Sirkapocet = 0;
                                }
                    if (Tloustka > 0)
                        if (Tloustka != B.tloustka)
                            if (Tloustkapocet > 0)
                            {
                                if (Sirkapocet > 1)
                                {
                                    str = string.Format("{0:0}", Tloustka) + "\t";
                                    str = str + string.Format("{0:0}", Sirka) + "\t";
                                    str = str + " .... " + "\t\t";
                                    strobjem = string.Format("{0:0.000}", SirkaObj);
                                    str = str + strobjem;
                                    if (strobjem.Length > 8)
                                        str = str + "\t";
                                    else
                                        str = str + "\t\t";
                                    str = str + string.Format("{0:0.0}", SirkaPocet);
                                    listBoxVysledek.Items.Add(str);
                                    Sirkapocet = 0;
                                }
                                str = string.Format("{0:0}", Tloustka) + "\t";
                                str = str + " .... " + "\t" + " .... " + "\t\t";
                                strobjem = string.Format("{0:0.000}", TloustkaObj);
                                str = str + strobjem;
                                if (strobjem.Length > 8)
                                    str = str + "\t";
                                else
                                    str = str + "\t\t";
                                str = str + string.Format("{0:0.0}", TloustkaPocet);
                                listBoxVysledek.Items.Add(str);
                                Tloustkapocet = 0;
                            }
                    str = string.Format("{0:0}", B.tloustka) + "\t";
                    str = str + string.Format("{0:0}", B.sirka) + "\t";
                    str = str + string.Format("{0:0.00}", B.delka) + "\t\t";
                    strobjem = string.Format("{0:0.000}", B.objem);
                    str = str + strobjem;
                    if (strobjem.Length > 8)
                        str = str + "\t";
                    else
                        str = str + "\t\t";
                    str = str + string.Format("{0:0.0}", B.pocet);
                    listBoxVysledek.Items.Add(str);
                    Obj += B.objem;
                    Pocet += B.pocet;
                    if (Tloustka != B.tloustka 
                        | Sirka != B.sirka)
                    {
                        Sirka = B.sirka;
                        SirkaObj = B.objem;
                        SirkaPocet = B.pocet;
                        Sirkapocet = 1;
                    }
                    else
                    {
                        if (Sirka != B.sirka) Sirka = B.sirka;
                        SirkaObj += B.objem;
                        SirkaPocet += B.pocet;
                        Sirkapocet++;
                    }
                    if (Tloustka != B.tloustka)
                    {
                        Tloustka = B.tloustka;
                        TloustkaObj = B.objem;
                        TloustkaPocet = B.pocet;
                        Tloustkapocet = 1;
                    }
                    else
                    {
                        TloustkaObj += B.objem;
                        TloustkaPocet += B.pocet;
                        Tloustkapocet++;
                    }

                    
                }
            }
            if (Sirkapocet > 1)
            {
                str = string.Format("{0:0}", Tloustka) + "\t";
                str = str + string.Format("{0:0}", Sirka) + "\t";
                str = str + " .... " + "\t\t";
                strobjem = string.Format("{0:0.000}", SirkaObj);
                str = str + strobjem;
                if (strobjem.Length > 8)
                    str = str + "\t";
                else
                    str = str + "\t\t";
                str = str + string.Format("{0:0.0}", SirkaPocet);
                listBoxVysledek.Items.Add(str);
            }
            if (Tloustkapocet > 1)
            {
                str = string.Format("{0:0}", Tloustka) + "\t";
                str = str + " .... " + "\t" + " .... " + "\t\t";
                strobjem = string.Format("{0:0.000}", TloustkaObj);
                str = str + strobjem;
                if (strobjem.Length > 8)
                    str = str + "\t";
                else
                    str = str + "\t\t";
                str = str + string.Format("{0:0.0}", TloustkaPocet);
                listBoxVysledek.Items.Add(str);
            }
            listBoxVysledek.Items.Add("");
            strobjem = string.Format("{0:0.000}", Obj);
            str = "celkem:" + "\t\t\t\t" + strobjem;
            if (strobjem.Length > 8)
                str = str + "\t";
            else
                str = str + "\t\t";
            str = str + string.Format("{0:0.0}", Pocet);
            listBoxVysledek.Items.Add(str);
        }
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmResultSimplexBok));
            this.lblNazev = new System.Windows.Forms.Label();
            this.listBoxNadpis = new System.Windows.Forms.ListBox();
            this.listBoxVysledek = new System.Windows.Forms.ListBox();
            this.contextMenuSprava = new System.Windows.Forms.ContextMenu();
            this.mnuTisk = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuKopirovat = new System.Windows.Forms.MenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuXMLOptimaSave = new System.Windows.Forms.MenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lblNazev
            // 
            this.lblNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblNazev.Location = new System.Drawing.Point(24, 0);
            this.lblNazev.Name = "lblNazev";
            this.lblNazev.Size = new System.Drawing.Size(392, 32);
            this.lblNazev.TabIndex = 0;
            this.lblNazev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBoxNadpis
            // 
            this.listBoxNadpis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxNadpis.ForeColor = System.Drawing.Color.Navy;
            this.listBoxNadpis.Location = new System.Drawing.Point(24, 40);
            this.listBoxNadpis.Name = "listBoxNadpis";
            this.listBoxNadpis.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxNadpis.Size = new System.Drawing.Size(392, 39);
            this.listBoxNadpis.TabIndex = 1;
            this.listBoxNadpis.SelectedIndexChanged += new System.EventHandler(this.listBoxNadpis_SelectedIndexChanged);
            // 
            // listBoxVysledek
            // 
            this.listBoxVysledek.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxVysledek.ForeColor = System.Drawing.Color.Navy;
            this.listBoxVysledek.Location = new System.Drawing.Point(24, 88);
            this.listBoxVysledek.Name = "listBoxVysledek";
            this.listBoxVysledek.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxVysledek.Size = new System.Drawing.Size(392, 169);
            this.listBoxVysledek.TabIndex = 2;
            // 
            // contextMenuSprava
            // 
            this.contextMenuSprava.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTisk,
            this.menuItem2,
            this.mnuKopirovat,
            this.menuItem1,
            this.mnuXMLOptimaSave});
            // 
            // mnuTisk
            // 
            this.mnuTisk.Index = 0;
            this.mnuTisk.Text = "tisk";
            this.mnuTisk.Click += new System.EventHandler(this.mnuTisk_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // mnuKopirovat
            // 
            this.mnuKopirovat.Index = 2;
            this.mnuKopirovat.Text = "kopírovat";
            this.mnuKopirovat.Click += new System.EventHandler(this.mnuKopirovat_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Example User\\My Documents\\Visual Studio Projects\\PV2004\\Pi" +
                "la2006.chm";
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Location = new System.Drawing.Point(20, 46);
            this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "-";
            // 
            // mnuXMLOptimaSave
            // 
            this.mnuXMLOptimaSave.Index = 4;
            this.mnuXMLOptimaSave.Text = "uložit výsledek jako XML soubor";
            this.mnuXMLOptimaSave.Click += new System.EventHandler(this.mnuXMLOptimaSave_Click);
            // 
            // frmResultSimplexBok
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(434, 280);
            this.ContextMenu = this.contextMenuSprava;
            this.Controls.Add(this.listBoxVysledek);
            this.Controls.Add(this.listBoxNadpis);
            this.Controls.Add(this.lblNazev);
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmResultSimplexBok";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Seznam bočního řeziva z optimalizace";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmResultSimplexBok_Load);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Points help at the .chm file next to the executable, then fills the label, the heading
		/// list box and the result list. bok must already be set at this point, or SeznamReziva
		/// throws NullReferenceException.
		/// </summary>
		private void frmResultSimplexBok_Load(object sender, System.EventArgs e)
		{
            string FilePath = Application.StartupPath + "\\";
            FilePath = FilePath + "Pila2006.chm";
            helpProvider1.HelpNamespace = FilePath;
            // Keyword form "file#anchor" opens this topic inside the help file set just above.
            helpProvider1.SetHelpKeyword(this, "html\\strategie.htm#vysledekbok");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            lblNazev.Text = nazev;
            string strs;
            strs = "tloušťka\tšířka\tdélka\t\tobjem\t\tpočet";
            listBoxNadpis.Items.Add(strs);
            strs = "  (mm)\t(mm)\t  (m)\t\t  (m3)\t\tdesek";
            listBoxNadpis.Items.Add(strs);
            SeznamReziva();
            
		}

		private void listBoxNadpis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Copies the text list built by VratText; each call builds it again from bok.
		/// </summary>
		private void mnuKopirovat_Click(object sender, System.EventArgs e)
		{
            string str="";
            str=VratText();
			
            // The second argument asks for the data to stay on the clipboard after the application
            // exits.
            System.Windows.Forms.Clipboard.SetDataObject(str,true);
		}

		/// <summary>
		/// Creates the drawing objects, builds the header and body lines, and shows the print
		/// preview, which renders the pages through BeginPrint and PrintPage.
		/// </summary>
		private void mnuTisk_Click(object sender, System.EventArgs e)
		{

            pismo =  new Font(FontFamily.GenericSansSerif,12, FontStyle.Regular,GraphicsUnit.Pixel);
            tucnepismo=new Font(FontFamily.GenericSansSerif,18, FontStyle.Regular,GraphicsUnit.Pixel);
            BlackBrush = new SolidBrush(Color.Black);
            printDocument1.DefaultPageSettings.Landscape = false;
                PripravitZahlavi();
                PripravitTisk();

                // Set here as well as in BeginPrint, so the counters start from the first line
                // even before a print run begins.
                CurrentLine = 0;
                PageNumer = 1;
                printPreviewDialog1.Document = printDocument1;
                if (Type.GetType("Mono.Runtime") != null) { printDocument1.Print(); CurrentLine = 0; PageNumer = 1; }	// pod Mono tlačítko tisku v náhledu netiskne
                printPreviewDialog1.ShowDialog();
                printPreviewDialog1.Close();
            // Releases the last page bitmap and its Graphics, which PrintPage keeps between pages.
            if (dc != null) dc.Dispose();
            if (TextImage != null) TextImage.Dispose();
            BlackBrush.Dispose();
		}

        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            CurrentLine = 0;
            PageNumer = 1;
            SY = 0;
        }

        /// <summary>
        /// Draws one page: a fresh 1000x1500 bitmap gets the header and the next PerPage body
        /// lines, then is copied onto the page at (100,50). Anything drawn beyond the bitmap's
        /// bounds is lost.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

            // The previous page's bitmap and Graphics are disposed before being replaced, so only
            // one pair exists at a time.
            if (dc != null) dc.Dispose();
            if (TextImage != null) TextImage.Dispose();

            TextImage = new Bitmap(1000, 1500);
            dc = Graphics.FromImage(TextImage);
            TiskZahlavi();

            TiskVysledku();
            
            Point LoadPoint = new Point(100, 50);
            // Resetting SY after drawing leaves the next page to start at the top.
            SY = 0;
            e.Graphics.DrawImage(TextImage, LoadPoint);
            if (CurrentLine < tisk.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }


        /// <summary>
        /// Asks for a file name, defaulting to the startup folder, and writes an indented XML
        /// document whose content comes from PVBasic.WriteOptimalizaceXmlBok using nazev and bok.
        /// </summary>
        private void mnuXMLOptimaSave_Click(object sender, EventArgs e)
        {
            string FileName = "";
            saveFileDialog1.FileName = "BokOptimalizace.xml";
            saveFileDialog1.Filter = "(*.xml)|*.xml";
            saveFileDialog1.AddExtension = true;
            string FilePath = Application.StartupPath + "\\";
            saveFileDialog1.InitialDirectory = FilePath;
            // Nothing is written when the dialog is cancelled.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FileName = saveFileDialog1.FileName.Replace("\\", "\\\\");
                XmlTextWriter xw = new XmlTextWriter(FileName, null);
                xw.Formatting = Formatting.Indented;
                // The XML declaration is written before the body, and WriteEndDocument afterwards
                // closes any elements the helper left open.
                xw.WriteStartDocument();
                PVBasic.WriteOptimalizaceXmlBok(xw, nazev, bok);
                xw.WriteEndDocument();
                xw.Flush();
                xw.Close();
            }
            else { }

        }

        
    }
}

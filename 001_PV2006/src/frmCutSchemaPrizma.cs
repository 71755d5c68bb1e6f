/*
 * Shows the result of one PRIZMA cutting variant in a fixed-size window. It has two views: a
 * summary for the whole sorting group, or, for each log diameter, a drawn cutting pattern beside a
 * block of figures. Every paint rebuilds the bitmaps from VystupPrizma. ZobrazInfo draws the
 * summary when AktualniIndexCepu is below zero; otherwise ZobrazSchema draws the log circle and
 * the centre and side boards through a shared Graphics and a scale ratio, and ZobrazText draws the
 * figures. The buttons change AktualniIndexCepu and invalidate the form, and the context menu
 * copies, saves, prints or exports whatever the last paint produced. Pricing the variant fills
 * CenovaVytez and sets VariantaOcenena, which adds price columns to the summary.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using PVBase = VeltaLia.PVBasic;

namespace PV2004
{
    /// <summary>
    /// The form holds one PRIZMA result and renders it on demand; it does not compute the cut. The
    /// caller must set VystupPrizma and Nadmerky before the form first paints, because the first
    /// paint already reads the result and the schema drawing reads the oversize tables.
    /// </summary>
    public class frmCutSchemaPrizma : System.Windows.Forms.Form
    {
        #region Definice promennych

        /// <summary>
        /// Oversize table read by SNadmirou. mira holds size thresholds and nadmira the oversize
        /// that applies from each threshold upward. Both lists are read with the same index, so
        /// they must have equal length.
        /// </summary>
        public VeltaLia.nadmerky Nadmerky;
        /// <summary>
        /// Result being displayed. Every drawing, text and export method reads from it, and
        /// per-diameter values are taken at AktualniIndexCepu.
        /// </summary>
        private VeltaLia.vystup_prizma vystupprizma;
        private bool variantaocenena = false;
        /// <summary>
        /// Price yield per product group. It is read only when VariantaOcenena is true, and a
        /// successful pricing from the context menu replaces it with a fresh copy.
        /// </summary>
        public VeltaLia.cenova_vytez CenovaVytez;
        /// <summary>
        /// InfoImage, SchemaImage and TextImage are rebuilt on every paint. The print handler, the
        /// clipboard copy and the image save reuse whatever the last paint left, so only the
        /// bitmaps of the view drawn last are usable.
        /// </summary>
        private Bitmap InfoImage;
        private Bitmap SchemaImage;
        private Bitmap TextImage;
        /// <summary>
        /// Side of the square schema bitmap in pixels, also the height of the text and summary
        /// bitmaps; half of it gives the drawing centre Sx, Sy.
        /// </summary>
        private int imagesize = 400;
        /// <summary>
        /// Index into the per-diameter lists of VystupPrizma. A value of -1 selects the summary
        /// view, and 0 or more selects one diameter in the detail view.
        /// </summary>
        private int AktualniIndexCepu;
        /// <summary>
        /// Pixels per millimetre. ZobrazSchema sets it before any board is drawn, and pixel reads
        /// it.
        /// </summary>
        private double ratio;
        /// <summary>
        /// Sx and Sy are the centre of the schema bitmap, set on load to imagesize / 2, which is
        /// 200 for a 400-pixel image.
        /// </summary>
        private int Sx;
        private int Sy;
        /// <summary>
        /// Graphics of whichever bitmap is being drawn. Each Zobraz method creates it from its own
        /// bitmap and disposes it at the end; the prizma methods draw through it without owning it.
        /// </summary>
        private Graphics dc;
        /// <summary>
        /// Pens and brushes are created in ZobrazSchema for one drawing pass and shared by
        /// ZobrazCep and the prizma methods; those methods change BlackPen.Width as they go.
        /// </summary>
        private Pen BlackPen;
        private Pen WhitePen;
        private SolidBrush CepBrush;
        private SolidBrush WhiteBrush;
        private System.Drawing.Drawing2D.HatchBrush WoodBrush;
        private Button btnPrevious;
        private Button btnMainInfo;
        private Button btnNext;
        private Button btnCepDetail;
        private PrintDocument printDocument1;
        private ContextMenu contextMenu1;
        private MenuItem mnuCutSchemaCopy;
        private MenuItem mnuCutSchemaSave;
        private MenuItem mnuTextCopy;
        private MenuItem mnuPrint;
        private SaveFileDialog saveFileDialog1;
        private MenuItem mnuSep1;
        private MenuItem mnuSep2;
        private MenuItem mnuSep3;
        private MenuItem mnuOcenitVariantu;
        private HelpProvider helpProvider1;
        private PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Drawing2D.HatchBrush SideWoodBrush;
        private MenuItem menuItem1;
        private MenuItem mnuXMLSchemaSave;
        private System.ComponentModel.Container components = null;

        public Graphics formGraphics;

        #endregion
        #region Vlastnosti

        /// <summary>
        /// Must be set before the form is first painted. Load does not read it, but the first paint
        /// calls ZobrazInfo, which does.
        /// </summary>
        public VeltaLia.vystup_prizma VystupPrizma
        {
            get { return vystupprizma; }
            set { vystupprizma = value; }
        }

        /// <summary>
        /// When true, the summary gets unit and total price columns and a wider bitmap and window.
        /// Pricing from the context menu sets it.
        /// </summary>
        public bool VariantaOcenena
        {
            get { return variantaocenena; }
            set { variantaocenena = value; }
        }
        #endregion
        #region Metody - Uzivatelske

        /// <summary>
        /// Returns S plus the oversize of the highest threshold in mira that S reaches, assuming
        /// mira ascends. Example: with mira {0, 100} and nadmira {2, 4}, 50 gives 52 and 150 gives
        /// 154. If S lies below the first threshold, or the lists are empty, S comes back
        /// unchanged.
        /// </summary>
        private double SNadmirou(double S)
        {
            double Snadm = 0;
            for (int i = 0; i < Nadmerky.mira.Count; i++)
            {
                if (S >= (double)Nadmerky.mira[i])
                {
                    Snadm = (double)Nadmerky.nadmira[i];
                }
                else
                {
                    // The first threshold above S ends the search, leaving Snadm at the oversize
                    // of the previous threshold.
                    return S + Snadm;
                }
            }
            // Reached when S is at or above every threshold, so the last oversize in the table
            // applies.
            return S + Snadm;
        }

        /// <summary>
        /// Draws the log end as a circle filling the bitmap with a 10-pixel margin, 380 pixels
        /// across for a 400-pixel image. The circle has a thick outline and a white fill, and is
        /// followed by thin concentric rings, each 10 pixels further in.
        /// </summary>
        private void ZobrazCep()
        {
            BlackPen.Width = 5;
            dc.DrawEllipse(BlackPen, 10, 10, imagesize - 20, imagesize - 20);
            dc.FillEllipse(CepBrush, 10, 10, imagesize - 20, imagesize - 20);
            BlackPen.Width = 1;
            // Integer division gives 19 for a 400-pixel image, so n runs from 1 to 18 and the
            // innermost ring is 380 - 360 = 20 pixels across. The ring count follows imagesize.
            for (int n = 1; n < (imagesize - 20) / 20; n++)
            {
                dc.DrawEllipse(BlackPen, 10 + n * 10, 10 + n * 10, imagesize - 20 - n * 20, imagesize - 20 - n * 20);
            }
        }

        /// <summary>
        /// Converts a size in millimetres to pixels with the ratio from ZobrazSchema, rounded to
        /// the nearest whole pixel; exact halves round to even. Example at 1.52 px/mm: 52 mm gives
        /// 79.04, so 79.
        /// </summary>
        private int pixel(double rozmer)
        {
            return (int)Math.Round(rozmer * ratio);
        }

        /// <summary>
        /// Draws the ZPET side boards above and below the centre stack, lying flat: width along X
        /// and thickness along Y, each centred on Sx. Sizes are enlarged by SNadmirou before
        /// scaling, while the labels show the nominal sizes. Boards whose length equals the main
        /// length get the light hatch; other boards are white.
        /// </summary>
        private void prizmabokzpet()
        {
            double Snadm, Bnadm;
            double StrandPlocha;
            double RPtam;
            int i;
            int Y, X;
            double[] t = new double[4];
            double[] s = new double[4];
            double[] d = new double[4];
            // Each per-diameter entry is a double array with four slots, and only slots with a
            // positive width count as boards. The loops read slots 0 up to the count, so boards
            // are expected to fill the arrays from the start.
            t = (double[])vystupprizma.tloustka_bok_zpet[AktualniIndexCepu];
            s = (double[])vystupprizma.sirka_bok_zpet[AktualniIndexCepu];
            d = (double[])vystupprizma.delka_bok_zpet[AktualniIndexCepu];

            int tam_pocet = 0;
            for (i = 0; i < 4; i++)
            {
                if (s[i] > 0) tam_pocet++;
            }

            double tlst = vystupprizma.tloustka_stred;
            int pdstred = vystupprizma.pocet_desek_stred;
            // With no side boards the method returns before any pen width or drawing change.
            if (tam_pocet <= 0) return;
            BlackPen.Width = 2;
            RPtam = vystupprizma.rezna_spara_zpet;
            double prvdelka = vystupprizma.delka;
            double mezera;

            Snadm = SNadmirou(tlst);
            // Height of the centre stack in mm: each centre board with its oversize, plus one kerf
            // between neighbours. Example: 2 boards of 50 mm with 2 mm oversize and a 4 mm kerf
            // give 2·52 + 1·4 = 108, so the stack's top edge lies 54 mm above the centre.
            mezera = pdstred * Snadm + (pdstred - 1) * RPtam;

            StrandPlocha = (double)(mezera / 2);
            // Y starts at the top edge of the centre stack. Each upper board then moves up by its
            // own thickness plus one kerf, leaving exactly one kerf gap below it.
            Y = Sy - pixel(StrandPlocha);
            Rectangle rect = new Rectangle(0, Y, 0, 0);
            SizeF size = new SizeF(0, 0);
            double tloustka, sirka, delka2;
            string text = "";


            for (i = 0; i < tam_pocet; i++)
            {
                Snadm = (double)SNadmirou(t[i]);
                Bnadm = (double)SNadmirou(s[i]);
                // Slot 0 is drawn nearest the stack and later slots further out. Example at 1.5
                // px/mm: the top edge is at 200 - 81 = 119; a 27 mm board with 4 mm oversize and 4
                // mm kerf gives pixel(35) = 52, so the board starts at Y = 67.
                Y = Y - pixel(Snadm + RPtam);
                // Shifting left by half the scaled width centres the board on Sx.
                X = Sx - pixel(Bnadm / 2);
                rect.X = X;
                rect.Y = Y;
                rect.Width = pixel(Bnadm);
                rect.Height = pixel(Snadm);
                // Lengths are compared exactly, so any other length, however close, is drawn
                // white.
                if (prvdelka == d[i])
                {
                    dc.FillRectangle(SideWoodBrush, rect);
                }
                else
                {
                    dc.FillRectangle(WhiteBrush, rect);
                }
                dc.DrawRectangle(BlackPen, rect);

                // The label box is the measured text plus 4 pixels, centred inside the board and
                // filled white so the hatch does not run through the text. Font and brush are
                // created for each board and disposed at the end of the iteration.
                Rectangle Field = new Rectangle(0, 0, 0, 0);
                Font fnt = new Font(FontFamily.GenericSansSerif, 9, System.Drawing.GraphicsUnit.Pixel);
                SolidBrush sbrush = new SolidBrush(Color.Black);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                tloustka = t[i];
                sirka = s[i];
                delka2 = d[i];
                text = "";
                // Thickness and width print without decimals and length with two, e.g. 25 x 100 x
                // 4.00. These are the sizes before oversize.
                text = string.Format("{0:0} x {1:0} x {2:0.00}", tloustka, sirka, delka2);

                size = dc.MeasureString(text, fnt, 0, format);
                Field.Height = (int)(size.Height + 4);
                Field.Width = (int)(size.Width + 4);
                Field.Y = Y + (rect.Height - Field.Height) / 2;
                Field.X = X + (rect.Width - Field.Width) / 2;
                dc.FillRectangle(WhiteBrush, Field);
                dc.DrawRectangle(WhitePen, Field);
                dc.DrawString(text, fnt, sbrush, Field, format);
                fnt.Dispose();
                sbrush.Dispose();

            }

            // Lower boards start one kerf below the bottom edge of the centre stack, which is at
            // Sy plus half its height. Slot 0 again sits nearest the stack, and each board moves Y
            // down by thickness plus kerf after it is drawn. The lower boards carry no label.
            Y = Sy + pixel(StrandPlocha + RPtam);

            for (i = 0; i < tam_pocet; i++)
            {
                Snadm = (double)SNadmirou(t[i]);
                Bnadm = (double)SNadmirou(s[i]);
                X = Sx - pixel(Bnadm / 2);
                rect.X = X;
                rect.Y = Y;
                rect.Width = pixel(Bnadm);
                rect.Height = pixel(Snadm);
                if (prvdelka == d[i])
                {
                    dc.FillRectangle(SideWoodBrush, rect);
                }
                else
                {
                    dc.FillRectangle(WhiteBrush, rect);
                }
                dc.DrawRectangle(BlackPen, rect);
                Y = Y + pixel(Snadm + RPtam);

            }
        }

        /// <summary>
        /// Draws the TAM side boards to the left and right of the centre boards, turned a quarter
        /// turn: thickness along X and width along Y, each centred on Sy. It uses rezna_spara_tam
        /// as the kerf, and the centre width with oversize as the gap the two groups flank. Left
        /// boards are unlabelled; right boards carry a vertical label.
        /// </summary>
        private void prizmaboktam()
        {
            double Snadm, Bnadm;
            double BStred;
            double StrandPlocha;
            double RPtam;
            int i;
            int Y, X;
            double[] t = new double[4];
            double[] s = new double[4];
            double[] d = new double[4];
            t = (double[])vystupprizma.tloustka_bok_tam[AktualniIndexCepu];
            s = (double[])vystupprizma.sirka_bok_tam[AktualniIndexCepu];
            d = (double[])vystupprizma.delka_bok_tam[AktualniIndexCepu];

            int tam_pocet = 0;
            for (i = 0; i < 4; i++)
            {
                if (s[i] > 0) tam_pocet++;
            }
            if (tam_pocet <= 0) return;
            BStred = SNadmirou(vystupprizma.sirka_stred);
            BlackPen.Width = 2;
            RPtam = vystupprizma.rezna_spara_tam;
            double prvdelka = vystupprizma.delka;
            double mezera;

            // The gap is the width of the centre boards with oversize, so half of it is measured
            // out from Sx on each side.
            mezera = BStred;

            StrandPlocha = (double)(mezera / 2);
            X = Sx - pixel(StrandPlocha);
            Rectangle rect = new Rectangle(X, 0, 0, 0);
            for (i = 0; i < tam_pocet; i++)
            {
                Snadm = (double)SNadmirou(t[i]);
                Bnadm = (double)SNadmirou(s[i]);
                // Moving left by thickness plus kerf before drawing gives the board's left edge.
                // Example at 1.5 px/mm with a 100 mm centre width (X = 125), a 25 mm board and a 4
                // mm kerf: pixel(29) = 44 after rounding 43.5 to even, so the board starts at X =
                // 81.
                X = X - pixel(Snadm + RPtam);
                Y = Sy - pixel(Bnadm / 2);
                rect.X = X;
                rect.Y = Y;
                rect.Width = pixel(Snadm);
                rect.Height = pixel(Bnadm);
                if (prvdelka == d[i])
                {
                    dc.FillRectangle(SideWoodBrush, rect);
                }
                else
                {
                    dc.FillRectangle(WhiteBrush, rect);
                }
                dc.DrawRectangle(BlackPen, rect);
            }

            // Right boards start one kerf to the right of the centre boards' right edge. X moves
            // on after each board is drawn, not before as on the left side.
            X = Sx + pixel(StrandPlocha + RPtam);
            SizeF size = new SizeF(0, 0);
            double tloustka, sirka, delka2;
            string text = "";


            for (i = 0; i < tam_pocet; i++)
            {
                Snadm = (double)SNadmirou(t[i]);
                Bnadm = (double)SNadmirou(s[i]);
                Y = Sy - pixel(Bnadm / 2);
                rect.X = X;
                rect.Y = Y;
                rect.Width = pixel(Snadm);
                rect.Height = pixel(Bnadm);
                if (prvdelka == d[i])
                {
                    dc.FillRectangle(SideWoodBrush, rect);
                }
                else
                {
                    dc.FillRectangle(WhiteBrush, rect);
                }
                Rectangle Field = new Rectangle(0, 0, 0, 0);
                Font fnt = new Font(FontFamily.GenericSansSerif, 9, System.Drawing.GraphicsUnit.Pixel);
                SolidBrush sbrush = new SolidBrush(Color.Black);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // DirectionVertical turns the text to run along the board's long side.
                // MeasureString uses the same format, so it returns the turned box size that sets
                // Field.
                format.FormatFlags = StringFormatFlags.DirectionVertical; 

                tloustka = t[i];
                sirka = s[i];
                delka2 = d[i];
                text = "";
                text = string.Format("{0:0} x {1:0} x {2:0.00}", tloustka, sirka, delka2);

                size = dc.MeasureString(text, fnt, 0, format);
                Field.Height = (int)(size.Height + 4);
                Field.Width = (int)(size.Width + 4);
                Field.Y = Y + (rect.Height - Field.Height) / 2;
                Field.X = X + (rect.Width - Field.Width) / 2;
                dc.FillRectangle(WhiteBrush, Field);
                dc.DrawRectangle(WhitePen, Field);
                dc.DrawString(text, fnt, sbrush, Field, format);
                fnt.Dispose();
                sbrush.Dispose();

                // On this side the outline is drawn after the label, so the white label box cannot
                // cover the board border.
                dc.DrawRectangle(BlackPen, rect);
                X = X + pixel(Snadm + RPtam);

            }
        }

        /// <summary>
        /// Draws the centre boards as one stack centred on Sx and Sy, all boards the same size,
        /// with the ZPET kerf between them. Only the top board is labelled, with the nominal
        /// thickness and width and the main length.
        /// </summary>
        private void prizmastred()
        {
            int pocet = vystupprizma.pocet_desek_stred;
            if (pocet <= 0) return;
            double stred = SNadmirou(vystupprizma.sirka_stred);
            int Stred = pixel(stred);
            double tloustka = SNadmirou(vystupprizma.tloustka_stred);
            int Tloustka = pixel(tloustka);
            double prvdelka = vystupprizma.delka;
            double zpet_rezna_spara;
            zpet_rezna_spara = vystupprizma.rezna_spara_zpet;

            BlackPen.Width = 2;
            int X = Sx - pixel(stred / 2);
            // Half the stack height: pocet boards plus pocet - 1 kerfs. Example: 3 boards of 52 mm
            // with a 4 mm kerf give (156 + 8) / 2 = 82 mm, so the top edge is drawn 82 mm above
            // Sy.
            double Plocha = ((pocet) * tloustka + (pocet - 1) * zpet_rezna_spara) / 2;
            int Y = Sy - pixel(Plocha);
            Rectangle rect = new Rectangle(X, 0, Stred, Tloustka);

            SizeF size = new SizeF(0, 0);

            for (int i = 0; i < pocet; i++)
            {
                rect.Y = Y;
                // The darker hatch for centre boards sets them apart from the lighter side-board
                // hatch.
                dc.FillRectangle(WoodBrush, rect);
                dc.DrawRectangle(BlackPen, rect);

                if (i == 0)
                {
                    Rectangle Field = new Rectangle(0, 0, 0, 0);
                    Font fnt = new Font(FontFamily.GenericSansSerif, 9, System.Drawing.GraphicsUnit.Pixel);
                    SolidBrush sbrush = new SolidBrush(Color.Black);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;

                    double tlst = vystupprizma.tloustka_stred;
                    double sirka = vystupprizma.sirka_stred;
                    double d1 = vystupprizma.delka;
                    string text = "";
                    text = string.Format(" {0:0} x {1:0} x {2:0.00} ", tlst, sirka, d1);

                    size = dc.MeasureString(text, fnt, 0, format);
                    Field.Height = (int)(size.Height + 4);
                    Field.Width = (int)(size.Width + 4);
                    Field.Y = Y + (rect.Height - Field.Height) / 2;
                    Field.X = X + (rect.Width - Field.Width) / 2;
                    dc.FillRectangle(WhiteBrush, Field);
                    dc.DrawRectangle(WhitePen, Field);
                    dc.DrawString(text, fnt, sbrush, Field, format);
                    fnt.Dispose();
                    sbrush.Dispose();
                }

                // The next board starts one kerf below this one.
                Y = Y + pixel(tloustka + zpet_rezna_spara);

            }
        }

        /// <summary>
        /// Draw order matters where shapes meet. The centre stack comes first, then the ZPET boards
        /// above and below it, then the TAM boards at the sides, so later boards paint over earlier
        /// ones.
        /// </summary>
        private void prizma()
        {
            prizmastred();
            prizmabokzpet();
            prizmaboktam();
        }
        /// <summary>
        /// Rebuilds SchemaImage for the current diameter. It creates the bitmap, the shared dc and
        /// the pens and brushes, sets the scale, draws the log and the boards, then disposes the
        /// drawing objects. Pens and ratio must be ready before ZobrazCep and prizma run, because
        /// those methods use the fields directly.
        /// </summary>
        private void ZobrazSchema()
        {
            // The detail window is wide enough for the schema at X 16 and the 350-pixel text
            // bitmap at X 432.
            this.Width = 832;
            //------------------ aktualizace bitmapy -----------------------//
            if (InfoImage != null)
                InfoImage.Dispose();
            if (SchemaImage != null)
                SchemaImage.Dispose();

            // This runs on every paint, which is why the old schema bitmap is disposed first.
            SchemaImage = new Bitmap(imagesize, imagesize);
            dc = Graphics.FromImage(SchemaImage);
            BlackPen = new Pen(Color.Black, 5);
            WhitePen = new Pen(Color.White, 1);
            CepBrush = new SolidBrush(Color.White);
            WhiteBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
            // The whole bitmap is cleared to white because a new Bitmap starts transparent, which
            // would otherwise show through in copies and saved files.
            dc.FillRectangle(WhiteBrush, 0, 0, imagesize, imagesize);
            System.Drawing.Drawing2D.HatchStyle hStyle = new System.Drawing.Drawing2D.HatchStyle();
            hStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
            WoodBrush = new System.Drawing.Drawing2D.HatchBrush(hStyle, Color.Black, Color.White);
            hStyle = System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal;
            SideWoodBrush = new System.Drawing.Drawing2D.HatchBrush(hStyle, Color.Black, Color.White);

            // Scales the diameter to 380 pixels. cep is printed elsewhere in cm and board sizes in
            // mm, so multiplying by 10 puts it in mm. Example: 25 cm becomes 250 mm, giving 1.52
            // pixels per mm.
            ratio = (imagesize - 20) / (10 * (double)(VystupPrizma.cep[AktualniIndexCepu]));
            ZobrazCep();
            prizma();
            WoodBrush.Dispose();
            SideWoodBrush.Dispose();
            BlackPen.Dispose();
            CepBrush.Dispose();
            WhiteBrush.Dispose();
            dc.Dispose();
        }

        /// <summary>
        /// Builds the detail figures for the current diameter as tab-separated text for the
        /// clipboard, in the same order as ZobrazText draws them. Volumes are the group's raw
        /// volume times this diameter's share, and each yield fraction appears both as a volume and
        /// as a percentage.
        /// </summary>
        private string VratTextCep()
        {
            string text = "";
            double plm = vystupprizma.objem_suroviny;
            // This diameter's share of the group's raw volume. For example, 100 plm at 0.25 gives
            // 25 plm, which scales every volume row below.
            plm = plm * (double)(vystupprizma.procentocep[AktualniIndexCepu]);
            //------------------------------------------------------
            text += "čepový průměr:\t\t\t";
            double cd = (double)(vystupprizma.cep[AktualniIndexCepu]);
            string sdata = string.Format("{0:0.00} cm", cd);
            text += sdata;
            text += "\n\n";
            text += "objem výřezu:\t\t\t";
            cd = (double)(vystupprizma.objem_vyrezu[AktualniIndexCepu]);
            sdata = string.Format("{0:0.0000} m3", cd);
            text += sdata;
            text += "\n";
            text += "délka výřezu:\t\t\t";
            cd = vystupprizma.delka;
            sdata = string.Format("{0:0.0} m", cd);
            text += sdata;
            text += "\n\n";
            text += "množství suroviny v čepu:\t";
            sdata = string.Format("{0:0.000} plm", plm);
            text += sdata;
            text += "\n";
            text += "podíl suroviny ve skupině:\t";
            sdata = string.Format("{0:0.00} %", 100 * (double)(vystupprizma.procentocep[AktualniIndexCepu]));
            text += sdata;
            text += "\n";
            text += "počet výřezů v čepu:\t\t";
            // Pieces: the diameter's raw volume divided by the volume of one piece, e.g. 25 / 0.5
            // = 50 ks.
            cd = plm / (double)(vystupprizma.objem_vyrezu[AktualniIndexCepu]);
            sdata = string.Format("{0:0.0} ks", cd);
            text += sdata;
            text += "\n\n";
            text += "tloušťka řeziva střed:\t\t";
            cd = vystupprizma.tloustka_stred;
            sdata = string.Format("{0:0} mm", cd);
            text += sdata;
            text += "\n";
            text += "šířka řeziva střed:\t\t";
            cd = vystupprizma.sirka_stred;
            sdata = string.Format("{0:0} mm", cd);
            text += sdata;
            //--------------------------------------------
            text += "\n\n";
            text += "řezivo v čepu celkem:\t\t";
            // Total sawn volume is the centre plus side fraction times plm. For example, 0.4 + 0.2
            // with 25 plm gives 15.000 m3 and 60.00 %.
            cd = ((double)(vystupprizma.vytez_stred[AktualniIndexCepu]) + (double)(vystupprizma.vytez_bok[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * ((double)(vystupprizma.vytez_stred[AktualniIndexCepu]) + (double)(vystupprizma.vytez_bok[AktualniIndexCepu])));
            text += sdata;
            text += "\n";
            text += "řezivo v čepu celkem střed:\t";
            cd = ((double)(vystupprizma.vytez_stred[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_stred[AktualniIndexCepu]));
            text += sdata;
            text += "\n";
            text += "řezivo v čepu celkem bok:\t";
            cd = ((double)(vystupprizma.vytez_bok[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_bok[AktualniIndexCepu]));
            text += sdata;
            text += "\n";
            text += "řezivo v čepu bok TAM:\t\t";
            cd = ((double)(vystupprizma.vytez_bok_tam[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_bok_tam[AktualniIndexCepu]));
            text += sdata;
            text += "\n";
            text += "řezivo v čepu bok ZPĚT:\t\t";
            cd = ((double)(vystupprizma.vytez_bok_zpet[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_bok_zpet[AktualniIndexCepu]));
            text += sdata;
            text += "\n\n";
            text += "piliny v čepu:\t\t\t";
            cd = ((double)(vystupprizma.vytez_piliny[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_piliny[AktualniIndexCepu]));
            text += sdata;
            text += "\n";
            text += "štěpky v čepu:\t\t\t";
            cd = ((double)(vystupprizma.vytez_stepky[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_stepky[AktualniIndexCepu]));
            text += sdata;
            //----------------------------------------------------------------
            int tam_pocet = 0;
            double[] t1 = (double[])vystupprizma.tloustka_bok_tam[AktualniIndexCepu];
            double[] s1 = (double[])vystupprizma.sirka_bok_tam[AktualniIndexCepu];
            double[] d1 = (double[])vystupprizma.delka_bok_tam[AktualniIndexCepu];
            int i;
            for (i = 0; i < 4; i++)
            {
                if (s1[i] > 0) tam_pocet++;
            }

            int zpet_pocet = 0;
            double[] t2 = (double[])vystupprizma.tloustka_bok_zpet[AktualniIndexCepu];
            double[] s2 = (double[])vystupprizma.sirka_bok_zpet[AktualniIndexCepu];
            double[] d2 = (double[])vystupprizma.delka_bok_zpet[AktualniIndexCepu];
            for (i = 0; i < 4; i++)
            {
                if (s2[i] > 0) zpet_pocet++;
            }


            text += "\n\n";
            text += "bok TAM:\t\t\t";
            text += "bok ZPĚT:";
            // Each row pairs the i-th TAM board with the i-th ZPET board. When one side has no
            // board at that index its text is left out, so a lone ZPET entry starts at the
            // beginning of the row.
            for (i = 0; i < Math.Max(tam_pocet, zpet_pocet); i++)
            {
                text += "\n";
                if (tam_pocet > i)
                {
                    sdata = string.Format("{0:0} mm x {1:0} mm x {2:0.0} m\t", t1[i], s1[i], d1[i]);
                    text += sdata;
                }
                if (zpet_pocet > i)
                {
                    sdata = string.Format("{0:0} mm x {1:0} mm x {2:0.0} m\t", t2[i], s2[i], d2[i]);
                    text += sdata;
                }
            }

            return text;
        }

        /// <summary>
        /// Draws the same figures as VratTextCep onto a 350 by 400 bitmap, with labels at X 0 and
        /// values at X 200. Y advances by dY between groups and by dY1 within a group.
        /// </summary>
        private void ZobrazText()
        {
            this.Width = 832;
            if (InfoImage != null)
                InfoImage.Dispose();
            if (TextImage != null)
                TextImage.Dispose();
            // TextImage is replaced on every paint, and the previous one is disposed first.
            TextImage = new Bitmap(350, imagesize);
            dc = Graphics.FromImage(TextImage);

            float Y = 0;
            float dY = 25;
            float dY1 = 18;
            // Value column offset. The ZPET board list also starts here, so the TAM and ZPET lists
            // form two columns.
            float Xoff = 200;
            //------------------------------------------------------
            double plm = vystupprizma.objem_suroviny;
            plm = plm * (double)(vystupprizma.procentocep[AktualniIndexCepu]);
            SolidBrush textBrush = new SolidBrush(Color.Black);
            Font Fnt1 = new Font("Times New Roman", 11);
            Font Fnt10 = new Font("Times New Roman", 11, System.Drawing.FontStyle.Bold);
            // Only the diameter row uses the bold font.
            dc.DrawString("čepový průměr:", Fnt10, textBrush, 0, Y);
            double cd = (double)(vystupprizma.cep[AktualniIndexCepu]);
            string sdata = string.Format("{0:0.00} cm", cd);
            dc.DrawString(sdata, Fnt10, textBrush, Xoff, Y);
            Y += dY;
            dc.DrawString("objem výřezu:", Fnt1, textBrush, 0, Y);
            cd = (double)(vystupprizma.objem_vyrezu[AktualniIndexCepu]);
            sdata = string.Format("{0:0.0000} m3", cd);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y); Y += dY1;
            dc.DrawString("délka výřezu:", Fnt1, textBrush, 0, Y);
            cd = vystupprizma.delka;
            sdata = string.Format("{0:0.0} m", cd);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY;
            dc.DrawString("množství suroviny v čepu:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.000} plm", plm);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("podíl suroviny ve skupině:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.00} %", 100 * (double)(vystupprizma.procentocep[AktualniIndexCepu]));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("počet výřezů v čepu:", Fnt1, textBrush, 0, Y);
            cd = plm / (double)(vystupprizma.objem_vyrezu[AktualniIndexCepu]);
            sdata = string.Format("{0:0.0} ks", cd);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY;
            dc.DrawString("tloušťka řeziva střed:", Fnt1, textBrush, 0, Y);
            cd = vystupprizma.tloustka_stred;
            sdata = string.Format("{0:0} mm", cd);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("šířka řeziva střed:", Fnt1, textBrush, 0, Y);
            cd = vystupprizma.sirka_stred;
            sdata = string.Format("{0:0} mm", cd);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            //--------------------------------------------
            Y += dY;
            dc.DrawString("řezivo v čepu celkem:", Fnt1, textBrush, 0, Y);
            cd = ((double)(vystupprizma.vytez_stred[AktualniIndexCepu]) + (double)(vystupprizma.vytez_bok[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * ((double)(vystupprizma.vytez_stred[AktualniIndexCepu]) + (double)(vystupprizma.vytez_bok[AktualniIndexCepu])));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("řezivo v čepu celkem střed:", Fnt1, textBrush, 0, Y);
            cd = ((double)(vystupprizma.vytez_stred[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_stred[AktualniIndexCepu]));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("řezivo v čepu celkem bok:", Fnt1, textBrush, 0, Y);
            cd = ((double)(vystupprizma.vytez_bok[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_bok[AktualniIndexCepu]));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("řezivo v čepu bok TAM:", Fnt1, textBrush, 0, Y);
            cd = ((double)(vystupprizma.vytez_bok_tam[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_bok_tam[AktualniIndexCepu]));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("řezivo v čepu bok ZPĚT:", Fnt1, textBrush, 0, Y);
            cd = ((double)(vystupprizma.vytez_bok_zpet[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_bok_zpet[AktualniIndexCepu]));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY;
            dc.DrawString("piliny v čepu:", Fnt1, textBrush, 0, Y);
            cd = ((double)(vystupprizma.vytez_piliny[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_piliny[AktualniIndexCepu]));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Y += dY1;
            dc.DrawString("štěpky v čepu:", Fnt1, textBrush, 0, Y);
            cd = ((double)(vystupprizma.vytez_stepky[AktualniIndexCepu])) * plm;
            sdata = string.Format("{0:0.000} m3    {1:0.00} %", cd, 100 * (double)(vystupprizma.vytez_stepky[AktualniIndexCepu]));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            //----------------------------------------------------------------
            int tam_pocet = 0;
            double[] t1 = (double[])vystupprizma.tloustka_bok_tam[AktualniIndexCepu];
            double[] s1 = (double[])vystupprizma.sirka_bok_tam[AktualniIndexCepu];
            double[] d1 = (double[])vystupprizma.delka_bok_tam[AktualniIndexCepu];
            int i;
            for (i = 0; i < 4; i++)
            {
                if (s1[i] > 0) tam_pocet++;
            }

            int zpet_pocet = 0;
            double[] t2 = (double[])vystupprizma.tloustka_bok_zpet[AktualniIndexCepu];
            double[] s2 = (double[])vystupprizma.sirka_bok_zpet[AktualniIndexCepu];
            double[] d2 = (double[])vystupprizma.delka_bok_zpet[AktualniIndexCepu];
            for (i = 0; i < 4; i++)
            {
                if (s2[i] > 0) zpet_pocet++;
            }

            Y += dY;
            dc.DrawString("bok TAM:", Fnt1, textBrush, 0, Y);
            dc.DrawString("bok ZPĚT:", Fnt1, textBrush, Xoff, Y);
            // Y advances once per row even when only one side has a board at that index, which
            // keeps TAM and ZPET entries level.
            for (i = 0; i < Math.Max(tam_pocet, zpet_pocet); i++)
            {
                Y += dY1;
                if (tam_pocet > i)
                {
                    sdata = string.Format("{0:0} mm x {1:0} mm x {2:0.0} m", t1[i], s1[i], d1[i]);
                    dc.DrawString(sdata, Fnt1, textBrush, 0, Y);
                }
                if (zpet_pocet > i)
                {
                    sdata = string.Format("{0:0} mm x {1:0} mm x {2:0.0} m", t2[i], s2[i], d2[i]);
                    dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
                }
            }

            Fnt1.Dispose();
            Fnt10.Dispose();
            textBrush.Dispose();
            dc.Dispose();
        }

        /// <summary>
        /// Builds the group summary as tab-aligned text for the clipboard, mirroring ZobrazInfo.
        /// Group volumes are the celkem_vytez fractions times the raw volume, and piece counts are
        /// summed per diameter. When the variant is priced, each product row adds a unit price per
        /// plm and that price times the raw volume.
        /// </summary>
        private string VratTextInfo()
        {
            string text = "";
            string sdata = "";
            double cd = 0;

            text += "Souhrnné informace o pořezovém schematu";
            text += "\n\n\n";
            text += "druh pořezu:\t\t\t\t\t";
            text += "PRIZMA";
            text += "\n\n";
            text += "skupina třídění suroviny:\t\t\t\t";
            double cep1 = (double)(vystupprizma.cep[0]);
            // The range shows the first and last entries of cep, so it reads from low to high only
            // if the list is ordered that way.
            double cep2 = (double)(vystupprizma.cep[vystupprizma.cep.Count - 1]);
            sdata = string.Format("{0:0.00} cm - {1:0.00} cm", cep1, cep2);
            text += sdata;
            text += "\n";

            text += "pořezané množství suroviny:\t\t\t";
            double plm = vystupprizma.objem_suroviny;

            sdata = string.Format("{0:0.000} plm", plm);
            text += sdata;
            text += "\n";
            text += "počet pořezaných výřezů ve skupině:\t\t";
            double poc = 0;
            double pbaseplm;
            int ici;
            // Pieces in the group are each diameter's share of raw volume divided by its piece
            // volume, summed. Example: 100 plm split 0.6 and 0.4, with piece volumes 0.3 and 0.5,
            // gives 200 + 80 = 280 ks.
            for (ici = 0; ici < vystupprizma.cep.Count; ici++)
            {
                pbaseplm = plm * (double)(vystupprizma.procentocep[ici]);
                poc = poc + pbaseplm / (double)(vystupprizma.objem_vyrezu[ici]);
            }
            sdata = string.Format("{0:0.0} ks", poc);
            text += sdata;
            //----------------Info o rezech strandy--------------------------
            text += "\n\n";
            text += "tloušťka středového řeziva:\t\t\t";
            sdata = string.Format("{0:0} mm", vystupprizma.tloustka_stred);
            text += sdata;
            text += "\n";
            text += "šířka středového řeziva:\t\t\t\t";
            sdata = string.Format("{0:0} mm", vystupprizma.sirka_stred);
            text += sdata;
            text += "\n";
            text += "délka středového řeziva:\t\t\t\t";
            sdata = string.Format("{0:0.00} m", vystupprizma.delka);
            text += sdata;
            double rezp, rezps, rezpb, rezptam, rezpzpet;
            rezp = plm * (vystupprizma.celkem_vytez_stred + vystupprizma.celkem_vytez_bok);
            rezps = plm * vystupprizma.celkem_vytez_stred;
            rezpb = plm * vystupprizma.celkem_vytez_bok;
            rezptam = plm * vystupprizma.celkem_vytez_bok_tam;
            rezpzpet = plm * vystupprizma.celkem_vytez_bok_zpet;
            text += "\n\n";
            text += "řezivo celkem:\t\t\t\t\t";
            sdata = (string.Format("{0:0.000} m3", rezp));
            // Pads the volume cell to a tab stop: strings under 8 characters get two tabs and
            // others one. "0.000 m3" is 8 characters and gets one tab.
            if (sdata.Length < 8) sdata += "\t\t"; else sdata += "\t";
            text += sdata;
            sdata = string.Format("{0:0.00} %", 100 * (vystupprizma.celkem_vytez_stred + vystupprizma.celkem_vytez_bok));
            text += sdata;
            // The price on the total row sums only the positive group prices, so a negative price
            // adds nothing.
            if (VariantaOcenena)
            {
                cd = 0;
                if (CenovaVytez.stred > 0) cd = cd + CenovaVytez.stred;
                if (CenovaVytez.bokTAM > 0) cd = cd + CenovaVytez.bokTAM;
                if (CenovaVytez.bokZPET > 0) cd = cd + CenovaVytez.bokZPET;
                // The unit price cell begins with a tab, and the padding after it depends on the
                // cell's length including that tab: under 8 gives three tabs, 8 to 16 gives two,
                // over 16 gives one. Example: 12.50 with a three-letter mena makes 1 + 6 + 3 + 4 =
                // 14 characters, so two tabs follow.
                sdata = "\t" + string.Format("{0:0.00} ", cd) + CenovaVytez.mena.Trim() + "/plm";
                text += sdata;
                if (sdata.Length < 8) sdata = "\t\t\t";
                if (sdata.Length >= 8 && sdata.Length <= 16) sdata = "\t\t";
                if (sdata.Length > 16) sdata = "\t";
                text += sdata;
                // Total price is the unit price per plm times the group's raw volume.
                sdata = string.Format("{0:0.00} ", cd * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                text += sdata;
            }
            text += "\n";
            text += "řezivo celkem střed:\t\t\t\t";
            sdata = string.Format("{0:0.000} m3", rezps);
            if (sdata.Length < 8) sdata += "\t\t"; else sdata += "\t";
            text += sdata;
            // The format "00.00" forces two integer digits, so 5.5 prints as 05.50 %; Trim removes
            // only surrounding spaces.
            sdata = string.Format("{0:00.00} %", 100 * vystupprizma.celkem_vytez_stred);
            text += sdata.Trim();
            // The centre row is priced whenever its price is zero or more, and that price is shown
            // unchanged.
            if (VariantaOcenena && CenovaVytez.stred >= 0)
            {
                cd = 0;
                cd = cd + CenovaVytez.stred;
                sdata = "\t" + string.Format("{0:0.00} ", cd) + CenovaVytez.mena.Trim() + "/plm";
                text += sdata;
                if (sdata.Length < 8) sdata = "\t\t\t";
                if (sdata.Length >= 8 && sdata.Length <= 16) sdata = "\t\t";
                if (sdata.Length > 16) sdata = "\t";
                text += sdata;
                sdata = string.Format("{0:0.00} ", cd * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                text += sdata;
            }
            text += "\n";
            text += "řezivo celkem bok:\t\t\t\t";
            sdata = string.Format("{0:0.000} m3", rezpb);
            if (sdata.Length < 8) sdata += "\t\t"; else sdata += "\t";
            text += sdata;
            sdata = string.Format("{0:00.00} %", 100 * vystupprizma.celkem_vytez_bok);
            text += sdata.Trim();
            // The side row is priced if either side price is zero or more, but only positive side
            // prices are summed into it.
            if (VariantaOcenena && (CenovaVytez.bokTAM >= 0 || CenovaVytez.bokZPET >= 0))
            {
                cd = 0;
                if (CenovaVytez.bokTAM > 0) cd = cd + CenovaVytez.bokTAM;
                if (CenovaVytez.bokZPET > 0) cd = cd + CenovaVytez.bokZPET;
                sdata = "\t" + string.Format("{0:0.00} ", cd) + CenovaVytez.mena.Trim() + "/plm";
                text += sdata;
                if (sdata.Length < 8) sdata = "\t\t\t";
                if (sdata.Length >= 8 && sdata.Length <= 16) sdata = "\t\t";
                if (sdata.Length > 16) sdata = "\t";
                text += sdata;
                sdata = string.Format("{0:0.00} ", cd * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                text += sdata;
            }
            text += "\n";
            text += "řezivo celkem bok TAM:\t\t\t\t";
            sdata = string.Format("{0:0.000} m3", rezptam);
            if (sdata.Length < 8) sdata += "\t\t"; else sdata += "\t";
            text += sdata;
            sdata = string.Format("{0:00.00} %", 100 * vystupprizma.celkem_vytez_bok_tam);
            text += sdata.Trim();
            if (VariantaOcenena && CenovaVytez.bokTAM >= 0)
            {
                cd = 0;
                if (CenovaVytez.bokTAM > 0) cd = cd + CenovaVytez.bokTAM;
                sdata = "\t" + string.Format("{0:0.00} ", cd) + CenovaVytez.mena.Trim() + "/plm";
                text += sdata;
                if (sdata.Length < 8) sdata = "\t\t\t";
                if (sdata.Length >= 8 && sdata.Length <= 16) sdata = "\t\t";
                if (sdata.Length > 16) sdata = "\t";
                text += sdata;
                sdata = string.Format("{0:0.00} ", cd * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                text += sdata;
            }
            text += "\n";
            text += "řezivo celkem bok ZPĚT:\t\t\t";
            sdata = string.Format("{0:0.000} m3", rezpzpet);
            if (sdata.Length < 8) sdata += "\t\t"; else sdata += "\t";
            text += sdata;
            sdata = string.Format("{0:00.00} %", 100 * vystupprizma.celkem_vytez_bok_zpet);
            text += sdata.Trim();
            if (VariantaOcenena && CenovaVytez.bokZPET >= 0)
            {
                cd = 0;
                if (CenovaVytez.bokZPET > 0) cd = cd + CenovaVytez.bokZPET;
                sdata = "\t" + string.Format("{0:0.00} ", cd) + CenovaVytez.mena.Trim() + "/plm"; 
                text += sdata;
                if (sdata.Length < 8) sdata = "\t\t\t";
                if (sdata.Length >= 8 && sdata.Length <= 16) sdata = "\t\t";
                if (sdata.Length > 16) sdata = "\t" ;
                text += sdata;
                sdata = string.Format("{0:0.00} ", cd * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                text += sdata;
            }
            //------------------------------------------------
            double pilinyp, stepkyp;
            pilinyp = plm * vystupprizma.celkem_vytez_piliny;
            stepkyp = plm * vystupprizma.celkem_vytez_stepky;
            text += "\n\n";
            text += "piliny celkem:\t\t\t\t\t";
            sdata = string.Format("{0:0.000} m3", pilinyp);
            if (sdata.Length < 8) sdata += "\t\t"; else sdata += "\t";
            text += sdata;
            sdata = string.Format("{0:00.00} %", 100 * vystupprizma.celkem_vytez_piliny);
            text += sdata.Trim();
            // The sawdust and chip rows follow the same rule: priced when their price is zero or
            // more.
            if (VariantaOcenena && CenovaVytez.piliny >= 0)
            {
                cd = 0;
                if (CenovaVytez.piliny > 0) cd = cd + CenovaVytez.piliny;
                sdata = "\t" + string.Format("{0:0.00} ", cd) + CenovaVytez.mena.Trim() + "/plm";
                text += sdata;
                if (sdata.Length < 8) sdata = "\t\t\t";
                if (sdata.Length >= 8 && sdata.Length <= 16) sdata = "\t\t";
                if (sdata.Length > 16) sdata = "\t";
                text += sdata;
                sdata = string.Format("{0:0.00} ", cd * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                text += sdata;
            }
            text += "\n";
            text += "štěpky celkem:\t\t\t\t\t";
            sdata = string.Format("{0:0.000} m3", stepkyp);
            if (sdata.Length < 8) sdata += "\t\t"; else sdata += "\t";
            text += sdata;
            sdata = string.Format("{0:00.00} %", 100 * vystupprizma.celkem_vytez_stepky);
            text += sdata.Trim();
            if (VariantaOcenena && CenovaVytez.stepky >= 0)
            {
                cd = 0;
                if (CenovaVytez.stepky > 0) cd = cd + CenovaVytez.stepky;
                sdata = "\t" + string.Format("{0:0.00} ", cd) + CenovaVytez.mena.Trim() + "/plm";
                text += sdata;
                if (sdata.Length < 8) sdata = "\t\t\t";
                if (sdata.Length >= 8 && sdata.Length <= 16) sdata = "\t\t";
                if (sdata.Length > 16) sdata = "\t";
                text += sdata;
                sdata = string.Format("{0:0.00} ", cd * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                text += sdata;
            }
            text += "\n\n";
            text += "počet desek středového řeziva ve výřezu:\t\t";
            sdata = string.Format("{0:0} ks", vystupprizma.pocet_desek_stred);
            text += sdata;
            // Total centre boards: pieces per diameter times boards per piece, summed. For
            // example, 280 pieces with 3 centre boards each gives 840 ks.
            double pocet = 0;
            double pocet1plm;
            for (ici = 0; ici < vystupprizma.cep.Count; ici++)
            {
                pocet1plm = plm * (double)(vystupprizma.procentocep[ici]);
                // poc is reused as the count for a single diameter, replacing the group count
                // already written above.
                poc = pocet1plm / (double)(vystupprizma.objem_vyrezu[ici]);
                pocet = pocet + poc * vystupprizma.pocet_desek_stred;
            }
            text += "\n";
            text += "celkový počet desek středového řeziva:\t\t";
            sdata = string.Format("{0:0.0} ks", pocet);
            text += sdata;
            //-------------------------------------------------------------------------
            return text;
        }

        /// <summary>
        /// Rebuilds InfoImage with the group summary in navy. The bitmap is 780 wide when priced
        /// and 450 otherwise, and the window becomes 800 or 500 to match. It also disposes
        /// SchemaImage and TextImage, so after a summary paint only InfoImage can be printed or
        /// copied.
        /// </summary>
        private void ZobrazInfo()
        {
            //------------------ aktualizace bitmapy -----------------------//
            if (VariantaOcenena) this.Width = 800; else this.Width = 500;
            if (InfoImage != null)
                InfoImage.Dispose();
            if (TextImage != null)
                TextImage.Dispose();
            if (SchemaImage != null)
                SchemaImage.Dispose();
            if (VariantaOcenena) InfoImage = new Bitmap(780, imagesize);
            else InfoImage = new Bitmap(450, imagesize);
            dc = Graphics.FromImage(InfoImage);

            float Y = 0;
            float dY = 25;
            float dY1 = 18;
            // Columns: label at 0, volume at Xoff, percentage at Xoff + 100, unit price at Xoff +
            // 170 and total price at Xoff + 300. The last two are drawn only when priced, which is
            // why the bitmap widens then.
            float Xoff = 300;
            double cena;
            string sdata = "";
            SolidBrush textBrush = new SolidBrush(Color.Navy);
            Font Fnt1 = new Font("Times New Roman", 11);
            Font Fnt10 = new Font("Times New Roman", 11, System.Drawing.FontStyle.Bold);
            Font Fnt15 = new Font("Times New Roman", 15, System.Drawing.FontStyle.Bold);

            dc.DrawString("Souhrnné informace o pořezovém schematu", Fnt10, textBrush, 0, Y);
            Y += 2 * dY;
            dc.DrawString("druh pořezu:", Fnt1, textBrush, 0, Y);
            dc.DrawString("PRIZMA", Fnt1, textBrush, Xoff, Y); Y += dY;
            dc.DrawString("skupina třídění suroviny:", Fnt1, textBrush, 0, Y);
            double cep1 = (double)(vystupprizma.cep[0]);
            double cep2 = (double)(vystupprizma.cep[vystupprizma.cep.Count - 1]);
            sdata = string.Format("{0:0.00} cm - {1:0.00} cm", cep1, cep2);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y); Y += dY1;
            dc.DrawString("pořezané množství suroviny:", Fnt1, textBrush, 0, Y);
            double plm = vystupprizma.objem_suroviny;
            sdata = string.Format("{0:0.000} plm", plm);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y); Y += dY1;
            dc.DrawString("počet pořezaných výřezů ve skupině:", Fnt1, textBrush, 0, Y);
            double poc = 0;
            double pbaseplm;
            int ici;
            // Same per-diameter piece sum as in VratTextInfo.
            for (ici = 0; ici < vystupprizma.cep.Count; ici++)
            {
                pbaseplm = plm * (double)(vystupprizma.procentocep[ici]);
                poc = poc + (pbaseplm / (double)(vystupprizma.objem_vyrezu[ici]));
            }
            sdata = string.Format("{0:0.0} ks", poc);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y); Y += dY;
            dc.DrawString("tloušťka středového řeziva:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0} mm", vystupprizma.tloustka_stred);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y); Y += dY1;
            dc.DrawString("šířka středového řeziva:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0} mm", vystupprizma.sirka_stred);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y); Y += dY1;
            dc.DrawString("délka středového řeziva:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.00} m", vystupprizma.delka);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            double rezp, rezps, rezpb, rezptam, rezpzpet;
            rezp = plm * (vystupprizma.celkem_vytez_stred + vystupprizma.celkem_vytez_bok);
            rezps = plm * vystupprizma.celkem_vytez_stred;
            rezpb = plm * vystupprizma.celkem_vytez_bok;
            rezptam = plm * vystupprizma.celkem_vytez_bok_tam;
            rezpzpet = plm * vystupprizma.celkem_vytez_bok_zpet;
            Y += dY;
            dc.DrawString("řezivo celkem:", Fnt1, textBrush, 0, Y);
            sdata = (string.Format("{0:0.000} m3", rezp));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            sdata = string.Format("{0:0.00} %", 100 * (vystupprizma.celkem_vytez_stred + vystupprizma.celkem_vytez_bok));
            dc.DrawString(sdata, Fnt1, textBrush, Xoff + 100, Y);
            // As in the text version, the total row adds only positive group prices.
            if (VariantaOcenena)
            {
                cena = 0;
                if (CenovaVytez.stred > 0) cena = cena + CenovaVytez.stred;
                if (CenovaVytez.bokTAM > 0) cena = cena + CenovaVytez.bokTAM;
                if (CenovaVytez.bokZPET > 0) cena = cena + CenovaVytez.bokZPET;
                sdata = string.Format("{0:0.00} ", cena) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 170, Y);
                sdata = string.Format("{0:0.00} ", cena * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 300, Y);
            }
            Y += dY1;
            dc.DrawString("řezivo celkem střed:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.000} m3", rezps);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            sdata = string.Format("{0:0.00} %", 100 * vystupprizma.celkem_vytez_stred);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff + 100, Y);
            // Centre row price is drawn when it is zero or more.
            if (VariantaOcenena && CenovaVytez.stred >= 0)
            {
                cena = 0;
                cena = cena + CenovaVytez.stred;
                sdata = string.Format("{0:0.00} ", cena) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 170, Y);
                sdata = string.Format("{0:0.00} ", cena * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 300, Y);
            }
            Y += dY1;
            dc.DrawString("řezivo celkem bok:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.000} m3", rezpb);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            sdata = string.Format("{0:0.00} %", 100 * vystupprizma.celkem_vytez_bok);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff + 100, Y);
            // The side row appears if either side price is zero or more, and sums only the
            // positive parts.
            if (VariantaOcenena && (CenovaVytez.bokTAM >= 0 || CenovaVytez.bokZPET >= 0))
            {
                cena = 0;
                if (CenovaVytez.bokTAM > 0) cena = cena + CenovaVytez.bokTAM;
                if (CenovaVytez.bokZPET > 0) cena = cena + CenovaVytez.bokZPET;
                sdata = string.Format("{0:0.00} ", cena) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 170, Y);
                sdata = string.Format("{0:0.00} ", cena * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 300, Y);
            }
            Y += dY1;
            dc.DrawString("řezivo celkem bok TAM:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.000} m3", rezptam);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            sdata = string.Format("{0:0.00} %", 100 * vystupprizma.celkem_vytez_bok_tam);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff + 100, Y);
            if (VariantaOcenena && CenovaVytez.bokTAM >= 0)
            {
                cena = 0;
                cena = cena + CenovaVytez.bokTAM;
                sdata = string.Format("{0:0.00} ", cena) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 170, Y);
                sdata = string.Format("{0:0.00} ", cena * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 300, Y);
            }
            Y += dY1;
            dc.DrawString("řezivo celkem bok ZPĚT:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.000} m3", rezpzpet);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            sdata = string.Format("{0:0.00} %", 100 * vystupprizma.celkem_vytez_bok_zpet);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff + 100, Y);
            if (VariantaOcenena && CenovaVytez.bokZPET >= 0)
            {
                cena = 0;
                cena = cena + CenovaVytez.bokZPET;
                sdata = string.Format("{0:0.00} ", cena) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 170, Y);
                sdata = string.Format("{0:0.00} ", cena * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 300, Y);
            }
            //------------------------------------------------
            double pilinyp, stepkyp;
            pilinyp = plm * vystupprizma.celkem_vytez_piliny;
            stepkyp = plm * vystupprizma.celkem_vytez_stepky;
            Y += dY;
            dc.DrawString("piliny celkem:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.000} m3", pilinyp);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            sdata = string.Format("{0:0.00} %", 100 * vystupprizma.celkem_vytez_piliny);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff + 100, Y);
            if (VariantaOcenena && CenovaVytez.piliny >= 0)
            {
                cena = 0;
                cena = cena + CenovaVytez.piliny;
                sdata = string.Format("{0:0.00} ", cena) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 170, Y);
                sdata = string.Format("{0:0.00} ", cena * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 300, Y);
            }
            Y += dY1;
            dc.DrawString("štěpky celkem:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.000} m3", stepkyp);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            sdata = string.Format("{0:0.00} %", 100 * vystupprizma.celkem_vytez_stepky);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff + 100, Y);
            if (VariantaOcenena && CenovaVytez.stepky >= 0)
            {
                cena = 0;
                cena = cena + CenovaVytez.stepky;
                sdata = string.Format("{0:0.00} ", cena) + CenovaVytez.mena.Trim() + "/plm";
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 170, Y);
                sdata = string.Format("{0:0.00} ", cena * vystupprizma.objem_suroviny) + CenovaVytez.mena.Trim();
                dc.DrawString(sdata, Fnt1, textBrush, Xoff + 300, Y);
            }
            // The second value is the board count per piece; the next row scales it by the group's
            // piece count.
            Y += dY;
            dc.DrawString("počet desek středového řeziva ve výřezu:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0} ks", vystupprizma.pocet_desek_stred);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            double pocet = 0;
            double pocet1plm;
            // Total centre boards are computed the same way as in VratTextInfo.
            for (ici = 0; ici < vystupprizma.cep.Count; ici++)
            {
                pocet1plm = plm * (double)(vystupprizma.procentocep[ici]);
                poc = pocet1plm / (double)(vystupprizma.objem_vyrezu[ici]);
                pocet = pocet + poc * vystupprizma.pocet_desek_stred;
            }
            Y += dY1;
            dc.DrawString("celkový počet desek středového řeziva:", Fnt1, textBrush, 0, Y);
            sdata = string.Format("{0:0.0} ks", pocet);
            dc.DrawString(sdata, Fnt1, textBrush, Xoff, Y);
            Fnt1.Dispose();
            Fnt10.Dispose();
            Fnt15.Dispose();
            textBrush.Dispose();
            dc.Dispose();
        }
        #endregion
        #region Metody - Windows

        public frmCutSchemaPrizma()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // White matches the fill of the bitmaps drawn on top, so no margin shows around them.
            this.BackColor = Color.White;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCutSchemaPrizma));
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnMainInfo = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCepDetail = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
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
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(160, 424);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(96, 24);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "Předchozí čep";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnMainInfo
            // 
            this.btnMainInfo.Location = new System.Drawing.Point(24, 424);
            this.btnMainInfo.Name = "btnMainInfo";
            this.btnMainInfo.Size = new System.Drawing.Size(120, 24);
            this.btnMainInfo.TabIndex = 1;
            this.btnMainInfo.Text = "Souhrnné informace";
            this.btnMainInfo.Click += new System.EventHandler(this.btnMainInfo_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(272, 424);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(96, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Následující čep";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCepDetail
            // 
            this.btnCepDetail.Location = new System.Drawing.Point(24, 424);
            this.btnCepDetail.Name = "btnCepDetail";
            this.btnCepDetail.Size = new System.Drawing.Size(120, 23);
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
                                                                                         this.mnuOcenitVariantu,
                                                                                         this.menuItem1});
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
            // menuItem1
            // 
            this.menuItem1.Index = 9;
            this.menuItem1.Text = "-";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\user\\My Documents\\Visual Studio Projects\\PV2004\\Pi" +
                                                                        "la2006.chm";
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
            // frmCutSchemaPrizma
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(826, 462);
            this.ContextMenu = this.contextMenu1;
            this.Controls.Add(this.btnCepDetail);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnMainInfo);
            this.Controls.Add(this.btnPrevious);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCutSchemaPrizma";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "PRIZMA";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmCutSchemaPrizma_MouseDown);
            this.Load += new System.EventHandler(this.frmCutSchema_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCutSchema_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Points help at the help file next to the executable. The form starts in the summary view
        /// with only the detail button visible, and the drawing centre is set here because the
        /// prizma methods need it before the first detail paint.
        /// </summary>
        private void frmCutSchema_Load(object sender, System.EventArgs e)
        {
            string nazevProc = Application.StartupPath + "\\";
            string nazevSoubor = "Pila2006.chm";
            helpProvider1.HelpNamespace = nazevProc + nazevSoubor; 
            helpProvider1.SetHelpKeyword(this, @"html\schemata.htm#vysledek");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            AktualniIndexCepu = -1;
            btnMainInfo.Visible = false;
            btnPrevious.Visible = false;
            btnNext.Visible = false;
            btnCepDetail.Visible = true;
            this.Text = "PRIZMA";

            Sx = imagesize / 2;
            Sy = imagesize / 2;

        }

        /// <summary>
        /// Regenerates the bitmaps on every paint rather than caching them, so a change of index or
        /// pricing appears after Invalidate. The summary is drawn at (16, 16); the detail view puts
        /// the schema at (16, 16) and the text at 32 + imagesize = 432, leaving 16 pixels between
        /// them.
        /// </summary>
        private void frmCutSchema_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Point pnt = new Point(16, 16);
            //------------------ aktualizace bitmapy -----------------------//

            if (AktualniIndexCepu < 0)
            {
                ZobrazInfo();
                e.Graphics.DrawImage(InfoImage, pnt);
            }
            else
            {
                ZobrazSchema();
                e.Graphics.DrawImage(SchemaImage, pnt);
                Point pnt1 = new Point(32 + imagesize, 16);
                ZobrazText();
                e.Graphics.DrawImage(TextImage, pnt1);
            }

        }

        private void btnMainInfo_Click(object sender, System.EventArgs e)
        {
            // Returns to the summary. The pricing menu item, hidden in the detail view, is shown
            // again.
            AktualniIndexCepu = -1;
            btnMainInfo.Visible = false;
            btnPrevious.Visible = false;
            btnNext.Visible = false;
            btnCepDetail.Visible = true;
            mnuOcenitVariantu.Visible = true;
            mnuSep3.Visible = true;
            this.Invalidate();

        }

        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            // Wraps from the first diameter to the last; with three diameters, index 0 goes to 2.
            if (AktualniIndexCepu > 0) AktualniIndexCepu--;
            else AktualniIndexCepu = vystupprizma.cep.Count - 1;
            this.Invalidate();

        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Wraps from the last diameter to the first; with three diameters, index 2 goes to 0.
            if (AktualniIndexCepu < vystupprizma.cep.Count - 1) AktualniIndexCepu++;
            else AktualniIndexCepu = 0;
            this.Invalidate();

        }

        private void btnCepDetail_Click(object sender, System.EventArgs e)
        {
            // Enters the detail view at the first diameter. The pricing item and its separator are
            // hidden here, because a successful pricing switches back to the summary.
            AktualniIndexCepu = 0;
            btnMainInfo.Visible = true;
            btnPrevious.Visible = true;
            btnNext.Visible = true;
            btnCepDetail.Visible = false;
            mnuOcenitVariantu.Visible = false;
            mnuSep3.Visible = false;
            this.Invalidate();

        }

        /// <summary>
        /// Prints the bitmaps from the last paint on a single page. The detail view puts the schema
        /// at (120, 150) and the text at (596, 150); the summary puts InfoImage at (100, 150).
        /// </summary>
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

        private void mnuPrint_Click(object sender, System.EventArgs e)
        {
            // The detail view prints landscape. The summary prints landscape only when priced and
            // the centre price is zero or more, otherwise portrait.
            if (AktualniIndexCepu < 0)
            {
                printDocument1.DefaultPageSettings.Landscape = false;
                if (VariantaOcenena && CenovaVytez.stred >= 0) printDocument1.DefaultPageSettings.Landscape = true;
            }
            else
            {
                printDocument1.DefaultPageSettings.Landscape = true;
            }
            // The preview renders through printDocument1, so PrintPage draws whatever bitmaps the
            // form last painted.
            printPreviewDialog1.Document = printDocument1;
            if (Type.GetType("Mono.Runtime") != null) printDocument1.Print();	// pod Mono tlačítko tisku v náhledu netiskne
            printPreviewDialog1.ShowDialog();
            printPreviewDialog1.Close();
        }

        /// <summary>
        /// On a right click, focuses the form and enables the image items only in the detail view,
        /// because a summary paint disposes SchemaImage. Text copy and print stay enabled in both
        /// views.
        /// </summary>
        private void frmCutSchemaPrizma_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Select();
                if (AktualniIndexCepu < 0)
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
            // Copies the schema from the last paint; passing true keeps it on the clipboard after
            // the program exits.
            Clipboard.SetDataObject(this.SchemaImage, true);
        }

        /// <summary>
        /// Saves the last-painted schema bitmap under a name chosen in the dialog, which offers a
        /// .jpg name in the program folder.
        /// </summary>
        private void mnuCutSchemaSave_Click(object sender, System.EventArgs e)
        {
            string nazevsouboru = "";
            saveFileDialog1.FileName = "PorezoveSchema.jpg";
            saveFileDialog1.Filter = "Pořezová schemata(*.jpg)|*.jpg";
            saveFileDialog1.AddExtension = true;
            string vystup = Application.StartupPath + "\\";
            saveFileDialog1.InitialDirectory = vystup;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                nazevsouboru = saveFileDialog1.FileName.Replace(@"\", @"\\");
                SchemaImage.Save(nazevsouboru);
            }
        }

        private void mnuTextCopy_Click(object sender, System.EventArgs e)
        {
            string cliptext = "";
            // Picks the text for the current view: the group summary at index -1, otherwise the
            // figures for one diameter.
            if (AktualniIndexCepu < 0)
            {
                cliptext = VratTextInfo();
            }
            else
            {
                cliptext = VratTextCep();
            }
            Clipboard.SetDataObject(cliptext, true);
        }

        /// <summary>
        /// Reprices the variant with the project's current price list, taken from the MDI parent,
        /// which must be a frmMain. After a confirmation it stops if the project has no price list.
        /// On success it stores a copy of the result, switches to the priced summary and repaints;
        /// on failure it shows the returned error log and keeps the previous pricing.
        /// </summary>
        private void mnuOcenitVariantu_Click(object sender, System.EventArgs e)
        {
            frmMain tridixmain = (frmMain)(this.MdiParent);
            DialogResult res1 = MessageBox.Show(tridixmain,"Varianta bude přeceněna podle aktuálního ceníku projektu! Mám pokračovat?", "", MessageBoxButtons.YesNo);
            if (res1 == DialogResult.No) return;
            if (!tridixmain.dataprojektu.booCenik)
            {
                MessageBox.Show("Variantu nelze ocenit, chybí ceník projektu!");
                return;
            }
            VeltaLia.vystup_prizma prz = vystupprizma;
            string chybovy_protokol = "";
            // This instance is replaced by the out parameter of OcenitVariantu.
            VeltaLia.cenova_vytez ocVytez=new VeltaLia.cenova_vytez();
            if (PVBase.OcenitVariantu(tridixmain.dataprojektu.Cenik, prz, out ocVytez, out chybovy_protokol))
            {
                // The form keeps the copy made by KopirujCenovouVytez rather than ocVytez itself.
                CenovaVytez = PVBase.KopirujCenovouVytez(ocVytez);
                VariantaOcenena = true;
                AktualniIndexCepu = -1;
                this.Invalidate();
            }
            else
            {
                MessageBox.Show(chybovy_protokol);
                return;
            }
        }

        /// <summary>
        /// Writes the result, and with it the pricing and the priced flag, as one indented XML
        /// document through WritePrizmaXml.
        /// </summary>
        private void mnuXMLSchemaSave_Click(object sender, System.EventArgs e)
        {
            string nazevsouboru = "";
            saveFileDialog1.FileName = "PorezoveSchemaPrizma.xml";
            saveFileDialog1.Filter = "Pořezová schemata(*.xml)|*.xml";
            saveFileDialog1.AddExtension = true;
            string vystup = Application.StartupPath + "\\";
            saveFileDialog1.InitialDirectory = vystup;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                nazevsouboru = saveFileDialog1.FileName.Replace(@"\", @"\\");
                // A null encoding makes XmlTextWriter write UTF-8.
                System.Xml.XmlTextWriter xmlw = new System.Xml.XmlTextWriter(nazevsouboru, null);
                xmlw.Formatting = System.Xml.Formatting.Indented;
                xmlw.WriteStartDocument();
                // CenovaVytez is passed even when the variant is unpriced; variantaocenena goes
                // with it so the writer can tell.
                PVBase.WritePrizmaXml(xmlw, vystupprizma, CenovaVytez, variantaocenena);
                xmlw.WriteEndDocument();
                xmlw.Flush();
                xmlw.Close();
            }
        }
        #endregion
    }
}

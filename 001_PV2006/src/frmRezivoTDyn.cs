/*
 * Collects the parameters for the dynamic sorting-optimisation calculation in a fixed dialog: a
 * length, a maximum group range, a pile count and a yield mode from two radio buttons. Pressing
 * btnVypocet takes the owner form as frmMain and runs OstatniDataOK, which checks the project
 * flags and parses and range-checks each text box. Only if every check passes does it copy the
 * results into the public properties and hand them, together with this form, to the owner's
 * VypocetDynamickehoTrideniVyrezu. The track bar's maximum follows the pile count, and its
 * position can be set from outside through VratCisloSkladky. The caller must set PocetCepu and
 * NazevSouboru before the dialog is loaded and used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VeltaLia;

namespace PV2004
{
    /// <summary>
    /// Summary for frmRezivoTDyn
    /// </summary>
    public class frmRezivoTDyn : Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.Label lblDelka;
        private System.Windows.Forms.TextBox txtDelka;
        private System.Windows.Forms.Label lblRozsah;
        private System.Windows.Forms.TextBox txtRozsah;
        private System.Windows.Forms.Label lblPocet;
        private System.Windows.Forms.TextBox txtPocet;
        private System.Windows.Forms.Label lblVytez;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioStred;
        private System.Windows.Forms.RadioButton radioCelkem;
        private System.Windows.Forms.Button btnStorno;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnVypocet;
        /// <summary>
        /// Owner form, assigned only in btnVypocet_Click; OstatniDataOK reads its dataprojektu, so
        /// validation must not run before that assignment.
        /// </summary>
        private frmMain f;
        /// <summary>
        /// Upper bound for the pile count in OstatniDataOK; it stays 0 unless the caller sets
        /// PocetCepu, and at 0 every positive count fails the celnnp &gt; PocetCepu check.
        /// </summary>
        private int pocetcepu;
        public int PocetCepu
        {
            get { return pocetcepu; }
            set { pocetcepu = value; }
        }

        /// <summary>
        /// Length parsed from txtDelka; like the range, count and yield mode below, it is written
        /// only when every check in OstatniDataOK passes.
        /// </summary>
        private double delkavyrezu;
        public double DelkaVyrezu
        {
            get { return delkavyrezu; }
            set { delkavyrezu = value;}
        }

        private int pocetskladek;
        public int PocetSkladek
        {
            get { return pocetskladek; }
            set { pocetskladek = value; }
        }

        private int rozsahskladky;
        public int RozsahSkladky
        {
            get { return rozsahskladky; }
            set { rozsahskladky = value;}
        }

        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.HelpProvider helpProvider1;


        /// <summary>
        /// Yield mode taken from the checked radio button; if neither button is checked it keeps
        /// its earlier value.
        /// </summary>
        private druh_vyteze druhvyteze;
        public druh_vyteze DruhVyteze
        {
            get { return druhvyteze; }
            set { druhvyteze = value;}
        }
        /// <summary>
        /// Shown in the caption by frmRezivoT_Load, which calls Replace on it, so it must be
        /// non-null before the form loads.
        /// </summary>
        private string nazevsouboru;
        public string NazevSouboru
        {
            get { return nazevsouboru; }
            set { nazevsouboru = value; }
        }

        /// <summary>
        /// Moves the track bar to a; TrackBar throws ArgumentOutOfRangeException for a value
        /// outside Minimum..Maximum, and btnVypocet_Click sets Maximum to PocetSkladek before the
        /// calculation starts.
        /// </summary>
        public void VratCisloSkladky(int a)
        {
            trackBar.Value = a; 
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only the controls are built here; the values the dialog needs arrive later through the
        /// public properties.
        /// </summary>
        public frmRezivoTDyn()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRezivoTDyn));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblNadpis = new System.Windows.Forms.Label();
            this.lblDelka = new System.Windows.Forms.Label();
            this.txtDelka = new System.Windows.Forms.TextBox();
            this.lblRozsah = new System.Windows.Forms.Label();
            this.txtRozsah = new System.Windows.Forms.TextBox();
            this.lblPocet = new System.Windows.Forms.Label();
            this.txtPocet = new System.Windows.Forms.TextBox();
            this.lblVytez = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioCelkem = new System.Windows.Forms.RadioButton();
            this.radioStred = new System.Windows.Forms.RadioButton();
            this.btnStorno = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnVypocet = new System.Windows.Forms.Button();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblNadpis
            // 
            this.lblNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNadpis.Location = new System.Drawing.Point(64, 16);
            this.lblNadpis.Name = "lblNadpis";
            this.lblNadpis.Size = new System.Drawing.Size(224, 32);
            this.lblNadpis.TabIndex = 1;
            this.lblNadpis.Text = "Parametry  pro výpočet optimalizovaného třídění výřezů";
            this.lblNadpis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDelka
            // 
            this.lblDelka.Location = new System.Drawing.Point(40, 64);
            this.lblDelka.Name = "lblDelka";
            this.lblDelka.Size = new System.Drawing.Size(176, 24);
            this.lblDelka.TabIndex = 2;
            this.lblDelka.Text = "délka řeziva (m) :    ";
            this.lblDelka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDelka
            // 
            this.txtDelka.Location = new System.Drawing.Point(224, 64);
            this.txtDelka.MaxLength = 5;
            this.txtDelka.Name = "txtDelka";
            this.txtDelka.Size = new System.Drawing.Size(48, 20);
            this.txtDelka.TabIndex = 3;
            this.txtDelka.Text = "";
            // 
            // lblRozsah
            // 
            this.lblRozsah.Location = new System.Drawing.Point(24, 96);
            this.lblRozsah.Name = "lblRozsah";
            this.lblRozsah.Size = new System.Drawing.Size(200, 24);
            this.lblRozsah.TabIndex = 4;
            this.lblRozsah.Text = "maximální rozsah skupiny třídění (cm) :";
            this.lblRozsah.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRozsah
            // 
            this.txtRozsah.Location = new System.Drawing.Point(224, 96);
            this.txtRozsah.MaxLength = 3;
            this.txtRozsah.Name = "txtRozsah";
            this.txtRozsah.Size = new System.Drawing.Size(48, 20);
            this.txtRozsah.TabIndex = 5;
            this.txtRozsah.Text = "";
            this.txtRozsah.TextChanged += new System.EventHandler(this.txtRozsah_TextChanged);
            // 
            // lblPocet
            // 
            this.lblPocet.Location = new System.Drawing.Point(48, 128);
            this.lblPocet.Name = "lblPocet";
            this.lblPocet.Size = new System.Drawing.Size(168, 24);
            this.lblPocet.TabIndex = 6;
            this.lblPocet.Text = "celkový počet skládek výřezů :";
            this.lblPocet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPocet
            // 
            this.txtPocet.Location = new System.Drawing.Point(224, 128);
            this.txtPocet.MaxLength = 4;
            this.txtPocet.Name = "txtPocet";
            this.txtPocet.Size = new System.Drawing.Size(48, 20);
            this.txtPocet.TabIndex = 7;
            this.txtPocet.Text = "";
            this.txtPocet.TextChanged += new System.EventHandler(this.txtPocet_TextChanged);
            // 
            // lblVytez
            // 
            this.lblVytez.Location = new System.Drawing.Point(48, 168);
            this.lblVytez.Name = "lblVytez";
            this.lblVytez.Size = new System.Drawing.Size(144, 24);
            this.lblVytez.TabIndex = 8;
            this.lblVytez.Text = "optimalizovat podle výtěže :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioCelkem);
            this.groupBox1.Controls.Add(this.radioStred);
            this.groupBox1.Location = new System.Drawing.Point(192, 160);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(80, 64);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // radioCelkem
            // 
            this.radioCelkem.Location = new System.Drawing.Point(8, 40);
            this.radioCelkem.Name = "radioCelkem";
            this.radioCelkem.Size = new System.Drawing.Size(64, 16);
            this.radioCelkem.TabIndex = 1;
            this.radioCelkem.Text = " celkem";
            // 
            // radioStred
            // 
            this.radioStred.Checked = true;
            this.radioStred.Location = new System.Drawing.Point(8, 16);
            this.radioStred.Name = "radioStred";
            this.radioStred.Size = new System.Drawing.Size(56, 16);
            this.radioStred.TabIndex = 0;
            this.radioStred.TabStop = true;
            this.radioStred.Text = " střed";
            // 
            // btnStorno
            // 
            this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStorno.Location = new System.Drawing.Point(216, 280);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Size = new System.Drawing.Size(56, 24);
            this.btnStorno.TabIndex = 19;
            this.btnStorno.Tag = "cancel";
            this.btnStorno.Text = "Storno";
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnVypocet
            // 
            this.btnVypocet.BackColor = System.Drawing.Color.GhostWhite;
            this.btnVypocet.Location = new System.Drawing.Point(136, 280);
            this.btnVypocet.Name = "btnVypocet";
            this.btnVypocet.Size = new System.Drawing.Size(64, 24);
            this.btnVypocet.TabIndex = 21;
            this.btnVypocet.Tag = "vypocet";
            this.btnVypocet.Text = "Výpočet";
            this.btnVypocet.Click += new System.EventHandler(this.btnVypocet_Click);
            // 
            // trackBar
            // 
            this.trackBar.Location = new System.Drawing.Point(16, 232);
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(256, 42);
            this.trackBar.TabIndex = 22;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Jan Novak\\My Documents\\Visual Studio Projects\\PV2004" +
                "\\Pila2006.chm";
            // 
            // frmRezivoTDyn
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(288, 319);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.btnVypocet);
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.txtPocet);
            this.Controls.Add(this.txtRozsah);
            this.Controls.Add(this.txtDelka);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblVytez);
            this.Controls.Add(this.lblPocet);
            this.Controls.Add(this.lblRozsah);
            this.Controls.Add(this.lblDelka);
            this.Controls.Add(this.lblNadpis);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRezivoTDyn";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Výpočet optimalizace třídění výřezů ";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmRezivoT_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Vlastní metody

        /// <summary>
        /// Validates in a fixed order and stops at the first failure: the two project flags, then
        /// txtDelka, txtRozsah and txtPocet, each tested first for emptiness, then for a parse
        /// error, then for a value of zero or less. Every failure shows an error box, focuses the
        /// control to correct and returns false; only when all checks pass are the properties
        /// assigned and true returned.
        /// </summary>
        private bool OstatniDataOK()
        {
            // Sentinel values; each is overwritten by a successful parse before it is compared.
            double d = -1;
            int celyrozsah = -1;
            int celnnp = -1;


            // The flags are tested before any text box, so a missing component is reported even
            // when the inputs are also wrong.
            if (!f.dataprojektu.booSurovina)
            {
                MessageBox.Show("Chybí komponenta se surovinou !",
                    "Chybějící komponenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnStorno.Focus();
                return false;
            }
            else if (!f.dataprojektu.booRezivoT)
            {
                MessageBox.Show("Chybí komponenta s řezivem pro optimalizaci třídění suroviny !",
                    "Chybějící komponenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnStorno.Focus();
                return false;
            }
            else if (this.txtDelka.Text.Trim().Length == 0)
            {
                MessageBox.Show("Chybí délka řeziva !",
                    "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDelka.Focus();
                return false;
            }
            else
            {
                try
                {
                    // double.Parse uses the current culture, so the accepted decimal separator
                    // follows the system settings.
                    d = double.Parse(txtDelka.Text.Trim());
                }
                catch
                {
                    MessageBox.Show("Délka řeziva musí být kladný reálný údaj !",
                        "Chybný rozměr", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtDelka.Focus();
                    return false;
                }
                if (d <= 0)
                {
                    MessageBox.Show("Délka řeziva musí být kladný reálný údaj !",
                        "Chybný rozměr", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtDelka.Focus();
                    return false;
                }
                else if (this.txtRozsah.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Chybí údaj o maximálním možném rozsahu skupiny třídění !",
                        "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtRozsah.Focus();
                    return false;
                }
                else
                {
                    try
                    {
                        celyrozsah = int.Parse(txtRozsah.Text.Trim());
                    }
                    catch
                    {
                        MessageBox.Show("Maximálním možný rozsah skupiny třídění musí být kladný celočíselný údaj !",
                            "Chybný údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtRozsah.Focus();
                        return false;
                    }
                    if (celyrozsah <= 0)
                    {
                        MessageBox.Show("Maximálním možný rozsah skupiny třídění musí být kladný celočíselný údaj !",
                            "Chybný údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtRozsah.Focus();
                        return false;
                    }
                    else if (this.txtPocet.Text.Trim().Length == 0)
                    {
                        MessageBox.Show("Chybí údaj o celkovém počtu skládek !",
                            "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtPocet.Focus();
                        return false;
                    }
                    else
                    {
                        try
                        {
                            celnnp = int.Parse(txtPocet.Text.Trim());
                        }
                        catch
                        {
                            MessageBox.Show("Celkový počet skládek musí být kladný celočíselný údaj !",
                                "Chybný údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtPocet.Focus();
                            return false;
                        }
                        if (celnnp <= 0)
                        {
                            MessageBox.Show("Celkový počet skládek musí být kladný celočíselný údaj !",
                                "Chybný údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtPocet.Focus();
                            return false;
                        }
                        else if (celnnp > this.PocetCepu)
                        {
                            // With PocetCepu = 12, a count of 13 is rejected here while 12 goes on
                            // to the next check.
                            MessageBox.Show("Celkový počet skládek nemůže být větší než je počet různých čepových průměrů výřezů v základním třídění pilařské suroviny!",
                                "Chybný údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtPocet.Focus();
                            return false;
                        }
                        else if (celnnp * celyrozsah < this.PocetCepu)
                        {
                            // Piles times range must reach PocetCepu: with PocetCepu = 12 and 4
                            // piles, a range of 3 gives 12 and passes, a range of 2 gives 8 and is
                            // rejected. The MaxLength limits of 3 and 4 digits on typed input keep
                            // this product well inside int.
                            MessageBox.Show("Zadaný počet skládek a maximální rozsah jedné skupiny třídění nemohou pokrýt celý rozsah různých čepových průměrů výřezů v základním třídění pilařské suroviny!",
                                "Chybný údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtPocet.Focus();
                            return false;
                        }
                        else
                        {
                            DelkaVyrezu = d;
                            RozsahSkladky = celyrozsah;
                            PocetSkladek = celnnp;
                            // Both radio buttons sit in groupBox1, so normally exactly one is
                            // checked, and radioStred starts checked.
                            if (radioStred.Checked) DruhVyteze = druh_vyteze.stred;
                            if (radioCelkem.Checked) DruhVyteze = druh_vyteze.celkem;
                            return true;
                        }
                    }
                }
            }
        }

        #endregion

        #region Události formuláře

        private void frmRezivoT_Load(object sender, System.EventArgs e)
        {
            // The help file is looked up next to the executable, replacing the path set in
            // InitializeComponent.
            string cest = Application.StartupPath + "\\";
            cest += "Pila2006.chm";
            helpProvider1.HelpNamespace = cest;
            helpProvider1.SetHelpKeyword(this, "html\\trideni.htm#start");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);


            // Doubled backslashes are collapsed before display, and each '#' in the name appears
            // as the word projekt in the caption.
            string nazevs = NazevSouboru.Replace(@"\\", @"\");
            this.Text = "Výpočet optimalizace třídění výřezů - "+nazevs.Replace("#", "projekt");
            txtDelka.Focus();

        }

        /// <summary>
        /// btnStorno also carries DialogResult Cancel, which alone closes the dialog when it is
        /// shown modally; Close also covers a modeless display.
        /// </summary>
        private void btnStorno_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnVypocet_Click(object sender, System.EventArgs e)
        {
            // The form must be shown with a frmMain as Owner, because OstatniDataOK reads
            // f.dataprojektu right after this cast.
            f = (frmMain)Owner;
            if (!OstatniDataOK()) return;
            // Sets the track bar range to the validated pile count before the calculation, which
            // receives this form as its last argument.
            trackBar.Maximum = this.PocetSkladek;
            // A false result keeps the dialog open and resets the bar to position 0 with the
            // TrackBar default range of 10; a true result closes the dialog.
            if (!f.VypocetDynamickehoTrideniVyrezu(this.RozsahSkladky, this.PocetSkladek,
                this.DelkaVyrezu, this.DruhVyteze, this)) { trackBar.Value = 0; trackBar.Maximum = 10; }
            else Close();
        }
        #endregion

        private void txtRozsah_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the track bar's maximum in step with the typed pile count; text that does not
        /// parse, including an empty box, is ignored and leaves the previous maximum in place.
        /// </summary>
        private void txtPocet_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int celp = int.Parse(txtPocet.Text);
                trackBar.Maximum = celp;
            }
            catch
            {
            }
        }
    }
   }

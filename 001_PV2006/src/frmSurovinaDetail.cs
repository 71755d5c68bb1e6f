/*
 * Shows and edits a raw-material record: a list of detail rows, each with a čep value, a plm
 * amount and a hranice flag that starts a sorting group. On load, the record comes either from the
 * owning main form's project (when the file name is "#") or from a file read by PVBasic.
 * VytvorSeznamSuroviny then renders the rows with group totals. The user can toggle a row's
 * boundary or rescale all rows to a new total; both change only surov. OK rescales surovinaorig if
 * the total changed, hands the record back to the project in "#" mode, and can save it to a .srv
 * file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VeltaLia;

namespace PV2004
{
	public class frmSurovinaDetail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNadpis;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Button btnZmenaHranice;
		private System.Windows.Forms.Label lblMnozstviNapoveda;
		private System.Windows.Forms.Label lblMnozstvi;
		private System.Windows.Forms.TextBox txtMnozstvi;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;
		private System.Windows.Forms.Button btnZmenaSuroviny;
		private System.Windows.Forms.Label lblPLM;
		/// <summary>
		/// Either the literal "#", meaning the project's record held by the main form, or a
		/// raw-material file path; Load and OK branch on this.
		/// </summary>
		private string nazevsouboru;
		private System.Windows.Forms.ListBox lstBxSurovina;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblSurovina;
		private frmMain f;
		private System.Windows.Forms.Label lblPocetSkupin;
		private System.Windows.Forms.Label lblPocet;
		private VeltaLia.surovina surov;
        private SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Total plm taken at load and not updated by rescaling, so OK can detect a change and
		/// derive the ratio for surovinaorig.
		/// </summary>
		private double PuvodniSurovina;
		private HelpProvider helpProvider1;
		public string NazevSouboru
		{
			get
			{
				return this.nazevsouboru;
			}
			set
			{
				this.nazevsouboru=value;
			}
		} 
		private System.ComponentModel.Container components = null;

		public frmSurovinaDetail()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Multiplies each surovinaorig amount by current total over load-time total. For example,
		/// 100 at load and 150 now gives 1.5, so 20 becomes 30. Each item is written back at its
		/// own index, so order is kept.
		/// </summary>
		private void ZmenitOrigSurovinu()
		{

			double poz=SurovinaCelkem()/PuvodniSurovina;

			ArrayList asor=surov.surovinaorig;
			VeltaLia.surovina_orig sor;
			for (int i = 0; i < asor.Count;i++)
			{
				sor=(VeltaLia.surovina_orig)asor[i];
				sor.plm*=poz;
				surov.surovinaorig.RemoveAt(i);
				surov.surovinaorig.Insert(i,sor);
			}
		}

		private double SurovinaCelkem()
		{
			VeltaLia.surovina_detail surdet;
			double SC=0;
			for (int cas=0;cas<this.surov.surovinadetail.Count;cas++)
			{
				surdet=(VeltaLia.surovina_detail) this.surov.surovinadetail[cas];
				SC+=surdet.plm;
			}
			return SC;
		}

		/// <summary>
		/// Counts boundary rows, i.e. groups; zero gives an empty string so the label shows blank.
		/// </summary>
		private string PocetSkupin()
		{
			VeltaLia.surovina_detail surdet;
			int SC =0;
			for (int cas=0;cas<this.surov.surovinadetail.Count;cas++)
			{
				surdet=(VeltaLia.surovina_detail) this.surov.surovinadetail[cas];
				if (surdet.hranice) SC++;
			}
			if (SC <= 0) return ""; else return String.Format("{0:0}",SC);
		}

		/// <summary>
		/// Same sum as SurovinaCelkem but for any record, formatted with three decimals and " plm";
		/// a total of zero or below gives an empty string.
		/// </summary>
		private string CelkemSurovina(VeltaLia.surovina S)
		{
			VeltaLia.surovina_detail surdet;
			double SC =0;
			for (int cas=0;cas<S.surovinadetail.Count;cas++)
			{
				surdet=(VeltaLia.surovina_detail) S.surovinadetail[cas];
				SC+=surdet.plm;
			}
			if (SC<=0) return "";else return String.Format("{0:0.000}  plm",SC);
		}

		/// <summary>
		/// Rebuilds the list box from surov, one line per row, then reselects VybranyIndex unless
		/// it is negative. An empty detail list returns before Clear, leaving the box unchanged.
		/// </summary>
		private void VytvorSeznamSuroviny(int VybranyIndex)
		{
			string S,S1;
			double pr;
			VeltaLia.surovina_detail surdet;

			ArrayList asurdet = this.surov.surovinadetail;
			if (! (asurdet.Count > 0)) return;
			lstBxSurovina.Items.Clear();
			
			for (int cas=0;cas<asurdet.Count;cas++)
			{
				surdet=(VeltaLia.surovina_detail) asurdet[cas];
				
				S="\t\t"+String.Format("{0:0}", surdet.cep).Trim();
				S+="\t\t";
				S1=String.Format("{0:0.000}", surdet.plm);
				S+=S1;
				// A boundary row gets a " +++++" prefix and a group total: its own plm plus each
				// following row up to the next boundary. For plm 1, 2, 3, 4 with boundaries on
				// rows one and three, the totals are 3.000 and 7.000. Rows before the first
				// boundary show no total.
				if (surdet.hranice)
				{
					S=" +++++"+S;
					pr=surdet.plm;
					for (int cik=cas+1;cik<asurdet.Count;cik++)
					{
						surdet=(VeltaLia.surovina_detail) asurdet[cik];
						if (! surdet.hranice)
						{
							pr+=surdet.plm;
						}
						else  break;
					}
					// A longer amount string gets one tab fewer, so the group total lands in the
					// same column.
					if (S1.Length > 8) S+="\t\t"; else S+="\t\t\t";
					S+=String.Format("{0:0.000}",pr);
					
				} 

				this.lstBxSurovina.Items.Add(S);

			}
			if (VybranyIndex >= 0) this.lstBxSurovina.SelectedIndex=VybranyIndex;

		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSurovinaDetail));
			this.lblNadpis = new System.Windows.Forms.Label();
			this.lstBxSurovina = new System.Windows.Forms.ListBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnZmenaHranice = new System.Windows.Forms.Button();
			this.lblMnozstviNapoveda = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblMnozstvi = new System.Windows.Forms.Label();
			this.txtMnozstvi = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.btnZmenaSuroviny = new System.Windows.Forms.Button();
			this.lblSurovina = new System.Windows.Forms.Label();
			this.lblPLM = new System.Windows.Forms.Label();
			this.lblPocetSkupin = new System.Windows.Forms.Label();
			this.lblPocet = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new SaveFileDialog();
			this.helpProvider1 = new HelpProvider();
			this.SuspendLayout();
			// 
			// lblNadpis
			// 
			this.lblNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadpis.Location = new System.Drawing.Point(88, 32);
			this.lblNadpis.Name = "lblNadpis";
			this.lblNadpis.Size = new System.Drawing.Size(376, 24);
			this.lblNadpis.TabIndex = 0;
			this.lblNadpis.Text = "čep(cm)               surovina v čepu (plm)            surovina ve skupině (plm)";
			this.lblNadpis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstBxSurovina
			// 
			this.lstBxSurovina.Location = new System.Drawing.Point(16, 56);
			this.lstBxSurovina.Name = "lstBxSurovina";
			this.lstBxSurovina.Size = new System.Drawing.Size(464, 160);
			this.lstBxSurovina.TabIndex = 1;
			this.lstBxSurovina.SelectedIndexChanged += new System.EventHandler(this.lstBxSurovina_SelectedIndexChanged);
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblInfo.Location = new System.Drawing.Point(16, 280);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(456, 56);
			this.lblInfo.TabIndex = 4;
			this.lblInfo.Text = "Tlačítkem \"Změna hranice třídění\" máte možnost nastavit vybraný (kliknutím myší) " +
				"běžný čep jako hraniční čep třídění a naopak. Počet takto vzniklých skupin tříd" +
				"ění je libovolný. Navržené třídění se užívá jak při individuálním výpočtu pořez" +
				"ových variant tak při všech optimalizačních výpočtech. Hraniční čep třídění je o" +
				"značen  křížky.";
			// 
			// btnZmenaHranice
			// 
			this.btnZmenaHranice.BackColor = System.Drawing.Color.GhostWhite;
			this.btnZmenaHranice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnZmenaHranice.Location = new System.Drawing.Point(320, 344);
			this.btnZmenaHranice.Name = "btnZmenaHranice";
			this.btnZmenaHranice.Size = new System.Drawing.Size(160, 24);
			this.btnZmenaHranice.TabIndex = 5;
			this.btnZmenaHranice.Text = "Změnit hranici  třídění";
			this.btnZmenaHranice.Click += new System.EventHandler(this.btnZmenaHranice_Click);
			// 
			// lblMnozstviNapoveda
			// 
			this.lblMnozstviNapoveda.Location = new System.Drawing.Point(24, 376);
			this.lblMnozstviNapoveda.Name = "lblMnozstviNapoveda";
			this.lblMnozstviNapoveda.Size = new System.Drawing.Size(440, 40);
			this.lblMnozstviNapoveda.TabIndex = 6;
			this.lblMnozstviNapoveda.Text = "Máte možnost změnit celkové množství suroviny. Po zápise nového množství do vstup" +
				"ního pole, potvrďte změnu tlačítkem \"Změnit množství suroviny\". Změna bude def" +
				"initivní až po ukončení práce s formulářem tlačítkem \"OK\".";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(24, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// lblMnozstvi
			// 
			this.lblMnozstvi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMnozstvi.Location = new System.Drawing.Point(16, 432);
			this.lblMnozstvi.Name = "lblMnozstvi";
			this.lblMnozstvi.Size = new System.Drawing.Size(144, 24);
			this.lblMnozstvi.TabIndex = 7;
			this.lblMnozstvi.Text = "Množství suroviny (plm) :";
			this.lblMnozstvi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtMnozstvi
			// 
			this.txtMnozstvi.Location = new System.Drawing.Point(168, 432);
			this.txtMnozstvi.Name = "txtMnozstvi";
			this.txtMnozstvi.Size = new System.Drawing.Size(72, 20);
			this.txtMnozstvi.TabIndex = 8;
			this.txtMnozstvi.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnOK.Location = new System.Drawing.Point(312, 480);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnStorno.Location = new System.Drawing.Point(400, 480);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(80, 24);
			this.btnStorno.TabIndex = 11;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// btnZmenaSuroviny
			// 
			this.btnZmenaSuroviny.BackColor = System.Drawing.Color.GhostWhite;
			this.btnZmenaSuroviny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnZmenaSuroviny.Location = new System.Drawing.Point(296, 432);
			this.btnZmenaSuroviny.Name = "btnZmenaSuroviny";
			this.btnZmenaSuroviny.Size = new System.Drawing.Size(184, 24);
			this.btnZmenaSuroviny.TabIndex = 9;
			this.btnZmenaSuroviny.Text = "Změnit množství suroviny celkem";
			this.btnZmenaSuroviny.Click += new System.EventHandler(this.btnZmenaSuroviny_Click);
			// 
			// lblSurovina
			// 
			this.lblSurovina.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblSurovina.Location = new System.Drawing.Point(16, 224);
			this.lblSurovina.Name = "lblSurovina";
			this.lblSurovina.Size = new System.Drawing.Size(184, 16);
			this.lblSurovina.TabIndex = 2;
			this.lblSurovina.Text = "Celkové množství suroviny :";
			this.lblSurovina.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPLM
			// 
			this.lblPLM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPLM.Location = new System.Drawing.Point(328, 224);
			this.lblPLM.Name = "lblPLM";
			this.lblPLM.Size = new System.Drawing.Size(136, 16);
			this.lblPLM.TabIndex = 3;
			this.lblPLM.Text = "1584.698";
			this.lblPLM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPocetSkupin
			// 
			this.lblPocetSkupin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPocetSkupin.Location = new System.Drawing.Point(16, 248);
			this.lblPocetSkupin.Name = "lblPocetSkupin";
			this.lblPocetSkupin.Size = new System.Drawing.Size(152, 16);
			this.lblPocetSkupin.TabIndex = 12;
			this.lblPocetSkupin.Text = "Počet skupin třídění :";
			this.lblPocetSkupin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPocet
			// 
			this.lblPocet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPocet.Location = new System.Drawing.Point(352, 248);
			this.lblPocet.Name = "lblPocet";
			this.lblPocet.Size = new System.Drawing.Size(104, 16);
			this.lblPocet.TabIndex = 13;
			this.lblPocet.Text = "12";
			this.lblPocet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmSurovinaDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(498, 520);
			this.Controls.Add(this.lblPocet);
			this.Controls.Add(this.lblPocetSkupin);
			this.Controls.Add(this.lblPLM);
			this.Controls.Add(this.lblSurovina);
			this.Controls.Add(this.btnZmenaSuroviny);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtMnozstvi);
			this.Controls.Add(this.lblMnozstvi);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblMnozstviNapoveda);
			this.Controls.Add(this.btnZmenaHranice);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lstBxSurovina);
			this.Controls.Add(this.lblNadpis);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSurovinaDetail";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Surovina v jednotlivých čepech";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmSurovinaDetail_Load);
			this.ResumeLayout(false);

		}

		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmSurovinaDetail_Load(object sender, System.EventArgs e)
		{
			string s = Application.StartupPath+"\\";
			s+="Pila2006.chm";
			helpProvider1.HelpNamespace=s;
			helpProvider1.SetHelpKeyword(this,"html\\surovina.htm#usersort");
			helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
			lstBxSurovina.Items.Clear();
			string sto="";
			// The title collapses doubled backslashes and turns "#" into " - projekt".
			string nazevzobrazeni=this.nazevsouboru.Replace("\\\\","\\");
			this.Text="Surovina v jednotlivých čepech "+nazevzobrazeni.Replace("#"," - projekt");
			if (this.nazevsouboru.Length > 0)
			{
				if (String.Compare(this.nazevsouboru,"#")==0)
				{
					// Project mode needs the owner to be frmMain; the form edits what
					// PVBasic.KopieSuroviny returns for the project's record.
					f=(frmMain) this.Owner;
					surov=PVBasic.KopieSuroviny(f.dataprojektu.Surovina);
					VytvorSeznamSuroviny(-1);
				}
				else
				{
					if (PVBasic.CtiSouborSurovinyOK(this.nazevsouboru,out this.surov,out sto))
					{
						VytvorSeznamSuroviny(-1);
					}
					else
					{
						// On a read failure, PVBasic's error text is shown and the form closes;
						// the return skips setup that needs a loaded record.
						MessageBox.Show(sto);
						this.Close();
						return;
					}
				}
			}
			else
			{
				this.Close();
				return;
			}
			btnZmenaHranice.Enabled=false;
			lblPLM.Text=CelkemSurovina(this.surov);
			// Baseline for OK and for ZmenitOrigSurovinu's division. With a total of zero or
			// below, rescaling and saving are disabled.
			PuvodniSurovina = SurovinaCelkem();
			if (PuvodniSurovina <= 0) 
			{
				btnZmenaSuroviny.Enabled=false;
				btnOK.Enabled=false;
				btnZmenaHranice.Enabled=false;
			}
			lblPocet.Text=PocetSkupin();
			f=(frmMain) this.Owner;
			// In demo mode, OK stays disabled, so nothing can be saved.
			if (f.DEMOVERZE) btnOK.Enabled=false;
		}

		private void lstBxSurovina_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is excluded, so the first row's flag cannot be toggled; -1 (no selection)
			// also disables the button.
			if (this.lstBxSurovina.SelectedIndex > 0)
			{
				btnZmenaHranice.Enabled=true;
			}
			else btnZmenaHranice.Enabled=false;
		}

		private void btnZmenaHranice_Click(object sender, System.EventArgs e)
		{
			// Flips the flag on the selected row, writes it back at the same index, then redraws,
			// keeps the selection and recounts groups. This relies on SelectedIndex > 0, which the
			// button's enabled state follows.
			ArrayList asurdet = this.surov.surovinadetail;
			VeltaLia.surovina_detail surdet=(VeltaLia.surovina_detail) asurdet[this.lstBxSurovina.SelectedIndex];
			surdet.hranice=!surdet.hranice;
			surov.surovinadetail.RemoveAt(lstBxSurovina.SelectedIndex);
			surov.surovinadetail.Insert(lstBxSurovina.SelectedIndex,surdet);
			VytvorSeznamSuroviny(lstBxSurovina.SelectedIndex);
			lblPocet.Text=PocetSkupin();

		}

		private void btnZmenaSuroviny_Click(object sender, System.EventArgs e)
		{
			string S=txtMnozstvi.Text.Trim();
			if (S.Length==0)
			{
				MessageBox.Show("Chybí údaj o množství suroviny !","Surovina",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				txtMnozstvi.Focus();
			}
			else
			{
				double S1;
				try
				{
					// Parses with the current culture's number format; any parse failure shows the
					// message and aborts.
					S1=Double.Parse(S);
				}
				catch
				{
					MessageBox.Show("Údaj o množství suroviny musí být kladné reálné číslo !","Surovina",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtMnozstvi.Focus();
					return;
				}

				if (S1 <= 0)
				{
					MessageBox.Show("Údaj o množství suroviny musí být kladné reálné číslo !","Surovina",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					txtMnozstvi.Focus();
				}
				else
				{
					// poresim zmenu Surovina
					double pomer=S1/SurovinaCelkem();
					// Multiplies every row by new over current total, e.g. 200 now and 50 entered
					// gives 0.25, so proportions between rows and groups stay the same.
					ArrayList asurdet = this.surov.surovinadetail;
					VeltaLia.surovina_detail surdet;
					for(int cik=0;cik<asurdet.Count;cik++)
					{
						surdet=(VeltaLia.surovina_detail) asurdet[cik];
						surdet.plm*=pomer;
						surov.surovinadetail.RemoveAt(cik);
						surov.surovinadetail.Insert(cik,surdet);
					}					

					VytvorSeznamSuroviny(lstBxSurovina.SelectedIndex);
					lblPLM.Text=CelkemSurovina(this.surov);
				}

			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult dret;
			// Exact double comparison. Any rescale that changes the total triggers the prompt; No
			// keeps the form open with nothing saved.
			if (this.PuvodniSurovina != this.SurovinaCelkem()) 
			{
				dret=MessageBox.Show("Celkové množství suroviny v původním třídění bude přepsáno právě ukládanými hodnotami! Poměry suroviny ve skupinách původního třídění zůstanou ale zachovány. Mám pokračovat ?","Návrh třídění suroviny",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (dret == DialogResult.No) return;
				ZmenitOrigSurovinu();
			}

			// ulozim komponentu
			this.saveFileDialog1.Filter="surovina (*.srv)|*.srv";
			this.saveFileDialog1.AddExtension=true;
			string s = Application.StartupPath+"\\data\\";
			this.saveFileDialog1.InitialDirectory=s+this.nazevsouboru;
			// Uses the part after the last backslash with "#" removed; for a project record this
			// leaves an empty name.
			this.saveFileDialog1.FileName=this.nazevsouboru.Substring(this.nazevsouboru.LastIndexOf("\\")+1).Replace("#","");
			this.saveFileDialog1.Title="Soubor typu surovina";
			frmMain fm;
			// Project mode writes the record back and marks the project changed before the disk
			// question. The project keeps the edit even if the user declines or the save fails.
			if (String.Compare(this.nazevsouboru,"#")==0)
			{
				fm = (frmMain) this.Owner;
				fm.dataprojektu.Surovina=PVBasic.KopieSuroviny(this.surov);
				fm.dataprojektu.booSurovina=true;
				fm.projectchanged=true;
			}

			bool mamukladat=true;
			if (String.Compare(this.nazevsouboru,"#")==0)
			{
				DialogResult dr = MessageBox.Show(this,"Chcete uložit komponentu projektu s údaji o surovině také samostatně na disk ?","Zápis komponenty na disk",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (dr == DialogResult.No) mamukladat=false;
			}

			if (mamukladat)
			{
				// In file mode, a cancelled dialog or a failed write returns with the form open;
				// in project mode the form closes either way.
				if (this.saveFileDialog1.ShowDialog()==DialogResult.OK)
				{
					string st="";
					string sn=saveFileDialog1.FileName;
					if (! PVBasic.ZapisSouborSurovinyOK(sn,this.surov,out st))
					{
						MessageBox.Show("Systém hlásí chybu při zápisu nového souboru suroviny:\n\n "+st,"Zápis souboru suroviny",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						if (String.Compare(this.nazevsouboru,"#")!=0) return;
					}
					else
					{
						MessageBox.Show("Soubor "+sn+" se surovinou byl úspěšně vytvořen","Zápis souboru suroviny",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this.NazevSouboru=sn;
					}
				}
				else if (String.Compare(this.nazevsouboru,"#")!=0) return;
			}
			
			this.Close();
		}

	}
}

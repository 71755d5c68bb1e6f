/*
 * Edits a list of side-board widths in millimetres and stores it either in the owning main form's
 * project data or in a .srb file. NazevSouboru picks the source and must be set before the form
 * loads: "#" means the project component, any other non-empty value is a file path, and an empty
 * string starts a new empty list. Widths are kept only as padded strings in a sorted list box.
 * sFormat writes those strings and rozmer reads them back, and the add, step and delete handlers
 * all work on that list. OK rebuilds the numbers from the list and saves them, while Storno closes
 * without saving.
 */
using System; 
using System.Drawing; 
using System.Windows.Forms; 
using System.Collections;
using System.Resources;
using Microsoft.Win32;

namespace PV2004
{ 
	public class SirkyBoku : Form
	{ 
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ListBox lstBSirkyBok;
		private System.Windows.Forms.Label lblSirkyBok;
		private System.Windows.Forms.Label lblNadpis;
		private System.Windows.Forms.Label lblSirka;
		private System.Windows.Forms.Button btnP10;
		private System.Windows.Forms.Button btnPridat;
		private System.Windows.Forms.TextBox txtSirkaB;
		private System.Windows.Forms.Button btnP1;
		private System.Windows.Forms.Button btnP2;
		private System.Windows.Forms.Button btnP5;
		private System.Windows.Forms.Button btnVymazat;
		private System.Windows.Forms.Button btnUlozit;
		private System.Windows.Forms.Button btnStorno;
		/// <summary>
		/// Holds the widths read at load time and is used only to fill the list; saving builds a
		/// fresh object from the list box instead.
		/// </summary>
		private VeltaLia.sirkyB SRB;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		/// <summary>
		/// Source key described above; the load and OK handlers read it, and a successful file
		/// write replaces it with the chosen path.
		/// </summary>
		private string nazevsouboru;

		

		public string NazevSouboru
		{
			get{return nazevsouboru;}
			set{nazevsouboru=value;}
		}


		private System.ComponentModel.Container components = null;
	
		public SirkyBoku()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Pads the number on the left to four characters after a tab, so 25 becomes "\t  25". With
		/// this padding the sorted list box orders values of up to four digits numerically; longer
		/// numbers get no padding.
		/// </summary>
		private string sFormat(double a)
		{
            string cw;
			string cislo;
            string r;
            cw=a.ToString().Trim();
            switch(cw.Length)
            {
                case 1:cislo="   "+cw;break;
                case 2:cislo="  " +cw;break;
                case 3:cislo=" "+cw;break;
                default:cislo=cw;break;
            }
            r="\t"+cislo;
			return r;
		}

		/// <summary>
		/// Parses the text after the last tab; double.Parse accepts the leading spaces that sFormat
		/// adds, so "\t  25" yields 25.
		/// </summary>
		private double rozmer(string a)
		{
			string hledany=a.Substring(a.LastIndexOf("\t")+1);
			return double.Parse(hledany);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SirkyBoku));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lstBSirkyBok = new System.Windows.Forms.ListBox();
			this.lblSirkyBok = new System.Windows.Forms.Label();
			this.lblNadpis = new System.Windows.Forms.Label();
			this.btnPridat = new System.Windows.Forms.Button();
			this.lblSirka = new System.Windows.Forms.Label();
			this.txtSirkaB = new System.Windows.Forms.TextBox();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnP1 = new System.Windows.Forms.Button();
			this.btnP2 = new System.Windows.Forms.Button();
			this.btnP5 = new System.Windows.Forms.Button();
			this.btnP10 = new System.Windows.Forms.Button();
			this.btnUlozit = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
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
			// lstBSirkyBok
			// 
			this.lstBSirkyBok.Location = new System.Drawing.Point(272, 88);
			this.lstBSirkyBok.Name = "lstBSirkyBok";
			this.lstBSirkyBok.Size = new System.Drawing.Size(128, 173);
			this.lstBSirkyBok.Sorted = true;
			this.lstBSirkyBok.TabIndex = 1;
			// 
			// lblSirkyBok
			// 
			this.lblSirkyBok.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblSirkyBok.ForeColor = System.Drawing.Color.Navy;
			this.lblSirkyBok.Location = new System.Drawing.Point(72, 24);
			this.lblSirkyBok.Name = "lblSirkyBok";
			this.lblSirkyBok.Size = new System.Drawing.Size(336, 23);
			this.lblSirkyBok.TabIndex = 2;
			this.lblSirkyBok.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNadpis
			// 
			this.lblNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadpis.Location = new System.Drawing.Point(272, 64);
			this.lblNadpis.Name = "lblNadpis";
			this.lblNadpis.Size = new System.Drawing.Size(128, 16);
			this.lblNadpis.TabIndex = 3;
			this.lblNadpis.Text = "šířka boku :";
			this.lblNadpis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnPridat
			// 
			this.btnPridat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnPridat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnPridat.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPridat.Location = new System.Drawing.Point(136, 128);
			this.btnPridat.Name = "btnPridat";
			this.btnPridat.Size = new System.Drawing.Size(104, 24);
			this.btnPridat.TabIndex = 4;
			this.btnPridat.Text = "Zapsat";
			this.btnPridat.Click += new System.EventHandler(this.btnPridat_Click);
			// 
			// lblSirka
			// 
			this.lblSirka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblSirka.Location = new System.Drawing.Point(48, 88);
			this.lblSirka.Name = "lblSirka";
			this.lblSirka.Size = new System.Drawing.Size(128, 24);
			this.lblSirka.TabIndex = 5;
			this.lblSirka.Text = "Šířka boku (mm) :";
			this.lblSirka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSirkaB
			// 
			this.txtSirkaB.Location = new System.Drawing.Point(192, 88);
			this.txtSirkaB.Name = "txtSirkaB";
			this.txtSirkaB.Size = new System.Drawing.Size(48, 20);
			this.txtSirkaB.TabIndex = 6;
			this.txtSirkaB.Text = "";
			// 
			// btnVymazat
			// 
			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnVymazat.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnVymazat.Location = new System.Drawing.Point(136, 208);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(104, 23);
			this.btnVymazat.TabIndex = 7;
			this.btnVymazat.Text = "Vymazat";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);
			// 
			// btnP1
			// 
			this.btnP1.BackColor = System.Drawing.Color.GhostWhite;
			this.btnP1.Enabled = false;
			this.btnP1.Location = new System.Drawing.Point(56, 160);
			this.btnP1.Name = "btnP1";
			this.btnP1.Size = new System.Drawing.Size(40, 23);
			this.btnP1.TabIndex = 8;
			this.btnP1.Text = "+1";
			this.btnP1.Click += new System.EventHandler(this.btnP1_Click);
			// 
			// btnP2
			// 
			this.btnP2.BackColor = System.Drawing.Color.GhostWhite;
			this.btnP2.Enabled = false;
			this.btnP2.Location = new System.Drawing.Point(104, 160);
			this.btnP2.Name = "btnP2";
			this.btnP2.Size = new System.Drawing.Size(40, 23);
			this.btnP2.TabIndex = 9;
			this.btnP2.Text = "+2";
			this.btnP2.Click += new System.EventHandler(this.btnP2_Click);
			// 
			// btnP5
			// 
			this.btnP5.BackColor = System.Drawing.Color.GhostWhite;
			this.btnP5.Enabled = false;
			this.btnP5.Location = new System.Drawing.Point(152, 160);
			this.btnP5.Name = "btnP5";
			this.btnP5.Size = new System.Drawing.Size(40, 23);
			this.btnP5.TabIndex = 10;
			this.btnP5.Text = "+5";
			this.btnP5.Click += new System.EventHandler(this.btnP5_Click);
			// 
			// btnP10
			// 
			this.btnP10.BackColor = System.Drawing.Color.GhostWhite;
			this.btnP10.Enabled = false;
			this.btnP10.Location = new System.Drawing.Point(200, 160);
			this.btnP10.Name = "btnP10";
			this.btnP10.Size = new System.Drawing.Size(40, 23);
			this.btnP10.TabIndex = 11;
			this.btnP10.Text = "+10";
			this.btnP10.Click += new System.EventHandler(this.btnP10_Click);
			// 
			// btnUlozit
			// 
			this.btnUlozit.BackColor = System.Drawing.Color.GhostWhite;
			this.btnUlozit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnUlozit.Location = new System.Drawing.Point(256, 280);
			this.btnUlozit.Name = "btnUlozit";
			this.btnUlozit.Size = new System.Drawing.Size(72, 24);
			this.btnUlozit.TabIndex = 12;
			this.btnUlozit.Text = "OK";
			this.btnUlozit.Click += new System.EventHandler(this.btnUlozit_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnStorno.Location = new System.Drawing.Point(336, 280);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(75, 24);
			this.btnStorno.TabIndex = 13;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\User\\My Documents\\Visual Studio Projects\\PV2004\\Pila2006.chm";
			// 
			// SirkyBoku
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(426, 328);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnUlozit);
			this.Controls.Add(this.btnP10);
			this.Controls.Add(this.btnP5);
			this.Controls.Add(this.btnP2);
			this.Controls.Add(this.btnP1);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.txtSirkaB);
			this.Controls.Add(this.lblSirka);
			this.Controls.Add(this.btnPridat);
			this.Controls.Add(this.lblNadpis);
			this.Controls.Add(this.lblSirkyBok);
			this.Controls.Add(this.lstBSirkyBok);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SirkyBoku";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Šířky boku";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SirkyBoku_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SirkyBoku_Load(object sender, System.EventArgs e)
		{
			string ah=System.Windows.Forms.Application.StartupPath + "\\";
			ah+="Pila2006.chm";
			helpProvider1.HelpNamespace=ah;
			helpProvider1.SetHelpKeyword(this,"html\\sirkybok.htm");
			helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);

	
			string x;
			string nazev;
			string cislo;
			// nazevs is used only for display; the unmodified field still drives the loading
			// branches below.
			string nazevs=nazevsouboru.Replace(@"\\",@"\");
			// The label shows the file name without its folder or extension, and the title shows
			// "projektu" in place of "#".
			if(nazevs.Length>0 & !(string.Compare(nazevs,"#")==0))
			{
				nazev=nazevs.Substring(nazevs.LastIndexOf("\\")+1);
				nazev=nazev.Substring(0,nazev.LastIndexOf("."));
				lblSirkyBok.Text=nazev;
			}
			this.Text="Šířky boku  "+nazevs.Replace("#","projektu");
			if(lstBSirkyBok.SelectedIndex<0){btnVymazat.Enabled=false;}
			else{btnVymazat.Enabled=true;}
			if (nazevsouboru.Length>0)
			{
				if(string.Compare(nazevsouboru,"#")==0)
				{
					// Owner must be a frmMain for this cast and the data access that follows.
					frmMain fm=(frmMain) Owner;
					SRB=fm.dataprojektu.SirkyBok;
					for(int j=0;j<SRB.sirka.Count;j++)
					{
						cislo=sFormat((double) SRB.sirka[j]);
                        lstBSirkyBok.Items.Add(cislo);
					}
					if(lstBSirkyBok.Items.Count>0)
					{
						lstBSirkyBok.SelectedIndex=lstBSirkyBok.Items.Count-1;
						btnVymazat.Enabled=true;
					}
				}
				else
				{
					// If the read fails, the error text is shown and editing starts from an empty
					// list.
					if(VeltaLia.PVBasic.CtiSouborSirkyBokOK(nazevsouboru,out SRB,out x))
					{
						for(int j=0;j<SRB.sirka.Count;j++)
						{
							cislo=sFormat((double) SRB.sirka[j]);
							lstBSirkyBok.Items.Add(cislo);
						}
						if(lstBSirkyBok.Items.Count>0)
						{
							lstBSirkyBok.SelectedIndex=lstBSirkyBok.Items.Count-1;
							btnVymazat.Enabled=true;
						}
					}
					else
					{
						MessageBox.Show(x);
						SRB=new VeltaLia.sirkyB();
						SRB.sirka=new ArrayList();
					}
				}
			}
			else
			{
				SRB=new VeltaLia.sirkyB();
				SRB.sirka=new ArrayList();
			}
			txtSirkaB.Focus();
			
			// The step buttons add to the last list item, so they are enabled only when at least
			// one item exists.
			if(lstBSirkyBok.Items.Count>0)
			{
				btnP1.Enabled=true;
				btnP2.Enabled=true;
				btnP5.Enabled=true;
				btnP10.Enabled=true;
			}
			else
			{
				btnP1.Enabled=false;
				btnP2.Enabled=false;
				btnP5.Enabled=false;
				btnP10.Enabled=false;
			}
		}


		/// <summary>
		/// Shared by the add and step handlers, so callers must check for duplicates themselves.
		/// Selecting the last index picks the last item in sorted order, which need not be the one
		/// just added.
		/// </summary>
		private void ZapisSirkuDoSeznamu(double rozmer)
		{
			
				lstBSirkyBok.Items.Add(sFormat(rozmer));
				txtSirkaB.Text="";
				txtSirkaB.Focus();
				btnVymazat.Enabled=true;
				btnP1.Enabled=true;
				btnP2.Enabled=true;
				btnP5.Enabled=true;
				btnP10.Enabled=true;
				btnP10.Enabled=true;
			lstBSirkyBok.SelectedIndex=lstBSirkyBok.Items.Count-1;
		}
		
		private void btnPridat_Click(object sender, System.EventArgs e)
		{
			int c;
			double cislo;
			if(txtSirkaB.Text.Trim().Length==0)
			{
				MessageBox.Show("Chybí údaj 'šířka boku'","Chybějící údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
				try
				{
					// Only whole numbers are accepted; the value is held as a double so it can be
					// compared with rozmer results.
					c=int.Parse(txtSirkaB.Text);
					cislo=c;
				}
				catch
				{
					MessageBox.Show("Chybný formát celočíselného údaje 'šířka boku'","Chybný rozměr",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				// A linear scan rejects any width already in the list.
				for(int j=0;j<lstBSirkyBok.Items.Count;j++)
				{
					if(cislo==rozmer((string)lstBSirkyBok.Items[j]))
					{
						MessageBox.Show("Duplicitní hodnota celočíselného údaje 'šířka boku'","Duplicitní údaj",MessageBoxButtons.OK,MessageBoxIcon.Error);
						txtSirkaB.Focus();
						return;
					}
				}
				ZapisSirkuDoSeznamu(cislo);
				if(lstBSirkyBok.Items.Count>0)lstBSirkyBok.SelectedIndex=lstBSirkyBok.Items.Count-1;
			}
		}

		/// <summary>
		/// Adds 1 to the last listed value, so a last item of "\t  40" gives 41; no duplicate check
		/// is made here.
		/// </summary>
		private void btnP1_Click(object sender, System.EventArgs e)
		{
			double r=rozmer((string)lstBSirkyBok.Items[lstBSirkyBok.Items.Count-1]);
			r+=1;
			ZapisSirkuDoSeznamu(r);
		}

		private void btnP2_Click(object sender, System.EventArgs e)
		{
			double r=rozmer((string)lstBSirkyBok.Items[lstBSirkyBok.Items.Count-1]);
			r+=2;
			ZapisSirkuDoSeznamu(r);
		}

		private void btnP5_Click(object sender, System.EventArgs e)
		{
			double r=rozmer((string)lstBSirkyBok.Items[lstBSirkyBok.Items.Count-1]);
			r+=5;
			ZapisSirkuDoSeznamu(r);
		}

		private void btnP10_Click(object sender, System.EventArgs e)
		{
			double r=rozmer((string)lstBSirkyBok.Items[lstBSirkyBok.Items.Count-1]);
			r+=10;
			ZapisSirkuDoSeznamu(r);
		}

		/// <summary>
		/// Relies on this button being disabled when nothing is selected, because index -1 would
		/// fail on Items. After removal the same index is selected again, or the new last item if
		/// the removed one was last. An emptied list disables deletion and the step buttons.
		/// </summary>
		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			int aktivni=lstBSirkyBok.SelectedIndex;
			lstBSirkyBok.Items.Remove(lstBSirkyBok.Items[aktivni]);
			if(aktivni<lstBSirkyBok.Items.Count)
			{
				lstBSirkyBok.SelectedIndex=aktivni;
			}
			else
			{
				if(lstBSirkyBok.Items.Count>0)
				{
					lstBSirkyBok.SelectedIndex=lstBSirkyBok.Items.Count-1;
				}
			}
			txtSirkaB.Focus();
			if(lstBSirkyBok.SelectedIndex<0)
			{
				btnVymazat.Enabled=false;
				btnP1.Enabled=false;
				btnP2.Enabled=false;
				btnP5.Enabled=false;
				btnP10.Enabled=false;
			}
			else{btnVymazat.Enabled=true;}
		}

		private void btnUlozit_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.Filter="šířky boku|*.srb";
			saveFileDialog1.AddExtension=true;
			string dir=System.Windows.Forms.Application.StartupPath+"\\data\\";
			// InitialDirectory joins the data folder with the whole key, while FileName keeps only
			// the key's last path part with "#" removed.
			saveFileDialog1.InitialDirectory=dir+nazevsouboru;
			saveFileDialog1.FileName=nazevsouboru.Substring(nazevsouboru.LastIndexOf("\\")+1).Replace("#","");
			saveFileDialog1.Title="Soubor typu šířky boku";
	
			
			// The widths are rebuilt from the list in its sorted order, so the saved data matches
			// what is displayed.
			VeltaLia.sirkyB sb=new VeltaLia.sirkyB();
			sb.sirka=new ArrayList();
			for(int j=0;j<lstBSirkyBok.Items.Count;j++)
			{
				sb.sirka.Add(rozmer((string)lstBSirkyBok.Items[j]));
			}
			// For a project component, the data is copied into the project and the project is
			// marked as changed before any disk write.
			if(string.Compare(nazevsouboru,"#")==0)
			{
				frmMain fm=(frmMain) Owner;
				fm.dataprojektu.SirkyBok=VeltaLia.PVBasic.KopieSirkyB(sb);
				fm.dataprojektu.booSirkyB=true;
				fm.projectchanged=true;
			}
			bool dotaz=true;
			// Only a project component asks whether to write a file as well; a file-backed list
			// always goes to the save dialog.
			if(string.Compare(nazevsouboru,"#")==0)
			{
				DialogResult result = MessageBox.Show(this, "Chcete uložit komponentu projektu s údaji o šířkách bočního řeziva také samostatně na disk ?", "Zápis komponenty na disk",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(result==DialogResult.No)dotaz=false;
			}
			if(dotaz)
			{
				if(saveFileDialog1.ShowDialog()==System.Windows.Forms.DialogResult.OK)
				{
					string chyba="";
					string nazev=saveFileDialog1.FileName;
					if(!VeltaLia.PVBasic.ZapisSouborSirkyBokOK(nazev,sb,out chyba))
					{
						MessageBox.Show("Systém hlásí chybu při zápisu nového souboru se šířkami boku:\n\n "+chyba,"Zápis souboru šířek boku",MessageBoxButtons.OK,MessageBoxIcon.Error);
						// A file-backed list stays open after a write error or a cancelled dialog.
						// A project component closes anyway, because its data is already stored in
						// the project.
						if(string.Compare(nazevsouboru,"#")!=0) return;
					}
					else
					{
						MessageBox.Show("Soubor "+nazev+" se šířkami boku byl úspěšně vytvořen","Zápis souboru šířek boku",MessageBoxButtons.OK,MessageBoxIcon.Information);
						NazevSouboru=nazev;
					}
				}
				else if(string.Compare(nazevsouboru,"#")!=0) return;
			}
			Close();
		}

		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}

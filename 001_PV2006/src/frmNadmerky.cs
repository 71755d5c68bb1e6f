/*
 * A dialog for editing a table of size and oversize pairs. Load fills a sorted list box from the
 * owner form's project data, from a file, or with nothing. The list box lines are the working
 * store: each line is a formatted string of size, two tabs and oversize, and rozmer and nadmerek
 * parse the numbers back out of it. Zapsat and Vymazat edit only those lines. OK rebuilds a
 * nadmerky structure from the lines, stores it in the project in "#" mode, and can also write it
 * to a file. NazevSouboru must be set before the form loads, because Load reads it without a null
 * check.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using VeltaLia;

namespace PV2004
{
	public class frmNadmerky : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstBNadmira;
		private System.Windows.Forms.Label lblOdRozmeru;
		private System.Windows.Forms.TextBox txtRozmer;
		private System.Windows.Forms.Label lblNadmira;
		private System.Windows.Forms.TextBox txtNadmerek;
		private System.Windows.Forms.Button btnPridat;
		private System.Windows.Forms.Button btnVymazat;
		private System.Windows.Forms.Button btnUlozit;
		private System.Windows.Forms.Label lblNadpis;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblNadmerek;
		private System.Windows.Forms.Button btnStorno;

		/// <summary>
		/// The owning main form; it is assigned from Owner only in "#" mode, so it is unset
		/// otherwise.
		/// </summary>
		private frmMain f;
		/// <summary>
		/// The loaded data, used only to fill the list box; saving rebuilds the data from the list
		/// lines instead.
		/// </summary>
		private VeltaLia.nadmerky nadmer;
		private System.Windows.Forms.HelpProvider helpProvider1;
		
		/// <summary>
		/// Selects the source: "#" means the project's own component, an empty string means a new
		/// empty table, and anything else is a file path to read.
		/// </summary>
		private string nazevsouboru;
		public string NazevSouboru 
		{
			get { return nazevsouboru; }
			set { nazevsouboru = value;}
		}


		private System.ComponentModel.Container components = null;


		public frmNadmerky()
		{
			InitializeComponent();
		}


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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmNadmerky));
			this.lstBNadmira = new System.Windows.Forms.ListBox();
			this.lblNadpis = new System.Windows.Forms.Label();
			this.lblOdRozmeru = new System.Windows.Forms.Label();
			this.txtRozmer = new System.Windows.Forms.TextBox();
			this.lblNadmira = new System.Windows.Forms.Label();
			this.txtNadmerek = new System.Windows.Forms.TextBox();
			this.btnPridat = new System.Windows.Forms.Button();
			this.btnVymazat = new System.Windows.Forms.Button();
			this.btnUlozit = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblNadmerek = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// lstBNadmira
			// 
			this.lstBNadmira.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lstBNadmira.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lstBNadmira.Location = new System.Drawing.Point(208, 96);
			this.lstBNadmira.Name = "lstBNadmira";
			this.lstBNadmira.Size = new System.Drawing.Size(200, 160);
			this.lstBNadmira.Sorted = true;
			this.lstBNadmira.TabIndex = 0;
			this.lstBNadmira.SelectedIndexChanged += new System.EventHandler(this.lstBNadmira_SelectedIndexChanged);
			// 
			// lblNadpis
			// 
			this.lblNadpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadpis.Location = new System.Drawing.Point(216, 72);
			this.lblNadpis.Name = "lblNadpis";
			this.lblNadpis.Size = new System.Drawing.Size(192, 16);
			this.lblNadpis.TabIndex = 1;
			this.lblNadpis.Text = "od rozměru :               nadměrek :";
			// 
			// lblOdRozmeru
			// 
			this.lblOdRozmeru.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOdRozmeru.Location = new System.Drawing.Point(16, 96);
			this.lblOdRozmeru.Name = "lblOdRozmeru";
			this.lblOdRozmeru.Size = new System.Drawing.Size(112, 16);
			this.lblOdRozmeru.TabIndex = 3;
			this.lblOdRozmeru.Text = "od rozměru (mm) :";
			// 
			// txtRozmer
			// 
			this.txtRozmer.Location = new System.Drawing.Point(136, 96);
			this.txtRozmer.Name = "txtRozmer";
			this.txtRozmer.Size = new System.Drawing.Size(48, 20);
			this.txtRozmer.TabIndex = 4;
			this.txtRozmer.Text = "";
			// 
			// lblNadmira
			// 
			this.lblNadmira.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadmira.Location = new System.Drawing.Point(16, 128);
			this.lblNadmira.Name = "lblNadmira";
			this.lblNadmira.Size = new System.Drawing.Size(104, 23);
			this.lblNadmira.TabIndex = 6;
			this.lblNadmira.Text = "nadměrek (mm) :";
			// 
			// txtNadmerek
			// 
			this.txtNadmerek.Location = new System.Drawing.Point(136, 128);
			this.txtNadmerek.Name = "txtNadmerek";
			this.txtNadmerek.Size = new System.Drawing.Size(48, 20);
			this.txtNadmerek.TabIndex = 7;
			this.txtNadmerek.Text = "";
			// 
			// btnPridat
			// 
			this.btnPridat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnPridat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnPridat.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPridat.Location = new System.Drawing.Point(80, 168);
			this.btnPridat.Name = "btnPridat";
			this.btnPridat.Size = new System.Drawing.Size(104, 24);
			this.btnPridat.TabIndex = 8;
			this.btnPridat.Text = "Zapsat";
			this.btnPridat.Click += new System.EventHandler(this.btnPridat_Click);
			// 
			// btnVymazat
			// 
			this.btnVymazat.BackColor = System.Drawing.Color.GhostWhite;
			this.btnVymazat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnVymazat.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnVymazat.Location = new System.Drawing.Point(80, 200);
			this.btnVymazat.Name = "btnVymazat";
			this.btnVymazat.Size = new System.Drawing.Size(104, 24);
			this.btnVymazat.TabIndex = 9;
			this.btnVymazat.Text = "Vymazat      ";
			this.btnVymazat.Click += new System.EventHandler(this.btnVymazat_Click);
			// 
			// btnUlozit
			// 
			this.btnUlozit.BackColor = System.Drawing.Color.GhostWhite;
			this.btnUlozit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnUlozit.Location = new System.Drawing.Point(224, 272);
			this.btnUlozit.Name = "btnUlozit";
			this.btnUlozit.TabIndex = 10;
			this.btnUlozit.Text = "OK";
			this.btnUlozit.Click += new System.EventHandler(this.btnUlozit_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnStorno.Location = new System.Drawing.Point(320, 272);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.TabIndex = 11;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(16, 16);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(40, 40);
			this.pictureBox2.TabIndex = 12;
			this.pictureBox2.TabStop = false;
			// 
			// lblNadmerek
			// 
			this.lblNadmerek.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadmerek.ForeColor = System.Drawing.Color.Navy;
			this.lblNadmerek.Location = new System.Drawing.Point(72, 24);
			this.lblNadmerek.Name = "lblNadmerek";
			this.lblNadmerek.Size = new System.Drawing.Size(336, 24);
			this.lblNadmerek.TabIndex = 13;
			this.lblNadmerek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "";
			// 
			// frmNadmerky
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(426, 328);
			this.Controls.Add(this.lblNadmerek);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnUlozit);
			this.Controls.Add(this.btnVymazat);
			this.Controls.Add(this.btnPridat);
			this.Controls.Add(this.txtNadmerek);
			this.Controls.Add(this.txtRozmer);
			this.Controls.Add(this.lblNadmira);
			this.Controls.Add(this.lblOdRozmeru);
			this.Controls.Add(this.lblNadpis);
			this.Controls.Add(this.lstBNadmira);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNadmerky";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nadměrky";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmNadmerky_Load);
			this.ResumeLayout(false);

		}

		#endregion
		
		/// <summary>
		/// Pads a to four characters with leading spaces so sizes line up in the list; for example,
		/// 50 becomes "  50" and yields "  50\t\t1.5" for b = 1.5. Values of four or more
		/// characters are left as they are. rozmer and nadmerek depend on the tab separator written
		/// here.
		/// </summary>
		private string sFormat(double a, double b)
		{
			string s;
			
			string rozmer = a.ToString().Trim();
			switch (rozmer.Length)
			{
				case 1:
					rozmer = "   " + rozmer;
					break;
				case 2:
					rozmer = "  " + rozmer;
					break;
				case 3:
					rozmer = " " + rozmer;
					break;
				default:
					break;
			}
			string nadmer = b.ToString().Trim();
			s = rozmer + "\t\t" + nadmer;	

			return s;
		}
		
		private void frmNadmerky_Load(object sender, System.EventArgs e)
		{
			// Pripravi kontextovou napovedu
			string s = System.Windows.Forms.Application.StartupPath + "\\";
			s += "Pila2006.chm";
			helpProvider1.HelpNamespace = s;
			helpProvider1.SetHelpKeyword(this, "html/nadmerky.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			
			string chyba = "", celkkomp;			
			
			string help;		
			string jmeno;

			// Collapses doubled backslashes only for display; the file is still read with the
			// unchanged nazevsouboru.
			help = nazevsouboru.Replace(@"\\", @"\");
			
			if (help.Length>0 & string.Compare(help, "#") != 0 ) 
			{
				// The label shows the bare file name: the text after the last backslash and before
				// the last dot.
				jmeno = help.Substring(help.LastIndexOf(@"\")+1); 
				jmeno = jmeno.Substring(0, jmeno.LastIndexOf("."));
				lblNadmerek.Text=jmeno;
			}

			// In "#" mode the title reads "Nadměrky  projektu"; otherwise it shows the path.
			this.Text = "Nadměrky  " + help.Replace("#", "projektu");			

			if (lstBNadmira.SelectedIndex<0)
			{			
				btnVymazat.Enabled = false;
			}
			else
			{
				btnVymazat.Enabled = true;
			}
			
			
			if (nazevsouboru.Length > 0) // neprazdny => cteme ze souboru i,o
			{
				if (string.Compare(nazevsouboru, "#")== 0) 
				{
					// "#" mode needs the form to have been shown with a frmMain owner, because the
					// data comes from its dataprojektu.
					f = (frmMain)this.Owner;
					
					nadmer = f.dataprojektu.Nadmerky;
					
					int pocet= nadmer.mira.Count;
					for (int i=0; i<pocet; i++)
					{
						celkkomp=sFormat((double)nadmer.mira[i], (double)nadmer.nadmira[i]);
						lstBNadmira.Items.Add(celkkomp);
					} // for
				} // if string.Compare
				else // polozky nahrajeme z predaneho souboru
				{
					// If reading fails, the error is shown and the dialog continues with an empty
					// table instead of closing.
					if (PVBasic.CtiSouborNadmerkyOK(this.nazevsouboru, out nadmer, out chyba))
					{
						for (int i=0;i<nadmer.mira.Count;i++)
						{
							celkkomp=sFormat((double)nadmer.mira[i], (double)nadmer.nadmira[i]);
							lstBNadmira.Items.Add(celkkomp);
						}
					} // == ok
					else // chyba pri cteni
					{	
						MessageBox.Show(chyba);
						nadmer = new nadmerky();
						nadmer.mira = new System.Collections.ArrayList();
						nadmer.nadmira = new System.Collections.ArrayList();
					} // else - not ok
				} // else --- cteni ze predaneho souboru							
			} //if neprazdny
			else // jinak prazdne nadmerky
            {
				nadmer = new nadmerky();
				nadmer.mira = new System.Collections.ArrayList();
				nadmer.nadmira = new System.Collections.ArrayList();
            } // else		


			txtRozmer.Focus();

		} // Load
		
		private double rozmer(string a)
		{			
		 	// Parses the text before the first tab. The leading padding spaces added by sFormat
		 	// are accepted by double.Parse.
		 	string help =  a.Substring(0, a.IndexOf("\t"));
			return double.Parse(help); 			
		}

		private double nadmerek(string a)
		{			
			// Takes everything after the first tab, which still starts with the second tab;
			// double.Parse skips that leading whitespace.
			string help = a.Substring(a.IndexOf("\t") + "\t".Length);			
			return double.Parse(help); 
		}

		// etapa 51: Zobrazeni rozmeru a nadmerku k nim
		private void btnPridat_Click(object sender, System.EventArgs e)
		{
			// kontrola zadaneho rozmeru a nadmerku
			if (txtRozmer.Text.Trim().Length==0)
			{								
				MessageBox.Show("Chybí údaj 'rozměr'", "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			if (txtNadmerek.Text.Trim().Length==0)
			{
				MessageBox.Show("Chybí údaj 'nadměrek'", "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			int help_i;
			double help_r;
			try
			{
				// The size must be a whole number. It is parsed as int and then widened to double
				// so it compares exactly with the values parsed from the list lines.
				help_i=int.Parse(txtRozmer.Text);
				help_r =help_i;
			}
			catch
			{											
				MessageBox.Show("Chybný formát číselného údaje 'rozměr'. Údaj musí být celé číslo !", 	"Chybný rozměr", MessageBoxButtons.OK, MessageBoxIcon.Stop);	
				return;
			}

			double m;
			try
			{
				m = double.Parse(txtNadmerek.Text);
			}
			catch
			{												
				MessageBox.Show("Chybný formát číselného údaje 'nadměrek'. Údaj musí být reálné číslo !", "Chybný nadměrek", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtNadmerek.Focus();
				return;
			}
			
			//  jestli uz byl nejaky nadmerek pro zadany rozmer zadan
			DialogResult odpoved;
			// If a line with the same size exists, answering Yes removes it so the new pair
			// replaces it, and No cancels the addition. Selecting a line and pressing Zapsat
			// therefore overwrites that line's oversize.
			for(int i=0; i<lstBNadmira.Items.Count;i++)
				if(help_r==rozmer((string)lstBNadmira.Items[i]))
				{
					odpoved = MessageBox.Show("Duplicitní hodnota číselného údaje 'rozměr'! Mám přepsat hodnotu nadměrku ?", "Duplicitní údaj", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
					if (odpoved == DialogResult.Yes) 
					{
						lstBNadmira.Items.RemoveAt(i);
					}
					else
					{
						txtRozmer.Focus();
						return;
					}
				}

			// Selecting the new line raises SelectedIndexChanged, which refills both text boxes.
			// They are cleared after the selection, so they end up empty.
			lstBNadmira.Items.Add(sFormat(help_r,m));
			
			// zviraznime nove pridanou polozku
			for (int i=0; i<lstBNadmira.Items.Count; i++)
				if (help_r == rozmer((string)lstBNadmira.Items[i]))
					lstBNadmira.SelectedIndex = i;
			
			txtRozmer.Text= "";
			txtNadmerek.Text="";

			// prepne focus do valstniho pole
			txtRozmer.Focus();

			if (lstBNadmira.SelectedIndex<0)
			{			
				btnVymazat.Enabled = false;
			}
			else
			{
				btnVymazat.Enabled = true;
			}


		}

		/// <summary>
		/// Copies the selected pair back into the text boxes so it can be edited and written again.
		/// Vymazat stays enabled only while a line is selected, which is the precondition
		/// btnVymazat_Click relies on.
		/// </summary>
		private void lstBNadmira_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			if (lstBNadmira.SelectedIndex<0)
			{			
				btnVymazat.Enabled = false;
			}
			else
			{
				btnVymazat.Enabled = true;			

				double help;
				help = (double)rozmer((string)lstBNadmira.Items[lstBNadmira.SelectedIndex]);
				txtRozmer.Text = help.ToString();
				help = (double)nadmerek((string)lstBNadmira.Items[lstBNadmira.SelectedIndex]);
				txtNadmerek.Text = help.ToString();
			}
		
		}


		// etapa 53: Odebrani rozmeru a nadmerku

		private void btnVymazat_Click(object sender, System.EventArgs e)
		{
			
			// Afterwards the same position stays selected, or the last line if the removed line
			// was last. For example, removing index 2 of three lines leaves a count of 2, so index
			// 1 is selected.
			int pom = lstBNadmira.SelectedIndex;			
			lstBNadmira.Items.Remove(lstBNadmira.Items[pom]);

			//vybrat na stejne pozici jako byla ta smazana, nebo posledni,pokud smazana byla ta posledni
			if(pom<lstBNadmira.Items.Count)
				lstBNadmira.SelectedIndex=pom;
			else if(lstBNadmira.Items.Count>0)
				lstBNadmira.SelectedIndex=lstBNadmira.Items.Count-1;
								
			txtRozmer.Focus();
			if (lstBNadmira.SelectedIndex<0)
			{			
				btnVymazat.Enabled = false;
			}
			else
			{
				btnVymazat.Enabled = true;
			}
		}

		private void btnUlozit_Click(object sender, System.EventArgs e)
		{			
			// SaveFileDialog - parametry dialogu
			saveFileDialog1.Filter = "nadměrky (*.ndm)|*.ndm";
			saveFileDialog1.AddExtension = true;
			
			string help = System.Windows.Forms.Application.StartupPath + @"\data\";
		
			// In "#" mode FileName becomes empty, because "#" is stripped from the last path
			// segment.
			saveFileDialog1.InitialDirectory = help + nazevsouboru;
			saveFileDialog1.FileName = nazevsouboru.Substring(nazevsouboru.LastIndexOf(@"\")+1).Replace("#","");
			saveFileDialog1.Title = "Soubor typu nadměrky";
		

			// Priprava dat k zapisu (struktura nadmerky)
			nadmerky nadmerky2Zapis = new nadmerky();
			nadmerky2Zapis.mira = new ArrayList();
			nadmerky2Zapis.nadmira = new ArrayList();

			// The saved data is rebuilt from the list lines, so it follows their sorted display
			// order.
			for (int i=0; i<lstBNadmira.Items.Count; i++)
			{
				nadmerky2Zapis.mira.Add(rozmer ((string)lstBNadmira.Items[i]));
				nadmerky2Zapis.nadmira.Add(nadmerek ((string)lstBNadmira.Items[i]));
			}

			// kdyz se zapisuje komponenta projektu - ulozi se nejprve do projektu
			if (string.Compare(nazevsouboru, "#")==0) 
			{	
				// In "#" mode the project copy is updated and marked as changed before the file
				// question is asked, so it persists even if the file is not written.
				f = (frmMain)this.Owner;
				f.dataprojektu.Nadmerky = PVBasic.KopieNadmerku(nadmerky2Zapis);
				f.dataprojektu.booNadmerky = true;
                f.projectchanged=true;
			}

			// Dotaz na soubor zvlast
			bool ZapsatZvlastSoubor=true;
			if (string.Compare(nazevsouboru, "#")==0)
			{
				DialogResult odpoved1 = MessageBox.Show(this, "Chcete uložit komponentu projektu s údaji o nadměrcích také samostatně na disk ?", "Zápis komponenty na disk", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (odpoved1 == DialogResult.No) ZapsatZvlastSoubor = false;
			}

			if (ZapsatZvlastSoubor)
			{
				if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					string chyba="";
					string novynazev;
					novynazev = saveFileDialog1.FileName;
			
					if (!VeltaLia.PVBasic.ZapisSouborNadmerkyOK(novynazev, nadmerky2Zapis, out chyba))
					{
						MessageBox.Show("Systém hlásí chybu při zápisu nového souboru nadměrků:\n\n " + chyba, "Zápis souboru nadměrků", MessageBoxButtons.OK, MessageBoxIcon.Stop);					
						// In file mode, a failed write or a cancelled dialog returns and keeps
						// this dialog open. In "#" mode the dialog closes anyway, because the
						// project already holds the data.
						if (string.Compare(nazevsouboru, "#")!=0) return;
					}
					else
					{
						MessageBox.Show( "Soubor " + novynazev + " s nadměrky byl úspěšně vytvořen", "Zápis souboru nadměrků", MessageBoxButtons.OK, MessageBoxIcon.Information);						
						// After a successful write, NazevSouboru points to the new file, so the
						// caller can read the chosen path.
						NazevSouboru=novynazev;
					}
				} //dialog OK        
				else if (string.Compare(nazevsouboru, "#")!=0) return;
			} // if
			
			this.Close();						
		}

		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			// Closes without saving anything. The button's DialogResult is Cancel, so ShowDialog
			// returns Cancel.
			this.Close();
		}


	} // dlouha trida dialogu


} // namespace

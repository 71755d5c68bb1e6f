/*
 * Lets the user edit one sawing technology record (a VeltaLia.technologie held in techno) in a
 * dialog and either save it back into the owner's project data or write it to a .tch file. On
 * Load, NazevSouboru picks the source: "#" means the owner frmMain's current project, a path means
 * a file read through PVBasic, and an empty string means a new empty record. VratDataTechnologie
 * then pushes the record into the controls. Blank numeric fields and the value -1 map to each
 * other in both directions. The kerf tables and side-board thickness tables live in the list boxes
 * as padded strings until OK, which runs DataOK, then NastavDataTechnologie, then the write-back
 * and save steps.
 */
#define TRACE

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VeltaLia;


namespace PV2004
{
	/// <summary>
	/// Dialogové okno pro editovani technologie sporostovani hranateho proretku
	/// </summary>
	public class frmTechnologie : System.Windows.Forms.Form
	{
		
		#region members
		private System.Windows.Forms.Label lblReSpT;
		private System.Windows.Forms.TextBox txtReSpT;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblReSpZ;
		private System.Windows.Forms.TextBox txtReSpZ;
		private System.Windows.Forms.Label lblReSpOmit;
		private System.Windows.Forms.TextBox txtReSpOmit;
		private System.Windows.Forms.Label lblQ1;
		private System.Windows.Forms.TextBox txtQ1;
		private System.Windows.Forms.Label lblQ2;
		private System.Windows.Forms.TextBox txtQ2;
		private System.Windows.Forms.Label lblOblStr;
		private System.Windows.Forms.TextBox txtOblStr;
		private System.Windows.Forms.Label lblOblBok;
		private System.Windows.Forms.TextBox txtOblBok;
		private System.Windows.Forms.Label lblMxSt;
		private System.Windows.Forms.TextBox txtMxSt;
		private System.Windows.Forms.Label lblMxBT;
		private System.Windows.Forms.TextBox txtMxBT;
		private System.Windows.Forms.Label lblMxBZ;
		private System.Windows.Forms.TextBox txtMxBZ;
		private System.Windows.Forms.Label lblBoKrok;
		private System.Windows.Forms.TextBox txtBoKrok;
		private System.Windows.Forms.Label lblMinBok;
		private System.Windows.Forms.TextBox txtMinBok;
		private System.Windows.Forms.Label lblSbihav;
		private System.Windows.Forms.TextBox txtSbihav;
		private System.Windows.Forms.Label lblPoznamka;
		private System.Windows.Forms.Label lblTabSpary;
		private System.Windows.Forms.Label lblRSTam;
		private System.Windows.Forms.Label lblRSZPET;
		private System.Windows.Forms.Label lblRSdoCepu;
		private System.Windows.Forms.Label lblRSVyskaPrizmy;
		/// <summary>
		/// Holds the TAM kerf table, one row per entry: a pin diameter and a kerf, formatted by
		/// TextTabSpary and parsed back by DoubleTabSpary.
		/// </summary>
		private System.Windows.Forms.ListBox lstbxSparyT;
		private System.Windows.Forms.Label lblRSSparaT;
		private System.Windows.Forms.Label lblRSSparaZ;
		private System.Windows.Forms.Label lblRSCep;
		private System.Windows.Forms.TextBox txtRSDoCepu;
		private System.Windows.Forms.Label lblRSSparaT2;
		private System.Windows.Forms.TextBox txtTabRSSparaT;
		private System.Windows.Forms.Label lblRSPrizma;
		private System.Windows.Forms.TextBox txtRSPrizma;
		private System.Windows.Forms.Label lblRSSparaZ2;
		private System.Windows.Forms.Button btnRSTamAdd;
		private System.Windows.Forms.Button btnRSTamDel;
		private System.Windows.Forms.Button btnRSZpetAdd;
		private System.Windows.Forms.Button btnRSZpetDel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;
		/// <summary>
		/// Holds the ZPET kerf table, one row per entry: a prism height and a kerf, in the same
		/// two-column text format as lstbxSparyT.
		/// </summary>
		private System.Windows.Forms.ListBox lstbxSparyZ;
		private System.Windows.Forms.Label lblTloustkyBoku;
		private System.Windows.Forms.Label lblNavrhUzivatele;
		private System.Windows.Forms.Label lblStrojovyVypocet;
		private System.Windows.Forms.Label lblTlNUTAM;
		private System.Windows.Forms.Label lblTlNUZpet;
		private System.Windows.Forms.Label lblTlSVTam;
		private System.Windows.Forms.Label lblTlSVZpet;
		/// <summary>
		/// Holds the user-entered TAM side thicknesses, one value per row, padded by
		/// TextTabTloustky. A trailing "?" row marks the free slot for the next value.
		/// </summary>
		private System.Windows.Forms.ListBox lstbxTlBTam;
		private System.Windows.Forms.ListBox lstbxTlBZpet;
		/// <summary>
		/// Holds the thickness table for the computed variant. It is edited through txtTlComp and
		/// the Comp buttons, and duplicate values are refused there.
		/// </summary>
		private System.Windows.Forms.ListBox lstbxTlBTamComp;
		private System.Windows.Forms.ListBox lstbxTlBZpetComp;
		/// <summary>
		/// rbUserTam and rbUserZpet decide which of the two user lists the shared txtTlUser box and
		/// its Add/Delete buttons act on.
		/// </summary>
		private System.Windows.Forms.RadioButton rbUserTam;
		private System.Windows.Forms.RadioButton rbUserZpet;
		private System.Windows.Forms.RadioButton rbCompTam;
		private System.Windows.Forms.RadioButton rbCompZpet;
		private System.Windows.Forms.Label lblTlUserr;
		/// <summary>
		/// Shared editor for both user thickness lists; which list it reads from and writes to
		/// follows rbUserTam/rbUserZpet.
		/// </summary>
		private System.Windows.Forms.TextBox txtTlUser;
		private System.Windows.Forms.Label lblTlComp;
		private System.Windows.Forms.TextBox txtTlComp;
		private System.Windows.Forms.Button btnPridatTlUser;
		private System.Windows.Forms.Button btnDelTlUser;
		private System.Windows.Forms.Button btnPridatTlComp;
		private System.Windows.Forms.Button btnDelTlComp;
		private System.Windows.Forms.Label lblporadi;
		private System.Windows.Forms.Label lblTechnologie;
		/// <summary>
		/// Owner form, set in Load only when the project's own technology is being edited ("#").
		/// btnOK uses a local variable of the same name.
		/// </summary>
		private frmMain f;
		/// <summary>
		/// Working record: created or loaded in Load, refilled from the controls by
		/// NastavDataTechnologie, and then written to the owner and/or to disk by btnOK.
		/// </summary>
		private VeltaLia.technologie techno;
		private System.Windows.Forms.TextBox txtTabRSSparaZ;
		private System.Windows.Forms.GroupBox rb;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label lblUzitiTabRS;
		private System.Windows.Forms.Label lblPorezTAM;
		private System.Windows.Forms.GroupBox grpVyberTabRS;
		private System.Windows.Forms.RadioButton rbRSTKonstanta;
		private System.Windows.Forms.RadioButton rbRSTTabulka;
		private System.Windows.Forms.Label lblPorezZPET;
		private System.Windows.Forms.GroupBox grpVyberTabTl;
		private System.Windows.Forms.RadioButton rbRSZKonstanta;
		private System.Windows.Forms.RadioButton rbRSZTabulka;
		private System.Windows.Forms.Label lblUzitiTabTlB;
		private System.Windows.Forms.Label lblTAM;
		private System.Windows.Forms.GroupBox grpVyberTabTlb;
		private System.Windows.Forms.RadioButton rbTabTUzivatel;
		private System.Windows.Forms.RadioButton rbTabTStroj;
		private System.Windows.Forms.Label lblZPET;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rbTabZUzivatel;
		private System.Windows.Forms.RadioButton rbTabZStroj;
		private System.Windows.Forms.HelpProvider helpProvider1;
		#endregion
		#region properties

		/// <summary>
		/// Either "#" for the current project's technology, a file path, or empty for a new record.
		/// It must be non-null before the form loads, because Load and btnOK call string methods on
		/// it. After a successful save it holds the written path.
		/// </summary>
		private string nazevsouboru;
		/// <summary>
		/// specifikace souboru typu prurezu
		/// </summary>
		public string NazevSouboru
		{
			// The caller reads this after the dialog closes to learn which file, if any, was
			// written.
			get{return nazevsouboru;}
			set{nazevsouboru = value;}
		}
		#endregion 

		/// <summary>
		/// Vyžadováno pro podporu Návrháře.
		/// </summary>
			private System.ComponentModel.Container components = null;

		#region construction
		/// <summary>
		/// konstruktor
		/// </summary>
		public frmTechnologie()
		{
			//
			// Požadováno pro podporu Návrháře Windows Form
			//
			InitializeComponent();
		}

		/// <summary>
		/// Uvolnit všechny prostředky, které jsou používány.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed on the explicit path; the base class handles
			// the window itself either way.
			if( disposing )
			{
				if( components  != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region pomocne metody

		/// <summary>
		/// Left-pads each number with spaces to a fixed width and joins the two with two tabs, so
		/// DoubleTabSpary can split the row at the first and last tab. For example, 120 has length
		/// 3, so n = 17 and the loop adds 16 spaces, giving 19 characters before the tabs.
		/// </summary>
		private string TextTabSpary(double a, double b)
		{
			// text do tabulky (listBox) s rozlisnymi spárami TAM a ZPET
			string stra = a.ToString();
			// n is computed once, so the padding is 19 minus the length of the number; a number of
			// 19 or more characters gets no padding.
			for (int i = 1, n = 20 - stra.Length; i < n; i++)
				stra = " " + stra;
			string strb = b.ToString();
			for (int i = 1, n = 20 - strb.Length; i < n; i++)
				strb = " " + strb;
			string str = stra + "\t\t" + strb;
			return str;
		}

		/// <summary>
		/// Pads a thickness with leading spaces. The loop bound is re-evaluated while the string
		/// grows, so roughly half the gap is filled. For 120: the loop adds a space while i &lt; 20
		/// - length, which stops after 8 spaces at 11 characters, the same width as the "
		/// ?" placeholder row.
		/// </summary>
		private string TextTabTloustky (double a)
		{
			// text do tabulky (listBox) s tloustkami bocniho reziva
			string stra = a.ToString();
			for (int i = 1; i < (20 - stra.Length); i++)
				stra = " " + stra;
			return stra;
		}

		/// <summary>
		/// Works only on rows built by TextTabSpary: without a tab, IndexOf returns -1 and
		/// Substring throws. Double.Parse throws on text that is not a number.
		/// </summary>
		private void DoubleTabSpary (string s, out double a, out double b)
		{
			// pomocná metoda, převede string na dvě číselné  hodnoty
			//		s = string se známými počátečními a koncovými znaky
			//		out a = double hodnota v první pozici
			//		out b = double hodnota v druhé pozici
			string sa = s.Substring(0, s.IndexOf("\t"));
			sa = sa.Trim();
			a = double.Parse(sa);
			// LastIndexOf skips past both separating tabs, so the second value is read from
			// whatever follows the last tab.
			sa = s.Substring(s.LastIndexOf("\t")+1);
			sa = sa.Trim();
			b = double.Parse(sa);
		}

		/// <summary>
		/// Callers must skip the "?" placeholder rows first, because Double.Parse would throw on
		/// them.
		/// </summary>
		private void DoubleTabTloustky(string s, out double a)
		{
			// pomocná metoda, převede string na číselnou hodnotu
			//		s =  string se známými počátečními a koncovými znaky
			//		out a = double hodnota
			string sa = s;
			sa = sa.Trim();
			a = double.Parse(sa);
		}

		/// <summary>
		/// Copies every control into techno. It assumes DataOK has already passed, because each
		/// Parse call here throws on bad text. Each blank field becomes the -1 sentinel, and each
		/// table is cleared and rebuilt from its list box rows.
		/// </summary>
		private void NastavDataTechnologie()
		{
			// načtení dat technologie z formulaře
			string str = "";
			double a = 0.0;
			double b = 0.0;

			// Blank becomes -1.0. VratDataTechnologie shows any negative value as blank, so a
			// blank field survives a save and reload unchanged.
			str = txtReSpT.Text.Trim();
			if (str.Length == 0)
				techno.ReSpT = -1.0;
			else
				techno.ReSpT = Double.Parse(str);

			str = txtReSpZ.Text.Trim();
			if (str.Length == 0)
				techno.ReSpZ = -1.0;
			else
				techno.ReSpZ = Double.Parse(str);

			str = txtReSpOmit.Text.Trim();
			if (str.Length == 0)
				techno.ReSpOmit = -1.0;
			else
				techno.ReSpOmit = Double.Parse(str);

			str = txtQ1.Text.Trim();
			if (str.Length == 0)
				techno.Q1 = -1.0;
			else
				techno.Q1 = Double.Parse(str);

			str = txtQ2.Text.Trim();
			if (str.Length == 0)
				techno.Q2 = -1.0;
			else
				techno.Q2 = Double.Parse(str);

			str = txtOblStr.Text.Trim();
			if (str.Length == 0)
				techno.OblStr = -1.0;
			else
				techno.OblStr = Double.Parse(str);

			str = txtOblBok.Text.Trim();
			if (str.Length == 0)
				techno.OblBok = -1.0;
			else
				techno.OblBok = Double.Parse(str);

			// The board-count fields are integers and use -1 as their blank sentinel.
			str = txtMxSt.Text.Trim();
			if (str.Length == 0)
				techno.MxSt = -1;
			else
				techno.MxSt = int.Parse(str);

			str = txtMxBT.Text.Trim();
			if (str.Length == 0)
				techno.MxBT = -1;
			else
				techno.MxBT = int.Parse(str);

			str = txtMxBZ.Text.Trim();
			if (str.Length == 0)
				techno.MxBZ = -1;
			else
				techno.MxBZ = int.Parse(str);

			str = txtBoKrok.Text.Trim();
			if (str.Length == 0)
				techno.BoKrok = -1.0;
			else
				techno.BoKrok = Double.Parse(str);

			str = txtMinBok.Text.Trim();
			if (str.Length == 0)
				techno.MinBok = -1.0;
			else
				techno.MinBok = Double.Parse(str);

			str = txtSbihav.Text.Trim();
			if (str.Length == 0)
				techno.Sbihav = -1.0;
			else
				techno.Sbihav = Double.Parse(str);

			// rozmer and spara are parallel lists. Clearing both and adding one value to each per
			// row keeps index i of rozmer paired with index i of spara.
			techno.sparyT.rozmer.Clear();
			techno.sparyT.spara.Clear();
			for (int i = 0; i < lstbxSparyT.Items.Count; i++)
			{
				str = (string)lstbxSparyT.Items[i];
				DoubleTabSpary(str, out a, out b);
				techno.sparyT.rozmer.Add(a);
				techno.sparyT.spara.Add(b);
			}

			techno.sparyZ.rozmer.Clear();
			techno.sparyZ.spara.Clear();
			for (int i = 0; i < lstbxSparyZ.Items.Count; i++)
			{
				str = (string)lstbxSparyZ.Items[i];
				DoubleTabSpary(str, out a, out b);
				techno.sparyZ.rozmer.Add(a);
				techno.sparyZ.spara.Add(b);
			}

			techno.TlBUser.TlT.Clear();
			for (int i = 0; i < lstbxTlBTam.Items.Count; i++)
			{
				str = (string)lstbxTlBTam.Items[i];
				// Skips the "?" placeholder row, so only real thicknesses reach TlT. Every other
				// row must parse as a number.
				if (str.IndexOf("?") < 0)
				{
					DoubleTabTloustky(str, out a);
					techno.TlBUser.TlT.Add(a);
				}
			}

			techno.TlBUser.TlZ.Clear();
			for (int i = 0; i < lstbxTlBZpet.Items.Count; i++)
			{
				str = (string)lstbxTlBZpet.Items[i];
				if (str.IndexOf("?") < 0)
				{
					DoubleTabTloustky(str, out a);
					techno.TlBUser.TlZ.Add(a);
				}
			}

			techno.TlBComp.TlT.Clear();
			for (int i = 0; i < lstbxTlBTamComp.Items.Count; i++)
			{
				str = (string)lstbxTlBTamComp.Items[i];
				if (str.IndexOf("?") < 0)
				{
					DoubleTabTloustky(str, out a);
					techno.TlBComp.TlT.Add(a);
				}
			}

			techno.TlBComp.TlZ.Clear();
			for (int i = 0; i < lstbxTlBZpetComp.Items.Count; i++)
			{
				str = (string)lstbxTlBZpetComp.Items[i];
				if (str.IndexOf("?") < 0)
				{
					DoubleTabTloustky(str, out a);
					techno.TlBComp.TlZ.Add(a);
				}
			}

			// uziti tabulek rezne spary
			if (rbRSTTabulka.Checked)
				techno.booTabRSTam = true;
			else
				techno.booTabRSTam = false;
			// The ZPET table flag is derived the same way: true only when the "tabulka" button is
			// checked, false for "konstanta".
			if (rbRSZTabulka.Checked)
				techno.booTabRSZpet = true;
			else
				techno.booTabRSZpet = false;

			// uziti tabulek tlousteky boku
			if (rbTabTUzivatel.Checked)
				techno.booTabTlBTamUser = true;
			else
				techno.booTabTlBTamUser = false;
			// A true flag means the user table is used on that side; a false flag means the
			// computer table ("počítač") is used.
			if (rbTabZUzivatel.Checked)
				techno.booTabTlBZpetUser = true;
			else
				techno.booTabTlBZpetUser = false;
		}

		/// <summary>
		/// Fills the controls from techno, the reverse of NastavDataTechnologie. Negative numbers
		/// show as blank. Table rows are rebuilt from the parallel lists, and each thickness list
		/// gets its "?" slot and a selection. Radio buttons are set last, so their CheckedChanged
		/// handlers settle which controls are enabled.
		/// </summary>
		private void VratDataTechnologie()
		{
			// doplneni formulare daty technologie
			if (techno.ReSpT >= 0.0)
				txtReSpT.Text = techno.ReSpT.ToString();
			else
				txtReSpT.Text = "";
			if (techno.ReSpZ >= 0.0)
				txtReSpZ.Text = techno.ReSpZ.ToString();
			else
				txtReSpZ.Text = "";
			if (techno.ReSpOmit >= 0.0)
				txtReSpOmit.Text = techno.ReSpOmit.ToString();
			else
				txtReSpOmit.Text = "";

			if (techno.Q1 >= 0.0)
				txtQ1.Text = techno.Q1.ToString();
			else
				txtQ1.Text = "";
			if (techno.Q2 >= 0.0)
				txtQ2.Text = techno.Q2.ToString();
			else
				txtQ2.Text = "";

			if (techno.OblStr >= 0.0)
				txtOblStr.Text = techno.OblStr.ToString();
			else
				txtOblStr.Text = "";
			if (techno.OblBok >= 0.0)
				txtOblBok.Text = techno.OblBok.ToString();
			else
				txtOblBok.Text = "";

			if (techno.MxSt >= 0)
				txtMxSt.Text = techno.MxSt.ToString();
			else
				txtMxSt.Text = "";
			if (techno.MxBT >= 0)
				txtMxBT.Text = techno.MxBT.ToString();
			else
				txtMxBT.Text = "";
			if (techno.MxBZ >= 0)
				txtMxBZ.Text = techno.MxBZ.ToString();
			else
				txtMxBZ.Text = "";

			if (techno.BoKrok >= 0.0)
				txtBoKrok.Text = techno.BoKrok.ToString();
			else
			{
				txtBoKrok.Text = "";
			}


			if (techno.MinBok >= 0.0)
				txtMinBok.Text = techno.MinBok.ToString();
			else
				txtMinBok.Text = "";

			if (techno.Sbihav >= 0.0)
				txtSbihav.Text = techno.Sbihav.ToString();
			else
				txtSbihav.Text = "";

			// zaplneni tabulek rezne spary
			lstbxSparyT.Items.Clear();
			// Elements are unboxed with (double), so the lists must hold doubles. spara needs at
			// least as many items as rozmer.
			for (int i = 0 ; i < techno.sparyT.rozmer.Count; i++)
				lstbxSparyT.Items.Add(TextTabSpary((double)techno.sparyT.rozmer[i], (double)techno.sparyT.spara[i]));
			// Delete is offered only when the table has rows to remove.
			if (lstbxSparyT.Items.Count > 0)
			{
				btnRSTamDel.Enabled = true;
			}
			else
			{
				btnRSTamDel.Enabled = false;
			}

			lstbxSparyZ.Items.Clear();
			for (int i = 0 ; i < techno.sparyZ.rozmer.Count; i++)
				lstbxSparyZ.Items.Add(TextTabSpary((double)techno.sparyZ.rozmer[i], (double)techno.sparyZ.spara[i]));
			if (lstbxSparyZ.Items.Count > 0)
			{
				btnRSZpetDel.Enabled = true;
			}
			else
			{
				btnRSZpetDel.Enabled = false;
			}

			// uzivatelem zadana Tab bocnich tlousteky
			lstbxTlBTam.Items.Clear();
			for (int i = 0 ; i < techno.TlBUser.TlT.Count; i++)
				lstbxTlBTam.Items.Add(TextTabTloustky((double)techno.TlBUser.TlT[i]));
			// Below four rows a "?" slot is appended and selected, so the next Add fills it.
			// Example: two stored values give rows [v1, v2, ?] with "?" selected, the box empty
			// and Delete disabled. With four values there is no slot, and the last value is
			// selected and shown.
			if (lstbxTlBTam.Items.Count < 4)
			{
				lstbxTlBTam.Items.Add("          ?");
				lstbxTlBTam.SelectedIndex = lstbxTlBTam.Items.Count-1;
				txtTlUser.Text = "";
				btnDelTlUser.Enabled = false;
			}
			else
			{
				lstbxTlBTam.SelectedIndex = lstbxTlBTam.Items.Count-1;
				// The text box receives the padded form of the value, leading spaces included.
				txtTlUser.Text = TextTabTloustky((double)techno.TlBUser.TlT[lstbxTlBTam.SelectedIndex]);
				btnDelTlUser.Enabled = true;
			}
			lstbxTlBZpet.Items.Clear();
			for (int i = 0 ; i < techno.TlBUser.TlZ.Count; i++)
				lstbxTlBZpet.Items.Add(TextTabTloustky((double)techno.TlBUser.TlZ[i]));
			if (lstbxTlBZpet.Items.Count < 4)
			{
				lstbxTlBZpet.Items.Add("          ?");
				lstbxTlBZpet.SelectedIndex = lstbxTlBZpet.Items.Count-1;
			}
			else
			{
				lstbxTlBZpet.SelectedIndex = lstbxTlBZpet.Items.Count-1;
			}
			// Puts the TAM side in front: only the TAM user list is enabled, so only it follows
			// the shared editor until the radio button changes.
			rbUserTam.Select();
			lstbxTlBTam.Enabled = true;
			lstbxTlBZpet.Enabled = false;

			// programem zadana Tab bocnich tlousteky
			lstbxTlBTamComp.Items.Clear();
			for (int i = 0 ; i < techno.TlBComp.TlT.Count; i++)
				lstbxTlBTamComp.Items.Add(TextTabTloustky((double)techno.TlBComp.TlT[i]));
			if (lstbxTlBTamComp.Items.Count < 4)
			{
				lstbxTlBTamComp.Items.Add("          ?");
				lstbxTlBTamComp.SelectedIndex = lstbxTlBTamComp.Items.Count-1;
				txtTlComp.Text = "";
				btnDelTlComp.Enabled = false;
			}
			else
			{
				lstbxTlBTamComp.SelectedIndex = lstbxTlBTamComp.Items.Count-1;
				txtTlComp.Text = TextTabTloustky((double)techno.TlBComp.TlT[lstbxTlBTamComp.SelectedIndex]);
				btnDelTlComp.Enabled = true;
			}
			lstbxTlBZpetComp.Items.Clear();
			for (int i = 0 ; i < techno.TlBComp.TlZ.Count; i++)
				lstbxTlBZpetComp.Items.Add(TextTabTloustky((double)techno.TlBComp.TlZ[i]));
			if (lstbxTlBZpetComp.Items.Count < 4)
			{
				lstbxTlBZpetComp.Items.Add("          ?");
				lstbxTlBZpetComp.SelectedIndex = lstbxTlBZpetComp.Items.Count-1;
			}
			else
			{
				lstbxTlBZpetComp.SelectedIndex = lstbxTlBZpetComp.Items.Count-1;
			}
			// Same arrangement for the computed tables: TAM enabled, ZPET disabled.
			rbCompTam.Select();
			lstbxTlBTamComp.Enabled = true;
			lstbxTlBZpetComp.Enabled = false;

			// uziti tabulek tlousteky boku RS
			if (techno.booTabRSTam)
				rbRSTTabulka.Checked = true;
			else
				rbRSTKonstanta.Checked = true;
			// Setting Checked here raises rbRSTKonstanta_/rbRSZKonstanta_CheckedChanged when the
			// state changes. Those handlers then enable or disable the kerf table controls,
			// overriding the Delete-button state set earlier in this method.
			if (techno.booTabRSZpet)
				rbRSZTabulka.Checked = true;
			else
				rbRSZKonstanta.Checked = true;

			// uziti tabulek tlousteky boku
			if (techno.booTabTlBTamUser)
				rbTabTUzivatel.Checked = true;
			else
				rbTabTStroj.Checked = true;
			if (techno.booTabTlBZpetUser)
				rbTabZUzivatel.Checked = true;
			else
				rbTabZStroj.Checked = true;
		}

		/// <summary>
		/// Validates the text fields in form order and stops at the first failure: it shows a
		/// message, focuses the offending box and returns false. Blank is always accepted. Kerfs,
		/// BoKrok, MinBok and Sbihav must be &gt;= 0; Q1, Q2, OblStr and OblBok must lie in [0, 1];
		/// MxSt must be an integer &gt;= 0; MxBT and MxBZ must be integers from 0 to 4. The table
		/// list boxes are not checked here.
		/// </summary>
		private bool DataOK()
		{
			// kontrola formulare daty technologie
			string str = txtReSpT.Text.Trim();
			double a;
			int b;

			if (str.Length > 0)
			{
				// The bare catch handles every Parse failure, including format and overflow, with
				// the same message.
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Řezná spára TAM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtReSpT.Focus();
					return false;
				}
				// A separate sign check is needed because "-2" parses successfully.
				if (a < 0.0)
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Řezná spára TAM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtReSpT.Focus();
					return false;
				}
			}

			str = txtReSpZ.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Řezná spára ZPĚT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtReSpZ.Focus();
					return false;
				}
				if (a < 0.0)
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Řezná spára ZPĚT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtReSpZ.Focus();
					return false;
				}
			}

			str = txtReSpOmit.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Řezná spára při omítání", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtReSpOmit.Focus();
					return false;
				}
				if (a < 0.0)
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Řezná spára při omítání", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtReSpOmit.Focus();
					return false;
				}
			}

			str = txtQ1.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být reálné číslo nebo může být vynechán !",
						"1. koeficient omezení prizmy", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtQ1.Focus();
					return false;
				}
				// Both bounds are inclusive: 0 and 1 pass, while -0.1 or 1.01 are rejected.
				if (a < 0.0 || a > 1.0)
				{
					MessageBox.Show("Údaj musí ležet v uzavřeném intervalu <0,1>",
						"1. koeficient omezení prizmy", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtQ1.Focus();
					return false;
				}
			}

			str = txtQ2.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být reálné číslo nebo může být vynechán !",
						"2. koeficient omezení prizmy", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtQ2.Focus();
					return false;
				}
				if (a < 0.0 || a > 1.0)
				{
					MessageBox.Show("Údaj musí ležet v uzavřeném intervalu <0,1>",
						"2. koeficient omezení prizmy", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtQ2.Focus();
					return false;
				}
			}

			str = txtOblStr.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být reálné číslo nebo může být vynechán !",
						"Koeficient pro obliny střed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtOblStr.Focus();
					return false;
				}
				if (a < 0.0 || a > 1.0)
				{
					MessageBox.Show("Údaj musí ležet v uzavřeném intervalu <0,1>",
						"Koeficient pro obliny střed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtOblStr.Focus();
					return false;
				}
			}

			str = txtOblBok.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být reálné číslo nebo může být vynechán !",
						"Koeficient pro obliny bok", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtOblBok.Focus();
					return false;
				}
				if (a < 0.0 || a > 1.0)
				{
					MessageBox.Show("Údaj musí ležet v uzavřeném intervalu <0,1>",
						"Koeficient pro obliny bok", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtOblBok.Focus();
					return false;
				}
			}

			str = txtMxSt.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					// int.Parse rejects decimal input such as "2.5", so the board counts must be
					// whole numbers.
					b = int.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být celé nezáporné číslo nebo může být údaj vynechán !",
						"Maximum desek střed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMxSt.Focus();
					return false;
				}
				if (b < 0)
				{
					MessageBox.Show("Údaj musí být celé nezáporné číslo nebo může být údaj vynechán !",
						"Maximum desek střed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMxSt.Focus();
					return false;
				}
			}

			str = txtMxBT.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					b = int.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být celé nezáporné číslo menší nebo rovno čtyřem nebo může být údaj vynechán !",
						"Maximum desek bok TAM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMxBT.Focus();
					return false;
				}
				// The range is inclusive: "4" passes, "5" parses but is rejected here.
				if (b < 0 || b > 4)
				{
					MessageBox.Show("Údaj musí být celé nezáporné číslo menší nebo rovno čtyřem nebo může být údaj vynechán !",
						"Maximum desek bok TAM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMxBT.Focus();
					return false;
				}
			}

			str = txtMxBZ.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					b = int.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být celé nezáporné číslo menší nebo rovno čtyřem nebo může být údaj vynechán !",
						"Maximum desek bok ZPĚT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMxBZ.Focus();
					return false;
				}
				if (b < 0 || b > 4)
				{
					MessageBox.Show("Údaj musí být celé nezáporné číslo menší nebo rovno čtyřem nebo může být údaj vynechán !",
						"Maximum desek bok ZPĚT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMxBZ.Focus();
					return false;
				}
			}

			str = txtBoKrok.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Délka intervalu krácení boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtBoKrok.Focus();
					return false;
				}
				if (a < 0.0)
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Délka intervalu krácení boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtBoKrok.Focus();
					return false;
				}
			}

			str = txtMinBok.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Minimální přípustná délka boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMinBok.Focus();
					return false;
				}
				if (a < 0.0)
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Minimální přípustná délka boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtMinBok.Focus();
					return false;
				}
			}

			str = txtSbihav.Text.Trim();
			if (str.Length > 0)
			{
				try
				{
					a = Double.Parse(str);
				}
				catch
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Sbíhavost", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtSbihav.Focus();
					return false;
				}
				if (a < 0.0)
				{
					MessageBox.Show("Údaj musí být nezáporné reálné číslo nebo může být vynechán !",
						"Sbíhavost", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtSbihav.Focus();
					return false;
				}
			}


			// Reached only when every non-blank field parsed and lay within its range.
			return true;
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Metoda vyžadovaná pro podporu Návrháře - neupravovat
		/// obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTechnologie));
			this.lblReSpT = new System.Windows.Forms.Label();
			this.txtReSpT = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblReSpZ = new System.Windows.Forms.Label();
			this.txtReSpZ = new System.Windows.Forms.TextBox();
			this.lblReSpOmit = new System.Windows.Forms.Label();
			this.txtReSpOmit = new System.Windows.Forms.TextBox();
			this.lblQ1 = new System.Windows.Forms.Label();
			this.txtQ1 = new System.Windows.Forms.TextBox();
			this.lblQ2 = new System.Windows.Forms.Label();
			this.txtQ2 = new System.Windows.Forms.TextBox();
			this.lblOblStr = new System.Windows.Forms.Label();
			this.txtOblStr = new System.Windows.Forms.TextBox();
			this.lblOblBok = new System.Windows.Forms.Label();
			this.txtOblBok = new System.Windows.Forms.TextBox();
			this.lblMxSt = new System.Windows.Forms.Label();
			this.txtMxSt = new System.Windows.Forms.TextBox();
			this.lblMxBT = new System.Windows.Forms.Label();
			this.txtMxBT = new System.Windows.Forms.TextBox();
			this.lblMxBZ = new System.Windows.Forms.Label();
			this.txtMxBZ = new System.Windows.Forms.TextBox();
			this.lblBoKrok = new System.Windows.Forms.Label();
			this.txtBoKrok = new System.Windows.Forms.TextBox();
			this.lblMinBok = new System.Windows.Forms.Label();
			this.txtMinBok = new System.Windows.Forms.TextBox();
			this.lblSbihav = new System.Windows.Forms.Label();
			this.txtSbihav = new System.Windows.Forms.TextBox();
			this.lblPoznamka = new System.Windows.Forms.Label();
			this.lblTabSpary = new System.Windows.Forms.Label();
			this.lblRSTam = new System.Windows.Forms.Label();
			this.lblRSZPET = new System.Windows.Forms.Label();
			this.lstbxSparyT = new System.Windows.Forms.ListBox();
			this.lstbxSparyZ = new System.Windows.Forms.ListBox();
			this.lblRSdoCepu = new System.Windows.Forms.Label();
			this.lblRSSparaT = new System.Windows.Forms.Label();
			this.lblRSVyskaPrizmy = new System.Windows.Forms.Label();
			this.lblRSSparaZ = new System.Windows.Forms.Label();
			this.lblRSCep = new System.Windows.Forms.Label();
			this.txtRSDoCepu = new System.Windows.Forms.TextBox();
			this.lblRSSparaT2 = new System.Windows.Forms.Label();
			this.txtTabRSSparaT = new System.Windows.Forms.TextBox();
			this.lblRSPrizma = new System.Windows.Forms.Label();
			this.txtRSPrizma = new System.Windows.Forms.TextBox();
			this.lblRSSparaZ2 = new System.Windows.Forms.Label();
			this.txtTabRSSparaZ = new System.Windows.Forms.TextBox();
			this.btnRSTamAdd = new System.Windows.Forms.Button();
			this.btnRSTamDel = new System.Windows.Forms.Button();
			this.btnRSZpetAdd = new System.Windows.Forms.Button();
			this.btnRSZpetDel = new System.Windows.Forms.Button();
			this.lblTloustkyBoku = new System.Windows.Forms.Label();
			this.lblNavrhUzivatele = new System.Windows.Forms.Label();
			this.lblStrojovyVypocet = new System.Windows.Forms.Label();
			this.lblTlNUTAM = new System.Windows.Forms.Label();
			this.lblTlNUZpet = new System.Windows.Forms.Label();
			this.lblTlSVTam = new System.Windows.Forms.Label();
			this.lblTlSVZpet = new System.Windows.Forms.Label();
			this.lstbxTlBTam = new System.Windows.Forms.ListBox();
			this.lstbxTlBZpet = new System.Windows.Forms.ListBox();
			this.lstbxTlBTamComp = new System.Windows.Forms.ListBox();
			this.lstbxTlBZpetComp = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbUserZpet = new System.Windows.Forms.RadioButton();
			this.rbUserTam = new System.Windows.Forms.RadioButton();
			this.rb = new System.Windows.Forms.GroupBox();
			this.rbCompZpet = new System.Windows.Forms.RadioButton();
			this.rbCompTam = new System.Windows.Forms.RadioButton();
			this.lblTlUserr = new System.Windows.Forms.Label();
			this.txtTlUser = new System.Windows.Forms.TextBox();
			this.lblTlComp = new System.Windows.Forms.Label();
			this.txtTlComp = new System.Windows.Forms.TextBox();
			this.btnPridatTlUser = new System.Windows.Forms.Button();
			this.btnDelTlUser = new System.Windows.Forms.Button();
			this.btnPridatTlComp = new System.Windows.Forms.Button();
			this.btnDelTlComp = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.lblporadi = new System.Windows.Forms.Label();
			this.lblTechnologie = new System.Windows.Forms.Label();
			this.btnDefault = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.lblUzitiTabRS = new System.Windows.Forms.Label();
			this.lblPorezTAM = new System.Windows.Forms.Label();
			this.grpVyberTabRS = new System.Windows.Forms.GroupBox();
			this.rbRSTTabulka = new System.Windows.Forms.RadioButton();
			this.rbRSTKonstanta = new System.Windows.Forms.RadioButton();
			this.lblPorezZPET = new System.Windows.Forms.Label();
			this.grpVyberTabTl = new System.Windows.Forms.GroupBox();
			this.rbRSZTabulka = new System.Windows.Forms.RadioButton();
			this.rbRSZKonstanta = new System.Windows.Forms.RadioButton();
			this.lblUzitiTabTlB = new System.Windows.Forms.Label();
			this.lblTAM = new System.Windows.Forms.Label();
			this.grpVyberTabTlb = new System.Windows.Forms.GroupBox();
			this.rbTabTStroj = new System.Windows.Forms.RadioButton();
			this.rbTabTUzivatel = new System.Windows.Forms.RadioButton();
			this.lblZPET = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbTabZStroj = new System.Windows.Forms.RadioButton();
			this.rbTabZUzivatel = new System.Windows.Forms.RadioButton();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.groupBox1.SuspendLayout();
			this.rb.SuspendLayout();
			this.grpVyberTabRS.SuspendLayout();
			this.grpVyberTabTl.SuspendLayout();
			this.grpVyberTabTlb.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblReSpT
			// 
			this.lblReSpT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblReSpT.Location = new System.Drawing.Point(16, 72);
			this.lblReSpT.Name = "lblReSpT";
			this.lblReSpT.Size = new System.Drawing.Size(216, 16);
			this.lblReSpT.TabIndex = 0;
			this.lblReSpT.Text = "řezná spára TAM (mm):";
			this.lblReSpT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtReSpT
			// 
			this.txtReSpT.Location = new System.Drawing.Point(240, 64);
			this.txtReSpT.MaxLength = 4;
			this.txtReSpT.Name = "txtReSpT";
			this.txtReSpT.Size = new System.Drawing.Size(56, 20);
			this.txtReSpT.TabIndex = 1;
			this.txtReSpT.Text = "";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(24, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// lblReSpZ
			// 
			this.lblReSpZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblReSpZ.Location = new System.Drawing.Point(16, 96);
			this.lblReSpZ.Name = "lblReSpZ";
			this.lblReSpZ.Size = new System.Drawing.Size(224, 24);
			this.lblReSpZ.TabIndex = 3;
			this.lblReSpZ.Text = "řezná spára ZPĚT (mm) :";
			this.lblReSpZ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtReSpZ
			// 
			this.txtReSpZ.Location = new System.Drawing.Point(240, 96);
			this.txtReSpZ.MaxLength = 4;
			this.txtReSpZ.Name = "txtReSpZ";
			this.txtReSpZ.Size = new System.Drawing.Size(56, 20);
			this.txtReSpZ.TabIndex = 4;
			this.txtReSpZ.Text = "";
			// 
			// lblReSpOmit
			// 
			this.lblReSpOmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblReSpOmit.Location = new System.Drawing.Point(16, 128);
			this.lblReSpOmit.Name = "lblReSpOmit";
			this.lblReSpOmit.Size = new System.Drawing.Size(224, 24);
			this.lblReSpOmit.TabIndex = 5;
			this.lblReSpOmit.Text = "řezná spára při omítání (mm) :";
			this.lblReSpOmit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblReSpOmit.Click += new System.EventHandler(this.lblReSpOmit_Click);
			// 
			// txtReSpOmit
			// 
			this.txtReSpOmit.Location = new System.Drawing.Point(240, 128);
			this.txtReSpOmit.MaxLength = 4;
			this.txtReSpOmit.Name = "txtReSpOmit";
			this.txtReSpOmit.Size = new System.Drawing.Size(56, 20);
			this.txtReSpOmit.TabIndex = 6;
			this.txtReSpOmit.Text = "";
			// 
			// lblQ1
			// 
			this.lblQ1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblQ1.Location = new System.Drawing.Point(16, 160);
			this.lblQ1.Name = "lblQ1";
			this.lblQ1.Size = new System.Drawing.Size(224, 23);
			this.lblQ1.TabIndex = 7;
			this.lblQ1.Text = "1. koeficient omezení prizmy (0 až 1) :";
			this.lblQ1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtQ1
			// 
			this.txtQ1.Location = new System.Drawing.Point(240, 160);
			this.txtQ1.MaxLength = 5;
			this.txtQ1.Name = "txtQ1";
			this.txtQ1.Size = new System.Drawing.Size(56, 20);
			this.txtQ1.TabIndex = 8;
			this.txtQ1.Text = "";
			// 
			// lblQ2
			// 
			this.lblQ2.AccessibleDescription = "t";
			this.lblQ2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblQ2.Location = new System.Drawing.Point(16, 192);
			this.lblQ2.Name = "lblQ2";
			this.lblQ2.Size = new System.Drawing.Size(224, 24);
			this.lblQ2.TabIndex = 9;
			this.lblQ2.Text = "2. koeficient omezení prizmy (0 až 1) :";
			this.lblQ2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtQ2
			// 
			this.txtQ2.Location = new System.Drawing.Point(240, 192);
			this.txtQ2.MaxLength = 5;
			this.txtQ2.Name = "txtQ2";
			this.txtQ2.Size = new System.Drawing.Size(56, 20);
			this.txtQ2.TabIndex = 10;
			this.txtQ2.Text = "";
			// 
			// lblOblStr
			// 
			this.lblOblStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOblStr.Location = new System.Drawing.Point(16, 224);
			this.lblOblStr.Name = "lblOblStr";
			this.lblOblStr.Size = new System.Drawing.Size(224, 24);
			this.lblOblStr.TabIndex = 11;
			this.lblOblStr.Text = "koeficient pro obliny STŘED (0 až 1) :";
			this.lblOblStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtOblStr
			// 
			this.txtOblStr.Location = new System.Drawing.Point(240, 224);
			this.txtOblStr.MaxLength = 5;
			this.txtOblStr.Name = "txtOblStr";
			this.txtOblStr.Size = new System.Drawing.Size(56, 20);
			this.txtOblStr.TabIndex = 12;
			this.txtOblStr.Text = "";
			this.txtOblStr.TextChanged += new System.EventHandler(this.txtOblStr_TextChanged);
			// 
			// lblOblBok
			// 
			this.lblOblBok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOblBok.Location = new System.Drawing.Point(16, 256);
			this.lblOblBok.Name = "lblOblBok";
			this.lblOblBok.Size = new System.Drawing.Size(224, 24);
			this.lblOblBok.TabIndex = 13;
			this.lblOblBok.Text = "koeficient pro obliny BOK (0 až 1) :";
			this.lblOblBok.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtOblBok
			// 
			this.txtOblBok.Location = new System.Drawing.Point(240, 256);
			this.txtOblBok.MaxLength = 5;
			this.txtOblBok.Name = "txtOblBok";
			this.txtOblBok.Size = new System.Drawing.Size(56, 20);
			this.txtOblBok.TabIndex = 14;
			this.txtOblBok.Text = "";
			// 
			// lblMxSt
			// 
			this.lblMxSt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMxSt.Location = new System.Drawing.Point(24, 288);
			this.lblMxSt.Name = "lblMxSt";
			this.lblMxSt.Size = new System.Drawing.Size(224, 24);
			this.lblMxSt.TabIndex = 15;
			this.lblMxSt.Text = "maximální počet desek STŘED :";
			this.lblMxSt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMxSt
			// 
			this.txtMxSt.CausesValidation = false;
			this.txtMxSt.Location = new System.Drawing.Point(240, 288);
			this.txtMxSt.MaxLength = 3;
			this.txtMxSt.Name = "txtMxSt";
			this.txtMxSt.Size = new System.Drawing.Size(56, 20);
			this.txtMxSt.TabIndex = 16;
			this.txtMxSt.Text = "";
			// 
			// lblMxBT
			// 
			this.lblMxBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMxBT.Location = new System.Drawing.Point(16, 320);
			this.lblMxBT.Name = "lblMxBT";
			this.lblMxBT.Size = new System.Drawing.Size(216, 24);
			this.lblMxBT.TabIndex = 17;
			this.lblMxBT.Text = "* maximální počet desek BOK TAM :";
			this.lblMxBT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMxBT
			// 
			this.txtMxBT.Location = new System.Drawing.Point(240, 320);
			this.txtMxBT.MaxLength = 3;
			this.txtMxBT.Name = "txtMxBT";
			this.txtMxBT.Size = new System.Drawing.Size(56, 20);
			this.txtMxBT.TabIndex = 18;
			this.txtMxBT.Text = "";
			// 
			// lblMxBZ
			// 
			this.lblMxBZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMxBZ.Location = new System.Drawing.Point(16, 352);
			this.lblMxBZ.Name = "lblMxBZ";
			this.lblMxBZ.Size = new System.Drawing.Size(216, 24);
			this.lblMxBZ.TabIndex = 19;
			this.lblMxBZ.Text = "* maximální počet desek BOK ZPĚT :";
			this.lblMxBZ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMxBZ
			// 
			this.txtMxBZ.Location = new System.Drawing.Point(240, 352);
			this.txtMxBZ.MaxLength = 3;
			this.txtMxBZ.Name = "txtMxBZ";
			this.txtMxBZ.Size = new System.Drawing.Size(56, 20);
			this.txtMxBZ.TabIndex = 20;
			this.txtMxBZ.Text = "";
			// 
			// lblBoKrok
			// 
			this.lblBoKrok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblBoKrok.Location = new System.Drawing.Point(16, 384);
			this.lblBoKrok.Name = "lblBoKrok";
			this.lblBoKrok.Size = new System.Drawing.Size(216, 24);
			this.lblBoKrok.TabIndex = 21;
			this.lblBoKrok.Text = "délka intervalu krácení boku (m) :";
			this.lblBoKrok.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBoKrok
			// 
			this.txtBoKrok.Location = new System.Drawing.Point(240, 384);
			this.txtBoKrok.MaxLength = 5;
			this.txtBoKrok.Name = "txtBoKrok";
			this.txtBoKrok.Size = new System.Drawing.Size(56, 20);
			this.txtBoKrok.TabIndex = 22;
			this.txtBoKrok.Text = "";
			// 
			// lblMinBok
			// 
			this.lblMinBok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMinBok.Location = new System.Drawing.Point(16, 416);
			this.lblMinBok.Name = "lblMinBok";
			this.lblMinBok.Size = new System.Drawing.Size(216, 24);
			this.lblMinBok.TabIndex = 23;
			this.lblMinBok.Text = "minimální délka boku (m) :";
			this.lblMinBok.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMinBok
			// 
			this.txtMinBok.Location = new System.Drawing.Point(240, 416);
			this.txtMinBok.MaxLength = 5;
			this.txtMinBok.Name = "txtMinBok";
			this.txtMinBok.Size = new System.Drawing.Size(56, 20);
			this.txtMinBok.TabIndex = 24;
			this.txtMinBok.Text = "";
			// 
			// lblSbihav
			// 
			this.lblSbihav.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblSbihav.Location = new System.Drawing.Point(16, 448);
			this.lblSbihav.Name = "lblSbihav";
			this.lblSbihav.Size = new System.Drawing.Size(216, 24);
			this.lblSbihav.TabIndex = 25;
			this.lblSbihav.Text = "sbíhavost výřezu (cm/m) :";
			this.lblSbihav.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSbihav
			// 
			this.txtSbihav.Location = new System.Drawing.Point(240, 448);
			this.txtSbihav.MaxLength = 4;
			this.txtSbihav.Name = "txtSbihav";
			this.txtSbihav.Size = new System.Drawing.Size(56, 20);
			this.txtSbihav.TabIndex = 26;
			this.txtSbihav.Text = "";
			// 
			// lblPoznamka
			// 
			this.lblPoznamka.Location = new System.Drawing.Point(16, 512);
			this.lblPoznamka.Name = "lblPoznamka";
			this.lblPoznamka.Size = new System.Drawing.Size(144, 24);
			this.lblPoznamka.TabIndex = 27;
			this.lblPoznamka.Text = "*)  na jedné straně závěsu";
			this.lblPoznamka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTabSpary
			// 
			this.lblTabSpary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTabSpary.Location = new System.Drawing.Point(448, 40);
			this.lblTabSpary.Name = "lblTabSpary";
			this.lblTabSpary.Size = new System.Drawing.Size(144, 24);
			this.lblTabSpary.TabIndex = 28;
			this.lblTabSpary.Text = "Tabulky řezných spár :";
			this.lblTabSpary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRSTam
			// 
			this.lblRSTam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblRSTam.Location = new System.Drawing.Point(400, 64);
			this.lblRSTam.Name = "lblRSTam";
			this.lblRSTam.Size = new System.Drawing.Size(56, 16);
			this.lblRSTam.TabIndex = 29;
			this.lblRSTam.Text = "TAM";
			this.lblRSTam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRSZPET
			// 
			this.lblRSZPET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblRSZPET.Location = new System.Drawing.Point(584, 64);
			this.lblRSZPET.Name = "lblRSZPET";
			this.lblRSZPET.Size = new System.Drawing.Size(48, 16);
			this.lblRSZPET.TabIndex = 30;
			this.lblRSZPET.Text = "ZPĚT";
			this.lblRSZPET.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstbxSparyT
			// 
			this.lstbxSparyT.Enabled = false;
			this.lstbxSparyT.Location = new System.Drawing.Point(344, 104);
			this.lstbxSparyT.Name = "lstbxSparyT";
			this.lstbxSparyT.Size = new System.Drawing.Size(168, 56);
			this.lstbxSparyT.Sorted = true;
			this.lstbxSparyT.TabIndex = 31;
			this.lstbxSparyT.SelectedIndexChanged += new System.EventHandler(this.lstbxSparyT_SelectedIndexChanged);
			// 
			// lstbxSparyZ
			// 
			this.lstbxSparyZ.Enabled = false;
			this.lstbxSparyZ.Location = new System.Drawing.Point(528, 104);
			this.lstbxSparyZ.Name = "lstbxSparyZ";
			this.lstbxSparyZ.Size = new System.Drawing.Size(168, 56);
			this.lstbxSparyZ.Sorted = true;
			this.lstbxSparyZ.TabIndex = 32;
			// 
			// lblRSdoCepu
			// 
			this.lblRSdoCepu.Location = new System.Drawing.Point(344, 88);
			this.lblRSdoCepu.Name = "lblRSdoCepu";
			this.lblRSdoCepu.Size = new System.Drawing.Size(96, 16);
			this.lblRSdoCepu.TabIndex = 33;
			this.lblRSdoCepu.Text = "do průměru čepu";
			// 
			// lblRSSparaT
			// 
			this.lblRSSparaT.Location = new System.Drawing.Point(448, 88);
			this.lblRSSparaT.Name = "lblRSSparaT";
			this.lblRSSparaT.Size = new System.Drawing.Size(72, 16);
			this.lblRSSparaT.TabIndex = 34;
			this.lblRSSparaT.Text = "řezná spára";
			// 
			// lblRSVyskaPrizmy
			// 
			this.lblRSVyskaPrizmy.Location = new System.Drawing.Point(528, 88);
			this.lblRSVyskaPrizmy.Name = "lblRSVyskaPrizmy";
			this.lblRSVyskaPrizmy.Size = new System.Drawing.Size(88, 16);
			this.lblRSVyskaPrizmy.TabIndex = 35;
			this.lblRSVyskaPrizmy.Text = "do výšky prizmy";
			// 
			// lblRSSparaZ
			// 
			this.lblRSSparaZ.Location = new System.Drawing.Point(632, 88);
			this.lblRSSparaZ.Name = "lblRSSparaZ";
			this.lblRSSparaZ.Size = new System.Drawing.Size(64, 16);
			this.lblRSSparaZ.TabIndex = 36;
			this.lblRSSparaZ.Text = "řezná spára";
			// 
			// lblRSCep
			// 
			this.lblRSCep.Location = new System.Drawing.Point(336, 168);
			this.lblRSCep.Name = "lblRSCep";
			this.lblRSCep.Size = new System.Drawing.Size(104, 24);
			this.lblRSCep.TabIndex = 37;
			this.lblRSCep.Text = "průměr čepu (cm) :";
			this.lblRSCep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRSDoCepu
			// 
			this.txtRSDoCepu.Enabled = false;
			this.txtRSDoCepu.Location = new System.Drawing.Point(464, 168);
			this.txtRSDoCepu.MaxLength = 3;
			this.txtRSDoCepu.Name = "txtRSDoCepu";
			this.txtRSDoCepu.Size = new System.Drawing.Size(48, 20);
			this.txtRSDoCepu.TabIndex = 38;
			this.txtRSDoCepu.Text = "";
			// 
			// lblRSSparaT2
			// 
			this.lblRSSparaT2.Location = new System.Drawing.Point(344, 200);
			this.lblRSSparaT2.Name = "lblRSSparaT2";
			this.lblRSSparaT2.Size = new System.Drawing.Size(104, 24);
			this.lblRSSparaT2.TabIndex = 39;
			this.lblRSSparaT2.Text = "řezná spára (mm) :";
			this.lblRSSparaT2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTabRSSparaT
			// 
			this.txtTabRSSparaT.Enabled = false;
			this.txtTabRSSparaT.Location = new System.Drawing.Point(464, 200);
			this.txtTabRSSparaT.MaxLength = 4;
			this.txtTabRSSparaT.Name = "txtTabRSSparaT";
			this.txtTabRSSparaT.Size = new System.Drawing.Size(48, 20);
			this.txtTabRSSparaT.TabIndex = 40;
			this.txtTabRSSparaT.Text = "";
			// 
			// lblRSPrizma
			// 
			this.lblRSPrizma.Location = new System.Drawing.Point(528, 168);
			this.lblRSPrizma.Name = "lblRSPrizma";
			this.lblRSPrizma.Size = new System.Drawing.Size(120, 24);
			this.lblRSPrizma.TabIndex = 41;
			this.lblRSPrizma.Text = "výška prizmy (mm) :";
			this.lblRSPrizma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRSPrizma
			// 
			this.txtRSPrizma.Enabled = false;
			this.txtRSPrizma.Location = new System.Drawing.Point(648, 168);
			this.txtRSPrizma.MaxLength = 4;
			this.txtRSPrizma.Name = "txtRSPrizma";
			this.txtRSPrizma.Size = new System.Drawing.Size(48, 20);
			this.txtRSPrizma.TabIndex = 45;
			this.txtRSPrizma.Text = "";
			// 
			// lblRSSparaZ2
			// 
			this.lblRSSparaZ2.Location = new System.Drawing.Point(528, 200);
			this.lblRSSparaZ2.Name = "lblRSSparaZ2";
			this.lblRSSparaZ2.Size = new System.Drawing.Size(112, 24);
			this.lblRSSparaZ2.TabIndex = 43;
			this.lblRSSparaZ2.Text = "řezná spára (mm) :";
			this.lblRSSparaZ2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTabRSSparaZ
			// 
			this.txtTabRSSparaZ.Enabled = false;
			this.txtTabRSSparaZ.Location = new System.Drawing.Point(648, 200);
			this.txtTabRSSparaZ.MaxLength = 4;
			this.txtTabRSSparaZ.Name = "txtTabRSSparaZ";
			this.txtTabRSSparaZ.Size = new System.Drawing.Size(48, 20);
			this.txtTabRSSparaZ.TabIndex = 46;
			this.txtTabRSSparaZ.Text = "";
			// 
			// btnRSTamAdd
			// 
			this.btnRSTamAdd.BackColor = System.Drawing.Color.GhostWhite;
			this.btnRSTamAdd.Enabled = false;
			this.btnRSTamAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnRSTamAdd.Location = new System.Drawing.Point(352, 232);
			this.btnRSTamAdd.Name = "btnRSTamAdd";
			this.btnRSTamAdd.Size = new System.Drawing.Size(72, 24);
			this.btnRSTamAdd.TabIndex = 42;
			this.btnRSTamAdd.Text = "Zapsat";
			this.btnRSTamAdd.Click += new System.EventHandler(this.btnRSTamAdd_Click);
			// 
			// btnRSTamDel
			// 
			this.btnRSTamDel.BackColor = System.Drawing.Color.GhostWhite;
			this.btnRSTamDel.Enabled = false;
			this.btnRSTamDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnRSTamDel.Location = new System.Drawing.Point(440, 232);
			this.btnRSTamDel.Name = "btnRSTamDel";
			this.btnRSTamDel.Size = new System.Drawing.Size(72, 24);
			this.btnRSTamDel.TabIndex = 44;
			this.btnRSTamDel.Text = "Vymazat";
			this.btnRSTamDel.Click += new System.EventHandler(this.btnRSTamDel_Click);
			// 
			// btnRSZpetAdd
			// 
			this.btnRSZpetAdd.BackColor = System.Drawing.Color.GhostWhite;
			this.btnRSZpetAdd.Enabled = false;
			this.btnRSZpetAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnRSZpetAdd.Location = new System.Drawing.Point(536, 232);
			this.btnRSZpetAdd.Name = "btnRSZpetAdd";
			this.btnRSZpetAdd.Size = new System.Drawing.Size(72, 24);
			this.btnRSZpetAdd.TabIndex = 47;
			this.btnRSZpetAdd.Text = "Zapsat";
			this.btnRSZpetAdd.Click += new System.EventHandler(this.btnRSZpetAdd_Click);
			// 
			// btnRSZpetDel
			// 
			this.btnRSZpetDel.BackColor = System.Drawing.Color.GhostWhite;
			this.btnRSZpetDel.Enabled = false;
			this.btnRSZpetDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnRSZpetDel.Location = new System.Drawing.Point(624, 232);
			this.btnRSZpetDel.Name = "btnRSZpetDel";
			this.btnRSZpetDel.Size = new System.Drawing.Size(72, 24);
			this.btnRSZpetDel.TabIndex = 48;
			this.btnRSZpetDel.Text = "Vymazat";
			this.btnRSZpetDel.Click += new System.EventHandler(this.btnRSZpetDel_Click);
			// 
			// lblTloustkyBoku
			// 
			this.lblTloustkyBoku.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTloustkyBoku.Location = new System.Drawing.Point(408, 272);
			this.lblTloustkyBoku.Name = "lblTloustkyBoku";
			this.lblTloustkyBoku.Size = new System.Drawing.Size(232, 23);
			this.lblTloustkyBoku.TabIndex = 49;
			this.lblTloustkyBoku.Text = "Tabulky tlouštěk bočního řeziva :";
			this.lblTloustkyBoku.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTloustkyBoku.Click += new System.EventHandler(this.lblTloustkyBoku_Click);
			// 
			// lblNavrhUzivatele
			// 
			this.lblNavrhUzivatele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNavrhUzivatele.Location = new System.Drawing.Point(336, 296);
			this.lblNavrhUzivatele.Name = "lblNavrhUzivatele";
			this.lblNavrhUzivatele.Size = new System.Drawing.Size(168, 16);
			this.lblNavrhUzivatele.TabIndex = 50;
			this.lblNavrhUzivatele.Text = "**  Návrh uživatele";
			this.lblNavrhUzivatele.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStrojovyVypocet
			// 
			this.lblStrojovyVypocet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblStrojovyVypocet.Location = new System.Drawing.Point(520, 296);
			this.lblStrojovyVypocet.Name = "lblStrojovyVypocet";
			this.lblStrojovyVypocet.Size = new System.Drawing.Size(168, 16);
			this.lblStrojovyVypocet.TabIndex = 51;
			this.lblStrojovyVypocet.Text = "Pro strojový výpočet";
			this.lblStrojovyVypocet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTlNUTAM
			// 
			this.lblTlNUTAM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTlNUTAM.Location = new System.Drawing.Point(344, 320);
			this.lblTlNUTAM.Name = "lblTlNUTAM";
			this.lblTlNUTAM.Size = new System.Drawing.Size(80, 16);
			this.lblTlNUTAM.TabIndex = 52;
			this.lblTlNUTAM.Text = "TAM";
			this.lblTlNUTAM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTlNUZpet
			// 
			this.lblTlNUZpet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTlNUZpet.Location = new System.Drawing.Point(432, 320);
			this.lblTlNUZpet.Name = "lblTlNUZpet";
			this.lblTlNUZpet.Size = new System.Drawing.Size(72, 16);
			this.lblTlNUZpet.TabIndex = 53;
			this.lblTlNUZpet.Text = "ZPĚT";
			this.lblTlNUZpet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTlSVTam
			// 
			this.lblTlSVTam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTlSVTam.Location = new System.Drawing.Point(536, 320);
			this.lblTlSVTam.Name = "lblTlSVTam";
			this.lblTlSVTam.Size = new System.Drawing.Size(72, 16);
			this.lblTlSVTam.TabIndex = 54;
			this.lblTlSVTam.Text = "TAM";
			this.lblTlSVTam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTlSVZpet
			// 
			this.lblTlSVZpet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTlSVZpet.Location = new System.Drawing.Point(624, 320);
			this.lblTlSVZpet.Name = "lblTlSVZpet";
			this.lblTlSVZpet.Size = new System.Drawing.Size(72, 16);
			this.lblTlSVZpet.TabIndex = 55;
			this.lblTlSVZpet.Text = "ZPĚT";
			this.lblTlSVZpet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstbxTlBTam
			// 
			this.lstbxTlBTam.Location = new System.Drawing.Point(344, 336);
			this.lstbxTlBTam.Name = "lstbxTlBTam";
			this.lstbxTlBTam.Size = new System.Drawing.Size(80, 56);
			this.lstbxTlBTam.TabIndex = 56;
			this.lstbxTlBTam.SelectedIndexChanged += new System.EventHandler(this.lstbxTlBTam_SelectedIndexChanged);
			// 
			// lstbxTlBZpet
			// 
			this.lstbxTlBZpet.Location = new System.Drawing.Point(432, 336);
			this.lstbxTlBZpet.Name = "lstbxTlBZpet";
			this.lstbxTlBZpet.Size = new System.Drawing.Size(80, 56);
			this.lstbxTlBZpet.TabIndex = 57;
			this.lstbxTlBZpet.SelectedIndexChanged += new System.EventHandler(this.lstbxTlBZpet_SelectedIndexChanged);
			// 
			// lstbxTlBTamComp
			// 
			this.lstbxTlBTamComp.Location = new System.Drawing.Point(528, 336);
			this.lstbxTlBTamComp.Name = "lstbxTlBTamComp";
			this.lstbxTlBTamComp.Size = new System.Drawing.Size(80, 56);
			this.lstbxTlBTamComp.TabIndex = 58;
			this.lstbxTlBTamComp.SelectedIndexChanged += new System.EventHandler(this.lstbxTlBTamComp_SelectedIndexChanged);
			// 
			// lstbxTlBZpetComp
			// 
			this.lstbxTlBZpetComp.Location = new System.Drawing.Point(616, 336);
			this.lstbxTlBZpetComp.Name = "lstbxTlBZpetComp";
			this.lstbxTlBZpetComp.Size = new System.Drawing.Size(80, 56);
			this.lstbxTlBZpetComp.TabIndex = 59;
			this.lstbxTlBZpetComp.SelectedIndexChanged += new System.EventHandler(this.lstbxTlBZpetComp_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbUserZpet);
			this.groupBox1.Controls.Add(this.rbUserTam);
			this.groupBox1.Location = new System.Drawing.Point(344, 400);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(168, 40);
			this.groupBox1.TabIndex = 60;
			this.groupBox1.TabStop = false;
			// 
			// rbUserZpet
			// 
			this.rbUserZpet.Location = new System.Drawing.Point(88, 8);
			this.rbUserZpet.Name = "rbUserZpet";
			this.rbUserZpet.Size = new System.Drawing.Size(72, 24);
			this.rbUserZpet.TabIndex = 1;
			this.rbUserZpet.Text = "ZPĚT";
			this.rbUserZpet.CheckedChanged += new System.EventHandler(this.rbUserZpet_CheckedChanged);
			// 
			// rbUserTam
			// 
			this.rbUserTam.Checked = true;
			this.rbUserTam.Location = new System.Drawing.Point(8, 8);
			this.rbUserTam.Name = "rbUserTam";
			this.rbUserTam.Size = new System.Drawing.Size(64, 24);
			this.rbUserTam.TabIndex = 0;
			this.rbUserTam.TabStop = true;
			this.rbUserTam.Text = "TAM";
			this.rbUserTam.CheckedChanged += new System.EventHandler(this.rbUserZpet_CheckedChanged);
			// 
			// rb
			// 
			this.rb.Controls.Add(this.rbCompZpet);
			this.rb.Controls.Add(this.rbCompTam);
			this.rb.Location = new System.Drawing.Point(528, 400);
			this.rb.Name = "rb";
			this.rb.Size = new System.Drawing.Size(168, 40);
			this.rb.TabIndex = 66;
			this.rb.TabStop = false;
			// 
			// rbCompZpet
			// 
			this.rbCompZpet.Location = new System.Drawing.Point(96, 8);
			this.rbCompZpet.Name = "rbCompZpet";
			this.rbCompZpet.Size = new System.Drawing.Size(64, 24);
			this.rbCompZpet.TabIndex = 1;
			this.rbCompZpet.Text = "ZPĚT";
			this.rbCompZpet.CheckedChanged += new System.EventHandler(this.rbCompZpet_CheckedChanged);
			// 
			// rbCompTam
			// 
			this.rbCompTam.Checked = true;
			this.rbCompTam.Location = new System.Drawing.Point(8, 8);
			this.rbCompTam.Name = "rbCompTam";
			this.rbCompTam.Size = new System.Drawing.Size(56, 24);
			this.rbCompTam.TabIndex = 0;
			this.rbCompTam.TabStop = true;
			this.rbCompTam.Text = "TAM";
			// 
			// lblTlUserr
			// 
			this.lblTlUserr.Location = new System.Drawing.Point(344, 448);
			this.lblTlUserr.Name = "lblTlUserr";
			this.lblTlUserr.Size = new System.Drawing.Size(88, 24);
			this.lblTlUserr.TabIndex = 62;
			this.lblTlUserr.Text = "tloušťka (mm) :";
			this.lblTlUserr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTlUser
			// 
			this.txtTlUser.Location = new System.Drawing.Point(432, 448);
			this.txtTlUser.MaxLength = 4;
			this.txtTlUser.Name = "txtTlUser";
			this.txtTlUser.Size = new System.Drawing.Size(48, 20);
			this.txtTlUser.TabIndex = 63;
			this.txtTlUser.Text = "";
			// 
			// lblTlComp
			// 
			this.lblTlComp.Location = new System.Drawing.Point(528, 448);
			this.lblTlComp.Name = "lblTlComp";
			this.lblTlComp.Size = new System.Drawing.Size(88, 24);
			this.lblTlComp.TabIndex = 67;
			this.lblTlComp.Text = "tloušťka (mm) :";
			this.lblTlComp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTlComp
			// 
			this.txtTlComp.Location = new System.Drawing.Point(616, 448);
			this.txtTlComp.MaxLength = 4;
			this.txtTlComp.Name = "txtTlComp";
			this.txtTlComp.Size = new System.Drawing.Size(48, 20);
			this.txtTlComp.TabIndex = 68;
			this.txtTlComp.Text = "";
			// 
			// btnPridatTlUser
			// 
			this.btnPridatTlUser.BackColor = System.Drawing.Color.GhostWhite;
			this.btnPridatTlUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnPridatTlUser.Location = new System.Drawing.Point(344, 480);
			this.btnPridatTlUser.Name = "btnPridatTlUser";
			this.btnPridatTlUser.Size = new System.Drawing.Size(72, 24);
			this.btnPridatTlUser.TabIndex = 64;
			this.btnPridatTlUser.Text = "Zapsat";
			this.btnPridatTlUser.Click += new System.EventHandler(this.btnPridatTlUser_Click);
			// 
			// btnDelTlUser
			// 
			this.btnDelTlUser.BackColor = System.Drawing.Color.GhostWhite;
			this.btnDelTlUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnDelTlUser.Location = new System.Drawing.Point(432, 480);
			this.btnDelTlUser.Name = "btnDelTlUser";
			this.btnDelTlUser.Size = new System.Drawing.Size(72, 24);
			this.btnDelTlUser.TabIndex = 66;
			this.btnDelTlUser.Text = "Vymazat";
			this.btnDelTlUser.Click += new System.EventHandler(this.btnDelTlUser_Click);
			// 
			// btnPridatTlComp
			// 
			this.btnPridatTlComp.BackColor = System.Drawing.Color.GhostWhite;
			this.btnPridatTlComp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnPridatTlComp.Location = new System.Drawing.Point(536, 480);
			this.btnPridatTlComp.Name = "btnPridatTlComp";
			this.btnPridatTlComp.Size = new System.Drawing.Size(72, 24);
			this.btnPridatTlComp.TabIndex = 69;
			this.btnPridatTlComp.Text = "Zapsat";
			this.btnPridatTlComp.Click += new System.EventHandler(this.btnPridatTlComp_Click);
			// 
			// btnDelTlComp
			// 
			this.btnDelTlComp.BackColor = System.Drawing.Color.GhostWhite;
			this.btnDelTlComp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnDelTlComp.Location = new System.Drawing.Point(624, 480);
			this.btnDelTlComp.Name = "btnDelTlComp";
			this.btnDelTlComp.Size = new System.Drawing.Size(72, 24);
			this.btnDelTlComp.TabIndex = 71;
			this.btnDelTlComp.Text = "Vymazat";
			this.btnDelTlComp.Click += new System.EventHandler(this.btnDelTlComp_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnOK.Location = new System.Drawing.Point(728, 512);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 71;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnStorno.Location = new System.Drawing.Point(816, 512);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(72, 24);
			this.btnStorno.TabIndex = 72;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// lblporadi
			// 
			this.lblporadi.Location = new System.Drawing.Point(160, 512);
			this.lblporadi.Name = "lblporadi";
			this.lblporadi.Size = new System.Drawing.Size(240, 24);
			this.lblporadi.TabIndex = 72;
			this.lblporadi.Text = "**) tloušťky v pořadí  směrem od osy výřezu";
			this.lblporadi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTechnologie
			// 
			this.lblTechnologie.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTechnologie.ForeColor = System.Drawing.Color.Navy;
			this.lblTechnologie.Location = new System.Drawing.Point(80, 16);
			this.lblTechnologie.Name = "lblTechnologie";
			this.lblTechnologie.Size = new System.Drawing.Size(304, 24);
			this.lblTechnologie.TabIndex = 73;
			this.lblTechnologie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnDefault
			// 
			this.btnDefault.BackColor = System.Drawing.Color.GhostWhite;
			this.btnDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnDefault.Location = new System.Drawing.Point(176, 480);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(120, 24);
			this.btnDefault.TabIndex = 74;
			this.btnDefault.Text = "Implicitní hodnoty";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// lblUzitiTabRS
			// 
			this.lblUzitiTabRS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblUzitiTabRS.Location = new System.Drawing.Point(736, 88);
			this.lblUzitiTabRS.Name = "lblUzitiTabRS";
			this.lblUzitiTabRS.Size = new System.Drawing.Size(184, 16);
			this.lblUzitiTabRS.TabIndex = 75;
			this.lblUzitiTabRS.Text = "Použití tabulek řezných spár :";
			this.lblUzitiTabRS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPorezTAM
			// 
			this.lblPorezTAM.Location = new System.Drawing.Point(736, 112);
			this.lblPorezTAM.Name = "lblPorezTAM";
			this.lblPorezTAM.Size = new System.Drawing.Size(96, 16);
			this.lblPorezTAM.TabIndex = 76;
			this.lblPorezTAM.Text = "TAM";
			// 
			// grpVyberTabRS
			// 
			this.grpVyberTabRS.Controls.Add(this.rbRSTTabulka);
			this.grpVyberTabRS.Controls.Add(this.rbRSTKonstanta);
			this.grpVyberTabRS.Location = new System.Drawing.Point(736, 128);
			this.grpVyberTabRS.Name = "grpVyberTabRS";
			this.grpVyberTabRS.Size = new System.Drawing.Size(160, 40);
			this.grpVyberTabRS.TabIndex = 77;
			this.grpVyberTabRS.TabStop = false;
			// 
			// rbRSTTabulka
			// 
			this.rbRSTTabulka.Location = new System.Drawing.Point(88, 8);
			this.rbRSTTabulka.Name = "rbRSTTabulka";
			this.rbRSTTabulka.Size = new System.Drawing.Size(64, 24);
			this.rbRSTTabulka.TabIndex = 1;
			this.rbRSTTabulka.Text = "tabulka";
			// 
			// rbRSTKonstanta
			// 
			this.rbRSTKonstanta.Checked = true;
			this.rbRSTKonstanta.Location = new System.Drawing.Point(8, 8);
			this.rbRSTKonstanta.Name = "rbRSTKonstanta";
			this.rbRSTKonstanta.Size = new System.Drawing.Size(80, 24);
			this.rbRSTKonstanta.TabIndex = 0;
			this.rbRSTKonstanta.TabStop = true;
			this.rbRSTKonstanta.Text = "konstanta";
			this.rbRSTKonstanta.CheckedChanged += new System.EventHandler(this.rbRSTKonstanta_CheckedChanged);
			// 
			// lblPorezZPET
			// 
			this.lblPorezZPET.Location = new System.Drawing.Point(736, 184);
			this.lblPorezZPET.Name = "lblPorezZPET";
			this.lblPorezZPET.Size = new System.Drawing.Size(56, 16);
			this.lblPorezZPET.TabIndex = 78;
			this.lblPorezZPET.Text = "ZPĚT";
			// 
			// grpVyberTabTl
			// 
			this.grpVyberTabTl.Controls.Add(this.rbRSZTabulka);
			this.grpVyberTabTl.Controls.Add(this.rbRSZKonstanta);
			this.grpVyberTabTl.Location = new System.Drawing.Point(736, 200);
			this.grpVyberTabTl.Name = "grpVyberTabTl";
			this.grpVyberTabTl.Size = new System.Drawing.Size(160, 40);
			this.grpVyberTabTl.TabIndex = 79;
			this.grpVyberTabTl.TabStop = false;
			// 
			// rbRSZTabulka
			// 
			this.rbRSZTabulka.Location = new System.Drawing.Point(88, 16);
			this.rbRSZTabulka.Name = "rbRSZTabulka";
			this.rbRSZTabulka.Size = new System.Drawing.Size(64, 16);
			this.rbRSZTabulka.TabIndex = 1;
			this.rbRSZTabulka.Text = "tabulka";
			// 
			// rbRSZKonstanta
			// 
			this.rbRSZKonstanta.Checked = true;
			this.rbRSZKonstanta.Location = new System.Drawing.Point(8, 16);
			this.rbRSZKonstanta.Name = "rbRSZKonstanta";
			this.rbRSZKonstanta.Size = new System.Drawing.Size(72, 16);
			this.rbRSZKonstanta.TabIndex = 0;
			this.rbRSZKonstanta.TabStop = true;
			this.rbRSZKonstanta.Text = "konstanta";
			this.rbRSZKonstanta.CheckedChanged += new System.EventHandler(this.rbRSZKonstanta_CheckedChanged);
			// 
			// lblUzitiTabTlB
			// 
			this.lblUzitiTabTlB.Location = new System.Drawing.Point(736, 296);
			this.lblUzitiTabTlB.Name = "lblUzitiTabTlB";
			this.lblUzitiTabTlB.Size = new System.Drawing.Size(160, 24);
			this.lblUzitiTabTlB.TabIndex = 80;
			this.lblUzitiTabTlB.Text = "Použití tabulek tlouštěk boku :";
			// 
			// lblTAM
			// 
			this.lblTAM.Location = new System.Drawing.Point(736, 320);
			this.lblTAM.Name = "lblTAM";
			this.lblTAM.Size = new System.Drawing.Size(48, 24);
			this.lblTAM.TabIndex = 81;
			this.lblTAM.Text = "TAM";
			// 
			// grpVyberTabTlb
			// 
			this.grpVyberTabTlb.Controls.Add(this.rbTabTStroj);
			this.grpVyberTabTlb.Controls.Add(this.rbTabTUzivatel);
			this.grpVyberTabTlb.Location = new System.Drawing.Point(736, 336);
			this.grpVyberTabTlb.Name = "grpVyberTabTlb";
			this.grpVyberTabTlb.Size = new System.Drawing.Size(160, 40);
			this.grpVyberTabTlb.TabIndex = 82;
			this.grpVyberTabTlb.TabStop = false;
			// 
			// rbTabTStroj
			// 
			this.rbTabTStroj.Location = new System.Drawing.Point(88, 16);
			this.rbTabTStroj.Name = "rbTabTStroj";
			this.rbTabTStroj.Size = new System.Drawing.Size(64, 16);
			this.rbTabTStroj.TabIndex = 1;
			this.rbTabTStroj.Text = "počítač";
			// 
			// rbTabTUzivatel
			// 
			this.rbTabTUzivatel.Checked = true;
			this.rbTabTUzivatel.Location = new System.Drawing.Point(8, 16);
			this.rbTabTUzivatel.Name = "rbTabTUzivatel";
			this.rbTabTUzivatel.Size = new System.Drawing.Size(72, 16);
			this.rbTabTUzivatel.TabIndex = 0;
			this.rbTabTUzivatel.TabStop = true;
			this.rbTabTUzivatel.Text = "uživatel";
			// 
			// lblZPET
			// 
			this.lblZPET.Location = new System.Drawing.Point(736, 400);
			this.lblZPET.Name = "lblZPET";
			this.lblZPET.Size = new System.Drawing.Size(48, 24);
			this.lblZPET.TabIndex = 83;
			this.lblZPET.Text = "ZPĚT";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rbTabZStroj);
			this.groupBox3.Controls.Add(this.rbTabZUzivatel);
			this.groupBox3.Location = new System.Drawing.Point(736, 416);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(160, 40);
			this.groupBox3.TabIndex = 84;
			this.groupBox3.TabStop = false;
			// 
			// rbTabZStroj
			// 
			this.rbTabZStroj.Location = new System.Drawing.Point(88, 16);
			this.rbTabZStroj.Name = "rbTabZStroj";
			this.rbTabZStroj.Size = new System.Drawing.Size(64, 16);
			this.rbTabZStroj.TabIndex = 1;
			this.rbTabZStroj.Text = "počítač";
			// 
			// rbTabZUzivatel
			// 
			this.rbTabZUzivatel.Checked = true;
			this.rbTabZUzivatel.Location = new System.Drawing.Point(8, 16);
			this.rbTabZUzivatel.Name = "rbTabZUzivatel";
			this.rbTabZUzivatel.Size = new System.Drawing.Size(72, 16);
			this.rbTabZUzivatel.TabIndex = 0;
			this.rbTabZUzivatel.TabStop = true;
			this.rbTabZUzivatel.Text = "uživatel";
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Petr Dvorak\\My Documents\\Visual Studio Projects\\PV2004" +
				"\\Pila2006.chm";
			// 
			// frmTechnologie
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(912, 550);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.lblZPET);
			this.Controls.Add(this.grpVyberTabTlb);
			this.Controls.Add(this.lblTAM);
			this.Controls.Add(this.lblUzitiTabTlB);
			this.Controls.Add(this.grpVyberTabTl);
			this.Controls.Add(this.lblPorezZPET);
			this.Controls.Add(this.grpVyberTabRS);
			this.Controls.Add(this.lblPorezTAM);
			this.Controls.Add(this.lblUzitiTabRS);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.lblTechnologie);
			this.Controls.Add(this.lblporadi);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnDelTlComp);
			this.Controls.Add(this.btnPridatTlComp);
			this.Controls.Add(this.btnDelTlUser);
			this.Controls.Add(this.btnPridatTlUser);
			this.Controls.Add(this.txtTlComp);
			this.Controls.Add(this.lblTlComp);
			this.Controls.Add(this.txtTlUser);
			this.Controls.Add(this.lblTlUserr);
			this.Controls.Add(this.rb);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lstbxTlBZpetComp);
			this.Controls.Add(this.lstbxTlBTamComp);
			this.Controls.Add(this.lstbxTlBZpet);
			this.Controls.Add(this.lstbxTlBTam);
			this.Controls.Add(this.lblTlSVZpet);
			this.Controls.Add(this.lblTlSVTam);
			this.Controls.Add(this.lblTlNUZpet);
			this.Controls.Add(this.lblTlNUTAM);
			this.Controls.Add(this.lblStrojovyVypocet);
			this.Controls.Add(this.lblNavrhUzivatele);
			this.Controls.Add(this.lblTloustkyBoku);
			this.Controls.Add(this.btnRSZpetDel);
			this.Controls.Add(this.btnRSZpetAdd);
			this.Controls.Add(this.btnRSTamDel);
			this.Controls.Add(this.btnRSTamAdd);
			this.Controls.Add(this.txtTabRSSparaZ);
			this.Controls.Add(this.lblRSSparaZ2);
			this.Controls.Add(this.txtRSPrizma);
			this.Controls.Add(this.lblRSPrizma);
			this.Controls.Add(this.txtTabRSSparaT);
			this.Controls.Add(this.lblRSSparaT2);
			this.Controls.Add(this.txtRSDoCepu);
			this.Controls.Add(this.lblRSCep);
			this.Controls.Add(this.lblRSSparaZ);
			this.Controls.Add(this.lblRSVyskaPrizmy);
			this.Controls.Add(this.lblRSSparaT);
			this.Controls.Add(this.lblRSdoCepu);
			this.Controls.Add(this.lstbxSparyZ);
			this.Controls.Add(this.lstbxSparyT);
			this.Controls.Add(this.lblRSZPET);
			this.Controls.Add(this.lblRSTam);
			this.Controls.Add(this.lblTabSpary);
			this.Controls.Add(this.lblPoznamka);
			this.Controls.Add(this.txtSbihav);
			this.Controls.Add(this.lblSbihav);
			this.Controls.Add(this.txtMinBok);
			this.Controls.Add(this.lblMinBok);
			this.Controls.Add(this.txtBoKrok);
			this.Controls.Add(this.lblBoKrok);
			this.Controls.Add(this.txtMxBZ);
			this.Controls.Add(this.lblMxBZ);
			this.Controls.Add(this.txtMxBT);
			this.Controls.Add(this.lblMxBT);
			this.Controls.Add(this.txtMxSt);
			this.Controls.Add(this.lblMxSt);
			this.Controls.Add(this.txtOblBok);
			this.Controls.Add(this.lblOblBok);
			this.Controls.Add(this.txtOblStr);
			this.Controls.Add(this.lblOblStr);
			this.Controls.Add(this.txtQ2);
			this.Controls.Add(this.lblQ2);
			this.Controls.Add(this.txtQ1);
			this.Controls.Add(this.lblQ1);
			this.Controls.Add(this.txtReSpOmit);
			this.Controls.Add(this.lblReSpOmit);
			this.Controls.Add(this.txtReSpZ);
			this.Controls.Add(this.lblReSpZ);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.txtReSpT);
			this.Controls.Add(this.lblReSpT);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.HelpButton = true;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTechnologie";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Data technologie pořezu";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmTechnologie_Load);
			this.groupBox1.ResumeLayout(false);
			this.rb.ResumeLayout(false);
			this.grpVyberTabRS.ResumeLayout(false);
			this.grpVyberTabTl.ResumeLayout(false);
			this.grpVyberTabTlb.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region events

		/// <summary>
		/// Runs once when the dialog opens. It points help at Pila2006.chm next to the executable,
		/// sets the title and caption from NazevSouboru, obtains techno from one of three sources,
		/// and fills the controls through VratDataTechnologie.
		/// </summary>
		private void frmTechnologie_Load(object sender, System.EventArgs e)
		{
			string moje_cesta = System.Windows.Forms.Application.ExecutablePath;
			string soubor = System.IO.Path.GetDirectoryName(moje_cesta) + "\\";
			soubor = soubor + "Pila2006.chm";
			// Replaces the designer's help path with one built from the executable's directory.
			helpProvider1.HelpNamespace = soubor;
			helpProvider1.SetHelpKeyword(this, "html\\technologie.htm");
			helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			string chyba = null;
			string str;
			// Collapses doubled backslashes, so "a\\b.tch" with escaped separators becomes a
			// normal path before the name is cut out.
			string s = nazevsouboru.Replace(@"\\", @"\");
			// The caption is set only for a real file name. "#" and an empty name leave
			// lblTechnologie blank.
			if (s.Length > 0 & string.Compare(s, "#") != 0)
			{
				str = s.Substring(s.LastIndexOf(@"\")+1);
				// The name must contain a dot after its last backslash: "C:\data\abc.tch" gives
				// "abc", but with no dot LastIndexOf returns -1 and Substring throws.
				str = str.Substring(0, str.LastIndexOf("."));
				lblTechnologie.Text = str;
			}
			// For "#" the title reads "… projektu"; for a path the full path appears.
			this.Text = "Technologická data  " + s.Replace("#", "projektu");
			
			if(nazevsouboru.Length > 0)
			{
				// In project mode the Owner must be a frmMain, or the cast throws. The form edits
				// the object returned by PVBasic.KopieTechnologie instead of the project's own
				// field, and nothing is written back until OK.
				if(string.Compare(nazevsouboru, "#") == 0)
				{
					// aktualni projekt v ramci modalniho dialogu
					f = (frmMain)(this.Owner);
					VeltaLia.technologie tch = f.dataprojektu.Technologie;
					techno = VeltaLia.PVBasic.KopieTechnologie(tch);

					VratDataTechnologie();
				}
				else
				{
					// On success the out parameter sets techno directly.
					if (VeltaLia.PVBasic.CtiSouborTechnologieOK(nazevsouboru, out this.techno, out chyba))
					{
						VratDataTechnologie();
					}
					else
					{
						// technologie nelze nacist, hlasime chybu
						MessageBox.Show(chyba);
						// If the file cannot be read, the error text is shown and the form still
						// opens, on an empty record.
						techno = VeltaLia.PVBasic.PrazdnaTechnologie();
						VratDataTechnologie();
					}
				}
			}
			else
			{
				// jde o novy soubor technologie
				techno = VeltaLia.PVBasic.PrazdnaTechnologie();
				VratDataTechnologie();
			}
			// Starts input at the first field, which is the first field that DataOK checks.
			txtReSpT.Focus();
		}

		private void tabTechno_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		private void lblReSpOmit_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Closes without reading the controls back, so neither techno, the owner's project nor any
		/// file is changed.
		/// </summary>
		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void txtOblStr_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Appends one TAM kerf row. The pin diameter must be a non-empty integer and the kerf a
		/// non-empty number; each failure shows a message and focuses its box. For example, "30"
		/// and "3.5" add the row TextTabSpary(30, 3.5). Both input boxes are then cleared for the
		/// next pair.
		/// </summary>
		private void btnRSTamAdd_Click(object sender, System.EventArgs e)
		{
			string str = txtRSDoCepu.Text.Trim();
			int a = 0;
			double b = 0.0;
			
			if (str.Length == 0)
			{
				MessageBox.Show("Chybí údaj o velikosti čepového průměru!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtRSDoCepu.Focus();
				return;
			}
			try
			{
				a = int.Parse(str);
			}
			catch
			{
				MessageBox.Show("Velikost čepového průměru musí být celočíselný údaj!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtRSDoCepu.Focus();
				return;
			}
			// The integer diameter is stored as a double, so rows and techno.sparyT.rozmer share
			// one numeric type.
			double cep = a;

			str = txtTabRSSparaT.Text.Trim();
			if (str.Length == 0)
			{
				MessageBox.Show("Chybí údaj o velikosti řezné spáry!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTabRSSparaT.Focus();
				return;
			}
			try
			{
				b = double.Parse(str);
			}
			catch
			{
				MessageBox.Show("Velikost řezné spáry není číselný údaj!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTabRSSparaT.Focus();
				return;
			}

			// pridat dvojici (cep, b) do tabulky
			lstbxSparyT.Items.Add(TextTabSpary((double)cep, b));
			// Selects the row at the last index, which is the row that Delete will remove next.
			lstbxSparyT.SelectedIndex = lstbxSparyT.Items.Count-1;
			txtRSDoCepu.Text = "";
			txtTabRSSparaT.Text = "";
			txtRSDoCepu.Focus();
			if (lstbxSparyT.Items.Count > 0)
			{
				btnRSTamDel.Enabled = true;
			}
			else
			{
				btnRSTamDel.Enabled = false;
			}
		}

		/// <summary>
		/// Removes the selected TAM kerf row, then keeps the same index selected or moves to the
		/// new last row. Nothing happens when no row is selected.
		/// </summary>
		private void btnRSTamDel_Click(object sender, System.EventArgs e)
		{
			int i = lstbxSparyT.SelectedIndex;
			if (i >= 0 & i < lstbxSparyT.Items.Count)
			{
				lstbxSparyT.Items.Remove(lstbxSparyT.Items[i]);
				// After a removal, index i points at the row that followed the removed one, if
				// there is one.
				if(i < lstbxSparyT.Items.Count)
				{
					lstbxSparyT.SelectedIndex = i;
				}
				else
				{
					if(lstbxSparyT.Items.Count > 0)
						lstbxSparyT.SelectedIndex = lstbxSparyT.Items.Count-1;
				}
				txtRSDoCepu.Focus();
				if (lstbxSparyT.Items.Count > 0)
				{
					btnRSTamDel.Enabled = true;
				}
				else
				{
					btnRSTamDel.Enabled = false;
				}
			}
		}

		/// <summary>
		/// ZPET counterpart of btnRSTamAdd: the first value is an integer prism height instead of a
		/// pin diameter. The validation order and the focus handling are the same.
		/// </summary>
		private void btnRSZpetAdd_Click(object sender, System.EventArgs e)
		{
			string str = txtRSPrizma.Text.Trim();
			int a = 0;
			double b = 0.0;
			
			if (str.Length == 0)
			{
				MessageBox.Show("Chybí údaj o velikosti výšky prizmy!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtRSPrizma.Focus();
				return;
			}
			try
			{
				a = int.Parse(str);
			}
			catch
			{
				MessageBox.Show("Velikost výšky prizmy musí být celočíselný údaj!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtRSPrizma.Focus();
				return;
			}
			double prizma = a;

			str = txtTabRSSparaZ.Text.Trim();
			if (str.Length == 0)
			{
				MessageBox.Show("Chybí údaj o velikosti řezné spáry!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTabRSSparaZ.Focus();
				return;
			}
			try
			{
				b = double.Parse(str);
			}
			catch
			{
				MessageBox.Show("Velikost řezné spáry není číselný údaj!",
					"Tabulka řezných spár", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTabRSSparaZ.Focus();
				return;
			}

			// pridat dvojici (prizma, b) do tabulky
			lstbxSparyZ.Items.Add(TextTabSpary((double)prizma, b));
			lstbxSparyZ.SelectedIndex = lstbxSparyZ.Items.Count-1;
			txtRSPrizma.Text = "";
			txtTabRSSparaZ.Text = "";
			txtRSPrizma.Focus();
			if (lstbxSparyZ.Items.Count > 0)
			{
				btnRSZpetDel.Enabled = true;
			}
			else
			{
				btnRSZpetDel.Enabled = false;
			}
		}

		/// <summary>
		/// Removes the selected ZPET kerf row. The selection stays at index i, or moves to i-1 when
		/// the last row was removed, and nothing is selected once the list is empty.
		/// </summary>
		private void btnRSZpetDel_Click(object sender, System.EventArgs e)
		{
			int i = lstbxSparyZ.SelectedIndex;
			if (i >= 0 & i < lstbxSparyZ.Items.Count)
			{
				lstbxSparyZ.Items.Remove(lstbxSparyZ.Items[i]);
				if (lstbxSparyZ.Items.Count > 0)
				{
					if(i < lstbxSparyZ.Items.Count)
					{
						lstbxSparyZ.SelectedIndex = i;
					}
					else
					{
						lstbxSparyZ.SelectedIndex = i-1;
					}
				}
				txtRSPrizma.Focus();
				if (lstbxSparyZ.Items.Count > 0)
				{
					btnRSZpetDel.Enabled = true;
				}
				else
				{
					btnRSZpetDel.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Writes the integer in txtTlUser into whichever user list the radio buttons point at. If
		/// the last row is selected, it is replaced and a new "?" slot is added while the list has
		/// fewer than four rows; otherwise the selected row is overwritten in place. Example: [16,
		/// ?] with "?" selected and 22 entered gives [16, 22, ?].
		/// </summary>
		private void btnPridatTlUser_Click(object sender, System.EventArgs e)
		{
			string str = txtTlUser.Text.Trim();
			int a = 0;
			double b = 0.0;

			if (rbUserTam.Checked)
			{
				if (str.Length == 0)
				{
					MessageBox.Show("Chybí údaj o toušťce bočního řeziva!",
						"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtTlUser.Focus();
					return;
				}
				try
				{
					a = int.Parse(str);
				}
				catch
				{
					MessageBox.Show("Tloušťka boku musí být celočíselný údaj!",
						"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtTlUser.Focus();
					return;
				}
				b = a;

				// The last row is either the "?" slot or, in a full list, the fourth value; both
				// cases go through this branch.
				if (lstbxTlBTam.SelectedIndex == (lstbxTlBTam.Items.Count-1))
				{
					lstbxTlBTam.Items[lstbxTlBTam.Items.Count-1] = TextTabTloustky(b);
					// With four rows no new slot is added: [16, 22, 25, ?] plus 30 gives [16, 22,
					// 25, 30], with 30 selected and Delete enabled.
					if (lstbxTlBTam.Items.Count < 4)
					{
						lstbxTlBTam.Items.Add("          ?");
						lstbxTlBTam.SelectedIndex = lstbxTlBTam.Items.Count-1;
						btnDelTlUser.Enabled = false;
					}
					else
					{
						lstbxTlBTam.SelectedIndex = lstbxTlBTam.Items.Count-1;
						btnDelTlUser.Enabled = true;
					}
				}
				else
				{
					lstbxTlBTam.Items[lstbxTlBTam.SelectedIndex] = TextTabTloustky(b);
					btnDelTlUser.Enabled = true;
				}
				txtTlUser.Focus();
			}


			// The ZPET branch has the same effect as the TAM branch above, but reports a blank
			// field through else instead of returning early.
			if (rbUserZpet.Checked)
			{
				if (str.Length == 0)
				{
					MessageBox.Show("Chybí údaj o toušťce bočního řeziva!",
						"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtTlUser.Focus();
				}
				else
				{
					try
					{
						a = int.Parse(str);
					}
					catch
					{
						MessageBox.Show("Tloušťka boku musí být celočíselný údaj!",
							"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						txtTlUser.Focus();
						return;
					}
					b = a;

					if (lstbxTlBZpet.SelectedIndex == (lstbxTlBZpet.Items.Count-1))
					{
						lstbxTlBZpet.Items[lstbxTlBZpet.Items.Count-1] = TextTabTloustky(b);
						if (lstbxTlBZpet.Items.Count < 4)
						{
							lstbxTlBZpet.Items.Add("        ?");
							lstbxTlBZpet.SelectedIndex = lstbxTlBZpet.Items.Count-1;
							btnDelTlUser.Enabled = false;
						}
						else
						{
							lstbxTlBZpet.SelectedIndex = lstbxTlBZpet.Items.Count-1;
							btnDelTlUser.Enabled = true;
						}
					}
					else
					{
						lstbxTlBZpet.Items[lstbxTlBZpet.SelectedIndex] = TextTabTloustky(b);
						btnDelTlUser.Enabled = true;
					}
					txtTlUser.Focus();
				}
			}
		}

		/// <summary>
		/// Removes the selected value from the active user list. Its row text is padded, so the
		/// editor box then shows the next value with its leading spaces. The method expects a
		/// selected row, because RemoveAt(-1) throws.
		/// </summary>
		private void btnDelTlUser_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			bool vymazano = false;

			if (rbUserTam.Checked)
			{
				// Only a full list ending in a real value gets a fresh "?" slot after deletion.
				// Example: [16, 22, 25, 30] minus 22 gives [16, 25, 30, ?], but [16, 22, 25, ?]
				// minus 16 gives [22, 25, ?].
				if (lstbxTlBTam.Items.Count == 4)
				{
					//	vymazavat bez rizika z posledni pozice neni treba
					string str = (string)lstbxTlBTam.Items[3];
					vymazano = (str.IndexOf("?") < 0);
				}
				else
					vymazano = false;

				i = lstbxTlBTam.SelectedIndex;
				lstbxTlBTam.Items.RemoveAt(i);
				if (vymazano)
					lstbxTlBTam.Items.Add("          ?");
				// Keeps the cursor at the same position. If that position is now the final "?"
				// row, the editor is cleared and Delete is disabled.
				lstbxTlBTam.SelectedIndex = i;
				if (i < (lstbxTlBTam.Items.Count-1))
				{
					btnDelTlUser.Enabled = true;
					txtTlUser.Text = (string)lstbxTlBTam.Items[i];
				}
				else
				{
					btnDelTlUser.Enabled = false;
					txtTlUser.Text = "";
				}
			}

			if (rbUserZpet.Checked)
			{
				if (lstbxTlBZpet.Items.Count == 4)
				{
					//	vymazavat bez rizika z posledni pozice neni treba
					string str = (string)lstbxTlBZpet.Items[3];
					vymazano = (str.IndexOf("?") < 0);
				}
				else
					vymazano = false;

				i = lstbxTlBZpet.SelectedIndex;
				lstbxTlBZpet.Items.RemoveAt(i);
				if (vymazano)
					lstbxTlBZpet.Items.Add("          ?");
				lstbxTlBZpet.SelectedIndex = i;
				if (i < (lstbxTlBZpet.Items.Count-1))
				{
					btnDelTlUser.Enabled = true;
					txtTlUser.Text = (string)lstbxTlBZpet.Items[i];
				}
				else
				{
					btnDelTlUser.Enabled = false;
					txtTlUser.Text = "";
				}
			}
		}

		/// <summary>
		/// Both user radio buttons route here. The handler reads rbUserZpet.Checked rather than
		/// sender, so a switch that raises it once per button ends in the same state. It enables
		/// the chosen list and loads that list's selected row into txtTlUser. The list needs a
		/// selection, because index -1 would throw.
		/// </summary>
		private void rbUserZpet_CheckedChanged(object sender, System.EventArgs e)
		{
			string tloust;

			if (rbUserZpet.Checked)
			{
				lstbxTlBZpet.Enabled = true;
				lstbxTlBTam.Enabled = false;
				tloust = (string)lstbxTlBZpet.Items[lstbxTlBZpet.SelectedIndex];
				if (tloust.IndexOf("?") >= 0)
				{
					btnDelTlUser.Enabled = false;
					txtTlUser.Text = "";
				}
				else
				{
					btnDelTlUser.Enabled = true;
					txtTlUser.Text = tloust.Trim();
				}
			}
			else
			{
				lstbxTlBZpet.Enabled = false;
				lstbxTlBTam.Enabled = true;
				tloust = (string)lstbxTlBTam.Items[lstbxTlBTam.SelectedIndex];
				if (tloust.IndexOf("?") >= 0)
				{
					btnDelTlUser.Enabled = false;
					txtTlUser.Text = "";
				}
				else
				{
					btnDelTlUser.Enabled = true;
					txtTlUser.Text = tloust.Trim();
				}
			}
		}

		/// <summary>
		/// Computed-table counterpart of btnPridatTlUser. It also refuses a thickness already
		/// present in the active list: each non-"?" row is parsed and compared with the new value.
		/// Example: [16, 22, ?] and input 22 gives a warning and no change. The check also rejects
		/// re-entering the selected row's own value.
		/// </summary>
		private void btnPridatTlComp_Click(object sender, System.EventArgs e)
		{
			string str = txtTlComp.Text.Trim();
			int a = 0;
			double b = 0.0;
			double v = 0.0;
			string vboxu;
			int i;

			if (rbCompTam.Checked)
			{
				if (str.Length == 0)
				{
					MessageBox.Show("Chybí údaj o toušťce bočního řeziva!",
						"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtTlComp.Focus();
					return;
				}
				try
				{
					a = int.Parse(str);
				}
				catch
				{
					MessageBox.Show("Tloušťka boku musí být celočíselný údaj!",
						"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtTlComp.Focus();
					return;
				}
				b = a;

				// overeni neexistence tloustky v tabulce
				for (i = 0; i < lstbxTlBTamComp.Items.Count; i++)
				{ 
					vboxu = (string)lstbxTlBTamComp.Items[i];
					if (vboxu.IndexOf("?") < 0)
					{
						DoubleTabTloustky(vboxu, out v);
						if (b == v)
						{
							MessageBox.Show("Údaj je již v tabulce! Uvádějte pouze různé tloušťky boku, výběry tlouštěk včetně jejich případného opakování jednoho rozměru provede počítač.",
								"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							txtTlComp.Focus();
							return;
						}
					}
				}

				// The same slot rule as the user tables applies: the "?" slot or the fourth row is
				// replaced, and a new slot is added below four rows.
				if (lstbxTlBTamComp.SelectedIndex == (lstbxTlBTamComp.Items.Count-1))
				{
					lstbxTlBTamComp.Items[lstbxTlBTamComp.Items.Count-1] = TextTabTloustky(b);
					if (lstbxTlBTamComp.Items.Count < 4)
					{
						lstbxTlBTamComp.Items.Add("          ?");
						lstbxTlBTamComp.SelectedIndex = lstbxTlBTamComp.Items.Count-1;
						btnDelTlComp.Enabled = false;
					}
					else
					{
						lstbxTlBTamComp.SelectedIndex = lstbxTlBTamComp.Items.Count-1;
						btnDelTlComp.Enabled = true;
					}
				}
				else
				{
					lstbxTlBTamComp.Items[lstbxTlBTamComp.SelectedIndex] = TextTabTloustky(b);
					btnDelTlComp.Enabled = true;
				}
				txtTlComp.Focus();
			}
			// The ZPET branch repeats the duplicate check against lstbxTlBZpetComp only; the two
			// computed lists may share values.
			if (rbCompZpet.Checked)
			{
				if (str.Length == 0)
				{
					MessageBox.Show("Chybí údaj o toušťce bočního řeziva!",
						"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtTlComp.Focus();
				}
				else
				{
					try
					{
						a = int.Parse(str);
					}
					catch
					{
						MessageBox.Show("Tloušťka boku musí být celočíselný údaj!",
							"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						txtTlComp.Focus();
						return;
					}
					b = a;
					for (i = 0; i < lstbxTlBZpetComp.Items.Count; i++)
					{ 
						vboxu = (string)lstbxTlBZpetComp.Items[i];
						if (vboxu.IndexOf("?") < 0)
						{
							DoubleTabTloustky(vboxu, out v);
							if (b == v)
							{
								MessageBox.Show("Údaj je již v tabulce! Uvádějte pouze různé tloušťky boku, výběry tlouštěk včetně jejich případného opakování jednoho rozměru provede počítač.",
									"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								txtTlComp.Focus();
								return;
							}
						}
					}

					if (lstbxTlBZpetComp.SelectedIndex == (lstbxTlBZpetComp.Items.Count-1))
					{
						lstbxTlBZpetComp.Items[lstbxTlBZpetComp.Items.Count-1] = TextTabTloustky(b);
						if (lstbxTlBZpetComp.Items.Count < 4)
						{
							lstbxTlBZpetComp.Items.Add("        ?");
							lstbxTlBZpetComp.SelectedIndex = lstbxTlBZpetComp.Items.Count-1;
							btnDelTlComp.Enabled = false;
						}
						else
						{
							lstbxTlBZpetComp.SelectedIndex = lstbxTlBZpetComp.Items.Count-1;
							btnDelTlComp.Enabled = true;
						}
					}
					else
					{
						lstbxTlBZpetComp.Items[lstbxTlBZpetComp.SelectedIndex] = TextTabTloustky(b);
						btnDelTlComp.Enabled = true;
					}
					txtTlComp.Focus();
				}
			}
		}

		/// <summary>
		/// Computed-table counterpart of btnDelTlUser, with the same rule for restoring the "?"
		/// slot and the same need for a selected row.
		/// </summary>
		private void btnDelTlComp_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			bool vymazano = false;

			if (rbCompTam.Checked)
			{
				if (lstbxTlBTamComp.Items.Count == 4)
				{
					//	vymazavat bez rizika z posledni pozice neni treba
					string str = (string)lstbxTlBTamComp.Items[3];
					vymazano = (str.IndexOf("?") < 0);
				}
				else
					vymazano = false;

				i = lstbxTlBTamComp.SelectedIndex;
				lstbxTlBTamComp.Items.RemoveAt(i);
				if (vymazano)
					lstbxTlBTamComp.Items.Add("          ?");
				lstbxTlBTamComp.SelectedIndex = i;
				if (i < (lstbxTlBTamComp.Items.Count-1))
				{
					btnDelTlComp.Enabled = true;
					txtTlComp.Text = (string)lstbxTlBTamComp.Items[i];
				}
				else
				{
					btnDelTlComp.Enabled = false;
					txtTlComp.Text = "";
				}
			}

			if (rbCompZpet.Checked)
			{
				if (lstbxTlBZpetComp.Items.Count == 4)
				{
					//	vymazavat bez rizika z posledni pozice neni treba
					string str = (string)lstbxTlBZpetComp.Items[3];
					vymazano = (str.IndexOf("?") < 0);
				}
				else
					vymazano = false;

				i = lstbxTlBZpetComp.SelectedIndex;
				lstbxTlBZpetComp.Items.RemoveAt(i);
				if (vymazano)
					lstbxTlBZpetComp.Items.Add("          ?");
				lstbxTlBZpetComp.SelectedIndex = i;
				if (i < (lstbxTlBZpetComp.Items.Count-1))
				{
					btnDelTlComp.Enabled = true;
					txtTlComp.Text = (string)lstbxTlBZpetComp.Items[i];
				}
				else
				{
					btnDelTlComp.Enabled = false;
					txtTlComp.Text = "";
				}
			}
		}

		/// <summary>
		/// Wired only to rbCompZpet. Because both computed radio buttons sit in one group box,
		/// checking TAM unchecks ZPET and still raises this event, so one handler covers both
		/// directions.
		/// </summary>
		private void rbCompZpet_CheckedChanged(object sender, System.EventArgs e)
		{
			string tloust;

			if (rbCompZpet.Checked)
			{
				lstbxTlBZpetComp.Enabled = true;
				lstbxTlBTamComp.Enabled = false;
				tloust = (string)lstbxTlBZpetComp.Items[lstbxTlBZpetComp.SelectedIndex];
				if (tloust.IndexOf("?") >= 0)
				{
					btnDelTlComp.Enabled = false;
					txtTlComp.Text = "";
				}
				else
				{
					btnDelTlComp.Enabled = true;
					txtTlComp.Text = tloust.Trim();
				}
			}
			else
			{
				lstbxTlBZpetComp.Enabled = false;
				lstbxTlBTamComp.Enabled = true;
				tloust = (string)lstbxTlBTamComp.Items[lstbxTlBTamComp.SelectedIndex];
				if (tloust.IndexOf("?") >= 0)
				{
					btnDelTlComp.Enabled = false;
					txtTlComp.Text = "";
				}
				else
				{
					btnDelTlComp.Enabled = true;
					txtTlComp.Text = tloust.Trim();
				}
			}
		}

		/// <summary>
		/// Fills only the blank fields with fixed starting values and leaves typed values and every
		/// table untouched. Every value it writes passes DataOK: Q2 = 1 is inside [0, 1] and
		/// MxBT/MxBZ = 4 is inside 0..4.
		/// </summary>
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			if (txtReSpT.Text.Trim().Length == 0)
				txtReSpT.Text = "4";
			if (txtReSpZ.Text.Trim().Length == 0)
				txtReSpZ.Text = "4";
			if (txtReSpOmit.Text.Trim().Length == 0)
				txtReSpOmit.Text = "4";
			if (txtQ1.Text.Trim().Length == 0)
				txtQ1.Text = "0";
			if (txtQ2.Text.Trim().Length == 0)
				txtQ2.Text = "1";
			if (txtOblStr.Text.Trim().Length == 0)
				txtOblStr.Text = "0";
			if (txtOblBok.Text.Trim().Length == 0)
				txtOblBok.Text = "0";
			if (txtMxSt.Text.Trim().Length == 0)
				txtMxSt.Text = "12";
			if (txtMxBT.Text.Trim().Length == 0)
				txtMxBT.Text = "4";
			if (txtMxBZ.Text.Trim().Length == 0)
				txtMxBZ.Text = "4";
			// The 0.5 is formatted with the current culture, so its decimal separator matches what
			// Double.Parse in DataOK and NastavDataTechnologie expects.
			double d = 0.5;
			if (txtBoKrok.Text.Trim().Length == 0)
				txtBoKrok.Text = d.ToString();
			if (txtMinBok.Text.Trim().Length == 0)
				txtMinBok.Text = "3";
			if (txtSbihav.Text.Trim().Length == 0)
				txtSbihav.Text = "1";
		}

		/// <summary>
		/// Saves the dialog. Invalid input stops at DataOK with the form still open. Otherwise
		/// techno is filled from the controls. In project mode ("#") the record is copied into the
		/// owner's project and the user is asked whether to also write a file. In file mode the
		/// save dialog always opens, and the form stays open on a write failure or a cancelled
		/// dialog.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (!DataOK())
				return;
		
			saveFileDialog1.Filter = "technologie|*.tch";
			saveFileDialog1.AddExtension = true;
			string moje_cesta = System.Windows.Forms.Application.ExecutablePath;
			string adresar = System.IO.Path.GetDirectoryName(moje_cesta) + "\\data\\";
			saveFileDialog1.InitialDirectory = adresar + nazevsouboru;
			// The suggested name is the part after the last backslash with "#" removed:
			// "C:\data\abc.tch" gives "abc.tch", and "#" gives an empty name.
			saveFileDialog1.FileName = nazevsouboru.Substring(nazevsouboru.LastIndexOf(@"\")+1).Replace("#", "");
			saveFileDialog1.Title = "Soubor typu technologie";
			
			// Must follow DataOK, because its Parse calls throw on input that DataOK rejects, and
			// must precede both the project copy and the file write, which read techno.
			NastavDataTechnologie();

			//	pokud je proekt v ramci "modalnich dat", pak techo nastavime
			frmMain f;

			if (string.Compare(nazevsouboru, "#") == 0)
			{
				f = (frmMain)this.Owner;
				f.dataprojektu.Technologie = VeltaLia.PVBasic.KopieTechnologie(techno);
				// Marks the project as holding technology data and as changed, so the owner knows
				// there are unsaved project edits.
				f.dataprojektu.booTechnologie = true;
				f.projectchanged = true;	// pri zrusenu projektu je treba si to ulozit
			}

			// Stays true in file mode, so a standalone technology always goes through the save
			// dialog.
			bool ulozit = true;
			
			//	protoze toto volani technologie se zda byt nedilnou
			//	soucasti projektu, zeptame se, jestli chce uzivatel
			//	navic jeste ulozit tpu data do techno souboru,
			//	tuto otazku klademe, jen kdyz jde o projektovou technologii
			if (string.Compare(nazevsouboru, "#") == 0)
			{
				DialogResult vysl = MessageBox.Show(this, "Chcete uložit komponentu projektu s technologickými údaji také samostatně na disk ?", 
					"Zápis komponenty na disk", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (vysl == DialogResult.No)
					ulozit = false;
			}
			
			if (ulozit) // uzivatel se zde rozhodne, jestli bude ulozovat na disk
			{
				if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					string chyba = "";
					string soubor = saveFileDialog1.FileName;
					//	zde uz mame vysledny cilovy soubor
					if (false == VeltaLia.PVBasic.ZapisSouborTechnologieOK(soubor, techno, out chyba))
					{
						MessageBox.Show("Systém hlásí chybu při zápisu nového souboru s technologickými údaji:\n\n " + chyba,
							"Zápis souboru technologie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						// In project mode a failed write still falls through to Close, since the
						// project already has the data; in file mode the form stays open for
						// another try.
						if (string.Compare(nazevsouboru, "#") != 0) return;
					}
					else
					{
						MessageBox.Show("Soubor " + soubor + " s technologickými údaji byl úspěšně vytvořen",
							"Zápis souboru technologie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						// nazev
						this.NazevSouboru = soubor;
					}
				}
				else if (string.Compare(nazevsouboru, "#") != 0) return;
			}
			// Reached after a successful save, after a project-mode edit whether the file step
			// succeeded or not, or after the user declined the extra file.
			this.Close();
		}

		private void lstbxSparyT_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Wired only to rbRSTKonstanta, but unchecking it when "tabulka" is chosen raises the same
		/// event, so both modes pass through here. Constant mode enables the single kerf box; table
		/// mode enables the diameter/kerf inputs, the list and both buttons. The disabled box is
		/// still validated and saved.
		/// </summary>
		private void rbRSTKonstanta_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbRSTKonstanta.Checked)
			{
				// v rezimu konstant
				txtReSpT.Enabled = true;
				txtRSDoCepu.Enabled = false;
				lstbxSparyT.Enabled = false;
				txtTabRSSparaT.Enabled = false;
				btnRSTamAdd.Enabled = false;
				btnRSTamDel.Enabled = false;
			}
			else
			{
				// jde o rezim tabulek
				txtReSpT.Enabled = false;
				txtRSDoCepu.Enabled = true;
				lstbxSparyT.Enabled = true;
				txtTabRSSparaT.Enabled = true;
				btnRSTamAdd.Enabled = true;
				btnRSTamDel.Enabled = true;
			}
		}

		/// <summary>
		/// ZPET counterpart: it toggles txtReSpZ against the prism-height table controls in the
		/// same way.
		/// </summary>
		private void rbRSZKonstanta_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbRSZKonstanta.Checked)
			{
				// v rezimu konstant
				txtReSpZ.Enabled = true;
				lstbxSparyZ.Enabled = false;
				txtRSPrizma.Enabled = false;
				txtTabRSSparaZ.Enabled = false;
				btnRSZpetAdd.Enabled = false;
				btnRSZpetDel.Enabled = false;
			}
			else
			{
				//jde o rezim tabulky
				txtReSpZ.Enabled = false;
				lstbxSparyZ.Enabled = true;
				txtRSPrizma.Enabled = true;
				txtTabRSSparaZ.Enabled = true;
				btnRSZpetAdd.Enabled = true;
				btnRSZpetDel.Enabled = true;
			}
		}

		private void btnChngTlUser_Click(object sender, System.EventArgs e)
		{
			int a = 0;
			double b = 0.0;
			string str = txtTlUser.Text.Trim();
			
			if (str.Length == 0)
			{
				MessageBox.Show("Chybí údaj o toušťce bočního řeziva!",
					"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTlUser.Focus();
				return;
			}
			try
			{
				a = int.Parse(str);
			}
			catch
			{
				MessageBox.Show("Tloušťka boku musí být celočíselný údaj!",
					"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTlUser.Focus();
				return;
			}
			b = a;

			if (rbUserTam.Checked)
			{
				if (lstbxTlBTam.SelectedIndex < 0)
					return;
				lstbxTlBTam.Items[lstbxTlBTam.SelectedIndex] = TextTabTloustky(b);
				txtTlUser.Text = "";
				txtTlUser.Focus();
			}

			if (rbUserZpet.Checked)
			{
				if (lstbxTlBZpet.SelectedIndex < 0)
					return;
				lstbxTlBZpet.Items[lstbxTlBZpet.SelectedIndex] = TextTabTloustky(b);
				txtTlUser.Text = "";
				txtTlUser.Focus();
			}
		}

		/// <summary>
		/// Acts only while the TAM user side is active and a row is selected. The "?" slot clears
		/// the editor and disables Delete; a value row loads its trimmed text and enables Delete.
		/// It also runs when VratDataTechnologie sets SelectedIndex.
		/// </summary>
		private void lstbxTlBTam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstbxTlBTam.SelectedIndex >=0 & rbUserTam.Checked)
			{
				string str = (string) lstbxTlBTam.Items[lstbxTlBTam.SelectedIndex];
				if (str.IndexOf("?") >= 0)
				{
					btnDelTlUser.Enabled = false;
					txtTlUser.Text = "";
				}
				else
				{
					btnDelTlUser.Enabled = true;
					txtTlUser.Text = str.Trim();
				}
			}
		}

		/// <summary>
		/// Same rule for the ZPET user list, guarded by rbUserZpet so a disabled list does not
		/// overwrite the shared editor.
		/// </summary>
		private void lstbxTlBZpet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstbxTlBZpet.SelectedIndex >=0 & rbUserZpet.Checked)
			{
				string str = (string) lstbxTlBZpet.Items[lstbxTlBZpet.SelectedIndex];
				if (str.IndexOf("?") >= 0)
				{
					btnDelTlUser.Enabled = false;
					txtTlUser.Text = "";
				}
				else
				{
					btnDelTlUser.Enabled = true;
					txtTlUser.Text = str.Trim();
				}
			}
		}

		private void btnChngTlComp_Click(object sender, System.EventArgs e)
		{
			string str = txtTlComp.Text.Trim();
			int a = 0;
			double b = 0.0;
			double v = 0.0;
			string vboxu;

			if (str.Length == 0)
			{
				MessageBox.Show("Chybí údaj o toušťce bočního řeziva!",
					"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTlComp.Focus();
				return;
			}
			try
			{
				a = int.Parse(str);
			}
			catch
			{
				MessageBox.Show("Tloušťka boku musí být celočíselný údaj!",
					"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTlComp.Focus();
				return;
			}
			b = a;

			if (rbCompTam.Checked)
			{
				// overeni neexistence tloustky v tabulce
				for (int i = 0; i < lstbxTlBTamComp.Items.Count; i++)
				{ 
					vboxu = (string)lstbxTlBTamComp.Items[i];
					if (vboxu.IndexOf("?") < 0)
					{
						DoubleTabTloustky(vboxu, out v);
						if (b == v)
						{
							MessageBox.Show("Údaj je již v tabulce! Uvádějte pouze různé tloušťky boku, výběry tlouštěk včetně jejich případného opakování jednoho rozměru provede počítač.",
								"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							txtTlComp.Focus();
							return;
						}
					}
				}

				if (lstbxTlBTamComp.SelectedIndex < 0)
					return;
				lstbxTlBTamComp.Items[lstbxTlBTamComp.SelectedIndex] = TextTabTloustky(b);
				txtTlComp.Text = "";
				txtTlComp.Focus();
			}
			if (rbCompZpet.Checked)
			{
				// overeni neexistence tloustky v tabulce
				for (int i = 0; i < lstbxTlBZpetComp.Items.Count; i++)
				{ 
					vboxu = (string)lstbxTlBZpetComp.Items[i];
					if (vboxu.IndexOf("?") < 0)
					{
						DoubleTabTloustky(vboxu, out v);
						if (b == v)
						{
							MessageBox.Show("Údaj je již v tabulce! Uvádějte pouze různé tloušťky boku, výběry tlouštěk včetně jejich případného opakování jednoho rozměru provede počítač.",
								"Tabulka tlouštěk boku", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							txtTlComp.Focus();
							return;
						}
					}
				}

				if (lstbxTlBZpetComp.SelectedIndex < 0)
					return;
				lstbxTlBZpetComp.Items[lstbxTlBZpetComp.SelectedIndex] = TextTabTloustky(b);
				txtTlComp.Text = "";
				txtTlComp.Focus();
			}
		}

		/// <summary>
		/// Same rule for the computed TAM list, feeding txtTlComp and btnDelTlComp.
		/// </summary>
		private void lstbxTlBTamComp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstbxTlBTamComp.SelectedIndex >=0 & rbCompTam.Checked)
			{
				string str = (string) lstbxTlBTamComp.Items[lstbxTlBTamComp.SelectedIndex];
				if (str.IndexOf("?") >= 0)
				{
					btnDelTlComp.Enabled = false;
					txtTlComp.Text = "";
				}
				else
				{
					btnDelTlComp.Enabled = true;
					txtTlComp.Text = str.Trim();
				}
			}
		}

		/// <summary>
		/// Same rule for the computed ZPET list, active only while rbCompZpet is checked.
		/// </summary>
		private void lstbxTlBZpetComp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstbxTlBZpetComp.SelectedIndex >=0 & rbCompZpet.Checked)
			{
				string str = (string) lstbxTlBZpetComp.Items[lstbxTlBZpetComp.SelectedIndex];
				if (str.IndexOf("?") >= 0)
				{
					btnDelTlComp.Enabled = false;
					txtTlComp.Text = "";
				}
				else
				{
					btnDelTlComp.Enabled = true;
					txtTlComp.Text = str.Trim();
				}
			}
		}

		#endregion

		private void lblTloustkyBoku_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}

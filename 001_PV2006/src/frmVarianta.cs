		/*
		 * Edits the cutting variant held by the owning frmMain in
		 * dataprojektu.PorezovaVariantaProjektu. On Load the controls are filled from that variant
		 * and the combo box is filled with the project's raw-material groups. Clicking a cut-type
		 * radio button calls PravaPristupu, which enables only the inputs that type uses. OK and
		 * the calculation button both run DataOK for format and range checks, then ZapisData
		 * writes the controls back to the owner and sets projectchanged. The calculation button
		 * also runs KontrolaUplnostiDat for the chosen type and stores that type in Tag before
		 * closing; Tag is druh_porezu.none otherwise.
		 */
		using System;
		using System.Drawing;
		using System.Collections;
		using System.ComponentModel;
		using System.Windows.Forms;
		using VeltaLia;


		namespace PV2004
		{
			/// <summary>
			/// Modal-style dialog whose Owner must be a frmMain, because Load, DataOK, ZapisData
			/// and the button handlers all cast Owner to frmMain to read or write the project data.
			/// </summary>
			public class frmVarianta : System.Windows.Forms.Form
			{
				private System.Windows.Forms.RadioButton rbHranolky;
				private System.Windows.Forms.RadioButton rbDvojitaPrizma;
				private System.Windows.Forms.RadioButton rbPrizma;
				private System.Windows.Forms.RadioButton rbNaOstro;
				private System.Windows.Forms.RadioButton rbOstroOmitane;
				private System.Windows.Forms.Label lblRezivo;
				private System.Windows.Forms.Label lblTloustka;
				/// <summary>
				/// Checked by DataOK as a positive Int32 when not empty; MaxLength 4 limits it to
				/// four characters.
				/// </summary>
				private System.Windows.Forms.TextBox txtTloustka;
				private System.Windows.Forms.Label lblSirka;
				private System.Windows.Forms.TextBox txtSirka;
				private System.Windows.Forms.Label lblDelka;
				private System.Windows.Forms.TextBox txtDelka;
				private System.Windows.Forms.Label lblVse;
				private System.Windows.Forms.Label lblPrizma;
				private System.Windows.Forms.Label lblDvojitaPrizma;
				private System.Windows.Forms.Label lblDruhaSirka;
				/// <summary>
				/// Second width, enabled by PravaPristupu only for dvojita_prizma and required by
				/// KontrolaUplnostiDat only for that type.
				/// </summary>
				private System.Windows.Forms.TextBox txtSirka2;
				private System.Windows.Forms.Label lblOstroHranolky;
				private System.Windows.Forms.Label lblNejmensiSirka;
				private System.Windows.Forms.TextBox txtMinSirka;
				private System.Windows.Forms.Label lblFragment;
				private System.Windows.Forms.TextBox txtFragment;
				private System.Windows.Forms.Label lblHranolky;
				private System.Windows.Forms.Label lblVyrezDren;
				/// <summary>
				/// For hranolky, text here makes txtFragment mandatory in KontrolaUplnostiDat.
				/// </summary>
				private System.Windows.Forms.TextBox txtVyrezDren;
				private System.Windows.Forms.Label lblRozriznoutDren;
				private System.Windows.Forms.GroupBox grpBDren;
				private System.Windows.Forms.GroupBox grpBPorez;
				private System.Windows.Forms.RadioButton rbRozDrenAno;
				private System.Windows.Forms.RadioButton rbRozDrenNe;
				private System.Windows.Forms.Label lblKvadrant;
				private System.Windows.Forms.GroupBox grpBKvadrant;
				private System.Windows.Forms.RadioButton rbKvadrantAno;
				private System.Windows.Forms.RadioButton rbKvadrantNe;
				private System.Windows.Forms.Label lblPorez;
				private System.Windows.Forms.Label lblBokOstro;
				/// <summary>
				/// Hidden in the designer, but ZapisData still reads its radio buttons into
				/// porez_bok and VratDataVarianty still sets them.
				/// </summary>
				private System.Windows.Forms.GroupBox grpBBokOstro;
				private System.Windows.Forms.RadioButton rbBokOstroAno;
				private System.Windows.Forms.RadioButton rbBokOstroNe;
				private System.Windows.Forms.Label lblSurovina;
				private System.Windows.Forms.GroupBox grpBVyberCepu;
				private System.Windows.Forms.RadioButton rbCepUser;
				private System.Windows.Forms.RadioButton rbCepProjekt;
				private System.Windows.Forms.Label lblUser;
				private System.Windows.Forms.Label lblCep;
				private System.Windows.Forms.TextBox txtCep;
				private System.Windows.Forms.Label label1;
				private System.Windows.Forms.Label label2;
				/// <summary>
				/// Items are built in VratDataVarianty, one per raw-material group; ZapisData
				/// stores its SelectedIndex in index_skupiny_trideni, which is -1 when nothing is
				/// selected.
				/// </summary>
				private System.Windows.Forms.ComboBox cmBxCepy;
				private System.Windows.Forms.Label lblMnozstvi;
				private System.Windows.Forms.GroupBox grpBSurovinaRezivo;
				private System.Windows.Forms.RadioButton rbVyberRezivo;
				private System.Windows.Forms.RadioButton rbVyberSurovina;
				private System.Windows.Forms.Label lblVyber;
				/// <summary>
				/// Holds either a timber volume or a raw-material volume, depending on
				/// rbVyberRezivo; the label next to it is switched by rbVyberRezivo_CheckedChanged.
				/// </summary>
				private System.Windows.Forms.TextBox txtObjem;
				private System.Windows.Forms.Button btnVypocet;
				private System.Windows.Forms.PictureBox pictureBox1;
				private System.Windows.Forms.Button btnOK;
				private System.Windows.Forms.Button btnStorno;
				private System.Windows.Forms.HelpProvider helpProvider1;

				/// <summary>
				/// Stays null unless designer components are added, which is why Dispose checks it.
				/// </summary>
				private System.ComponentModel.Container components = null;

				/// <summary>
				/// Only builds the controls; the variant data is loaded later in frmVarianta_Load,
				/// so Owner must be set before the form is shown.
				/// </summary>
				public frmVarianta()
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
				// disposing is true for an explicit Dispose call, and only then are managed
				// components released.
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
				/// Builds a variant from the current control state and stores it on the owner. It
				/// starts from PVBasic.PrazdnaVarianta, so any field whose radio pair has neither
				/// button checked keeps that default. It expects DataOK to have passed already,
				/// because Double.Parse throws on text it cannot read.
				/// </summary>
				private void ZapisData()
				{
				string radek;
				porezovavarianta vybrana;

				vybrana = PVBasic.PrazdnaVarianta();
				// The five buttons share grpBPorez, so at most one is checked and at most one of
				// these assignments takes effect.
				if(rbPrizma.Checked) vybrana.porez = druh_porezu.prizma;
				if(rbDvojitaPrizma.Checked) vybrana.porez = druh_porezu.dvojita_prizma;
				if (rbHranolky.Checked) vybrana.porez = druh_porezu.hranolky;
				if(rbNaOstro.Checked) vybrana.porez = druh_porezu.na_ostro;
				if(rbOstroOmitane.Checked) vybrana.porez = druh_porezu.ostro_s_omitanim;

				radek = txtTloustka.Text;
				radek = radek.Trim();
				// An empty or whitespace-only field is stored as -1. VratDataVarianty turns any
				// negative value back into empty text, so the pair round-trips: "  " is trimmed to
				// length 0, stored as -1, and shown again as "".
				if (radek.Length == 0) vybrana.tloustka_stred = -1;
				else vybrana.tloustka_stred = Double.Parse(radek);

				// DataOK only accepts a positive real here, so the Double.Parse in the else branch
				// receives text that has already passed the same parse.
				radek =	txtDelka.Text;
				radek = radek.Trim();
				if (radek.Length == 0) vybrana.delka = -1;
				else vybrana.delka = Double.Parse(radek);

				// Both radio buttons sit in the hidden grpBBokOstro. The value therefore comes
				// from whatever VratDataVarianty or the designer (Ne checked) left selected.
				if(rbBokOstroAno.Checked) vybrana.porez_bok = true;
				if(rbBokOstroNe.Checked) vybrana.porez_bok = false;

				// DataOK checks this field as an Int32. Double.Parse accepts the same text, so
				// "25" becomes 25.0.
				radek =	txtSirka.Text;
				radek = radek.Trim();
				if (radek.Length == 0) vybrana.sirka_stred = -1;
				else vybrana.sirka_stred = Double.Parse(radek);

				radek = txtSirka2.Text;
				radek = radek.Trim();
				if (radek.Length == 0) vybrana.sirka_stred2 = -1;
				else vybrana.sirka_stred2 = Double.Parse(radek);

				radek = txtMinSirka.Text;
				radek = radek.Trim();
				if (radek.Length == 0) vybrana.min_sirka_stred = -1;
				else vybrana.min_sirka_stred = Double.Parse(radek);

				radek = txtFragment.Text;
				radek = radek.Trim();
				if (radek.Length == 0) vybrana.fragment_sirky_stred = -1;
				else vybrana.fragment_sirky_stred = Double.Parse(radek);

				if(rbRozDrenAno.Checked) vybrana.rozriznout_dren = true;
				if(rbRozDrenNe.Checked) vybrana.rozriznout_dren = false;

				radek = txtVyrezDren.Text;
				radek = radek.Trim();
				if (radek.Length == 0) vybrana.tloustka_vyrezu_drene = -1;
				else vybrana.tloustka_vyrezu_drene = Double.Parse(radek);

				if(rbKvadrantAno.Checked) vybrana.porez_kvadrantu = true;
				if(rbKvadrantNe.Checked) vybrana.porez_kvadrantu = false;

				radek = txtObjem.Text;
				radek = radek.Trim();
				// An empty volume is stored as -1, like the other optional numbers.
				// KontrolaUplnostiDat is what rejects an empty volume before a calculation.
				if (radek.Length == 0)
				{
				vybrana.objem = -1;
				}
				else
				{
				vybrana.objem = Double.Parse(radek);
				}

				// Records whether the diameter comes from txtCep or from the combo group. Both are
				// stored anyway, so switching the radio later does not lose the other value.
				if(rbCepUser.Checked) vybrana.vyber_cep = vyber.uzivatel;
				if(rbCepProjekt.Checked) vybrana.vyber_cep = vyber.projekt;

				radek =	txtCep.Text;
				radek = radek.Trim();
				if (radek.Length == 0) vybrana.cep = -1;
				else
				{
				double cep;
				// TryParse is used here rather than Parse because DataOK checks txtCep only while
				// rbCepUser is checked. With rbCepProjekt checked, leftover text such as "abc"
				// reaches this line unchecked, and TryParse turns it into -1 instead of throwing.
				// The null provider means the current culture is used, and AllowThousands also
				// accepts group separators.
				if (Double.TryParse(radek, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, null, out cep)) vybrana.cep = cep;
				else vybrana.cep = -1;
				}


				// Tells later code whether objem means timber or raw material. Without it the
				// stored number would be ambiguous.
				if(rbVyberRezivo.Checked) vybrana.vyber_objemu = vyber.rezivo;
				if(rbVyberSurovina.Checked) vybrana.vyber_objemu = vyber.surovina;

				// zjisteni vybraneho trideni cepu suroviny
				vybrana.index_skupiny_trideni = cmBxCepy.SelectedIndex;

				frmMain main;

				// A direct cast: an Owner of another type throws InvalidCastException, and a null
				// Owner fails on the next line.
				main = (frmMain) Owner;
				// The owner receives whatever PVBasic.KopieVarianty returns for the local variant,
				// not the local variable itself.
				main.dataprojektu.PorezovaVariantaProjektu = PVBasic.KopieVarianty(vybrana);
				}
				/// <summary>
				/// Checks that every field the given cut type needs is non-empty, without checking
				/// format (DataOK does that). It stops at the first gap: it shows an exclamation
				/// box whose caption names the type, focuses the control and returns false. All
				/// five types need thickness, length, either txtCep or a combo selection, and
				/// volume. On top of that, prizma needs txtSirka, dvojita_prizma needs txtSirka and
				/// txtSirka2, and na_ostro needs txtMinSirka. ostro_s_omitanim needs txtMinSirka
				/// and txtFragment, and hranolky needs txtSirka, txtMinSirka and conditionally
				/// txtFragment.
				/// </summary>
				private bool KontrolaUplnostiDat(VeltaLia.druh_porezu porez)
				{
				string radek;

				switch (porez)
				{
				case druh_porezu.prizma:
				// prizma

				//tloustka stredu
				radek = txtTloustka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o tloušťce středového řeziva!", "Varianty pořezu - prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtTloustka.Focus();	
				return false;
				}

				//delka vyrezu
				radek = txtDelka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o délce středového řeziva!", "Varianty pořezu - prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDelka.Focus();	
				return false;
				}

				//sirka stredu
				radek = txtSirka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o šířce středového řeziva!", "Varianty pořezu - prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtSirka.Focus();	
				return false;
				}

				// Which diameter source is required follows the radio choice. With rbCepUser only
				// the text is checked, and with rbCepProjekt only the combo selection.
				if (rbCepUser.Checked)
				{
				// cep vyrezu
				radek = txtCep.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o velikosti čepového průměru!", "Varianty pořezu - prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtCep.Focus();	
				return false;
				}		
				}

				if (rbCepProjekt.Checked)
				{
				// SelectedIndex is -1 when nothing is selected, including when the project has no
				// groups and the list is empty.
				if (cmBxCepy.SelectedIndex < 0)
				{
				System.Windows.Forms.MessageBox.Show("Není vybrána skupina třídění suroviny!", "Varianty pořezu - prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cmBxCepy.Focus();	
				return false;
				}		
				}

				radek = txtObjem.Text.Trim();
				if (radek.Length == 0)
				{
				// The message wording follows rbVyberRezivo, so it names the same quantity that
				// the lblVyber label shows.
				if (rbVyberRezivo.Checked) System.Windows.Forms.MessageBox.Show("Chybí údaj o množství středového řeziva!", "Varianty pořezu - prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else System.Windows.Forms.MessageBox.Show("Chybí údaj o množství pořezané suroviny!", "Varianty pořezu - prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				txtObjem.Focus();	
				return false;
				}
				break;


				case druh_porezu.dvojita_prizma:
				//dvojita prizma

				//tloustka stredu
				radek = txtTloustka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o tloušťce středového řeziva!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtTloustka.Focus();	
				return false;
				}

				//delka vyrezu
				radek = txtDelka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o délce středového řeziva!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDelka.Focus();	
				return false;
				}

				//sirka stredu
				radek = txtSirka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o šířce středového řeziva!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtSirka.Focus();	
				return false;
				}
				//druha sirka stredu
				radek = txtSirka2.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o druhé šířce středového řeziva!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtSirka2.Focus();	
				return false;
				}	

				if (rbCepUser.Checked)
				{
				// cep vyrezu
				radek = txtCep.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o velikosti čepového průměru!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtCep.Focus();	
				return false;
				}		
				}

				if (rbCepProjekt.Checked)
				{
				if (cmBxCepy.SelectedIndex < 0)
				{
				System.Windows.Forms.MessageBox.Show("Není vybrána skupina třídění suroviny!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cmBxCepy.Focus();	
				return false;
				}		
				}

				radek = txtObjem.Text.Trim();
				if (radek.Length == 0)
				{
				if (rbVyberRezivo.Checked) System.Windows.Forms.MessageBox.Show("Chybí údaj o množství středového řeziva!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else System.Windows.Forms.MessageBox.Show("Chybí údaj o množství pořezané suroviny!", "Varianty pořezu - dvojitá prizma", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				txtObjem.Focus();	
				return false;
				}
				break;



				// Unlike prizma, this branch does not require txtSirka. Instead it requires
				// txtMinSirka, matching the controls PravaPristupu enables for na_ostro.
				case druh_porezu.na_ostro:
				//pořez na ostro

				//tloustka stredu
				radek = txtTloustka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o tloušťce středového řeziva!", "Varianty pořezu - pořez na ostro", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtTloustka.Focus();	
				return false;
				}

				//delka vyrezu
				radek = txtDelka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o délce středového řeziva!", "Varianty pořezu - pořez na ostro", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDelka.Focus();	
				return false;
				}

				// minimalni sirka stredu
				radek = txtMinSirka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o nejmenší šířce středového řeziva!", "Varianty pořezu - pořez na ostro", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtMinSirka.Focus();	
				return false;
				}	


				if (rbCepUser.Checked)
				{
				// cep vyrezu
				radek = txtCep.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o velikosti čepového průměru!", "Varianty pořezu - pořez na ostro", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtCep.Focus();	
				return false;
				}		
				}

				if (rbCepProjekt.Checked)
				{
				if (cmBxCepy.SelectedIndex < 0)
				{
				System.Windows.Forms.MessageBox.Show("Není vybrána skupina třídění suroviny!", "Varianty pořezu - pořez na ostro", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cmBxCepy.Focus();	
				return false;
				}		
				}

				radek = txtObjem.Text.Trim();
				if (radek.Length == 0)
				{
				if (rbVyberRezivo.Checked) System.Windows.Forms.MessageBox.Show("Chybí údaj o množství středového řeziva!", "Varianty pořezu - pořez na ostro", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else System.Windows.Forms.MessageBox.Show("Chybí údaj o množství zpracované suroviny!", "Varianty pořezu - pořez na ostro", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				txtObjem.Focus();	
				return false;
				}
				break;


				// Same as na_ostro plus a required txtFragment. PravaPristupu enables txtFragment
				// for this type.
				case druh_porezu.ostro_s_omitanim:
				// pořez na ostro s omítáním
				//tloustka stredu
				radek = txtTloustka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o tloušťce středového řeziva!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtTloustka.Focus();	
				return false;
				}

				//delka vyrezu
				radek = txtDelka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o délce středového řeziva!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDelka.Focus();	
				return false;
				}

				// minimalni sirka stredu
				radek = txtMinSirka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o nejmenší šířce středového řeziva!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtMinSirka.Focus();	
				return false;
				}	

				// interval zmeny sirky stredu
				radek = txtFragment.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o intervalu změny šířky středového řeziva!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtFragment.Focus();	
				return false;
				}	

				if (rbCepUser.Checked)
				{
				// cep vyrezu
				radek = txtCep.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o velikosti čepového průměru!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtCep.Focus();	
				return false;
				}		
				}

				if (rbCepProjekt.Checked)
				{
				if (cmBxCepy.SelectedIndex < 0)
				{
				System.Windows.Forms.MessageBox.Show("Není vybrána skupina třídění suroviny!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cmBxCepy.Focus();	
				return false;
				}		
				}

				radek = txtObjem.Text.Trim();
				if (radek.Length == 0)
				{
				if (rbVyberRezivo.Checked) System.Windows.Forms.MessageBox.Show("Chybí údaj o množství středového řeziva!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else System.Windows.Forms.MessageBox.Show("Chybí údaj o množství zpracované suroviny!", "Varianty pořezu - pořez na ostro s omítáním", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				txtObjem.Focus();	
				return false;
				}
				break;



				case druh_porezu.hranolky:
				//latě a hranolky

				//tloustka stredu
				radek = txtTloustka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o tloušťce středového řeziva!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtTloustka.Focus();	
				return false;
				}

				//delka vyrezu
				radek = txtDelka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o délce středového řeziva!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDelka.Focus();	
				return false;
				}

				//sirka stredu
				radek = txtSirka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o šířce středového řeziva!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtSirka.Focus();	
				return false;
				}

				// minimalni sirka stredu
				radek = txtMinSirka.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o nejmenší šířce středového řeziva!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtMinSirka.Focus();	
				return false;
				}	

				// interval zmeny sirky stredu
				radek = txtFragment.Text.Trim();
				// Read up front so the next condition can make txtFragment conditional on it.
				string radek1 = txtVyrezDren.Text.Trim();
				// Both operands are plain bools, so & gives the same result as &&. For example,
				// txtFragment "" with txtVyrezDren "20" shows the message, while both empty
				// passes.
				if (radek.Length == 0 & radek1.Length > 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o intervalu změny šířky středového řeziva!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtFragment.Focus();	
				return false;
				}	

				if (rbCepUser.Checked)
				{
				// cep vyrezu
				radek = txtCep.Text.Trim();
				if (radek.Length == 0)
				{
				System.Windows.Forms.MessageBox.Show("Chybí údaj o velikosti čepového průměru!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtCep.Focus();	
				return false;
				}		
				}

				if (rbCepProjekt.Checked)
				{
				if (cmBxCepy.SelectedIndex < 0)
				{
				System.Windows.Forms.MessageBox.Show("Není vybrána skupina třídění suroviny!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cmBxCepy.Focus();	
				return false;
				}		
				}

				radek = txtObjem.Text.Trim();
				if (radek.Length == 0)
				{
				if (rbVyberRezivo.Checked) System.Windows.Forms.MessageBox.Show("Chybí údaj o množství středového řeziva!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else System.Windows.Forms.MessageBox.Show("Chybí údaj o množství zpracované suroviny!", "Varianty pořezu - hranolky", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				txtObjem.Focus();	
				return false;
				}

				break;
				}
				// Reached when every required field is present, or when porez is not one of the
				// five cases (for example none), since no check runs for it.
				return true;
				}
				/// <summary>
				/// Checks the format and range of every non-empty numeric field, whatever the cut
				/// type. Disabled controls are included, because disabling does not clear their
				/// text. Empty fields are skipped, since presence is KontrolaUplnostiDat's job. The
				/// first failure shows a Hand-icon message, focuses the control and returns false.
				/// </summary>
				private bool DataOK()
				{
				string radek;
				int hodnota_cele;
				double hodnota_realna;

				// tloustka stredu
				radek = txtTloustka.Text.Trim();
				if(radek.Length > 0) 
				{			
				try
				{
				// Int32.Parse rejects "12.5" or "abc", which lands in the catch. "0" and "-5"
				// parse but are rejected by the next check, so both paths show the same message.
				hodnota_cele = Int32.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Tloušťka středového řeziva musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTloustka.Focus();
				return false;
				}
				if ((hodnota_cele <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Tloušťka středového řeziva musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtTloustka.Focus();
				return false;
				}
				}

				// delka vyrezu
				radek = txtDelka.Text.Trim();
				if(radek.Length > 0) 
				{			
				try
				{
				// Length is read as a real number using the current culture's number format. "4.5"
				// passes on a culture with a dot decimal separator.
				hodnota_realna = System.Double.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Délka středového řeziva respektive délka výřezu musí být kladné reálné číslo !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtDelka.Focus();
				return false;
				}
				if ((hodnota_realna <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Délka středového řeziva respektive délka výřezu musí být kladné reálné číslo !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtDelka.Focus();
				return false;
				}
				}

				// sirka stredu	
				radek = txtSirka.Text.Trim();
				if(radek.Length > 0) 
				{			
				try
				{
				hodnota_cele = Int32.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Šířka středového řeziva musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtSirka.Focus();
				return false;
				}
				if ((hodnota_cele <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Šířka středového řeziva musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtSirka.Focus();
				return false;
				}
				}

				// druha sirka stredu
				radek = txtSirka2.Text.Trim();
				if(radek.Length > 0) 
				{			
				try
				{
				hodnota_cele = Int32.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Druhá šířka středového řeziva (dvojitá prizma) musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtSirka2.Focus();
				return false;
				}
				if ((hodnota_cele <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Druhá šířka středového řeziva (dvojitá prizma) musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtSirka2.Focus();
				return false;
				}
				}

				// minimalni sirka stredu
				radek = txtMinSirka.Text.Trim();
				if(radek.Length > 0) 
				{			
				try
				{
				hodnota_cele = Int32.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Minimální šířka středového řeziva pro pořez na ostro musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtMinSirka.Focus();
				return false;
				}
				if ((hodnota_cele <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Minimální šířka středového řeziva pro pořez na ostro musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtMinSirka.Focus();
				return false;
				}
				}

				// fragment sirky
				radek = txtFragment.Text.Trim();
				if(radek.Length > 0) 
				{			
				try
				{
				hodnota_cele = Int32.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Interval změny šířky středového řeziva musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtFragment.Focus();
				return false;
				}
				if ((hodnota_cele <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Interval změny šířky středového řeziva musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtFragment.Focus();
				return false;
				}
				}

				// sirka dreni
				radek = txtVyrezDren.Text.Trim();
				// txtVyrezDren gets its own message for non-positive values, separate from the
				// parse-failure message.
				if(radek.Length > 0) 
				{			
				try
				{
				hodnota_cele = Int32.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Tloušťka výřezu dřeně musí být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtVyrezDren.Focus();
				return false;
				}
				if ((hodnota_cele <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Pokud uvádíte tloušťku výřezu dřeně, musí to být kladný celočíselný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtVyrezDren.Focus();
				return false;
				}
				}

				// objem
				radek = txtObjem.Text.Trim();
				// The volume must be a positive real. ZapisData later parses the same text with
				// Double.Parse.
				if(radek.Length > 0) 
				{			
				try
				{
				hodnota_realna = System.Double.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Objem požadovaného středového řeziva respektive objem zpracované suroviny musí být kladné reálné číslo !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtObjem.Focus();
				return false;
				}
				if ((hodnota_realna <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Objem požadovaného středového řeziva respektive objem zpracované suroviny musí být kladné reálné číslo !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtObjem.Focus();
				return false;
				}
				}

				// cep
				radek = txtCep.Text.Trim();
				// The diameter rules depend on the owner's DEMOVERZE flag, so Owner must already
				// be a frmMain here too.
				frmMain parent1;
				parent1 = (frmMain) Owner;
				if (!parent1.DEMOVERZE)
				{
				// The diameter is checked only when rbCepUser is checked and the text is
				// non-empty. Otherwise ZapisData's TryParse handles whatever is left.
				if(radek.Length > 0 && rbCepUser.Checked) 
				{			
				try
				{
				hodnota_realna = System.Double.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Čepový průměr výřezu musí být kladný reálný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtCep.Focus();
				return false;
				}
				if ((hodnota_realna <= 0))
				{
				System.Windows.Forms.MessageBox.Show("Čepový průměr výřezu musí být kladný reálný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtCep.Focus();
				return false;
				}
				}
				}
				else
				{
				if(radek.Length > 0 && rbCepUser.Checked) 
				{			
				try
				{
				hodnota_realna = System.Double.Parse(radek);
				}
				catch	
				{
				System.Windows.Forms.MessageBox.Show("Čepový průměr výřezu musí být kladný reálný údaj !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtCep.Focus();
				return false;
				}
				// With DEMOVERZE set, only 28.0 to 32.0 inclusive passes. 27.9 is rejected, while
				// 28 and 32 are accepted. Zero and negatives are also rejected by this range, so
				// no separate positivity test is needed.
				if (hodnota_realna < 28.0 || hodnota_realna > 32.0)
				{
				System.Windows.Forms.MessageBox.Show("Čepový průměr výřezu musí být kladný reálný údaj v intervalu 28 cm až 32 cm !", "Varianty pořezu", 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtCep.Focus();
				return false;
				}
				}
				}

				// True means every filled field is well formed. It does not mean all the fields
				// the chosen cut type needs are filled.
				return true;
				}
				/// <summary>
				/// Reverses ZapisData: copies the owner's current variant into the controls,
				/// showing negative numbers as empty text. Setting Checked on a radio button raises
				/// CheckedChanged but not Click, so the cut-type handlers and PravaPristupu do not
				/// run here.
				/// </summary>
				private void VratDataVarianty()
				{
				// zjisti data z platneho projektu
				frmMain main;

				main = (frmMain) Owner;
				porezovavarianta vybrana = main.dataprojektu.PorezovaVariantaProjektu;

				// A porez value outside the five cases leaves the designer default, rbPrizma,
				// checked.
				switch (vybrana.porez)
				{
				case druh_porezu.prizma:
				{
				rbPrizma.Checked = true;
				break;
				}
				case druh_porezu.dvojita_prizma:
				{
				rbDvojitaPrizma.Checked = true;
				break;
				}
				case druh_porezu.hranolky:
				{
				rbHranolky.Checked = true;
				break;
				}
				case druh_porezu.na_ostro:
				{
				rbNaOstro.Checked = true;
				break;
				}
				case druh_porezu.ostro_s_omitanim:
				{
				rbOstroOmitane.Checked = true;
				break;
				}
				}
				if (vybrana.tloustka_stred < 0) 
				{
				txtTloustka.Text = "";
				}
				else
				{
				// ToString uses the current culture, the same one the Parse calls use, so saved
				// values read back in the same format.
				txtTloustka.Text = vybrana.tloustka_stred.ToString();
				}

				if (vybrana.delka < 0) 
				{
				txtDelka.Text = "";
				}
				else
				{
				txtDelka.Text = vybrana.delka.ToString();
				}

				// Setting one button of a pair unchecks its sibling in the same group box, so each
				// bool maps onto exactly one checked button.
				if (vybrana.porez_bok) rbBokOstroAno.Checked = true;
				else rbBokOstroNe.Checked = true;

				if (vybrana.sirka_stred < 0) 
				{
				txtSirka.Text = "";
				}
				else
				{
				txtSirka.Text = vybrana.sirka_stred.ToString();
				}

				if (vybrana.sirka_stred2 < 0) 
				{
				txtSirka2.Text = "";
				}
				else
				{
				txtSirka2.Text = vybrana.sirka_stred2.ToString();
				}

				if (vybrana.min_sirka_stred < 0) 
				{
				txtMinSirka.Text = "";
				}
				else
				{
				txtMinSirka.Text = vybrana.min_sirka_stred.ToString();
				}

				if (vybrana.fragment_sirky_stred < 0) 
				{
				txtFragment.Text = "";
				}
				else
				{
				txtFragment.Text = vybrana.fragment_sirky_stred.ToString();
				}

				if (vybrana.rozriznout_dren) rbRozDrenAno.Checked = true;
				else rbRozDrenNe.Checked = true;

				if (vybrana.tloustka_vyrezu_drene < 0) 
				{
				txtVyrezDren.Text = "";
				}
				else
				{
				txtVyrezDren.Text = vybrana.tloustka_vyrezu_drene.ToString();
				}

				if (vybrana.porez_kvadrantu) rbKvadrantAno.Checked = true;
				else rbKvadrantNe.Checked = true;

				if (vybrana.objem < 0) 
				{
				txtObjem.Text = "";
				}
				else
				{
				txtObjem.Text = vybrana.objem.ToString();
				}

				// Any vyber_cep other than uzivatel selects rbCepProjekt. That raises
				// rbCepUser_CheckedChanged, which enables cmBxCepy and disables txtCep.
				if (vybrana.vyber_cep == vyber.uzivatel) rbCepUser.Checked = true;
				else rbCepProjekt.Checked = true;

				if (vybrana.cep < 0) 
				{
				txtCep.Text = "";
				}
				else
				{
				txtCep.Text = vybrana.cep.ToString();
				}

				string radek;
				VeltaLia.surovina_orig suroviny;

				// zformatovani surovin ... min cep < nic > max cep
				ArrayList skupiny = VeltaLia.PVBasic.VratSkupinySurovinyDetailu(main.dataprojektu.Surovina);
				for (int s=0; s<skupiny.Count; s++)
				{
				suroviny = (VeltaLia.surovina_orig) skupiny[s];
				radek = " " + suroviny.mincep.ToString() + " - " +  suroviny.maxcep.ToString();
				this.cmBxCepy.Items.Add(radek);
				}

				// vyber trideni cepu, jen pokud je ulozeny index platny
				if (this.cmBxCepy.Items.Count > 0 & vybrana.index_skupiny_trideni >= 0 &
				vybrana.index_skupiny_trideni < this.cmBxCepy.Items.Count)
				this.cmBxCepy.SelectedIndex = vybrana.index_skupiny_trideni;

				if (vybrana.vyber_objemu == vyber.rezivo) rbVyberRezivo.Checked = true;
				else rbVyberSurovina.Checked = true;
				}
				/// <summary>
				/// Sets which inputs can be edited for a cut type. It first disables all
				/// type-specific controls, then enables the ones that type uses. Thickness, length,
				/// diameter and volume controls are never touched. Disabling keeps the text, so
				/// DataOK still checks it and ZapisData still saves it.
				/// </summary>
				private void PravaPristupu(VeltaLia.druh_porezu dp)
				{
				// vypnou se vsechny, pak se zapnou jen ty, ktere dany druh porezu pouziva

				txtSirka.Enabled = false;
				// Second width is enabled only for dvojita_prizma.
				txtSirka2.Enabled = false;
				txtMinSirka.Enabled = false;
				txtFragment.Enabled = false;

				// The whole group box is disabled, which also makes its radio buttons unclickable
				// while their checked state is kept.
				grpBDren.Enabled = false;
				txtVyrezDren.Enabled = false;

				grpBKvadrant.Enabled = false;

				switch (dp)
				{
				case druh_porezu.prizma:
				// povoleni pro prizma - staci pouze sirka stredu
				txtSirka.Enabled = true;
				break;
				case druh_porezu.dvojita_prizma:
				txtSirka.Enabled = true;
				txtSirka2.Enabled = true;
				break;
				// The only type that enables all the extra controls, including the dren text box
				// and the kvadrant group.
				case druh_porezu.hranolky:
				txtSirka.Enabled = true;
				txtMinSirka.Enabled = true;
				txtFragment.Enabled = true;
				grpBDren.Enabled = true;
				txtVyrezDren.Enabled = true;
				grpBKvadrant.Enabled = true;
				break;
				// For na_ostro, the fragment box stays disabled, so KontrolaUplnostiDat does not
				// require it for this type either.
				case druh_porezu.na_ostro:
				txtMinSirka.Enabled = true;
				txtFragment.Enabled = false;
				grpBDren.Enabled = true;
				break;
				case druh_porezu.ostro_s_omitanim:
				txtMinSirka.Enabled = true;
				txtFragment.Enabled = true;
				grpBDren.Enabled = true;
				break;
				}
				}
				/// <summary>
				/// Creates and lays out all controls and wires the handlers: Click on the five
				/// cut-type buttons and the three buttons, CheckedChanged on rbCepUser,
				/// rbCepProjekt and rbVyberRezivo, and Load. It sets the defaults: rbPrizma,
				/// rbCepUser, rbVyberRezivo and the "ne" buttons checked; txtSirka2, txtMinSirka,
				/// txtFragment, txtVyrezDren, both yes/no groups and cmBxCepy disabled; the bok
				/// group hidden. btnOK returns DialogResult.OK and btnStorno returns Cancel. The
				/// help namespace set here is replaced in frmVarianta_Load.
				/// </summary>
				private void InitializeComponent()
				{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmVarianta));
				this.grpBPorez = new System.Windows.Forms.GroupBox();
				this.rbOstroOmitane = new System.Windows.Forms.RadioButton();
				this.rbNaOstro = new System.Windows.Forms.RadioButton();
				this.rbHranolky = new System.Windows.Forms.RadioButton();
				this.rbDvojitaPrizma = new System.Windows.Forms.RadioButton();
				this.rbPrizma = new System.Windows.Forms.RadioButton();
				this.lblRezivo = new System.Windows.Forms.Label();
				this.lblTloustka = new System.Windows.Forms.Label();
				this.txtTloustka = new System.Windows.Forms.TextBox();
				this.lblSirka = new System.Windows.Forms.Label();
				this.txtSirka = new System.Windows.Forms.TextBox();
				this.lblDelka = new System.Windows.Forms.Label();
				this.txtDelka = new System.Windows.Forms.TextBox();
				this.lblVse = new System.Windows.Forms.Label();
				this.lblPrizma = new System.Windows.Forms.Label();
				this.lblDvojitaPrizma = new System.Windows.Forms.Label();
				this.lblDruhaSirka = new System.Windows.Forms.Label();
				this.txtSirka2 = new System.Windows.Forms.TextBox();
				this.lblOstroHranolky = new System.Windows.Forms.Label();
				this.lblNejmensiSirka = new System.Windows.Forms.Label();
				this.txtMinSirka = new System.Windows.Forms.TextBox();
				this.lblFragment = new System.Windows.Forms.Label();
				this.txtFragment = new System.Windows.Forms.TextBox();
				this.lblHranolky = new System.Windows.Forms.Label();
				this.lblVyrezDren = new System.Windows.Forms.Label();
				this.txtVyrezDren = new System.Windows.Forms.TextBox();
				this.lblRozriznoutDren = new System.Windows.Forms.Label();
				this.grpBDren = new System.Windows.Forms.GroupBox();
				this.rbRozDrenNe = new System.Windows.Forms.RadioButton();
				this.rbRozDrenAno = new System.Windows.Forms.RadioButton();
				this.lblKvadrant = new System.Windows.Forms.Label();
				this.grpBKvadrant = new System.Windows.Forms.GroupBox();
				this.rbKvadrantNe = new System.Windows.Forms.RadioButton();
				this.rbKvadrantAno = new System.Windows.Forms.RadioButton();
				this.lblPorez = new System.Windows.Forms.Label();
				this.lblBokOstro = new System.Windows.Forms.Label();
				this.grpBBokOstro = new System.Windows.Forms.GroupBox();
				this.rbBokOstroNe = new System.Windows.Forms.RadioButton();
				this.rbBokOstroAno = new System.Windows.Forms.RadioButton();
				this.lblSurovina = new System.Windows.Forms.Label();
				this.grpBVyberCepu = new System.Windows.Forms.GroupBox();
				this.rbCepProjekt = new System.Windows.Forms.RadioButton();
				this.rbCepUser = new System.Windows.Forms.RadioButton();
				this.lblUser = new System.Windows.Forms.Label();
				this.lblCep = new System.Windows.Forms.Label();
				this.txtCep = new System.Windows.Forms.TextBox();
				this.label1 = new System.Windows.Forms.Label();
				this.label2 = new System.Windows.Forms.Label();
				this.cmBxCepy = new System.Windows.Forms.ComboBox();
				this.lblMnozstvi = new System.Windows.Forms.Label();
				this.grpBSurovinaRezivo = new System.Windows.Forms.GroupBox();
				this.rbVyberSurovina = new System.Windows.Forms.RadioButton();
				this.rbVyberRezivo = new System.Windows.Forms.RadioButton();
				this.lblVyber = new System.Windows.Forms.Label();
				this.txtObjem = new System.Windows.Forms.TextBox();
				this.btnOK = new System.Windows.Forms.Button();
				this.btnStorno = new System.Windows.Forms.Button();
				this.btnVypocet = new System.Windows.Forms.Button();
				this.pictureBox1 = new System.Windows.Forms.PictureBox();
				this.helpProvider1 = new System.Windows.Forms.HelpProvider();
				this.grpBPorez.SuspendLayout();
				this.grpBDren.SuspendLayout();
				this.grpBKvadrant.SuspendLayout();
				this.grpBBokOstro.SuspendLayout();
				this.grpBVyberCepu.SuspendLayout();
				this.grpBSurovinaRezivo.SuspendLayout();
				this.SuspendLayout();
				this.grpBPorez.Controls.Add(this.rbOstroOmitane);
				this.grpBPorez.Controls.Add(this.rbNaOstro);
				this.grpBPorez.Controls.Add(this.rbHranolky);
				this.grpBPorez.Controls.Add(this.rbDvojitaPrizma);
				this.grpBPorez.Controls.Add(this.rbPrizma);
				this.grpBPorez.Location = new System.Drawing.Point(24, 48);
				this.grpBPorez.Name = "grpBPorez";
				this.grpBPorez.Size = new System.Drawing.Size(184, 232);
				this.grpBPorez.TabIndex = 1;
				this.grpBPorez.TabStop = false;
				this.rbOstroOmitane.Image = ((System.Drawing.Image)(resources.GetObject("rbOstroOmitane.Image")));
				this.rbOstroOmitane.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.rbOstroOmitane.Location = new System.Drawing.Point(16, 184);
				this.rbOstroOmitane.Name = "rbOstroOmitane";
				this.rbOstroOmitane.Size = new System.Drawing.Size(160, 32);
				this.rbOstroOmitane.TabIndex = 4;
				this.rbOstroOmitane.Text = "na ostro s omítáním";
				this.rbOstroOmitane.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.rbOstroOmitane.Click += new System.EventHandler(this.rbOstroOmitane_Click);
				this.rbNaOstro.Image = ((System.Drawing.Image)(resources.GetObject("rbNaOstro.Image")));
				this.rbNaOstro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.rbNaOstro.Location = new System.Drawing.Point(16, 144);
				this.rbNaOstro.Name = "rbNaOstro";
				this.rbNaOstro.Size = new System.Drawing.Size(96, 32);
				this.rbNaOstro.TabIndex = 3;
				this.rbNaOstro.Text = "na ostro        ";
				this.rbNaOstro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.rbNaOstro.Click += new System.EventHandler(this.rbNaOstro_Click);
				this.rbHranolky.Image = ((System.Drawing.Image)(resources.GetObject("rbHranolky.Image")));
				this.rbHranolky.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.rbHranolky.Location = new System.Drawing.Point(16, 104);
				this.rbHranolky.Name = "rbHranolky";
				this.rbHranolky.Size = new System.Drawing.Size(128, 40);
				this.rbHranolky.TabIndex = 2;
				this.rbHranolky.Tag = "hranolky";
				this.rbHranolky.Text = "latě, hranolky";
				this.rbHranolky.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.rbHranolky.Click += new System.EventHandler(this.rbHranolky_Click);
				this.rbDvojitaPrizma.Image = ((System.Drawing.Image)(resources.GetObject("rbDvojitaPrizma.Image")));
				this.rbDvojitaPrizma.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.rbDvojitaPrizma.Location = new System.Drawing.Point(16, 64);
				this.rbDvojitaPrizma.Name = "rbDvojitaPrizma";
				this.rbDvojitaPrizma.Size = new System.Drawing.Size(128, 40);
				this.rbDvojitaPrizma.TabIndex = 1;
				this.rbDvojitaPrizma.Tag = "dvojitaprizma";
				this.rbDvojitaPrizma.Text = "dvojitá prizma";
				this.rbDvojitaPrizma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.rbDvojitaPrizma.Click += new System.EventHandler(this.rbDvojitaPrizma_Click);
				this.rbPrizma.Checked = true;
				this.rbPrizma.Image = ((System.Drawing.Image)(resources.GetObject("rbPrizma.Image")));
				this.rbPrizma.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.rbPrizma.Location = new System.Drawing.Point(16, 24);
				this.rbPrizma.Name = "rbPrizma";
				this.rbPrizma.Size = new System.Drawing.Size(128, 40);
				this.rbPrizma.TabIndex = 0;
				this.rbPrizma.TabStop = true;
				this.rbPrizma.Tag = "prizma";
				this.rbPrizma.Text = "prizma";
				this.rbPrizma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.rbPrizma.Click += new System.EventHandler(this.rbPrizma_Click);
				this.lblRezivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblRezivo.Location = new System.Drawing.Point(240, 24);
				this.lblRezivo.Name = "lblRezivo";
				this.lblRezivo.Size = new System.Drawing.Size(240, 24);
				this.lblRezivo.TabIndex = 2;
				this.lblRezivo.Text = "Údaje o řezivu";
				this.lblRezivo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.lblTloustka.Location = new System.Drawing.Point(224, 72);
				this.lblTloustka.Name = "lblTloustka";
				this.lblTloustka.Size = new System.Drawing.Size(176, 24);
				this.lblTloustka.TabIndex = 4;
				this.lblTloustka.Text = "tloušťka středového řeziva (mm) :";
				this.lblTloustka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtTloustka.Location = new System.Drawing.Point(448, 72);
				this.txtTloustka.MaxLength = 4;
				this.txtTloustka.Name = "txtTloustka";
				this.txtTloustka.Size = new System.Drawing.Size(48, 20);
				this.txtTloustka.TabIndex = 5;
				this.txtTloustka.Text = "";
				this.lblSirka.Location = new System.Drawing.Point(224, 192);
				this.lblSirka.Name = "lblSirka";
				this.lblSirka.Size = new System.Drawing.Size(176, 24);
				this.lblSirka.TabIndex = 11;
				this.lblSirka.Text = "šířka středového řeziva (mm) :";
				this.lblSirka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtSirka.Location = new System.Drawing.Point(448, 200);
				this.txtSirka.MaxLength = 4;
				this.txtSirka.Name = "txtSirka";
				this.txtSirka.Size = new System.Drawing.Size(48, 20);
				this.txtSirka.TabIndex = 12;
				this.txtSirka.Text = "";
				this.lblDelka.Location = new System.Drawing.Point(224, 96);
				this.lblDelka.Name = "lblDelka";
				this.lblDelka.Size = new System.Drawing.Size(192, 24);
				this.lblDelka.TabIndex = 6;
				this.lblDelka.Text = "délka středového řeziva /výřezu  (m) :";
				this.lblDelka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtDelka.Location = new System.Drawing.Point(448, 96);
				this.txtDelka.MaxLength = 5;
				this.txtDelka.Name = "txtDelka";
				this.txtDelka.Size = new System.Drawing.Size(48, 20);
				this.txtDelka.TabIndex = 7;
				this.txtDelka.Text = "";
				this.lblVse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblVse.Location = new System.Drawing.Point(224, 48);
				this.lblVse.Name = "lblVse";
				this.lblVse.Size = new System.Drawing.Size(136, 23);
				this.lblVse.TabIndex = 3;
				this.lblVse.Text = "Všechny druhy pořezu :";
				this.lblVse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblPrizma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblPrizma.Location = new System.Drawing.Point(224, 168);
				this.lblPrizma.Name = "lblPrizma";
				this.lblPrizma.Size = new System.Drawing.Size(184, 16);
				this.lblPrizma.TabIndex = 10;
				this.lblPrizma.Text = "Prizma, dvojitá prizma a hranolky :";
				this.lblDvojitaPrizma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblDvojitaPrizma.Location = new System.Drawing.Point(224, 224);
				this.lblDvojitaPrizma.Name = "lblDvojitaPrizma";
				this.lblDvojitaPrizma.Size = new System.Drawing.Size(192, 16);
				this.lblDvojitaPrizma.TabIndex = 13;
				this.lblDvojitaPrizma.Text = "Dvojitá prizma :";
				this.lblDvojitaPrizma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblDruhaSirka.Location = new System.Drawing.Point(224, 248);
				this.lblDruhaSirka.Name = "lblDruhaSirka";
				this.lblDruhaSirka.Size = new System.Drawing.Size(192, 24);
				this.lblDruhaSirka.TabIndex = 14;
				this.lblDruhaSirka.Text = "druhá šířka středového řeziva (mm) :";
				this.lblDruhaSirka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtSirka2.Enabled = false;
				this.txtSirka2.Location = new System.Drawing.Point(448, 248);
				this.txtSirka2.MaxLength = 4;
				this.txtSirka2.Name = "txtSirka2";
				this.txtSirka2.Size = new System.Drawing.Size(48, 20);
				this.txtSirka2.TabIndex = 15;
				this.txtSirka2.Text = "";
				this.lblOstroHranolky.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblOstroHranolky.Location = new System.Drawing.Point(224, 280);
				this.lblOstroHranolky.Name = "lblOstroHranolky";
				this.lblOstroHranolky.Size = new System.Drawing.Size(184, 16);
				this.lblOstroHranolky.TabIndex = 16;
				this.lblOstroHranolky.Text = "Pořezy na ostro, hranolky :";
				this.lblNejmensiSirka.Location = new System.Drawing.Point(224, 304);
				this.lblNejmensiSirka.Name = "lblNejmensiSirka";
				this.lblNejmensiSirka.Size = new System.Drawing.Size(208, 24);
				this.lblNejmensiSirka.TabIndex = 17;
				this.lblNejmensiSirka.Text = "nejmenší šířka středového řeziva (mm) :";
				this.lblNejmensiSirka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtMinSirka.Enabled = false;
				this.txtMinSirka.Location = new System.Drawing.Point(448, 304);
				this.txtMinSirka.MaxLength = 4;
				this.txtMinSirka.Name = "txtMinSirka";
				this.txtMinSirka.Size = new System.Drawing.Size(48, 20);
				this.txtMinSirka.TabIndex = 18;
				this.txtMinSirka.Text = "";
				this.lblFragment.Location = new System.Drawing.Point(224, 336);
				this.lblFragment.Name = "lblFragment";
				this.lblFragment.Size = new System.Drawing.Size(240, 24);
				this.lblFragment.TabIndex = 19;
				this.lblFragment.Text = "interval změny šířky středového řeziva (mm) :";
				this.lblFragment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtFragment.Enabled = false;
				this.txtFragment.Location = new System.Drawing.Point(448, 336);
				this.txtFragment.MaxLength = 3;
				this.txtFragment.Name = "txtFragment";
				this.txtFragment.Size = new System.Drawing.Size(48, 20);
				this.txtFragment.TabIndex = 20;
				this.txtFragment.Text = "";
				this.lblHranolky.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblHranolky.Location = new System.Drawing.Point(224, 408);
				this.lblHranolky.Name = "lblHranolky";
				this.lblHranolky.Size = new System.Drawing.Size(176, 16);
				this.lblHranolky.TabIndex = 23;
				this.lblHranolky.Text = "Hranolky :";
				this.lblHranolky.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblVyrezDren.Location = new System.Drawing.Point(224, 432);
				this.lblVyrezDren.Name = "lblVyrezDren";
				this.lblVyrezDren.Size = new System.Drawing.Size(184, 16);
				this.lblVyrezDren.TabIndex = 24;
				this.lblVyrezDren.Text = "tloušťka výřezu dřeně (mm) :";
				this.txtVyrezDren.Enabled = false;
				this.txtVyrezDren.Location = new System.Drawing.Point(448, 432);
				this.txtVyrezDren.MaxLength = 4;
				this.txtVyrezDren.Name = "txtVyrezDren";
				this.txtVyrezDren.Size = new System.Drawing.Size(48, 20);
				this.txtVyrezDren.TabIndex = 25;
				this.txtVyrezDren.Text = "";
				this.lblRozriznoutDren.Location = new System.Drawing.Point(224, 376);
				this.lblRozriznoutDren.Name = "lblRozriznoutDren";
				this.lblRozriznoutDren.Size = new System.Drawing.Size(120, 16);
				this.lblRozriznoutDren.TabIndex = 21;
				this.lblRozriznoutDren.Text = "rozříznout dřeň :";
				this.grpBDren.Controls.Add(this.rbRozDrenNe);
				this.grpBDren.Controls.Add(this.rbRozDrenAno);
				this.grpBDren.Enabled = false;
				this.grpBDren.Location = new System.Drawing.Point(392, 360);
				this.grpBDren.Name = "grpBDren";
				this.grpBDren.Size = new System.Drawing.Size(104, 40);
				this.grpBDren.TabIndex = 22;
				this.grpBDren.TabStop = false;
				this.rbRozDrenNe.Checked = true;
				this.rbRozDrenNe.Location = new System.Drawing.Point(56, 8);
				this.rbRozDrenNe.Name = "rbRozDrenNe";
				this.rbRozDrenNe.Size = new System.Drawing.Size(40, 24);
				this.rbRozDrenNe.TabIndex = 1;
				this.rbRozDrenNe.TabStop = true;
				this.rbRozDrenNe.Text = "ne";
				this.rbRozDrenAno.Location = new System.Drawing.Point(8, 8);
				this.rbRozDrenAno.Name = "rbRozDrenAno";
				this.rbRozDrenAno.Size = new System.Drawing.Size(48, 24);
				this.rbRozDrenAno.TabIndex = 0;
				this.rbRozDrenAno.Text = "ano";
				this.lblKvadrant.Location = new System.Drawing.Point(224, 472);
				this.lblKvadrant.Name = "lblKvadrant";
				this.lblKvadrant.Size = new System.Drawing.Size(104, 16);
				this.lblKvadrant.TabIndex = 26;
				this.lblKvadrant.Text = "pořez v kvadrantu :";
				this.grpBKvadrant.Controls.Add(this.rbKvadrantNe);
				this.grpBKvadrant.Controls.Add(this.rbKvadrantAno);
				this.grpBKvadrant.Enabled = false;
				this.grpBKvadrant.Location = new System.Drawing.Point(392, 456);
				this.grpBKvadrant.Name = "grpBKvadrant";
				this.grpBKvadrant.Size = new System.Drawing.Size(104, 40);
				this.grpBKvadrant.TabIndex = 27;
				this.grpBKvadrant.TabStop = false;
				this.rbKvadrantNe.Checked = true;
				this.rbKvadrantNe.Location = new System.Drawing.Point(56, 8);
				this.rbKvadrantNe.Name = "rbKvadrantNe";
				this.rbKvadrantNe.Size = new System.Drawing.Size(40, 24);
				this.rbKvadrantNe.TabIndex = 1;
				this.rbKvadrantNe.TabStop = true;
				this.rbKvadrantNe.Text = "ne";
				this.rbKvadrantAno.Location = new System.Drawing.Point(8, 8);
				this.rbKvadrantAno.Name = "rbKvadrantAno";
				this.rbKvadrantAno.Size = new System.Drawing.Size(48, 24);
				this.rbKvadrantAno.TabIndex = 0;
				this.rbKvadrantAno.Text = "ano";
				this.lblPorez.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblPorez.Location = new System.Drawing.Point(24, 24);
				this.lblPorez.Name = "lblPorez";
				this.lblPorez.Size = new System.Drawing.Size(176, 24);
				this.lblPorez.TabIndex = 26;
				this.lblPorez.Text = "Způsob pořezu";
				this.lblPorez.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.lblBokOstro.Location = new System.Drawing.Point(224, 136);
				this.lblBokOstro.Name = "lblBokOstro";
				this.lblBokOstro.Size = new System.Drawing.Size(112, 16);
				this.lblBokOstro.TabIndex = 8;
				this.lblBokOstro.Text = "pořez boku na ostro :";
				this.lblBokOstro.Visible = false;
				this.grpBBokOstro.Controls.Add(this.rbBokOstroNe);
				this.grpBBokOstro.Controls.Add(this.rbBokOstroAno);
				this.grpBBokOstro.Location = new System.Drawing.Point(392, 120);
				this.grpBBokOstro.Name = "grpBBokOstro";
				this.grpBBokOstro.Size = new System.Drawing.Size(104, 40);
				this.grpBBokOstro.TabIndex = 9;
				this.grpBBokOstro.TabStop = false;
				this.grpBBokOstro.Visible = false;
				this.rbBokOstroNe.Checked = true;
				this.rbBokOstroNe.Location = new System.Drawing.Point(56, 16);
				this.rbBokOstroNe.Name = "rbBokOstroNe";
				this.rbBokOstroNe.Size = new System.Drawing.Size(40, 16);
				this.rbBokOstroNe.TabIndex = 1;
				this.rbBokOstroNe.TabStop = true;
				this.rbBokOstroNe.Text = "ne";
				this.rbBokOstroAno.Location = new System.Drawing.Point(8, 16);
				this.rbBokOstroAno.Name = "rbBokOstroAno";
				this.rbBokOstroAno.Size = new System.Drawing.Size(48, 16);
				this.rbBokOstroAno.TabIndex = 0;
				this.rbBokOstroAno.Text = "ano";
				this.lblSurovina.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblSurovina.Location = new System.Drawing.Point(520, 24);
				this.lblSurovina.Name = "lblSurovina";
				this.lblSurovina.Size = new System.Drawing.Size(200, 24);
				this.lblSurovina.TabIndex = 28;
				this.lblSurovina.Text = "Údaje o surovině";
				this.lblSurovina.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.grpBVyberCepu.Controls.Add(this.rbCepProjekt);
				this.grpBVyberCepu.Controls.Add(this.rbCepUser);
				this.grpBVyberCepu.Location = new System.Drawing.Point(520, 64);
				this.grpBVyberCepu.Name = "grpBVyberCepu";
				this.grpBVyberCepu.Size = new System.Drawing.Size(208, 72);
				this.grpBVyberCepu.TabIndex = 29;
				this.grpBVyberCepu.TabStop = false;
				this.grpBVyberCepu.Text = "Čepové průměry podle";
				this.rbCepProjekt.Location = new System.Drawing.Point(16, 40);
				this.rbCepProjekt.Name = "rbCepProjekt";
				this.rbCepProjekt.Size = new System.Drawing.Size(160, 24);
				this.rbCepProjekt.TabIndex = 1;
				this.rbCepProjekt.Text = "suroviny v projektu";
				this.rbCepProjekt.CheckedChanged += new System.EventHandler(this.rbCepProjekt_CheckedChanged);
				this.rbCepUser.Checked = true;
				this.rbCepUser.Location = new System.Drawing.Point(16, 16);
				this.rbCepUser.Name = "rbCepUser";
				this.rbCepUser.Size = new System.Drawing.Size(160, 24);
				this.rbCepUser.TabIndex = 0;
				this.rbCepUser.TabStop = true;
				this.rbCepUser.Text = "výběru uživatele";
				this.rbCepUser.CheckedChanged += new System.EventHandler(this.rbCepUser_CheckedChanged);
				this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblUser.Location = new System.Drawing.Point(520, 152);
				this.lblUser.Name = "lblUser";
				this.lblUser.Size = new System.Drawing.Size(120, 16);
				this.lblUser.TabIndex = 30;
				this.lblUser.Text = "Uživatel :";
				this.lblCep.Location = new System.Drawing.Point(520, 168);
				this.lblCep.Name = "lblCep";
				this.lblCep.Size = new System.Drawing.Size(128, 24);
				this.lblCep.TabIndex = 31;
				this.lblCep.Text = "čepový průměr (cm) :";
				this.lblCep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtCep.Location = new System.Drawing.Point(648, 168);
				this.txtCep.MaxLength = 6;
				this.txtCep.Name = "txtCep";
				this.txtCep.Size = new System.Drawing.Size(48, 20);
				this.txtCep.TabIndex = 32;
				this.txtCep.Text = "";
				this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.label1.Location = new System.Drawing.Point(520, 200);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(104, 24);
				this.label1.TabIndex = 33;
				this.label1.Text = "Projekt :";
				this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label2.Location = new System.Drawing.Point(520, 224);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(128, 24);
				this.label2.TabIndex = 34;
				this.label2.Text = "skupina třídění výřezů :";
				this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.cmBxCepy.Enabled = false;
				this.cmBxCepy.Location = new System.Drawing.Point(648, 224);
				this.cmBxCepy.Name = "cmBxCepy";
				this.cmBxCepy.Size = new System.Drawing.Size(80, 21);
				this.cmBxCepy.TabIndex = 35;
				this.lblMnozstvi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.lblMnozstvi.Location = new System.Drawing.Point(520, 272);
				this.lblMnozstvi.Name = "lblMnozstvi";
				this.lblMnozstvi.Size = new System.Drawing.Size(208, 24);
				this.lblMnozstvi.TabIndex = 36;
				this.lblMnozstvi.Text = "Výpočet provést pro uvedené množství";
				this.lblMnozstvi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.grpBSurovinaRezivo.Controls.Add(this.rbVyberSurovina);
				this.grpBSurovinaRezivo.Controls.Add(this.rbVyberRezivo);
				this.grpBSurovinaRezivo.Location = new System.Drawing.Point(520, 304);
				this.grpBSurovinaRezivo.Name = "grpBSurovinaRezivo";
				this.grpBSurovinaRezivo.Size = new System.Drawing.Size(208, 64);
				this.grpBSurovinaRezivo.TabIndex = 37;
				this.grpBSurovinaRezivo.TabStop = false;
				this.rbVyberSurovina.Location = new System.Drawing.Point(16, 40);
				this.rbVyberSurovina.Name = "rbVyberSurovina";
				this.rbVyberSurovina.Size = new System.Drawing.Size(136, 16);
				this.rbVyberSurovina.TabIndex = 1;
				this.rbVyberSurovina.Text = "pořezané suroviny";
				this.rbVyberRezivo.Checked = true;
				this.rbVyberRezivo.Location = new System.Drawing.Point(16, 16);
				this.rbVyberRezivo.Name = "rbVyberRezivo";
				this.rbVyberRezivo.Size = new System.Drawing.Size(128, 16);
				this.rbVyberRezivo.TabIndex = 0;
				this.rbVyberRezivo.TabStop = true;
				this.rbVyberRezivo.Text = "středového řeziva";
				this.rbVyberRezivo.CheckedChanged += new System.EventHandler(this.rbVyberRezivo_CheckedChanged);
				this.lblVyber.Location = new System.Drawing.Point(520, 384);
				this.lblVyber.Name = "lblVyber";
				this.lblVyber.Size = new System.Drawing.Size(136, 24);
				this.lblVyber.TabIndex = 38;
				this.lblVyber.Text = "středové řezivo (m3) : ";
				this.lblVyber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtObjem.Location = new System.Drawing.Point(656, 384);
				this.txtObjem.MaxLength = 10;
				this.txtObjem.Name = "txtObjem";
				this.txtObjem.Size = new System.Drawing.Size(72, 20);
				this.txtObjem.TabIndex = 39;
				this.txtObjem.Text = "";
				this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
				this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.btnOK.Location = new System.Drawing.Point(552, 464);
				this.btnOK.Name = "btnOK";
				this.btnOK.Size = new System.Drawing.Size(80, 24);
				this.btnOK.TabIndex = 40;
				this.btnOK.Text = "OK";
				this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
				this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
				this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.btnStorno.Location = new System.Drawing.Point(656, 464);
				this.btnStorno.Name = "btnStorno";
				this.btnStorno.Size = new System.Drawing.Size(72, 24);
				this.btnStorno.TabIndex = 41;
				this.btnStorno.Text = "Storno";
				this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
				this.btnVypocet.BackColor = System.Drawing.Color.GhostWhite;
				this.btnVypocet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				this.btnVypocet.Location = new System.Drawing.Point(24, 464);
				this.btnVypocet.Name = "btnVypocet";
				this.btnVypocet.Size = new System.Drawing.Size(184, 24);
				this.btnVypocet.TabIndex = 42;
				this.btnVypocet.Text = "Výpočet pořezového schematu";
				this.btnVypocet.Click += new System.EventHandler(this.btnVypocet_Click);
				this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
				this.pictureBox1.Location = new System.Drawing.Point(40, 312);
				this.pictureBox1.Name = "pictureBox1";
				this.pictureBox1.Size = new System.Drawing.Size(144, 120);
				this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				this.pictureBox1.TabIndex = 44;
				this.pictureBox1.TabStop = false;

				this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Jan Novak\\My Documents\\Visual Studio Projects\\PV2004\\Pila2006.chm";
				
				
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.BackColor = System.Drawing.Color.LightGray;
				this.ClientSize = new System.Drawing.Size(752, 510);
				this.Controls.Add(this.pictureBox1);
				this.Controls.Add(this.btnVypocet);
				this.Controls.Add(this.btnStorno);
				this.Controls.Add(this.btnOK);
				this.Controls.Add(this.txtObjem);
				this.Controls.Add(this.txtCep);
				this.Controls.Add(this.txtVyrezDren);
				this.Controls.Add(this.txtFragment);
				this.Controls.Add(this.txtMinSirka);
				this.Controls.Add(this.txtSirka2);
				this.Controls.Add(this.txtDelka);
				this.Controls.Add(this.txtSirka);
				this.Controls.Add(this.txtTloustka);
				this.Controls.Add(this.lblVyber);
				this.Controls.Add(this.grpBSurovinaRezivo);
				this.Controls.Add(this.lblMnozstvi);
				this.Controls.Add(this.cmBxCepy);
				this.Controls.Add(this.label2);
				this.Controls.Add(this.label1);
				this.Controls.Add(this.lblCep);
				this.Controls.Add(this.lblUser);
				this.Controls.Add(this.grpBVyberCepu);
				this.Controls.Add(this.lblSurovina);
				this.Controls.Add(this.grpBBokOstro);
				this.Controls.Add(this.lblBokOstro);
				this.Controls.Add(this.lblPorez);
				this.Controls.Add(this.grpBKvadrant);
				this.Controls.Add(this.lblKvadrant);
				this.Controls.Add(this.grpBDren);
				this.Controls.Add(this.lblRozriznoutDren);
				this.Controls.Add(this.lblVyrezDren);
				this.Controls.Add(this.lblHranolky);
				this.Controls.Add(this.lblFragment);
				this.Controls.Add(this.lblNejmensiSirka);
				this.Controls.Add(this.lblOstroHranolky);
				this.Controls.Add(this.lblDruhaSirka);
				this.Controls.Add(this.lblDvojitaPrizma);
				this.Controls.Add(this.lblPrizma);
				this.Controls.Add(this.lblVse);
				this.Controls.Add(this.lblDelka);
				this.Controls.Add(this.lblSirka);
				this.Controls.Add(this.lblTloustka);
				this.Controls.Add(this.lblRezivo);
				this.Controls.Add(this.grpBPorez);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.HelpButton = true;
				helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "frmVarianta";
				helpProvider1.SetShowHelp(this, true);
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "Výpočet pořezových schemat";
				this.TopMost = true;
				this.Load += new System.EventHandler(this.frmVarianta_Load);
				this.grpBPorez.ResumeLayout(false);
				this.grpBDren.ResumeLayout(false);
				this.grpBKvadrant.ResumeLayout(false);
				this.grpBBokOstro.ResumeLayout(false);
				this.grpBVyberCepu.ResumeLayout(false);
				this.grpBSurovinaRezivo.ResumeLayout(false);
				this.ResumeLayout(false);

				}


				/// <summary>
				/// Closes without calling ZapisData, so the owner's variant and projectchanged stay
				/// as they were, and Tag remains none unless an earlier step set it.
				/// </summary>
				private void btnStorno_Click(object sender, System.EventArgs e)
				{
				Close();
				}

				/// <summary>
				/// Switches the label's unit to match what txtObjem means. ZapisData stores the
				/// radio choice as vyber_objemu next to the number, so the stored value keeps its
				/// meaning.
				/// </summary>
				private void rbVyberRezivo_CheckedChanged(object sender, System.EventArgs e)
				{
				if (rbVyberRezivo.Checked)
				{
				lblVyber.Text = "středové řezivo (m3) :";
				}
				else
				{
				lblVyber.Text = "pořezaná surovina (plm) :"; 
				}
				}

				/// <summary>
				/// Runs both when rbCepUser is checked and when it is unchecked by rbCepProjekt.
				/// This one handler therefore keeps exactly one of txtCep and cmBxCepy enabled.
				/// </summary>
				private void rbCepUser_CheckedChanged(object sender, System.EventArgs e)
				{
				if (rbCepUser.Checked)
				{
				txtCep.Enabled = true;
				cmBxCepy.Enabled = false;
				}
				else
				{
				txtCep.Enabled = false;
				cmBxCepy.Enabled = true;
				}
				}

				private void frmVarianta_Load(object sender, System.EventArgs e)
				{
				// The help file is looked up next to the running executable, replacing the
				// designer's fixed path.
				string file = System.Windows.Forms.Application.StartupPath + "\\";
				file +=  @"Pila2006.chm";

				helpProvider1.HelpNamespace = file;
					 
				helpProvider1.SetHelpKeyword(this, @"html\schemata.htm");
				helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);

				// Tag none means no calculation was requested. Only btnVypocet_Click overwrites
				// it, so a close via OK or Storno leaves it at none.
				this.Tag = VeltaLia.druh_porezu.none;
				// Must run after the help setup and after Owner is set, since it casts Owner to
				// frmMain.
				VratDataVarianty();
				}

				/// <summary>
				/// Each cut-type click handler passes its own type to PravaPristupu, so the enabled
				/// fields follow the user's choice.
				/// </summary>
				private void rbPrizma_Click(object sender, System.EventArgs e)
				{
				PravaPristupu(VeltaLia.druh_porezu.prizma);
				}

				private void rbDvojitaPrizma_Click(object sender, System.EventArgs e)
				{
				PravaPristupu(VeltaLia.druh_porezu.dvojita_prizma);
				}

				private void rbHranolky_Click(object sender, System.EventArgs e)
				{
				PravaPristupu(VeltaLia.druh_porezu.hranolky);
				}

				private void rbNaOstro_Click(object sender, System.EventArgs e)
				{
				PravaPristupu(VeltaLia.druh_porezu.na_ostro);
				}

				private void rbOstroOmitane_Click(object sender, System.EventArgs e)
				{
				PravaPristupu(VeltaLia.druh_porezu.ostro_s_omitanim);
				}


				/// <summary>
				/// Saves after the format checks only. KontrolaUplnostiDat is not run, so a partly
				/// filled variant can be stored, with empty fields as -1. projectchanged is then
				/// set on the owner before the dialog closes.
				/// </summary>
				private void btnOK_Click(object sender, System.EventArgs e)
				{
				if (DataOK())
				{
				ZapisData();
				frmMain main= (frmMain) Owner;
				main.projectchanged = true;
				Close();
				}
				}

				/// <summary>
				/// The order matters. DataOK runs first, then the variant is written and
				/// projectchanged set, then completeness is checked for the checked cut type. If
				/// the completeness check fails, the method returns with the dialog open but the
				/// data already saved. On success, Tag holds the cut type and the form closes.
				/// </summary>
				private void btnVypocet_Click(object sender, System.EventArgs e)
				{			
				if (DataOK())
				{
				ZapisData();
				frmMain main= (frmMain) Owner;
				main.projectchanged = true;
				}
				else
				{
				return;
				}

				// For example, with rbNaOstro checked and txtMinSirka empty, DataOK passes because
				// empty fields are skipped. ZapisData then stores min_sirka_stred as -1, and the
				// na_ostro block below shows the missing-width message and returns.
				if(rbPrizma.Checked)
				{
				if (KontrolaUplnostiDat(VeltaLia.druh_porezu.prizma)) 
				{
				this.Tag = VeltaLia.druh_porezu.prizma;
				}		
				else return;
				}

				if(rbDvojitaPrizma.Checked)
				{
				if (KontrolaUplnostiDat(VeltaLia.druh_porezu.dvojita_prizma)) 
				{
				this.Tag = VeltaLia.druh_porezu.dvojita_prizma;
				}		
				else return;		
				}

				if(rbNaOstro.Checked)
				{
				if (KontrolaUplnostiDat(VeltaLia.druh_porezu.na_ostro)) 
				{
				this.Tag = VeltaLia.druh_porezu.na_ostro;
				}		
				else return;		
				}

				if(rbOstroOmitane.Checked)
				{
				if (KontrolaUplnostiDat(VeltaLia.druh_porezu.ostro_s_omitanim)) 
				{
				this.Tag = VeltaLia.druh_porezu.ostro_s_omitanim;
				}		
				else return;
				}

				if(rbHranolky.Checked)
				{
				if (KontrolaUplnostiDat(VeltaLia.druh_porezu.hranolky)) 
				{
				this.Tag = VeltaLia.druh_porezu.hranolky;
				}	
				else return;
				}
				// Reached only after the block for the checked button accepted its data. The five
				// buttons are exclusive, so at most one block sets Tag.
				Close();
				}

				private void rbCepProjekt_CheckedChanged(object sender, System.EventArgs e)
				{

				}



			}
		}

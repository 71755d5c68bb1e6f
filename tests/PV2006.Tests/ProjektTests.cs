/*
 * Tests saving, loading and editing projects and their components through frmMain and PVProjekt.
 * Helper methods write temporary files, open a new named project, choose a component type in
 * frmTypSouboru and read the yes/no state shown in frmProjekt's component list. Row 7 of that list
 * is the side widths, whose state changes when widths are assigned or edited. The tests cover a
 * round trip of a file, assigning, saving and reopening, editing in place, and errors for
 * unreadable files.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using PV2004;
using VeltaLia;
using Xunit;

namespace PV2006.Tests
{
	public class ProjektTests
	{
		private static string Soubor(string pripona)
		{
			// A random name in the temp directory keeps tests from sharing files; pripona sets the
			// extension the program's file dialogs expect.
			return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + pripona);
		}

		private static string SirkyBoku(params double[] sirky)
		{
			sirkyB sb = PVBasic.PrazdneSirkyB();
			sb.sirka.AddRange(sirky);
			string soubor = Soubor(".srb"), chyba;
			Assert.True(PVBasic.ZapisSouborSirkyBokOK(soubor, sb, out chyba), chyba);
			return soubor;
		}

		/// <summary>Soubory > Nový > Projekt s názvem z dialogu</summary>
		private static frmMain NovyProjekt(Obsluha o, string nazev)
		{
			o.Dialog = delegate(Form f)
			{
				Obsluha.Text(f, "txtNazev", nazev);
				o.KlikPotom(f, "btnOK");
			};
			frmMain m = o.Start();
			Obsluha.Klik(m, "mnuNovyProjekt");
			return m;
		}

		/// <summary>dialog typu komponenty: vybere položku podle typu a potvrdí</summary>
		private static void VyberTyp(Obsluha o, Form f, string typ)
		{
			foreach (ListViewItem i in ((frmTypSouboru)f).listViewTypSouboru.Items)
				i.Selected = (string)i.Tag == typ;
			o.KlikPotom(f, "btnOK");
		}

		private static string Stav(frmMain m, int radek)
		{
			frmProjekt p = (frmProjekt)Obsluha.Pole(m, "formaprojektu");
			// The second column of a component row holds ano or ne.
			return ((ListView)Obsluha.Pole(p, "listViewKomponenty")).Items[radek].SubItems[1].Text;
		}

		[Fact]
		public void ProjektZapsanyDoSouboruSeNacteStejny()
		{
			PVProjekt p = new PVProjekt();
			p.Nazev = "Zkouška";
			p.booSirkyB = true;
			p.SirkyBok = PVBasic.PrazdneSirkyB();
			string soubor = Soubor(".pro"), chyba;
			Assert.True(p.ZapisSouborProjektOK(soubor, out chyba), chyba);
			PVProjekt q = new PVProjekt();
			Assert.True(q.CtiSouborProjektOK(soubor, out chyba), chyba);
			Assert.Equal("Zkouška", q.Nazev);
			Assert.True(q.booSirkyB);

			// projekt bez ceníku nenechá ceník projektu načteného dříve
			q.Cenik.ceny.Add(new cena_desky());
			Assert.True(q.CtiSouborProjektOK(soubor, out chyba), chyba);
			Assert.False(q.booCenik);
			Assert.Empty(q.Cenik.ceny);
		}

		[Fact]
		public void PrirazenaKomponentaSeUloziSProjektemANactePriOtevreni()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = NovyProjekt(o, "Pila");
				Assert.Equal("ne", Stav(m, 7));
				o.Dialog = delegate(Form f) { VyberTyp(o, f, "sirky"); };
				o.Soubory.Enqueue(SirkyBoku(100, 120));
				Obsluha.Klik(m, "mnuPriraditPolozku");
				Assert.True(m.dataprojektu.booSirkyB);
				// The widths are stored as doubles, so the expected list uses 100.0 and 120.0; int
				// values would not be equal.
				Assert.Equal(new ArrayList { 100.0, 120.0 }, m.dataprojektu.SirkyBok.sirka);
				Assert.Equal("ano", Stav(m, 7));

				string projekt = Soubor(".pro");
				o.Soubory.Enqueue(projekt);
				Obsluha.Klik(m, "mnuUlozitProjekt");
				Assert.Equal("Data projektu byla úspěšně zapsána na disk", o.Zpravy[0]);
				Assert.Equal(projekt, m.AdresaProjektu);

				string jako = Soubor(".pro");
				o.Soubory.Enqueue(jako);
				// Save As must switch the project path to the new file; the later reopen reads
				// that file.
				Obsluha.Klik(m, "mnuUlozitProjektJako");
				Assert.Equal(jako, m.AdresaProjektu);
				m.Close();

				m = o.Start();
				o.Soubory.Enqueue(jako);
				Obsluha.Klik(m, "mnuOtevritProjekt");
				Assert.Equal("Pila", m.dataprojektu.Nazev);
				Assert.Equal(new ArrayList { 100.0, 120.0 }, m.dataprojektu.SirkyBok.sirka);
				Assert.Equal("ano", Stav(m, 7));
				Assert.Equal("ano", Stav(m, 0));

				// nový projekt se zrušeným názvem nechá otevřený projekt beze změny
				o.Dialog = delegate(Form f) { o.KlikPotom(f, "btnStorno"); };
				Obsluha.Klik(m, "mnuNovyProjekt");
				Assert.Equal("Pila", m.dataprojektu.Nazev);
				Assert.Equal(new ArrayList { 100.0, 120.0 }, m.dataprojektu.SirkyBok.sirka);
				m.Close();
			}
		}

		[Fact]
		public void KomponentaProjektuSeEditujeVProjektu()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = NovyProjekt(o, "Pila");
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// Only the first dialog, the side-width editor, is filled: it adds 80 and
					// saves. The queued No answers the question that follows.
					if (krok++ > 0) return;
					Obsluha.Text(f, "txtSirkaB", "80");
					Obsluha.Klik(f, "btnPridat");
					o.KlikPotom(f, "btnUlozit");
				};
				o.Odpovedi.Enqueue(DialogResult.No);
				frmProjekt p = (frmProjekt)Obsluha.Pole(m, "formaprojektu");
				ListView seznam = (ListView)Obsluha.Pole(p, "listViewKomponenty");
				seznam.Items[7].Selected = true;
				Obsluha.Volej(p, "listViewKomponenty_DoubleClick", seznam, System.EventArgs.Empty);
				Assert.Equal(new ArrayList { 80.0 }, m.dataprojektu.SirkyBok.sirka);
				Assert.True(m.ProjectChanged);
				Assert.Equal("ano", Stav(m, 7));
				// The flag is cleared before closing, so the edited project is not left with
				// unsaved changes.
				m.ProjectChanged = false;
				m.Close();
			}
		}

		[Fact]
		public void NecitelnyProjektAKomponentaJinehoDruhuSeOhlasi()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = NovyProjekt(o, "Pila");
				// The type chosen is technology but the file holds side widths, so reading fails
				// with a technology read error.
				o.Dialog = delegate(Form f) { VyberTyp(o, f, "technologie"); };
				o.Soubory.Enqueue(SirkyBoku(100));
				Obsluha.Klik(m, "mnuPriraditPolozku");
				Assert.StartsWith("Chyba při čtení souboru s technologickými údaji", o.Zpravy[0]);

				string vadny = Soubor(".pro");
				File.WriteAllText(vadny, "není projekt");
				o.Soubory.Enqueue(vadny);
				Obsluha.Klik(m, "mnuOtevritProjekt");
				Assert.StartsWith("Problémy při čtení projektu z disku", o.Zpravy[1]);
				// A failed open keeps the project that was already open.
				Assert.Equal("Pila", m.dataprojektu.Nazev);
				m.Close();
			}
		}
	}
}

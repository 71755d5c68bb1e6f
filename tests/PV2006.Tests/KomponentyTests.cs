/*
 * Drives the program's component editors (sawn timber sizes, price list, side widths and
 * oversizes) through their menus as a user would. Each test sets Obsluha.Dialog to fill in the
 * editor form, queues file names for the file dialogs in the order the program asks for them, and
 * checks the collected message box texts. A component is created and saved, then reopened and
 * changed, and finally read back with the PVBasic readers after the forms are closed. Other tests
 * check that fields the editor does not show survive editing, that the component type dialog leads
 * to the matching editor, and that an unreadable file yields the reader's error text and an empty
 * list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PV2004;
using VeltaLia;
using Xunit;

namespace PV2006.Tests
{
	/// <summary>
	/// komponenty řezivo pro třídění výřezů, ceník, šířky boku a nadměrky: nová, uložená, znovu otevřená a změněná
	/// </summary>
	public class KomponentyTests
	{
		/// <summary>
		/// Builds a random temp path with the given extension. The file is not created here, so the
		/// program's save dialog is what first writes it.
		/// </summary>
		private static string Soubor(string pripona)
		{
			return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + pripona);
		}

		/// <summary>
		/// Returns the ListBox items as strings. The cast fails if the list holds anything but
		/// strings.
		/// </summary>
		private static string[] Polozky(Form f, string seznam)
		{
			return ((ListBox)Obsluha.Pole(f, seznam)).Items.Cast<string>().ToArray();
		}

		/// <summary>
		/// Setting SelectedIndex chooses the item that a following delete or price change in the
		/// editor acts on.
		/// </summary>
		private static void Vyber(Form f, string seznam, int index)
		{
			((ListBox)Obsluha.Pole(f, seznam)).SelectedIndex = index;
		}

		[Fact]
		public void RezivoTNoveUlozeneZnovuOtevreneAZmenene()
		{
			string soubor = Soubor(".rzt");
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				int krok = 0;
				// The handler is called on every timer tick while the editor is the top modal
				// window, so krok counts the calls. Each call ends with KlikPotom, and a rejected
				// entry's message box is answered before the next call.
				o.Dialog = delegate(Form f)
				{
					switch (krok++)
					{
						// With the fields empty, Add is refused with the missing-thickness
						// message.
						case 0:
							o.KlikPotom(f, "btnPridat");
							break;
						// 22,5 is not a whole number, so the thickness format message follows and
						// nothing is added.
						case 1:
							Obsluha.Text(f, "txtTloustka", "22,5");
							Obsluha.Text(f, "txtSirka", "100");
							o.KlikPotom(f, "btnPridat");
							break;
						// Adds two valid sizes, then Save takes the one queued name. The file
						// therefore holds only 22x100 and 32x150.
						default:
							Obsluha.Text(f, "txtTloustka", "22");
							Obsluha.Text(f, "txtSirka", "100");
							Obsluha.Klik(f, "btnPridat");
							Obsluha.Text(f, "txtTloustka", "32");
							Obsluha.Text(f, "txtSirka", "150");
							Obsluha.Klik(f, "btnPridat");
							o.KlikPotom(f, "btnUlozit");
							break;
					}
				};
				// A new editor asks for a name only at its save dialog.
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuNovaRezivoT");
				Assert.Contains("Chybí údaj 'tloušťka'", o.Zpravy);
				Assert.Contains("Chybný formát číselného údaje 'tloušťka'. Údaj musí být kladné celé číslo !", o.Zpravy);

				string[] nactene = null;
				o.Dialog = delegate(Form f)
				{
					// Captures the list before any change. Deleting item 0 removes 22x100 and
					// 40x200 is appended, so the saved order is 32x150, 40x200.
					nactene = Polozky(f, "lstBRezivo");
					Vyber(f, "lstBRezivo", 0);
					Obsluha.Klik(f, "btnVymazat");
					Obsluha.Text(f, "txtTloustka", "40");
					Obsluha.Text(f, "txtSirka", "200");
					Obsluha.Klik(f, "btnPridat");
					o.KlikPotom(f, "btnUlozit");
				};
				// Queues two names for the same file: the first answers the open dialog, the
				// second the save dialog.
				o.Soubory.Enqueue(soubor);
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuRezivoT");
				// Only the two accepted sizes appear, padded with leading spaces and separated by
				// two tabs.
				Assert.Equal(new[] { "  22\t\t 100", "  32\t\t 150" }, nactene);
				m.Close();
			}
			rezivoT r;
			string chyba;
			// Reads the file after the using block, once the timer is stopped and the main window
			// closed. If the read fails, chyba carries the reader's message.
			Assert.True(PVBasic.CtiSouborRezivaTOK(soubor, out r, out chyba), chyba);
			Assert.Equal(new[] { "32x150", "40x200" },
				r.stredoverezivo.Cast<stredove_rezivo>().Select(s => s.tloustka + "x" + s.sirka));
			File.Delete(soubor);
		}

		[Fact]
		public void RezivoTEditorPonechaOstatniUdajeKomponenty()
		{
			string soubor = Soubor(".rzt");
			// Fields the editor form does not show are given non-default values, so the asserts
			// below can prove that saving keeps them.
			rezivoT r = PVBasic.PrazdneRezivoT();
			r.delka = 4.5;
			r.druhvyteze = druh_vyteze.celkem;
			r.rozsahskupiny = 2;
			r.pocetskladek = 6;
			string chyba;
			Assert.True(PVBasic.ZapisSouborRezivaTOK(soubor, r, out chyba), chyba);
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				// Adds one entry to the file's empty list, so the reread list holds exactly one
				// item.
				o.Dialog = delegate(Form f)
				{
					Obsluha.Text(f, "txtTloustka", "25");
					Obsluha.Text(f, "txtSirka", "120");
					Obsluha.Klik(f, "btnPridat");
					o.KlikPotom(f, "btnUlozit");
				};
				o.Soubory.Enqueue(soubor);
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuRezivoT");
				m.Close();
			}
			Assert.True(PVBasic.CtiSouborRezivaTOK(soubor, out r, out chyba), chyba);
			Assert.Single(r.stredoverezivo);
			Assert.Equal(4.5, r.delka);
			Assert.Equal(druh_vyteze.celkem, r.druhvyteze);
			Assert.Equal(2, r.rozsahskupiny);
			Assert.Equal(6, r.pocetskladek);
			File.Delete(soubor);
		}

		[Fact]
		public void CenikNovyUlozenyZnovuOtevrenyAZmeneny()
		{
			string soubor = Soubor(".cen");
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					switch (krok++)
					{
						// Price 'abc' is refused with the non-negative price message, so no row is
						// written yet. The range fields stay filled for the next call.
						case 0:
							Obsluha.Text(f, "txtTloustkaOd", "22");
							Obsluha.Text(f, "txtTloustkaDo", "32");
							Obsluha.Text(f, "txtDelkaOd", "3,5");
							Obsluha.Text(f, "txtCena", "abc");
							o.KlikPotom(f, "btnZapsat");
							break;
						// Writes a row priced 5200, then a side-timber, unedged row with widths
						// 100 to 200 at 4800,5. No currency has been entered when OK is pressed
						// here.
						case 1:
							Obsluha.Text(f, "txtCena", "5200");
							Obsluha.Klik(f, "btnZapsat");
							Obsluha.Text(f, "txtSirkaOd", "100");
							Obsluha.Text(f, "txtSirkaDo", "200");
							((RadioButton)Obsluha.Pole(f, "radioBok")).Checked = true;
							((RadioButton)Obsluha.Pole(f, "radioNeomitane")).Checked = true;
							Obsluha.Text(f, "txtCena", "4800,5");
							Obsluha.Klik(f, "btnZapsat");
							o.KlikPotom(f, "btnOK");
							break;
						// Third and later calls fill in the currency and the sawdust and chip
						// prices, then press OK. Saving uses the one queued name.
						default:
							Obsluha.Text(f, "comboMena", "Kč");
							Obsluha.Text(f, "txtPiliny", "300");
							Obsluha.Text(f, "txtStepky", "150,5");
							o.KlikPotom(f, "btnOK");
							break;
					}
				};
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuNovaCenikReziva");
				Assert.Contains("Cena řeziva musí být nezáporný reálný údaj !", o.Zpravy);
				Assert.Contains("Chybí údaj o měně! Údaj vyberte ze seznamu nebo dopište do vstupního pole !", o.Zpravy);

				string stepky = null;
				string[] nactene = null;
				o.Dialog = delegate(Form f)
				{
					// Reading the chip price text back shows that the decimal-comma value 150,5
					// survives saving and reopening.
					stepky = ((TextBox)Obsluha.Pole(f, "txtStepky")).Text;
					nactene = Polozky(f, "listBoxCenik");
					// Item 1 is the side-timber row. Its price is changed to 5000, and the reread
					// entry still has the side kind, unedged processing and width from 100.
					Vyber(f, "listBoxCenik", 1);
					Obsluha.Text(f, "txtCena", "5000");
					Obsluha.Klik(f, "btnZapsat");
					o.KlikPotom(f, "btnOK");
				};
				o.Soubory.Enqueue(soubor);
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuCenikReziva");
				Assert.Equal("150,5", stepky);
				Assert.Equal(3, nactene.Length);
				// Row 0 shows thickness 22 to 32, length from 3,5, edged and centre timber left
				// from the untouched radio buttons, and the price with two decimals.
				Assert.Equal("\t22\t32\t\t\t3,5\t\tomítané\t\tstřed\t\t5200,00", nactene[0]);
				m.Close();
			}
			cenik c;
			string chyba;
			Assert.True(PVBasic.CtiSouborCenikuOK(soubor, out c, out chyba), chyba);
			Assert.Equal("Kč", c.mena);
			Assert.Equal(300, c.cena_pilin);
			cena_desky d = (cena_desky)c.ceny[1];
			Assert.Equal(5000, d.cena);
			Assert.Equal(druh_reziva.bok, d.druh);
			Assert.Equal(zpusob_zpracovani.neomitane, d.zpracovani);
			Assert.Equal(100, d.sirka_od);
			File.Delete(soubor);
		}

		[Fact]
		public void SirkyBokuNoveUlozeneZnovuOtevreneAZmenene()
		{
			string soubor = Soubor(".srb");
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// The first call fails because 12,5 is not a whole-number width. The next call
					// adds 80, presses P10 and P5, then saves.
					if (krok++ == 0)
					{
						Obsluha.Text(f, "txtSirkaB", "12,5");
						o.KlikPotom(f, "btnPridat");
						return;
					}
					Obsluha.Text(f, "txtSirkaB", "80");
					Obsluha.Klik(f, "btnPridat");
					Obsluha.Klik(f, "btnP10");
					Obsluha.Klik(f, "btnP5");
					o.KlikPotom(f, "btnUlozit");
				};
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuNoveSirkyBoku");
				Assert.Contains("Chybný formát celočíselného údaje 'šířka boku'", o.Zpravy);

				string[] nactene = null;
				o.Dialog = delegate(Form f)
				{
					// The list holds three widths as loaded. Deleting and pressing P2 on it lead
					// to the reread widths 80, 90 and 92.
					nactene = Polozky(f, "lstBSirkyBok");
					Obsluha.Klik(f, "btnVymazat");
					Obsluha.Klik(f, "btnP2");
					o.KlikPotom(f, "btnUlozit");
				};
				o.Soubory.Enqueue(soubor);
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuSirkyBoku");
				Assert.Equal(3, nactene.Length);
				m.Close();
			}
			sirkyB sb;
			string chyba;
			Assert.True(PVBasic.CtiSouborSirkyBokOK(soubor, out sb, out chyba), chyba);
			// The widths are boxed doubles, so they are compared as objects.
			Assert.Equal(new object[] { 80.0, 90.0, 92.0 }, sb.sirka.Cast<object>());
			File.Delete(soubor);
		}

		[Fact]
		public void NadmerkyNoveUlozeneZnovuOtevreneAZmenene()
		{
			string soubor = Soubor(".ndm");
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// First call: 'abc' fails the oversize format check. Second call: adds 100/3
					// and 200/4,5 and presses Save with no name queued, so the save dialog is
					// cancelled. Third call: krok is already 3, so it queues the name and saves
					// again.
					if (krok++ == 0)
					{
						Obsluha.Text(f, "txtRozmer", "100");
						Obsluha.Text(f, "txtNadmerek", "abc");
						o.KlikPotom(f, "btnPridat");
						return;
					}
					if (krok == 3)
					{
						// po zrušeném dialogu uložení zůstal editor otevřený i s údaji
						o.Soubory.Enqueue(soubor);
						o.KlikPotom(f, "btnUlozit");
						return;
					}
					Obsluha.Text(f, "txtNadmerek", "3");
					Obsluha.Klik(f, "btnPridat");
					Obsluha.Text(f, "txtRozmer", "200");
					Obsluha.Text(f, "txtNadmerek", "4,5");
					Obsluha.Klik(f, "btnPridat");
					o.KlikPotom(f, "btnUlozit");
				};
				Obsluha.Klik(m, "mnuNoveNadmerky");
				Assert.Contains("Chybný formát číselného údaje 'nadměrek'. Údaj musí být reálné číslo !", o.Zpravy);
				// The file exists only because the third call saved it.
				Assert.True(File.Exists(soubor));

				string[] nactene = null;
				// Resets krok because the same variable counts the calls of the new handler.
				krok = 0;
				o.Dialog = delegate(Form f)
				{
					// After the first call, later calls only press Save.
					if (krok++ > 0)
					{
						o.KlikPotom(f, "btnUlozit");
						return;
					}
					// Re-adding dimension 100 with 5 replaces its oversize of 3. The saved lists
					// hold 100 with 5.0 and 200 with 4.5, with no second 100.
					nactene = Polozky(f, "lstBNadmira");
					Obsluha.Text(f, "txtRozmer", "100");
					Obsluha.Text(f, "txtNadmerek", "5");
					o.KlikPotom(f, "btnPridat");
				};
				o.Soubory.Enqueue(soubor);
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuNadmerky");
				Assert.Equal(new[] { " 100\t\t3", " 200\t\t4,5" }, nactene);
				m.Close();
			}
			nadmerky n;
			string chyba;
			Assert.True(PVBasic.CtiSouborNadmerkyOK(soubor, out n, out chyba), chyba);
			Assert.Equal(new object[] { 100.0, 200.0 }, n.mira.Cast<object>());
			Assert.Equal(new object[] { 5.0, 4.5 }, n.nadmira.Cast<object>());
			File.Delete(soubor);
		}

		[Fact]
		public void KomponentaZNastrojoveListyVedeDialogemTypuKEditoru()
		{
			string soubor = Soubor(".rzt");
			rezivoT r = PVBasic.PrazdneRezivoT();
			stredove_rezivo sr;
			sr.tloustka = 25;
			sr.sirka = 125;
			r.stredoverezivo.Add(sr);
			string chyba;
			Assert.True(PVBasic.ZapisSouborRezivaTOK(soubor, r, out chyba), chyba);
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				List<string> editory = new List<string>();
				string[] nactene = null;
				// The handler reads typ each time, so changing typ before the second menu click
				// switches which Tag the type list selects.
				string typ = "nadmerky";
				// The first type-dialog call presses OK with nothing selected, which gives the one
				// message. Only later calls select the item whose Tag equals typ.
				bool vybrano = false;
				o.Dialog = delegate(Form f)
				{
					if (f is frmTypSouboru)
					{
						ListView lv = ((frmTypSouboru)f).listViewTypSouboru;
						if (vybrano)
							foreach (ListViewItem polozka in lv.Items)
								polozka.Selected = (string)polozka.Tag == typ;
						vybrano = true;
						o.KlikPotom(f, "btnOK");
						return;
					}
					// Every other modal form is an editor: its type name is recorded, the rezivoT
					// list captured, and the form closed unchanged.
					editory.Add(f.GetType().Name);
					if (f is frmRezivoT) nactene = Polozky(f, "lstBRezivo");
					f.Close();
				};
				Obsluha.Klik(m, "mnuDialogNovySoubor");
				// This is the only message; the later open path adds none.
				Assert.Equal(new[] { "Vyberte typ komponenty projektu !" }, o.Zpravy);

				typ = "rezivoT";
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuDialogOtevritSoubor");
				// Tag nadmerky led to frmNadmerky. Tag rezivoT plus the queued file led to
				// frmRezivoT, which shows the entry written above.
				Assert.Equal(new[] { "frmNadmerky", "frmRezivoT" }, editory);
				Assert.Equal(new[] { "  25\t\t 125" }, nactene);
				m.Close();
			}
			File.Delete(soubor);
		}

		[Fact]
		public void NecitelnySouborKomponentyOhlasiEditorZpravou()
		{
			// Each row gives a menu item, a file extension and the list field of that editor.
			string[,] editory = {
				{ "mnuRezivoT", ".rzt", "lstBRezivo" },
				{ "mnuCenikReziva", ".cen", "listBoxCenik" },
				{ "mnuSirkyBoku", ".srb", "lstBSirkyBok" },
				{ "mnuNadmerky", ".ndm", "lstBNadmira" } };
			for (int i = 0; i < editory.GetLength(0); i++)
			{
				string soubor = Soubor(editory[i, 1]);
				// Three bytes are not a valid component file. The oversize reader's error text
				// becomes the message each editor must show.
				File.WriteAllBytes(soubor, new byte[] { 1, 2, 3 });
				nadmerky n;
				string chyba;
				Assert.False(PVBasic.CtiSouborNadmerkyOK(soubor, out n, out chyba));
				using (Obsluha o = new Obsluha())
				{
					frmMain m = o.Start();
					int polozek = -1;
					string seznam = editory[i, 2];
					o.Dialog = delegate(Form f)
					{
						// Items containing '?' are not counted, so polozek stays 0 unless real
						// entries are loaded. It stays -1 if no editor appeared.
						polozek = Polozky(f, seznam).Count(p => !p.Contains("?"));
						f.Close();
					};
					o.Soubory.Enqueue(soubor);
					Obsluha.Klik(m, editory[i, 0]);
					Assert.Equal(new[] { chyba }, o.Zpravy);
					Assert.Equal(0, polozek);
					m.Close();
				}
				File.Delete(soubor);
			}
		}
	}
}

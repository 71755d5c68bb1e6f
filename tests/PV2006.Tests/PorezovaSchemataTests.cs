/*
 * Tests the sawing-schema calculations for each cut type, both through the calculation classes and
 * through the schema windows. Projekt builds an in-memory project with technology, side widths,
 * oversizes and a cutting variant whose thickness and width depend on the cut type, and Cenik
 * builds a price list for trimmed and untrimmed timber. The tests check yields and their XML, the
 * menu flow of the schema dialog, equal sawdust between prism and double-prism back cuts, the lath
 * detail text, lists of missing data and pricing errors.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PV2004;
using VeltaLia;
using Xunit;

namespace PV2006.Tests
{
	public class PorezovaSchemataTests
	{
		/// <summary>projekt s technologií (hodnoty tlačítka "Default" editoru technologie), šířkami boků, nadměrky a variantou</summary>
		private static PVProjekt Projekt(druh_porezu porez)
		{
			PVProjekt p = new PVProjekt();
			p.Nazev = "Pila Zkouška";
			technologie t = PVBasic.PrazdnaTechnologie();
			t.ReSpT = 4; t.ReSpZ = 4; t.ReSpOmit = 4; t.Q1 = 0; t.Q2 = 1; t.OblStr = 0; t.OblBok = 0;
			t.MxSt = 12; t.MxBT = 4; t.MxBZ = 4; t.BoKrok = 0.5; t.MinBok = 3; t.Sbihav = 0.8;
			t.TlBUser.TlT.Add(25.0); t.TlBUser.TlT.Add(19.0);
			t.TlBUser.TlZ.Add(25.0); t.TlBUser.TlZ.Add(19.0);
			p.Technologie = t;
			sirkyB s = PVBasic.PrazdneSirkyB();
			foreach (double sirka in new double[] { 80, 100, 120, 140, 160 }) s.sirka.Add(sirka);
			p.SirkyBok = s;
			p.booSirkyB = true;
			nadmerky n = PVBasic.PrazdneNadmerky();
			// Each oversize threshold is added together with its oversize so the mira and nadmira
			// lists stay the same length.
			n.mira.Add(0.0); n.nadmira.Add(1.0);
			n.mira.Add(40.0); n.nadmira.Add(2.0);
			n.mira.Add(100.0); n.nadmira.Add(3.0);
			p.Nadmerky = n;
			p.booNadmerky = true;
			porezovavarianta v = PVBasic.PrazdnaVarianta();
			v.porez = porez;
			// Edge cuts use 25 mm centre boards and the other cuts 50 mm; laths are 50 mm wide and
			// the rest 150 mm. The second width of 100 is needed by the double prism, as
			// KomplexnostDatVyjmenujeChybejiciUdaje shows.
			v.tloustka_stred = porez == druh_porezu.na_ostro || porez == druh_porezu.ostro_s_omitanim ? 25 : 50;
			v.sirka_stred = porez == druh_porezu.hranolky ? 50 : 150;
			v.sirka_stred2 = 100;
			v.min_sirka_stred = 80;
			v.fragment_sirky_stred = 25;
			v.delka = 4;
			v.cep = 30;
			v.objem = 10;
			p.PorezovaVariantaProjektu = v;
			return p;
		}

		private static cenik Cenik()
		{
			cenik c = PVBasic.PrazdnyCenik();
			c.cena_pilin = 300;
			c.cena_stepek = 400;
			foreach (zpusob_zpracovani z in new[] { zpusob_zpracovani.omitane, zpusob_zpracovani.neomitane })
			{
				cena_desky d = new cena_desky();
				d.tloustka_od = -1; d.tloustka_do = -1; d.sirka_od = -1; d.sirka_do = -1; d.delka_od = -1; d.delka_do = -1;
				d.druh = druh_reziva.stredbok;
				d.zpracovani = z;
				d.cena = z == zpusob_zpracovani.omitane ? 5000 : 4000;
				c.ceny.Add(d);
			}
			return c;
		}

		/// <summary>výpočet varianty třídou, kterou volá frmMain.PorezovaSchema_*, a její XML (PVBasic.Write*Xml)</summary>
		[Theory]
		[InlineData(druh_porezu.prizma, "prizma")]
		[InlineData(druh_porezu.dvojita_prizma, "dvojita_prizma")]
		[InlineData(druh_porezu.na_ostro, "ostro")]
		[InlineData(druh_porezu.ostro_s_omitanim, "ostro_omitane")]
		[InlineData(druh_porezu.hranolky, "late_hranolky")]
		public void VariantaMaKladneVytezeASeZapiseDoXml(druh_porezu porez, string nazev)
		{
			PVProjekt p = Projekt(porez);
			string chyba;
			double stred, bok, piliny, stepky;
			int desky;
			// The XML goes to a string so it can be parsed back; the flag false writes the variant
			// without prices.
			StringWriter sw = new StringWriter();
			XmlTextWriter xw = new XmlTextWriter(sw);
			xw.WriteStartDocument();
			// Each cut type has its own class and output type, so every branch copies the same
			// five values into shared locals; default covers laths.
			switch (porez)
			{
				case druh_porezu.prizma:
				{
					Prizma2005 pr = new Prizma2005(p);
					Assert.True(pr.KomplexnostDatOK(out chyba), chyba);
					vystup_prizma v = pr.Vypocet();
					desky = v.pocet_desek_stred; stred = v.celkem_vytez_stred; bok = v.celkem_vytez_bok; piliny = v.celkem_vytez_piliny; stepky = v.celkem_vytez_stepky;
					PVBasic.WritePrizmaXml(xw, v, new cenova_vytez(), false);
					break;
				}
				case druh_porezu.dvojita_prizma:
				{
					Prizma22005 pr = new Prizma22005(p);
					Assert.True(pr.KomplexnostDatOK(out chyba), chyba);
					vystup_prizma2 v = pr.Vypocet();
					desky = v.pocet_desek_stred; stred = v.celkem_vytez_stred; bok = v.celkem_vytez_bok; piliny = v.celkem_vytez_piliny; stepky = v.celkem_vytez_stepky;
					PVBasic.WriteDvojitaPrizmaXml(xw, v, new cenova_vytez(), false);
					break;
				}
				case druh_porezu.na_ostro:
				{
					Ostrota2005 o = new Ostrota2005(p);
					Assert.True(o.KomplexnostDatOK(out chyba), chyba);
					vystup_ostro v = o.Vypocet();
					desky = v.pocet_desek_stred; stred = v.celkem_vytez_stred; bok = v.celkem_vytez_bok; piliny = v.celkem_vytez_piliny; stepky = v.celkem_vytez_stepky;
					PVBasic.WriteOstroXml(xw, v, new cenova_vytez(), false);
					break;
				}
				case druh_porezu.ostro_s_omitanim:
				{
					OstrotaOmitana2005 o = new OstrotaOmitana2005(p);
					Assert.True(o.KomplexnostDatOK(out chyba), chyba);
					vystup_ostro_omitane v = o.Vypocet();
					desky = v.pocet_desek_stred; stred = v.celkem_vytez_stred; bok = v.celkem_vytez_bok; piliny = v.celkem_vytez_piliny; stepky = v.celkem_vytez_stepky;
					PVBasic.WriteOstroOmitaneXml(xw, v, new cenova_vytez(), false);
					break;
				}
				default:
				{
					LateHranolky2005 o = new LateHranolky2005(p);
					Assert.True(o.KomplexnostDatOK(out chyba), chyba);
					vystup_late_hranolky v = o.Vypocet();
					desky = v.pocet_desek_stred; stred = v.celkem_vytez_stred; bok = v.celkem_vytez_bok; piliny = v.celkem_vytez_piliny; stepky = v.celkem_vytez_stepky;
					PVBasic.WriteHranolkyXml(xw, v, new cenova_vytez(), false);
					break;
				}
			}
			xw.WriteEndDocument();
			xw.Close();
			Assert.True(desky > 0);
			// Yields are fractions of the log volume: centre, sawdust and chips must be positive,
			// sides may be zero, and the four together must not exceed 1 beyond rounding.
			Assert.True(stred > 0 && bok >= 0 && piliny > 0 && stepky > 0, stred + " " + bok + " " + piliny + " " + stepky);
			Assert.True(stred + bok + piliny + stepky <= 1.0 + 1e-9);
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(sw.ToString());
			Assert.Equal(nazev, xml.DocumentElement.GetAttribute("druh_porezu"));
		}
			/// <summary>Výpočty > Pořezová schemata: chybějící údaj, demo meze čepu, výpočet prizmy, okno schematu (cena bez ceníku, obrázek, XML), varianta zůstane v projektu</summary>
		[Fact]
		public void PorezovaSchemataZMenuOtevrouOknoPrizmy()
		{
			PVProjekt p = Projekt(druh_porezu.prizma);
			// The variant is replaced with an empty one so the dialog opens without data and its
			// first calculation fails on the missing thickness.
			p.PorezovaVariantaProjektu = PVBasic.PrazdnaVarianta();
			string adresar = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(adresar);
			string chyba;
			Assert.True(p.ZapisSouborProjektOK(Path.Combine(adresar, "pila.pro"), out chyba), chyba);
			using (Obsluha o = new Obsluha())
			{
				int krok = 0;
				string tloustka = null;
				Exception chybaOK = null;
				// The handler is set before Start, so it also serves dialogs opened at once. Step
				// 0 presses calculate on empty fields, step 1 gives a diameter of 40 that is out
				// of range, step 2 corrects it to 30 and calculates, and every later call handles
				// the second opening of the dialog.
				o.Dialog = delegate(Form f)
				{
					if (krok == 0)
						o.KlikPotom(f, "btnVypocet");
					else if (krok == 1)
					{
						Obsluha.Text(f, "txtTloustka", "50");
						Obsluha.Text(f, "txtDelka", "4");
						Obsluha.Text(f, "txtSirka", "150");
						Obsluha.Text(f, "txtObjem", "10");
						Obsluha.Text(f, "txtCep", "40");
						o.KlikPotom(f, "btnVypocet");
					}
					else if (krok == 2)
					{
						Obsluha.Text(f, "txtCep", "30");
						o.KlikPotom(f, "btnVypocet");
					}
					else
					{
						// The thickness shown when the dialog reopens comes from the variant saved
						// by the earlier calculation.
						tloustka = ((TextBox)Obsluha.Pole(f, "txtTloustka")).Text;
						// čep z projektu: nečíselný text v poli čepu uživatele nevadí
						Obsluha.Text(f, "txtCep", "abc");
						((RadioButton)Obsluha.Pole(f, "rbCepProjekt")).Checked = true;
						// btnOK_Click is called by reflection, so any exception arrives wrapped in
						// TargetInvocationException; its inner exception is kept for the assert,
						// and Storno closes the dialog so the test does not hang.
						try { Obsluha.Volej(f, "btnOK_Click", f, EventArgs.Empty); }
						catch (TargetInvocationException ex) { chybaOK = ex.InnerException; o.KlikPotom(f, "btnStorno"); }
					}
					krok++;
				};
				frmMain m = o.Start();
				o.Soubory.Enqueue(Path.Combine(adresar, "pila.pro"));
				Obsluha.Klik(m, "mnuOtevritProjekt");
				Obsluha.Klik(m, "mnuPorezoveVarianty");
				// The two messages come from steps 0 and 1, in that order; step 2 passes and opens
				// the prism schema window.
				Assert.Equal(new[] { "Chybí údaj o tloušťce středového řeziva!", "Čepový průměr výřezu musí být kladný reálný údaj v intervalu 28 cm až 32 cm !" }, o.Zpravy);
				frmCutSchemaPrizma okno = null;
				foreach (Form f in m.MdiChildren) if (f is frmCutSchemaPrizma) okno = (frmCutSchemaPrizma)f;
				Assert.NotNull(okno);
				Assert.Equal(4, okno.VystupPrizma.pocet_desek_stred);
				Assert.Equal(30, m.dataprojektu.PorezovaVariantaProjektu.cep);

				// Yes is queued for the question that pricing asks; the project has no price list,
				// so pricing then ends with the message below.
				o.Odpovedi.Enqueue(DialogResult.Yes);
				Obsluha.Klik(okno, "mnuOcenitVariantu");
				Assert.Equal("Variantu nelze ocenit, chybí ceník projektu!", o.Zpravy[o.Zpravy.Count - 1]);
				Obsluha.Klik(okno, "btnCepDetail");
				// Refresh repaints the window before the drawn schema image is checked.
				okno.Refresh();
				Assert.NotNull(Obsluha.Pole(okno, "SchemaImage"));
				o.Soubory.Enqueue(Path.Combine(adresar, "schema.xml"));
				Obsluha.Klik(okno, "mnuXMLSchemaSave");
				XmlDocument xml = new XmlDocument();
				xml.Load(Path.Combine(adresar, "schema.xml"));
				Assert.Equal("prizma", xml.DocumentElement.GetAttribute("druh_porezu"));

				int oken = m.MdiChildren.Length;
				Obsluha.Klik(m, "mnuPorezoveVarianty");
				// These asserts run after the second mnuPorezoveVarianty click, when step 3 has
				// stored the thickness and the error. OK must accept the non-numeric text because
				// the project diameter is selected, and it must save vyber.projekt in the variant
				// without adding a window.
				Assert.Equal("50", tloustka);
				Assert.Null(chybaOK);
				Assert.Equal(vyber.projekt, m.dataprojektu.PorezovaVariantaProjektu.vyber_cep);
				Assert.Equal(oken, m.MdiChildren.Length);
				m.Close();
			}
			Directory.Delete(adresar, true);
		}

		/// <summary>dvojitá prizma: piliny s tabulkami řezných spár (jednotlivé spáry nevyplněny) a sbíhavostí pod 1 cm/m jako u prizmy</summary>
		[Fact]
		public void DvojitaPrizmaPocitaPilinySparouZTabulky()
		{
			PVProjekt p = Projekt(druh_porezu.dvojita_prizma);
			technologie t = p.Technologie;
			// The fixed kerfs are set to -1 and the tables are switched on, so sawdust must come
			// from the table entries for both directions.
			t.ReSpT = -1; t.ReSpZ = -1;
			t.booTabRSTam = true; t.booTabRSZpet = true;
			t.sparyT.rozmer.Add(60.0); t.sparyT.spara.Add(4.0);
			t.sparyZ.rozmer.Add(600.0); t.sparyZ.spara.Add(4.0);
			p.Technologie = t;
			string chyba;
			Prizma22005 dvojita = new Prizma22005(p);
			Assert.True(dvojita.KomplexnostDatOK(out chyba), chyba);
			vystup_prizma2 v = dvojita.Vypocet();
			Assert.True(v.celkem_vytez_piliny > 0, v.celkem_vytez_piliny.ToString());
			// řezy ZPĚT, které se dotknou kužele výřezu uvnitř a vně čepu 30 cm (vzdálenost a výška prizmy v mm)
			BindingFlags skryte = BindingFlags.Instance | BindingFlags.NonPublic;
			Prizma2005 prizma = new Prizma2005(p);
			foreach (double[] rez in new[] { new[] { 250.0, 250.0 }, new[] { 310.0, 100.0 } })
			{
				// PilinyZpet is private in both classes and is reached by reflection. The
				// double-prism version also takes the output and a 0, and must match the prism
				// version to 12 decimals for a cut both inside and outside the 30 cm diameter.
				double piliny2 = (double)typeof(Prizma22005).GetMethod("PilinyZpet", skryte).Invoke(dvojita, new object[] { rez[0], rez[1], v, 0 });
				double piliny = (double)typeof(Prizma2005).GetMethod("PilinyZpet", skryte).Invoke(prizma, new object[] { rez[0], rez[1], 0 });
				Assert.Equal(piliny, piliny2, 12);
			}
		}

		/// <summary>bez tlouštěk boků nepřibudou piliny řezů boků, které nejsou: maximum desek boků na nich nic nezmění</summary>
		[Fact]
		public void PilinyBezTloustekBokuNezavisiNaMaximuBoku()
		{
			double[] piliny = new double[2];
			for (int k = 0; k < 2; k++)
			{
				PVProjekt p = Projekt(druh_porezu.prizma);
				technologie t = p.Technologie;
				t.TlBUser.TlT.Clear(); t.TlBUser.TlZ.Clear();
				// k = 0 gives a maximum of 0 side boards and k = 1 gives 4; with no side
				// thicknesses, both runs must give the same sawdust.
				t.MxBT = t.MxBZ = 4 * k;
				p.Technologie = t;
				piliny[k] = new Prizma2005(p).Vypocet().celkem_vytez_piliny;
			}
			Assert.Equal(piliny[0], piliny[1], 12);
		}

		/// <summary>detail čepu latí s více než čtyřmi středovými deskami na polovině: druhý řádek počtů pokračuje pátou deskou</summary>
		[Fact]
		public void DetailCepuLatiVypiseDalsiDeskyNaDruhemRadku()
		{
			PVProjekt p = Projekt(druh_porezu.hranolky);
			porezovavarianta v = p.PorezovaVariantaProjektu;
			// A 25 mm thickness on a 30 cm log gives more than four centre boards on the first
			// half, which the detail needs for its second line.
			v.tloustka_stred = 25;
			p.PorezovaVariantaProjektu = v;
			vystup_late_hranolky vystup = new LateHranolky2005(p).Vypocet();
			System.Collections.ArrayList desky = (System.Collections.ArrayList)vystup.desky_stred_hranolky[0];
			Assert.True(desky.Count > 4, desky.Count.ToString());
			string druhy = "\n";
			// The expected text takes the fifth to eighth boards; each one is written as " 2 x
			// count ks", with a comma before every entry after the first. For example counts 3 and
			// 2 give "\n 2 x 3 ks, 2 x 2 ks".
			for (int i = 4; i < Math.Min(8, desky.Count); i++)
				druhy += (i > 4 ? "," : "") + " 2 x " + desky[i] + " ks";
			using (frmCutSchemaHranolky okno = new frmCutSchemaHranolky())
			{
				okno.VystupLateHranolky = vystup;
				okno.Nadmerky = p.Nadmerky;
				okno.Show();
				Obsluha.Klik(okno, "btnCepDetail");
				Assert.Contains(druhy, (string)Obsluha.Volej(okno, "VratTextCep"));
			}
		}

		/// <summary>chybějící údaje projektu vyjmenuje každý druh pořezu</summary>
		[Fact]
		public void KomplexnostDatVyjmenujeChybejiciUdaje()
		{
			PVProjekt p = new PVProjekt();
			string[] chyby = new string[5];
			// A blank project fails the data check of every cut type; each message lists the
			// missing items as "- name\n" lines.
			Assert.False(new Prizma2005(p).KomplexnostDatOK(out chyby[0]));
			Assert.False(new Prizma22005(p).KomplexnostDatOK(out chyby[1]));
			Assert.False(new Ostrota2005(p).KomplexnostDatOK(out chyby[2]));
			Assert.False(new OstrotaOmitana2005(p).KomplexnostDatOK(out chyby[3]));
			Assert.False(new LateHranolky2005(p).KomplexnostDatOK(out chyby[4]));
			foreach (string chyba in chyby)
			{
				Assert.Contains("- délka výřezu\n", chyba);
				Assert.Contains("- tloušťka středového řeziva\n", chyba);
				Assert.Contains("- maximální počet středových desek\n", chyba);
			}
			// Only the double prism needs a second width, and only the edge cut needs a smallest
			// width.
			Assert.Contains("- druhá šířka středového řeziva\n", chyby[1]);
			Assert.Contains("- nejmenší šířka středového řeziva\n", chyby[2]);
		}

		/// <summary>ocenění varianty: bez ceny pro rozměr středového řeziva hlásí rozměr, s cenami ocení</summary>
		[Fact]
		public void OceneniVariantyBezCenyRozmeruHlasiRozmer()
		{
			vystup_prizma v = new Prizma2005(Projekt(druh_porezu.prizma)).Vypocet();
			cenik c = Cenik();
			cena_desky d = (cena_desky)c.ceny[0];
			// Closing the thickness range at 40 mm removes the trimmed price for the 50 mm boards.
			// The changed item is written back into the list, and the message must name the exact
			// missing dimension.
			d.tloustka_do = 40;
			c.ceny[0] = d;
			cenova_vytez cv;
			string chyba;
			Assert.False(PVBasic.OcenitVariantu(c, v, out cv, out chyba));
			Assert.Equal("Ceník neobsahuje cenu pro řezivo:\n\n - středové řezivo omítané\n - tloušťka 50 mm\n - šířka 150 mm\n - délka 4 m\n", chyba);
			Assert.True(PVBasic.OcenitVariantu(Cenik(), v, out cv, out chyba), chyba);
			Assert.True(cv.stred > 0 && cv.bokTAM > 0 && cv.piliny > 0 && cv.stepky > 0);
			Assert.Equal("Kč", cv.mena);

			// cena boků v XML oceněné varianty patří k bokům celkem
			StringWriter sw = new StringWriter();
			XmlTextWriter xw = new XmlTextWriter(sw);
			// With the flag true the prices are written, and the side price must sit under
			// celkem_bok, not directly under rezivo.
			PVBasic.WritePrizmaXml(xw, v, cv, true);
			xw.Close();
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(sw.ToString());
			Assert.NotNull(xml.SelectSingleNode("/schema/skupina_suroviny/rezivo/celkem_bok/cena"));
			Assert.Null(xml.SelectSingleNode("/schema/skupina_suroviny/rezivo/cena"));
		}
	}
}

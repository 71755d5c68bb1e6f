/*
 * Tests the timber-output optimisation, both through the main window's menus and by calling the
 * solver directly. SouborProjektu writes a complete project to a temporary .pro file. Vyres opens
 * that file, fills the task dialog and starts the calculation. The tests then read the private
 * Simplex result from frmMain, sum basic variables times centre-timber yield, and check the
 * limits, the result windows (list, schema, XML) and the side-timber view. Two tests hand-build
 * tasks with a known optimum and a known failure and run the solver steps in their required order:
 * input file, calculation, result processing.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PV2004;
using VeltaLia;
using Xunit;

namespace PV2006.Tests
{
	/// <summary>
	/// Optimalizace výroby řeziva (úloha, simplex, výsledky dle řeziva a suroviny, boční řezivo)
	/// </summary>
	public class OptimalizaceTests
	{
		/// <summary>
		/// Builds one timber item for the simplex task with a fixed width step of 10; a minimum or
		/// maximum of 0 means that bound is not set, as the test with item C shows.
		/// </summary>
		private static rezivo_simplex Rezivo(druh_porezu porez, double tloustka, double sirka, double minimum, double maximum)
		{
			rezivo_simplex r = new rezivo_simplex();
			r.porez = porez;
			r.tloustka = tloustka;
			r.sirka = sirka;
			r.fragmentsirky = 10;
			r.minimum = minimum;
			r.maximum = maximum;
			return r;
		}

		/// <summary>
		/// projekt s technologií, surovinou, řezivem (prizma, na ostro, na ostro s omítáním) a ceníkem,
		/// zapsaný do .pro souboru programu
		/// </summary>
		private static string SouborProjektu()
		{
			// The project must hold technology, raw material, timber, side widths and a price
			// list, each with its boo flag set, so that the optimisation dialog accepts it; it has
			// no oversize data, which is why the calculation asks a question first.
			PVProjekt p = new PVProjekt();
			p.Nazev = "Optimalizace";
			technologie t = PVBasic.PrazdnaTechnologie();
			t.ReSpT = 4; t.ReSpZ = 4; t.ReSpOmit = 3; t.OblStr = 0; t.OblBok = 0;
			t.MxSt = 6; t.MxBT = 2; t.MxBZ = 2; t.BoKrok = 0.25; t.MinBok = 1; t.Sbihav = 1;
			t.TlBUser.TlT.Add(25.0);
			t.TlBUser.TlZ.Add(25.0);
			p.Technologie = t;
			p.booTechnologie = true;
			surovina s = PVBasic.PrazdnaSurovina();
			surovina_orig so = new surovina_orig();
			so.mincep = 22; so.maxcep = 35; so.plm = 100;
			s.surovinaorig.Add(so);
			// The detailed raw-material groups are approximated from the single original row
			// (diameter 22 to 35, 100 plm); the calculation works on the detailed groups.
			s.surovinadetail = PVBasic.Aproximace(s.surovinaorig);
			p.Surovina = s;
			p.booSurovina = true;
			rezivo r = PVBasic.PrazdneRezivo();
			// Prism item with a minimum of 100 and no maximum, the edged item with only a maximum
			// of 200, and the edged-with-trimming item unconstrained; the first test checks
			// exactly these two bounds.
			r.rezivosimplex.Add(Rezivo(druh_porezu.prizma, 50, 150, 100, 0));
			r.rezivosimplex.Add(Rezivo(druh_porezu.na_ostro, 25, 100, 0, 200));
			r.rezivosimplex.Add(Rezivo(druh_porezu.ostro_s_omitanim, 32, 80, 0, 0));
			p.Rezivo = r;
			p.booRezivo = true;
			sirkyB sb = PVBasic.PrazdneSirkyB();
			foreach (double x in new double[] { 75, 100, 125, 150 }) sb.sirka.Add(x);
			p.SirkyBok = sb;
			p.booSirkyB = true;
			cenik c = PVBasic.PrazdnyCenik();
			c.cena_pilin = 200;
			c.cena_stepek = 300;
			cena_desky cd = new cena_desky();
			// A value of -1 leaves a range bound open, so this price applies to any thickness,
			// width and length; OceneniVariantyBezCenyRozmeruHlasiRozmer shows that a closed bound
			// makes pricing fail.
			cd.tloustka_od = -1; cd.tloustka_do = -1; cd.sirka_od = -1; cd.sirka_do = -1; cd.delka_od = -1; cd.delka_do = -1;
			cd.druh = druh_reziva.stredbok;
			cd.zpracovani = zpusob_zpracovani.omitane; cd.cena = 5000;
			c.ceny.Add(cd);
			// The same variable is changed and added again, giving one price for trimmed and one
			// for untrimmed centre/side timber.
			cd.zpracovani = zpusob_zpracovani.neomitane; cd.cena = 4000;
			c.ceny.Add(cd);
			p.Cenik = c;
			p.booCenik = true;
			string soubor = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pro");
			string chyba;
			Assert.True(p.ZapisSouborProjektOK(soubor, out chyba), chyba);
			return soubor;
		}

		/// <summary>
		/// otevře projekt (Soubory > Otevřít > Projekt) a spustí optimalizační výpočet z menu
		/// </summary>
		private static frmMain Vyres(Obsluha o, string typ)
		{
			frmMain m = o.Start();
			// The file name is queued before the menu click because the open-file dialog takes its
			// answer from o.Soubory.
			o.Soubory.Enqueue(SouborProjektu());
			Obsluha.Klik(m, "mnuOProjekt");
			// The dialog handler can be called more than once during one calculation; the counter
			// makes only the first call, the task dialog, fill fields and press btnVypocet, and
			// any later dialog is left alone.
			int krok = 0;
			o.Dialog = delegate(Form f)
			{
				if (krok++ > 0) return;
				Obsluha.Text(f, "txtNazev", "Úloha");
				// Length 4, the chosen objective radio button and pricing switched on; typ is the
				// name of the radio button, such as radioMaximalizaceStredu.
				Obsluha.Text(f, "txtDelka", "4");
				((RadioButton)Obsluha.Pole(f, typ)).Checked = true;
				((CheckBox)Obsluha.Pole(f, "checkOcenit")).Checked = true;
				o.KlikPotom(f, "btnVypocet");
			};
			Obsluha.Klik(m, "mnuVypocetOptimalizace");
			return m;
		}

		/// <summary>
		/// Returns the first MDI child of exactly the given type, or null, so a test can check
		/// which result window the calculation opened.
		/// </summary>
		private static Form Okno(frmMain m, Type typ)
		{
			foreach (Form f in m.MdiChildren)
				if (f.GetType() == typ) return f;
			return null;
		}

		[Fact]
		public void OptimalizacniVypocetZMenuDodrziOmezeniAOtevreVysledkyDleReziva()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = Vyres(o, "radioMaximalizaceStredu");
				// Because the project has no oversize data, the only message is the question about
				// continuing; any other message would mean the calculation stopped or warned.
				Assert.Equal(new[] { "Projekt neobsahuje údaje o nadměrcích, mám přesto pokračovat ve výpočtu ?" }, o.Zpravy);
				vysledek_simplex sx = (vysledek_simplex)Obsluha.Pole(m, "Simplex");
				double[] stred = new double[3];
				double plm = 0;
				// Only basic variables carry timber volume; slack variables are skipped. Each
				// basic variable adds its plm times its centre yield to its own timber item.
				foreach (vysledek_detail vd in sx.rezivo)
					if (vd.typ == typ_promenne.zakladni)
					{
						stred[vd.index_reziva] += vd.velikost_promenne * vd.vytezstred;
						plm += vd.velikost_promenne;
					}
				// demo surovina 3195 plm se při maximalizaci spotřebuje celá, minimum a maximum řeziva platí
				Assert.Equal(3195, plm, 6);
				// The 1e-6 tolerance absorbs rounding in the solver's floating-point result at the
				// bound.
				Assert.True(stred[0] >= 100 - 1e-6);
				Assert.True(stred[1] <= 200 + 1e-6);
				Assert.NotNull(Okno(m, typeof(frmResultSimplexRezivo)));
				m.Close();
			}
		}

		[Fact]
		public void UlohaZapsanaProgramemMaZnameOptimumSMinimemAMaximem()
		{
			// řezivo A: minimum 70 m3, B: maximum 60 m3, C bez omezení; skupiny suroviny 100 a 200 plm
			// výtěž středu A: 0,5 / 0,4, B: 0,3 / 0,6, C: - / 0,5; optimum 50 + 20 + 60 + 25 = 155 m3
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				PVProjekt p = new PVProjekt();
				// Three prism items with the same 10 width step: A has a minimum of 70, B a
				// maximum of 60, and C has no bound, matching the comment above.
				p.Rezivo.rezivosimplex.Add(Rezivo(druh_porezu.prizma, 50, 150, 70, 0));
				p.Rezivo.rezivosimplex.Add(Rezivo(druh_porezu.prizma, 50, 100, 0, 60));
				p.Rezivo.rezivosimplex.Add(Rezivo(druh_porezu.prizma, 25, 100, 0, 0));
				foreach (double plm in new double[] { 100, 200 })
				{
					surovina_detail sd = new surovina_detail();
					// Group centres come out as 30 cm for 100 plm and 40 cm for 200 plm; hranice
					// marks each entry as a group that VratSkupinySurovinyDetailu returns.
					sd.cep = 20 + plm / 10; sd.plm = plm; sd.hranice = true;
					p.Surovina.surovinadetail.Add(sd);
				}
				m.dataprojektu = p;
				vysledek_simplex sx = new vysledek_simplex();
				sx.typsimplexu = typ_simplexu.maximalizacestredu;
				// The overall prism and edge-cut limits are all set to -1, leaving the per-item
				// limits as the only limits in this task.
				sx.minimumprizma = sx.maximumprizma = sx.minimumostro = sx.maximumostro = -1;
				sx.rezivo = new ArrayList();
				sx.drevina = new ArrayList();
				// Parallel arrays describe six columns: item index, raw-material group and centre
				// yield. Column 3 has group -1 and becomes the slack of item A. velikost_promenne
				// starts at -1 and must be overwritten by the result.
				int[] rez = { 0, 0, 0, 1, 1, 2 };
				int[] sur = { 0, 1, -1, 0, 1, 1 };
				double[] vytez = { 0.5, 0.4, 0, 0.3, 0.6, 0.5 };
				for (int i = 0; i < rez.Length; i++)
				{
					vysledek_detail vd = new vysledek_detail();
					vd.typ = sur[i] < 0 ? typ_promenne.vyrovnavaci : typ_promenne.zakladni;
					vd.index_sloupce = i + 1;
					vd.index_reziva = rez[i];
					vd.index_suroviny = sur[i];
					vd.vytezstred = vytez[i];
					vd.velikost_promenne = -1;
					sx.rezivo.Add(vd);
				}
				// Simplex is a private field, so it is set by reflection before the input file is
				// written from it.
				typeof(frmMain).GetField("Simplex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m, sx);
				string uloha = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
				// The three calls must run in this order: the input file is built from Simplex and
				// the groups, the solver turns .inp into .out, and the result step reads .out back
				// into Simplex.
				Obsluha.Volej(m, "VytvoritVstupniSouborUlohy", uloha + ".inp", PVBasic.VratSkupinySurovinyDetailu(p.Surovina));
				Obsluha.Volej(m, "OptimalizacniVypocet", uloha + ".inp", uloha + ".out");
				Obsluha.Volej(m, "ZpracovatVysledkyVypoctu", uloha + ".out");
				sx = (vysledek_simplex)Obsluha.Pole(m, "Simplex");
				// Trace of the optimum: column 1 gives A 100 plm × 0.5 = 50, column 2 gives A 50 ×
				// 0.4 = 20 (A = 70, its minimum), column 5 gives B 100 × 0.6 = 60 (its maximum),
				// column 6 gives C 50 × 0.5 = 25. Group 1 uses 50 + 100 + 50 = 200 plm.
				double[] ocekavano = { 100, 50, 100, 50 };
				int[] sloupce = { 1, 2, 5, 6 };
				// After processing, only the four nonzero basic columns remain; the slack column 3
				// and the zero column 4 are gone.
				Assert.Equal(4, sx.rezivo.Count);
				double stred = 0;
				for (int i = 0; i < 4; i++)
				{
					vysledek_detail vd = (vysledek_detail)sx.rezivo[i];
					Assert.Equal(sloupce[i], vd.index_sloupce);
					Assert.Equal(ocekavano[i], vd.velikost_promenne, 6);
					stred += vd.velikost_promenne * vd.vytezstred;
				}
				Assert.Equal(155, stred, 6);
				File.Delete(uloha + ".inp");
				File.Delete(uloha + ".out");
				m.Close();
			}
		}

		[Fact]
		public void NeresitelnaUlohaNedaZadneReseni()
		{
			// x <= 1, x >= 2, max x
			string uloha = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// The task is written field by field as binary ints and doubles in the layout
			// OptimalizacniVypocet reads; a change in count or type would misalign every later
			// field.
			using (BinaryWriter w = new BinaryWriter(File.Create(uloha + ".inp")))
			{
				w.Write(2); w.Write(1);
				w.Write(1.0); w.Write(1.0);
				w.Write(1.0); w.Write(2.0);
				w.Write(-1); w.Write(1);
				w.Write(1.0);
				w.Write(1.0);
			}
			int vysledek;
			string chyba;
			new PVSimplex().OptimalizacniVypocet(uloha + ".inp", uloha + ".out", out vysledek, out chyba);
			// An infeasible task is not an error: the error text stays empty, the result code is 1
			// and no solution is written to the output file.
			Assert.Equal("", chyba);
			Assert.Equal(1, vysledek);
			Assert.Equal(0, new FileInfo(uloha + ".out").Length);
			File.Delete(uloha + ".inp");
			File.Delete(uloha + ".out");

			// x <= 1, max x + y: neomezená úloha
			using (BinaryWriter w = new BinaryWriter(File.Create(uloha + ".inp")))
			{
				w.Write(1); w.Write(2);
				w.Write(1.0); w.Write(0.0);
				w.Write(1.0);
				w.Write(-1);
				w.Write(1.0); w.Write(1.0);
				w.Write(1.0);
			}
			new PVSimplex().OptimalizacniVypocet(uloha + ".inp", uloha + ".out", out vysledek, out chyba);
			Assert.Equal("", chyba);
			// An unbounded task also gives no error text; only a nonzero result code is checked,
			// not its value.
			Assert.NotEqual(0, vysledek);
			File.Delete(uloha + ".inp");
			File.Delete(uloha + ".out");
		}

		[Fact]
		public void ChybnaUlohaAProjektBezSurovinyDostanouZpravu()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				// A new project named Pila has no raw material, which produces the second expected
				// message.
				o.Dialog = delegate(Form f) { Obsluha.Text(f, "txtNazev", "Pila"); o.KlikPotom(f, "btnOK"); };
				Obsluha.Klik(m, "mnuNProjekt");
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// The first dialog call sets a prism minimum of 50 above a maximum of 20 and
					// must be rejected. The second call, which must still see the dialog open,
					// clears both limits so the check moves on to the missing raw material.
					if (krok == 0)
					{
						Obsluha.Text(f, "txtNazev", "Úloha");
						Obsluha.Text(f, "txtDelka", "4");
						Obsluha.Text(f, "txtMinPrizma", "50");
						Obsluha.Text(f, "txtMaxPrizma", "20");
						o.KlikPotom(f, "btnVypocet");
					}
					else if (krok == 1)
					{
						Assert.True(f.Visible);
						Obsluha.Text(f, "txtMinPrizma", "");
						Obsluha.Text(f, "txtMaxPrizma", "");
						o.KlikPotom(f, "btnVypocet");
					}
					krok++;
				};
				Obsluha.Klik(m, "mnuVypocetOptimalizace");
				// The order of the messages proves the limit check runs before the raw-material
				// check.
				Assert.Equal(new[] {
					"Minimální požadované množství středového řeziva celkem pro pořez prizmováním, nesmí být větší než maximální požadované množství středového řeziva celkem pro pořez prizmováním!",
					"Projekt neobsahuje údaje o surovině !" }, o.Zpravy);
				m.Close();
			}
		}

		[Fact]
		public void VysledkyDleRezivaASurovinyUkazouSeznamSchemaAXml()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = Vyres(o, "radioMaximalizaceCeny");
				Obsluha.Klik(m, "mnuOptimalniSurovina");
				Type[] okna = { typeof(frmResultSimplexRezivo), typeof(frmResultSimplexDrevina) };
				// Expected start of the first list line: the prism item (50 × 150) in the timber
				// view and the 22–24 diameter group in the raw-material view.
				string[] prvniRadek = { " prizma\t\t50\t150\t", "22 - 24\t" };
				for (int i = 0; i < 2; i++)
				{
					Form f = Okno(m, okna[i]);
					ListBox seznam = (ListBox)Obsluha.Pole(f, "listBoxVysledek");
					Assert.StartsWith(prvniRadek[i], (string)seznam.Items[0]);
					Assert.Contains("Finanční ocenění výsledku", string.Join("\n", seznam.Items.Cast<string>()));
					// The number of windows is taken before mnuSchema so that exactly one new
					// schema window can be checked for; a list row must be selected first.
					int pocet = m.MdiChildren.Length;
					seznam.SelectedIndex = 0;
					Obsluha.Klik(f, "mnuSchema");
					Assert.Equal(pocet + 1, m.MdiChildren.Length);
					string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
					o.Soubory.Enqueue(xml);
					Obsluha.Klik(f, "mnuXMLOptimaSave");
					System.Xml.XmlDocument d = new System.Xml.XmlDocument();
					d.Load(xml);
					// Each view saves XML whose root records the task type chosen in the dialog.
					Assert.Equal("maximalizaceceny", d.DocumentElement.GetAttribute("typ_ulohy"));
					File.Delete(xml);
				}
				Assert.NotNull(Okno(m, typeof(frmCutSchemaPrizma)));
				m.Close();
			}
		}

		[Fact]
		public void BocniRezivoOptimalizaceUkazeSeznamAXml()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = Vyres(o, "radioMaximalizaceCelkem");
				Obsluha.Klik(m, "mnuOptimaBok");
				Form f = Okno(m, typeof(frmResultSimplexBok));
				ListBox seznam = (ListBox)Obsluha.Pole(f, "listBoxVysledek");
				// The side-timber list starts with the 25 mm side thickness from the technology
				// and ends with a total line.
				Assert.StartsWith("25\t", (string)seznam.Items[0]);
				Assert.StartsWith("celkem:", (string)seznam.Items[seznam.Items.Count - 1]);
				string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
				o.Soubory.Enqueue(xml);
				Obsluha.Klik(f, "mnuXMLOptimaSave");
				System.Xml.XmlDocument d = new System.Xml.XmlDocument();
				d.Load(xml);
				Assert.NotEmpty(d.GetElementsByTagName("deska"));
				File.Delete(xml);
				m.Close();
			}
		}
	}
}

/*
 * Tests the raw-material sorting calculation. A project is filled with technology, ten diameters
 * and two timber sizes. The calculation run from the menu must split the diameters into contiguous
 * groups within the given range, and the result window must list them. Without a result, raw
 * material or timber, each command must show its own message and open no result window.
 */
using System.Collections;
using System.Windows.Forms;
using PV2004;
using VeltaLia;
using Xunit;

namespace PV2006.Tests
{
	public class TrideniTests
	{
		static void NovyProjekt(Obsluha o, frmMain m)
		{
			o.Dialog = delegate(Form f) { Obsluha.Text(f, "txtNazev", "Třídění"); o.KlikPotom(f, "btnOK"); };
			Obsluha.Klik(m, "mnuNProjekt");
		}

		/// <summary>okno parametrů výpočtu: vyplní údaje, stiskne Výpočet, po zprávě Storno</summary>
		static void Parametry(Obsluha o, string rozsah, string pocet)
		{
			// The first dialog gets length 4, the range and the count, then Vypocet. Every later
			// dialog is closed with Storno.
			int krok = 0;
			o.Dialog = delegate(Form f)
			{
				if (krok++ > 0) { Obsluha.Klik(f, "btnStorno"); return; }
				Obsluha.Text(f, "txtDelka", "4");
				Obsluha.Text(f, "txtRozsah", rozsah);
				Obsluha.Text(f, "txtPocet", pocet);
				o.KlikPotom(f, "btnVypocet");
			};
		}

		[Fact]
		public void VypocetTrideniDaSouvisleSkupinyVRozsahuAOknoVysledku()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				NovyProjekt(o, m);
				technologie t = PVBasic.PrazdnaTechnologie();
				t.ReSpT = 4; t.ReSpZ = 4; t.ReSpOmit = 4; t.Q1 = 0.4; t.Q2 = 0.95;
				t.MxSt = 4; t.MxBT = 2; t.MxBZ = 2; t.BoKrok = 0.5; t.MinBok = 2; t.Sbihav = 1;
				m.dataprojektu.Technologie = t;
				m.dataprojektu.booTechnologie = true;
				// Diameters 18 to 27, each with 10 plm.
				for (int c = 18; c <= 27; c++)
				{
					surovina_detail sd = new surovina_detail();
					sd.cep = c; sd.plm = 10;
					m.dataprojektu.Surovina.surovinadetail.Add(sd);
				}
				m.dataprojektu.booSurovina = true;
				foreach (double[] r in new double[][] { new double[] { 50, 100 }, new double[] { 75, 175 } })
				{
					stredove_rezivo sr = new stredove_rezivo();
					sr.tloustka = r[0]; sr.sirka = r[1];
					m.dataprojektu.RezivoT.stredoverezivo.Add(sr);
				}
				m.dataprojektu.booRezivoT = true;

				// rozsah 5 cm, 2 skládky: průměry 18-27 jen po pěti
				Parametry(o, "5", "2");
				Obsluha.Klik(m, "mnuDynamoVypocet");
				Assert.Empty(o.Zpravy);
				ArrayList skupiny = (ArrayList)Obsluha.Pole(m, "DynSort");
				// There are at most as many groups as the count of 2.
				Assert.InRange(skupiny.Count, 1, 2);
				double od = 18;
				foreach (dynsort d in skupiny)
				{
					// Each group must start right after the previous one, span at most 5 diameters
					// and sum 10 plm per diameter. Example: group 18–22 holds 5 × 10 = 50.
					Assert.Equal(od, d.mincep);
					Assert.InRange(d.maxcep - d.mincep + 1, 1, 5);
					Assert.Equal(10 * (d.maxcep - d.mincep + 1), d.plm, 6);
					od = d.maxcep + 1;
				}
				// The last group must end at 27.
				Assert.Equal(28, od);

				// okno výsledku se skupinami a řezivem; výsledek z kontextového menu ho otevře znovu
				Obsluha.Klik(m, "mnuDynamoVysledek");
				Form[] okna = System.Array.FindAll(m.MdiChildren, f => f is frmResultDynamoSort);
				// The calculation has already opened one result window, and the result menu opens
				// a second one. Its first line must be the group 18–22 with a board size.
				Assert.Equal(2, okna.Length);
				ListBox lb = (ListBox)Obsluha.Pole(okna[1], "listBoxVysledek");
				Assert.StartsWith("18\t22\t", (string)lb.Items[0]);
				Assert.Contains(" x ", (string)lb.Items[0]);
				m.Close();
			}
		}

		[Fact]
		public void BezVysledkuASurovinyCiReziva_Zpravy()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				NovyProjekt(o, m);
				Obsluha.Klik(m, "mnuDynamoResult");
				Parametry(o, "5", "2");
				// With no raw material, the calculation stops with the second message. With the
				// flag set but no timber, calculation 2 stops with the third.
				Obsluha.Klik(m, "mnuDynamoVypocet");
				m.dataprojektu.booSurovina = true;
				Parametry(o, "5", "2");
				Obsluha.Klik(m, "mnuDynamoVypocet2");
				Assert.Equal(new[] {
					"Žádný výsledek výpočtu optimálního třídění suroviny !",
					"Chybí komponenta se surovinou !",
					"Chybí komponenta s řezivem pro optimalizaci třídění suroviny !" }, o.Zpravy);
				Assert.DoesNotContain(m.MdiChildren, f => f is frmResultDynamoSort);
				m.Close();
			}
		}
	}
}

/*
 * xUnit tests that drive the program's editors and calculators through the Obsluha helper. Start
 * returns the main form, and dialogs that open are passed to the Dialog delegate. Paths queued in
 * Soubory answer file dialogs, and message-box texts are collected in Zpravy. Most tests count
 * delegate calls in a local krok to decide what to type and click, then check the messages and
 * reread written files through PVBasic. The last three tests call PVBasic readers and Aproximace
 * directly on temporary XML files. Each test deletes the temporary files it made at its end.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using PV2004;
using VeltaLia;
using Xunit;

namespace PV2006.Tests
{
	/// <summary>
	/// Editory technologie, suroviny, uživatelského třídění a řeziva; kalkulačky objemů výřezů a desek
	/// </summary>
	public class EditoryTests
	{
		/// <summary>
		/// Random file name in the temp folder with the given extension, so parallel or repeated
		/// runs do not collide.
		/// </summary>
		private static string Soubor(string pripona)
		{
			return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + pripona);
		}

		/// <summary>
		/// Writes an XML declaration followed by the given body, and returns the path of the new
		/// file.
		/// </summary>
		private static string Xml(string telo)
		{
			string soubor = Soubor(".xml");
			File.WriteAllText(soubor, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + telo);
			return soubor;
		}

		/// <summary>
		/// Obsluha.Pole fetches a form member by its name, so private controls can be read without
		/// changing the forms.
		/// </summary>
		private static string Text(Form f, string prvek)
		{
			return ((Control)Obsluha.Pole(f, prvek)).Text;
		}

		private static ListBox Seznam(Form f, string prvek)
		{
			return (ListBox)Obsluha.Pole(f, prvek);
		}

		/// <summary>
		/// Takes the values in groups of three. The number of values must be a multiple of three,
		/// or the inner reads run past the array.
		/// </summary>
		private static ArrayList Skupiny(params double[] skupiny)
		{
			// trojice od čepu, do čepu, plm
			ArrayList a = new ArrayList();
			for (int i = 0; i < skupiny.Length; i += 3)
			{
				surovina_orig so = new surovina_orig();
				so.mincep = skupiny[i];
				so.maxcep = skupiny[i + 1];
				so.plm = skupiny[i + 2];
				a.Add(so);
			}
			return a;
		}

		/// <summary>
		/// Finds an open form by its type name, or returns null if there is none. Used for forms
		/// opened from the main menu, which do not pass through the Dialog delegate.
		/// </summary>
		private static Form Okno(string typ)
		{
			foreach (Form f in Application.OpenForms)
				if (f.GetType().Name == typ) return f;
			return null;
		}

		/// <summary>
		/// Three groups in which each minimum diameter is exactly one cm above the previous
		/// maximum, as the reader requires. Amounts use a decimal comma.
		/// </summary>
		private const string DobraSurovina = "<surovina>" +
			"<skupina_suroviny min_cep_cm=\"18\" max_cep_cm=\"21\">4,5</skupina_suroviny>" +
			"<skupina_suroviny min_cep_cm=\"22\" max_cep_cm=\"25\">6</skupina_suroviny>" +
			"<skupina_suroviny min_cep_cm=\"26\" max_cep_cm=\"29\">5,25</skupina_suroviny></surovina>";

		[Fact]
		public void TechnologieNovaUlozenaZnovuOtevrenaAZmenena()
		{
			string soubor = Soubor(".tch");
			using (Obsluha o = new Obsluha())
			{
				// Calls 0 and 1 handle the new-technology editor. The count is then forced to 3,
				// so the reopened editor reaches case 3. Calls that match no case pass without any
				// action.
				int krok = 0;
				string nactenaSpara = null;
				o.Dialog = delegate(Form f)
				{
					switch (krok++)
					{
						case 0:
							// "abc" must produce the non-negative number warning that is asserted
							// as the first message.
							Obsluha.Text(f, "txtReSpT", "abc");
							o.KlikPotom(f, "btnOK");
							break;
						case 1:
							Obsluha.Text(f, "txtReSpT", "3,5");
							Obsluha.Klik(f, "btnDefault");
							// tabulka spár TAM: čepy o různém počtu číslic se seřadí podle velikosti
							((RadioButton)Obsluha.Pole(f, "rbRSTTabulka")).Checked = true;
							foreach (string[] radek in new[] { new[] { "14", "4" }, new[] { "9", "3" } })
							{
								Obsluha.Text(f, "txtRSDoCepu", radek[0]);
								Obsluha.Text(f, "txtTabRSSparaT", radek[1]);
								Obsluha.Klik(f, "btnRSTamAdd");
							}
							o.Soubory.Enqueue(soubor);
							o.KlikPotom(f, "btnOK");
							break;
						case 3:
							nactenaSpara = Text(f, "txtReSpT");
							Obsluha.Text(f, "txtReSpZ", "5");
							o.Soubory.Enqueue(soubor);
							o.KlikPotom(f, "btnOK");
							break;
					}
				};
				frmMain m = o.Start();
				Obsluha.Klik(m, "mnuNovaTechnologie");
				krok = 3;
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuTechnologie");
				// The last message proves that the reopened editor saved the file again.
				Assert.Equal("Údaj musí být nezáporné reálné číslo nebo může být vynechán !", o.Zpravy[0]);
				Assert.Equal("Soubor " + soubor + " s technologickými údaji byl úspěšně vytvořen", o.Zpravy[o.Zpravy.Count - 1]);
				Assert.Equal("3,5", nactenaSpara);
				m.Close();
			}
			technologie t;
			string chyba;
			Assert.True(PVBasic.CtiSouborTechnologieOK(soubor, out t, out chyba), chyba);
			// "3,5" is read back as 3.5, so the editor parses with a decimal comma. The ReSpZ
			// change made in the second session was kept.
			Assert.Equal(new double[] { 3.5, 5, 12 }, new double[] { t.ReSpT, t.ReSpZ, t.MxSt });
			// Diameters entered as 14 then 9 are stored in numeric order.
			Assert.Equal(new object[] { 9.0, 14.0 }, t.sparyT.rozmer.ToArray());
			File.Delete(soubor);
		}

		[Fact]
		public void SurovinaZXmlSeZobraziAPrazdneMnozstviOdmitne()
		{
			string xml = Xml(DobraSurovina);
			using (Obsluha o = new Obsluha())
			{
				string[] radky = null;
				bool ok = true;
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// Only the first call works. Any later call just closes the form.
					if (krok++ > 0)
					{
						f.Close();
						return;
					}
					radky = new string[Seznam(f, "lstbxSeznam").Items.Count];
					Seznam(f, "lstbxSeznam").Items.CopyTo(radky, 0);
					ok = ((Button)Obsluha.Pole(f, "btnOK")).Enabled;
					Obsluha.Text(f, "txtDoCepu", "33");
					o.KlikPotom(f, "btnZapsat");
				};
				frmMain m = o.Start();
				o.Soubory.Enqueue(xml);
				Obsluha.Klik(m, "mnuOrigSort");
				// Amounts are shown with three decimals, and a row of question marks follows the
				// loaded groups.
				Assert.Equal(new[] { "\t18\t\t21\t\t4,500", "\t22\t\t25\t\t6,000", "\t26\t\t29\t\t5,250", "\t?\t\t?\t\t?" }, radky);
				Assert.Equal(new[] { "Chybí údaj 'množství'" }, o.Zpravy);
				// The editor opened from XML keeps OK disabled.
				Assert.False(ok);	// demo verze surovinu neuloží
				m.Close();
			}
			File.Delete(xml);
		}

		[Fact]
		public void TrideniUzivateleMeniHraniceAMnozstvi()
		{
			string soubor = Soubor(".srv");
			string chyba;
			surovina s = new surovina();
			// Two groups from 18 to 25 cm, whose detail is built by Aproximace before the file is
			// written.
			s.surovinaorig = Skupiny(18, 21, 4.5, 22, 25, 6);
			s.surovinadetail = PVBasic.Aproximace(s.surovinaorig);
			Assert.True(PVBasic.ZapisSouborSurovinyOK(soubor, s, out chyba), chyba);
			using (Obsluha o = new Obsluha())
			{
				string skupiny = null, celkem = null;
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// On the first call the boundary change is made on row 2 with no amount typed,
					// so the message asserted below is produced. The second call enters 21 and
					// reads the new total.
					if (krok++ == 0)
					{
						Seznam(f, "lstBxSurovina").SelectedIndex = 2;
						Obsluha.Klik(f, "btnZmenaHranice");
						skupiny = Text(f, "lblPocet");
						o.KlikPotom(f, "btnZmenaSuroviny");
						return;
					}
					Obsluha.Text(f, "txtMnozstvi", "21");
					Obsluha.Klik(f, "btnZmenaSuroviny");
					celkem = Text(f, "lblPLM");
					s = (surovina)Obsluha.Pole(f, "surov");
					f.Close();
				};
				frmMain m = o.Start();
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuUserSort");
				// The boundary change must leave three groups, and the full 21 plm must be spread
				// over them.
				Assert.Equal("3", skupiny);
				Assert.Equal("21,000  plm", celkem);
				Assert.Equal(new[] { "Chybí údaj o množství suroviny !" }, o.Zpravy);
				m.Close();
			}
			// zápis stejným voláním jako btnOK (v demo verzi vypnuté) a zpětné čtení
			Assert.True(PVBasic.ZapisSouborSurovinyOK(soubor, s, out chyba), chyba);
			Assert.True(PVBasic.CtiSouborSurovinyOK(soubor, out s, out chyba), chyba);
			Assert.Equal(3, PVBasic.VratSkupinySurovinyDetailu(s).Count);
			// The three detail sums must add back up to the 21 plm entered.
			Assert.Equal(21.0, PVBasic.PlmSkupinyDetail(0, s) + PVBasic.PlmSkupinyDetail(1, s) + PVBasic.PlmSkupinyDetail(2, s), 9);
			File.Delete(soubor);
		}

		[Fact]
		public void RezivoNoveUlozeneZnovuOtevreneAZmenene()
		{
			string soubor = Soubor(".rez");
			using (Obsluha o = new Obsluha())
			{
				int krok = 0;
				string maximum = null;
				o.Dialog = delegate(Form f)
				{
					// The steps follow the same pattern as the technology test. Call 0 writes an
					// empty row to get the missing-thickness message. Call 1 enters and saves one
					// size. Case 3 reads the saved maximum, then changes it to 4 and saves again.
					switch (krok++)
					{
						case 0:
							o.KlikPotom(f, "btnZapsat");
							break;
						case 1:
							Obsluha.Text(f, "txtTloustka", "25");
							Obsluha.Text(f, "txtSirka", "100");
							Obsluha.Text(f, "txtMinimum", "1,5");
							Obsluha.Text(f, "txtMaximum", "3");
							Obsluha.Klik(f, "btnZapsat");
							o.Soubory.Enqueue(soubor);
							o.KlikPotom(f, "btnOK");
							break;
						case 3:
							Seznam(f, "listBoxRezivo").SelectedIndex = 0;
							maximum = Text(f, "txtMaximum");
							Obsluha.Text(f, "txtMaximum", "4");
							Obsluha.Klik(f, "btnZapsat");
							o.Soubory.Enqueue(soubor);
							o.KlikPotom(f, "btnOK");
							break;
					}
				};
				frmMain m = o.Start();
				Obsluha.Klik(m, "mnuNovaRezivo");
				krok = 3;
				o.Soubory.Enqueue(soubor);
				Obsluha.Klik(m, "mnuRezivo");
				Assert.Equal("Chybí tloušťka řeziva !", o.Zpravy[0]);
				Assert.Equal("Soubor " + soubor + " s řezivem pro optimalizaci byl úspěšně vytvořen", o.Zpravy[o.Zpravy.Count - 1]);
				// Reading "3" back proves that the first save reached the file before it was
				// reopened.
				Assert.Equal("3", maximum);
				m.Close();
			}
			rezivo r;
			string chyba;
			Assert.True(PVBasic.CtiSouborRezivaOK(soubor, out r, out chyba), chyba);
			rezivo_simplex rs = (rezivo_simplex)Assert.Single(r.rezivosimplex);
			Assert.Equal(new double[] { 25, 100, 1.5, 4 }, new double[] { rs.tloustka, rs.sirka, rs.minimum, rs.maximum });
			// A size entered without choosing a cut type is stored as prizma.
			Assert.Equal(druh_porezu.prizma, rs.porez);
			File.Delete(soubor);
		}

		[Fact]
		public void ObjemyVyrezuZEditoruSurovinySecteAZkopirujeDoMnozstvi()
		{
			using (Obsluha o = new Obsluha())
			{
				string cep = null, mnozstvi = null;
				double objem = 0;
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// Calls for the log calculator are told apart by the form's type. krok counts
					// only the calls for the raw-material editor.
					if (f is ObjemyVyrezu)
					{
						cep = Text(f, "txtCep");
						Obsluha.Text(f, "txtPocet", "10");
						Obsluha.Text(f, "txtDelka", "4");
						Obsluha.Klik(f, "btnPridat");
						Obsluha.Text(f, "txtPocet", "5");
						Obsluha.Text(f, "txtCep", "24");
						Obsluha.Text(f, "txtDelka", "4");
						Obsluha.Klik(f, "btnPridat");
						objem = ((ObjemyVyrezu)f).Objem;
						Obsluha.Klik(f, "btnKopie");
						Obsluha.Klik(f, "btnCancel");
					}
					else if (krok++ == 0)
					{
						// Focus in txtMnozstvi before the calculator opens decides which field
						// receives the copied total.
						Obsluha.Text(f, "txtOdCepu", "20");
						Obsluha.Text(f, "txtDoCepu", "21");
						((Control)Obsluha.Pole(f, "txtMnozstvi")).Focus();
						o.KlikPotom(f, "btnKalkulacka");
					}
					else
					{
						mnozstvi = Text(f, "txtMnozstvi");
						f.Close();
					}
				};
				frmMain m = o.Start();
				Obsluha.Klik(m, "mnuNovaSurovina");
				// The calculator starts with the lower diameter of the group being edited.
				Assert.Equal("20", cep);
				double ocekavany = 10 * PVBasic.ObjemVyrezu(20, 4, zpusob_vypoctu.komoly_kuzel) + 5 * PVBasic.ObjemVyrezu(24, 4, zpusob_vypoctu.komoly_kuzel);
				Assert.Equal(ocekavany, objem, 9);
				// The amount field keeps the leading space of the calculator's total text.
				Assert.Equal(string.Format(" {0:0.0000}", ocekavany), mnozstvi);
				m.Close();
			}
		}

		[Fact]
		public void ObjemyDesekZEditoruRezivaSectouAZkopirujiDoMinima()
		{
			using (Obsluha o = new Obsluha())
			{
				string tloustka = null, sirka = null, minimum = null;
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					if (f is ObjemyReziva)
					{
						tloustka = Text(f, "txtTloustka");
						sirka = Text(f, "txtSirka");
						Obsluha.Text(f, "txtPocet", "100");
						Obsluha.Text(f, "txtDelka", "4");
						Obsluha.Klik(f, "btnPridat");
						Obsluha.Text(f, "txtPocet", "50");
						Obsluha.Text(f, "txtSirka", "150");
						Obsluha.Text(f, "txtDelka", "3");
						Obsluha.Klik(f, "btnPridat");
						Obsluha.Klik(f, "btnKopie");
						Obsluha.Klik(f, "btnCancel");
					}
					else if (krok++ == 0)
					{
						// Thickness and width typed here are expected to be prefilled in the board
						// calculator.
						Obsluha.Text(f, "txtTloustka", "25");
						Obsluha.Text(f, "txtSirka", "100");
						((Control)Obsluha.Pole(f, "txtMinimum")).Focus();
						o.KlikPotom(f, "btnKalkulacka");
					}
					else
					{
						minimum = Text(f, "txtMinimum");
						f.Close();
					}
				};
				frmMain m = o.Start();
				Obsluha.Klik(m, "mnuNovaRezivo");
				Assert.Equal(new[] { "25", "100" }, new[] { tloustka, sirka });
				// Unlike the log case, the minimum gets the total without the leading space,
				// because ObjemyReziva passes it trimmed.
				Assert.Equal("1,5625", minimum);	// 100x25x100 mm x 4 m + 50x25x150 mm x 3 m
				m.Close();
			}
		}

		[Fact]
		public void KalkulackyZHlavnihoMenuSectouPolozkyAOdmitnouChybnyPocet()
		{
			using (Obsluha o = new Obsluha())
			{
				frmMain m = o.Start();
				Obsluha.Klik(m, "mnuObjemSuroviny");
				Form v = Okno("ObjemyVyrezu");
				// Adding with empty fields gives the count message first. The last addition, with
				// an empty diameter, gives the diameter message. Only the 2 + 3 logs of 30 cm and
				// 5 m are counted.
				Obsluha.Klik(v, "btnPridat");
				Obsluha.Text(v, "txtPocet", "2");
				Obsluha.Text(v, "txtCep", "30");
				Obsluha.Text(v, "txtDelka", "5");
				Obsluha.Klik(v, "btnPridat");
				Obsluha.Text(v, "txtPocet", "3");
				Obsluha.Text(v, "txtDelka", "5");
				Obsluha.Klik(v, "btnPridat");
				Obsluha.Text(v, "txtPocet", "1");
				Obsluha.Text(v, "txtCep", "");
				Obsluha.Klik(v, "btnPridat");
				Assert.Equal(5 * PVBasic.ObjemVyrezu(30, 5, zpusob_vypoctu.komoly_kuzel), ((ObjemyVyrezu)v).Objem, 9);
				Obsluha.Klik(v, "btnKopie");
				Obsluha.Klik(m, "mnuObjemReziva");
				Form d = Okno("ObjemyReziva");
				// "1,5" is refused as not a whole count. 10 boards of 50 x 200 mm at 5 m give 0.5
				// m3, and 4 at 2.5 m give 0.1, so the total is 0,6000. The empty thickness is
				// refused.
				Obsluha.Text(d, "txtPocet", "1,5");
				Obsluha.Klik(d, "btnPridat");
				Obsluha.Text(d, "txtPocet", "10");
				Obsluha.Text(d, "txtTloustka", "50");
				Obsluha.Text(d, "txtSirka", "200");
				Obsluha.Text(d, "txtDelka", "5");
				Obsluha.Klik(d, "btnPridat");
				Obsluha.Text(d, "txtPocet", "4");
				Obsluha.Text(d, "txtDelka", "2,5");
				Obsluha.Klik(d, "btnPridat");
				Obsluha.Text(d, "txtPocet", "1");
				Obsluha.Text(d, "txtTloustka", "");
				Obsluha.Klik(d, "btnPridat");
				Assert.Equal(" 0,6000", Text(d, "txtObjemCelkem"));
				Assert.Equal(new[] { "Počet výřezů musí být celé kladné číslo!", "Čepový průměr musí být reálné kladné číslo!",
					"Počet desek musí být celé kladné číslo!", "Tloušťka desky musí být reálné kladné číslo!" }, o.Zpravy);
				Obsluha.Klik(d, "btnKopie");
				m.Close();
			}
		}

		[Fact]
		public void XmlSurovinyDobraSeNacteSpatnaOdmitne()
		{
			string dobra = Xml(DobraSurovina);
			string mezera = Xml("<surovina><skupina_suroviny min_cep_cm=\"18\" max_cep_cm=\"21\">4,5</skupina_suroviny>" +
				"<skupina_suroviny min_cep_cm=\"23\" max_cep_cm=\"25\">6</skupina_suroviny></surovina>");
			string bezKorene = Xml("<rezivo_optimalizace/>");
			surovina s;
			string chyba;
			Assert.True(PVBasic.CtiXMLSouborSurovinyOK(dobra, out s, out chyba), chyba);
			Assert.Equal(3, s.surovinaorig.Count);
			// Three groups of four diameters (18 to 29 cm) give 12 detail rows, and group 1 keeps
			// its 6 plm.
			Assert.Equal(12, s.surovinadetail.Count);
			Assert.Equal(6.0, PVBasic.PlmSkupinyDetail(1, s), 9);
			// A jump from 21 to 23 cm leaves a gap, so reading fails.
			Assert.False(PVBasic.CtiXMLSouborSurovinyOK(mezera, out s, out chyba));
			Assert.StartsWith("Minimální čepový průměr v uzlu:", chyba);
			Assert.Contains("musí být právě o jeden cm větší", chyba);
			// A file whose root is not <surovina> is refused.
			Assert.False(PVBasic.CtiXMLSouborSurovinyOK(bezKorene, out s, out chyba));
			Assert.StartsWith("Chybí kořenový uzel <surovina>", chyba);
			File.Delete(dobra);
			File.Delete(mezera);
			File.Delete(bezKorene);
		}

		[Fact]
		public void XmlRezivaDobraSeNacteSpatnaOdmitne()
		{
			string dobra = Xml("<rezivo_optimalizace>" +
				"<rozmer_reziva druh_porezu=\"prizma\" tloustka_stred_mm=\"25\" sirka_stred_mm=\"100\"><minimum_m3>1,5</minimum_m3><maximum_m3>3</maximum_m3></rozmer_reziva>" +
				"<rozmer_reziva druh_porezu=\"ostro_s_omitanim\" tloustka_stred_mm=\"50\" sirka_stred_mm=\"150\" povinnost_rozriznuti_drene=\"ano\" interval_zmeny_sirky_mm=\"20\"/>" +
				"</rezivo_optimalizace>");
			string bezIntervalu = Xml("<rezivo_optimalizace><rozmer_reziva druh_porezu=\"ostro_s_omitanim\" tloustka_stred_mm=\"50\" sirka_stred_mm=\"150\"/></rezivo_optimalizace>");
			string minNadMax = Xml("<rezivo_optimalizace><rozmer_reziva druh_porezu=\"na_ostro\" tloustka_stred_mm=\"50\" sirka_stred_mm=\"150\">" +
				"<minimum_m3>4</minimum_m3><maximum_m3>3</maximum_m3></rozmer_reziva></rezivo_optimalizace>");
			rezivo r;
			string chyba;
			Assert.True(PVBasic.CtiXMLSouborRezivaOK(dobra, out r, out chyba), chyba);
			Assert.Equal(2, r.rezivosimplex.Count);
			rezivo_simplex a = (rezivo_simplex)r.rezivosimplex[0], b = (rezivo_simplex)r.rezivosimplex[1];
			// Values missing from the file read back as -1, such as the interval of a prizma size.
			Assert.Equal(new double[] { 25, 100, 1.5, 3, -1 }, new double[] { a.tloustka, a.sirka, a.minimum, a.maximum, a.fragmentsirky });
			// "ano" reads as true, and a size without minimum elements has a minimum of -1.
			Assert.Equal(new object[] { druh_porezu.ostro_s_omitanim, true, 20.0, -1.0 }, new object[] { b.porez, b.rozriznutadren, b.fragmentsirky, b.minimum });
			// ostro_s_omitanim needs an interval, and a maximum below the minimum is refused.
			Assert.False(PVBasic.CtiXMLSouborRezivaOK(bezIntervalu, out r, out chyba));
			Assert.EndsWith("neobsahuje atribut <interval_zmeny_sirky_mm> pro pořez na ostro s omítáním", chyba);
			Assert.False(PVBasic.CtiXMLSouborRezivaOK(minNadMax, out r, out chyba));
			Assert.EndsWith("nemůže být menší než požadované minimální množství středového řeziva", chyba);
			File.Delete(dobra);
			File.Delete(bezIntervalu);
			File.Delete(minNadMax);
		}

		[Fact]
		public void AproximaceRozlozi4SkupinyNaObouKoncichStejne()
		{
			// zrcadlově obrácená surovina musí dát zrcadlově obrácené rozložení do čepů
			ArrayList p = PVBasic.Aproximace(Skupiny(20, 21, 20, 22, 23, 40, 24, 25, 30, 26, 27, 24));
			ArrayList z = PVBasic.Aproximace(Skupiny(20, 21, 24, 22, 23, 30, 24, 25, 40, 26, 27, 20));
			// Groups cover 20 to 27 cm, one detail row per cm, so 8 rows.
			Assert.Equal(8, p.Count);
			double soucet = 0;
			for (int i = 0; i < p.Count; i++)
			{
				surovina_detail a = (surovina_detail)p[i], b = (surovina_detail)z[z.Count - 1 - i];
				Assert.Equal(20.0 + i, a.cep);
				Assert.Equal(a.plm, b.plm, 9);
				soucet += a.plm;
			}
			// The rows keep the total amount: 20 + 40 + 30 + 24 = 114.
			Assert.Equal(114.0, soucet, 9);
		}
	}
}

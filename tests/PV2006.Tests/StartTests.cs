/*
 * Tests program start and exit. The license dialog must reject an empty key and a wrong key and
 * allow demo mode. A new project needs a name. Closing the license dialog, or using the toolbar
 * help and then exit, must end the message loop; these tests run on their own STA thread.
 * XMLConfig values must be readable through ConfigurationManager.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PV2004;
using Xunit;

namespace PV2006.Tests
{
	public class StartTests
	{
		[Fact]
		public void LicencniDialogOdmitneChybnyKlicADemoOtevreHlavniOkno()
		{
			using (Obsluha o = new Obsluha())
			{
				string id = null, prazdny = null, chybny = null;
				o.Dialog = delegate(Form f)
				{
					id = ((TextBox)Obsluha.Pole(f, "txtID")).Text;
					// OK with the key field still empty must show the missing-key text in
					// lblChyba.
					Obsluha.Klik(f, "btnOK");
					prazdny = ((Label)Obsluha.Pole(f, "lblChyba")).Text;
					// A key not valid for this machine must show a different text and leave the
					// dialog open. Demo then closes it.
					Obsluha.Text(f, "txtKlic", "1U5X7-BLCMD-2FH3J-I4GPY-OTQ6R-W");
					Obsluha.Klik(f, "btnOK");
					chybny = ((Label)Obsluha.Pole(f, "lblChyba")).Text;
					Assert.True(f.Visible);
					Obsluha.Klik(f, "btnDemo");
				};
				frmMain m = new frmMain();
				m.Show();
				// The ID field must show WApplication.GetID().
				Assert.Equal(WApplication.GetID().ToString(), id);
				Assert.Equal("Chybí licenční klíč !", prazdny);
				Assert.Equal("Chybný licenční klíč pro tento počítač !", chybny);
				Assert.Equal("Optimalizace pořezu jehličnaté suroviny - DEMO verze", m.Text);
				Assert.True(m.DEMOVERZE);
				m.Close();
			}
		}

		[Fact]
		public void NovyProjektOdmitnePrazdnyNazev()
		{
			using (Obsluha o = new Obsluha())
			{
				int krok = 0;
				o.Dialog = delegate(Form f)
				{
					// The first dialog is confirmed with an empty name, which causes the only
					// message. The second dialog supplies the name.
					if (krok++ == 0) o.KlikPotom(f, "btnOK");
					else
					{
						Obsluha.Text(f, "txtNazev", "Pila Zkouška");
						o.KlikPotom(f, "btnOK");
					}
				};
				frmMain m = o.Start();
				Obsluha.Klik(m, "mnuNProjekt");
				Assert.Equal(new[] { "Chybí název projektu !" }, o.Zpravy);
				Assert.Equal("Pila Zkouška", m.dataprojektu.Nazev);
				// After a project is created, the project and calculation menus must be enabled.
				Assert.True(((MenuItem)Obsluha.Pole(m, "mnuProjekt")).Enabled);
				Assert.True(((MenuItem)Obsluha.Pole(m, "mnuVypocty")).Enabled);
				m.Close();
			}
		}
			/// <summary>program v samostatném vlákně (Application.Exit ukončí jen jeho smyčku zpráv)</summary>
		private static void Program(Action<Obsluha, frmMain> prubeh)
		{
			// An exception on the worker thread would not fail the test on its own. It is stored
			// and thrown again, wrapped, on the test thread.
			Exception chyba = null;
			Thread t = new Thread(delegate()
			{
				try
				{
					using (Obsluha o = new Obsluha())
					{
						frmMain m = new frmMain();
						prubeh(o, m);
						Application.Run(m);
						// Application.Run returns only when the loop ends, and the main window
						// must be disposed by then.
						Assert.True(m.IsDisposed);
					}
				}
				catch (Exception e) { chyba = e; }
			});
			// Windows Forms needs a single-threaded apartment for its message loop.
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			// If the loop has not ended within 60 s, the test fails.
			Assert.True(t.Join(60000), "program neskončil");
			if (chyba != null) throw new Exception(chyba.Message, chyba);
		}

		[Fact]
		public void ZavreniLicencnihoDialoguUkonciProgram()
		{
			// Closing the license dialog without a choice must end the whole program.
			Program(delegate(Obsluha o, frmMain m) { o.Dialog = delegate(Form f) { f.Close(); }; });
		}

		[Fact]
		public void NapovedaANasledneKonecSeZmenenymProjektemZNastrojoveListy()
		{
			Program(delegate(Obsluha o, frmMain m)
			{
				o.Dialog = delegate(Form f) { Obsluha.Klik(f, "btnDemo"); };
				// At Shown, the project is marked changed, and the help button and then the exit
				// button are found by Tag and passed to the toolbar handler. Run must still end.
				m.Shown += delegate
				{
					m.dataprojektu.Nazev = "Pila";
					m.ProjectChanged = true;
					ToolBar lista = (ToolBar)Obsluha.Pole(m, "toolBarMain");
					foreach (string akce in new string[] { "help", "exit" })
						foreach (ToolBarButton b in lista.Buttons)
							if (b.Tag != null && b.Tag.ToString() == akce)
								Obsluha.Volej(m, "toolBarMain_ButtonClick", lista, new ToolBarButtonClickEventArgs(b));
				};
			});
		}

		[Fact]
		public void KonfiguraceProgramuSeCteJakoVSecurityTest()
		{
			XMLConfig.CreateConfigFile("", false);
			// The same key is set twice, so the second value must replace the first.
			XMLConfig.SetValueInConfig("", "ZkouskaKlic", "hodnota 1", true);
			XMLConfig.SetValueInConfig("", "ZkouskaKlic", "hodnota 2", true);
			string exe = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PV2006.exe");
			// OpenExeConfiguration reads the .config next to this path, so the file is created
			// first when it does not exist.
			if (!File.Exists(exe)) File.WriteAllText(exe, "Nemazat!!!");
			Configuration c = ConfigurationManager.OpenExeConfiguration(exe);
			Assert.Equal("hodnota 2", c.AppSettings.Settings["ZkouskaKlic"].Value);
			XMLConfig.RemoveKeyFromConfig("", "ZkouskaKlic");
			c = ConfigurationManager.OpenExeConfiguration(exe);
			Assert.Null(c.AppSettings.Settings["ZkouskaKlic"]);
		}
	}
}

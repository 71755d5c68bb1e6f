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
					Obsluha.Klik(f, "btnOK");
					prazdny = ((Label)Obsluha.Pole(f, "lblChyba")).Text;
					Obsluha.Text(f, "txtKlic", "1U5X7-BLCMD-2FH3J-I4GPY-OTQ6R-W");
					Obsluha.Klik(f, "btnOK");
					chybny = ((Label)Obsluha.Pole(f, "lblChyba")).Text;
					Assert.True(f.Visible);
					Obsluha.Klik(f, "btnDemo");
				};
				frmMain m = new frmMain();
				m.Show();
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
				Assert.True(((MenuItem)Obsluha.Pole(m, "mnuProjekt")).Enabled);
				Assert.True(((MenuItem)Obsluha.Pole(m, "mnuVypocty")).Enabled);
				m.Close();
			}
		}
	}
}

using System.IO;
using VeltaLia;
using Xunit;

namespace PV2006.Tests
{
	public class ProjektTests
	{
		[Fact]
		public void ProjektZapsanyDoSouboruSeNacteStejny()
		{
			PVProjekt p = new PVProjekt();
			p.Nazev = "Zkouška";
			p.booSirkyB = true;
			p.SirkyBok = PVBasic.PrazdneSirkyB();
			string soubor = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pro");
			string chyba;
			Assert.True(p.ZapisSouborProjektOK(soubor, out chyba), chyba);
			PVProjekt q = new PVProjekt();
			Assert.True(q.CtiSouborProjektOK(soubor, out chyba), chyba);
			Assert.Equal("Zkouška", q.Nazev);
			Assert.True(q.booSirkyB);
			File.Delete(soubor);
		}
	}
}

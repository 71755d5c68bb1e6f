using System;
using System.IO;
using System.Xml;

namespace PV2004
{
	/// <summary>
	/// zapis a cteni konfiguracniho souboru programu (appSettings)
	/// prazdny nazev souboru = vlastni konfigurace programu, kterou cte frmMain.SecurityTest
	/// pres ConfigurationManager.OpenExeConfiguration(ApplicationData\PV2006.exe)
	/// </summary>
	public class XMLConfig
	{
		private XMLConfig()
		{
		}

		private static string NazevSouboru(string soubor)
		{
			if (soubor.Length > 0) return soubor;
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PV2006.exe.config");
		}

		/// <summary>
		/// vytvori prazdny konfiguracni soubor, pokud neexistuje (nebo je-li pozadovan prepis)
		/// </summary>
		public static void CreateConfigFile(string soubor, bool prepsat)
		{
			string nazev = NazevSouboru(soubor);
			if (File.Exists(nazev) && !prepsat) return;
			Directory.CreateDirectory(Path.GetDirectoryName(nazev));
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			doc.AppendChild(doc.CreateElement("configuration")).AppendChild(doc.CreateElement("appSettings"));
			doc.Save(nazev);
		}

		private static XmlElement AppSettings(XmlDocument doc)
		{
			XmlElement konfigurace = doc.DocumentElement;
			XmlElement nastaveni = (XmlElement)konfigurace.SelectSingleNode("appSettings");
			if (nastaveni == null)
				nastaveni = (XmlElement)konfigurace.AppendChild(doc.CreateElement("appSettings"));
			return nastaveni;
		}

		/// <summary>
		/// zapise hodnotu klice; neexistujici klic prida jen je-li pridat=true
		/// </summary>
		public static void SetValueInConfig(string soubor, string key, string value, bool pridat)
		{
			string nazev = NazevSouboru(soubor);
			XmlDocument doc = new XmlDocument();
			doc.Load(nazev);
			XmlElement nastaveni = AppSettings(doc);
			XmlElement polozka = (XmlElement)nastaveni.SelectSingleNode("add[@key='" + key + "']");
			if (polozka == null)
			{
				if (!pridat) return;
				polozka = (XmlElement)nastaveni.AppendChild(doc.CreateElement("add"));
				polozka.SetAttribute("key", key);
			}
			polozka.SetAttribute("value", value);
			doc.Save(nazev);
		}

		/// <summary>
		/// odstrani klic z konfiguracniho souboru
		/// </summary>
		public static void RemoveKeyFromConfig(string soubor, string key)
		{
			string nazev = NazevSouboru(soubor);
			XmlDocument doc = new XmlDocument();
			doc.Load(nazev);
			XmlNode polozka = AppSettings(doc).SelectSingleNode("add[@key='" + key + "']");
			if (polozka == null) return;
			polozka.ParentNode.RemoveChild(polozka);
			doc.Save(nazev);
		}
	}
}

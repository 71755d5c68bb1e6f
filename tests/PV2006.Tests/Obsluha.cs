using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PV2006.Tests
{
	/// <summary>
	/// Obsluha modálních oken programu z testu (Mono WinForms): časovač na vlákně testu
	/// odpovídá na MessageBoxy, vyplňuje souborové dialogy a ostatní modální okna
	/// předává funkci testu.
	/// </summary>
	public sealed class Obsluha : IDisposable
	{
		/// <summary>texty zobrazených MessageBoxů</summary>
		public readonly List<string> Zpravy = new List<string>();
		/// <summary>odpovědi na otázky MessageBoxů (Yes, No ...); bez odpovědi se stiskne první tlačítko</summary>
		public readonly Queue<DialogResult> Odpovedi = new Queue<DialogResult>();
		/// <summary>názvy souborů pro souborové dialogy; bez názvu se dialog zruší</summary>
		public readonly Queue<string> Soubory = new Queue<string>();
		/// <summary>obsluha ostatních modálních oken, volaná při každém tiku, dokud je okno nahoře</summary>
		public Action<Form> Dialog;

		private readonly Timer casovac = new Timer();
		private readonly HashSet<Form> obslouzena = new HashSet<Form>();
		private bool cekam;
		private static readonly BindingFlags Skryte = BindingFlags.Instance | BindingFlags.NonPublic;

		public Obsluha()
		{
			casovac.Interval = 30;
			casovac.Tick += delegate { ObsluzOkna(); };
			casovac.Start();
		}

		public static object Pole(object o, string nazev)
		{
			Type t = o.GetType();
			while (t.GetField(nazev, Skryte | BindingFlags.Public) == null) t = t.BaseType;
			return t.GetField(nazev, Skryte | BindingFlags.Public).GetValue(o);
		}

		public static object Volej(object o, string metoda, params object[] parametry)
		{
			return o.GetType().GetMethod(metoda, Skryte | BindingFlags.Public).Invoke(o, parametry);
		}

		/// <summary>klik na položku menu nebo tlačítko okna (soukromé pole formuláře)</summary>
		public static void Klik(Form f, string prvek)
		{
			object o = Pole(f, prvek);
			if (o is MenuItem) ((MenuItem)o).PerformClick();
			else ((Button)o).PerformClick();
		}

		public static void Text(Form f, string prvek, string text)
		{
			((Control)Pole(f, prvek)).Text = text;
		}

		/// <summary>
		/// klik až po návratu z obsluhy časovače (klik může otevřít další modální okno)
		/// </summary>
		public void KlikPotom(Form f, Button b)
		{
			cekam = true;
			f.BeginInvoke((MethodInvoker)delegate { cekam = false; b.PerformClick(); });
		}

		public void KlikPotom(Form f, string prvek)
		{
			object o = Pole(f, prvek);
			if (o is MenuItem)
			{
				cekam = true;
				f.BeginInvoke((MethodInvoker)delegate { cekam = false; ((MenuItem)o).PerformClick(); });
			}
			else KlikPotom(f, (Button)o);
		}

		/// <summary>
		/// obslouží nejvrchnější modální okno
		/// </summary>
		private void ObsluzOkna()
		{
			if (cekam) return;
			Form f = null;
			foreach (Form okno in Application.OpenForms)
				if (okno.Visible && okno.Modal) f = okno;
			if (f == null) return;
			string typ = f.GetType().Name;
			if (typ == "MessageBoxForm")
			{
				if (!obslouzena.Add(f)) return;
				Zpravy.Add((string)Pole(f, "msgbox_text"));
				DialogResult odpoved = Odpovedi.Count > 0 ? Odpovedi.Dequeue() : DialogResult.None;
				foreach (Button b in (Button[])Pole(f, "buttons"))
					if (b != null && (odpoved == DialogResult.None || b.DialogResult == odpoved))
					{
						KlikPotom(f, b);
						return;
					}
			}
			else if (typ == "DialogForm" && Pole(f, "owner") is FileDialog)
			{
				if (!obslouzena.Add(f)) return;
				FileDialog fd = (FileDialog)Pole(f, "owner");
				if (Soubory.Count == 0)
				{
					KlikPotom(f, (Button)Pole(fd, "cancelButton"));
					return;
				}
				((ComboBox)Pole(fd, "fileNameComboBox")).Text = Soubory.Dequeue();
				KlikPotom(f, (Button)Pole(fd, "openSaveButton"));
			}
			else if (Dialog != null)
				Dialog(f);
		}

		/// <summary>
		/// start programu jako uživatel: hlavní okno za licenčním dialogem v demo verzi
		/// </summary>
		public PV2004.frmMain Start()
		{
			Action<Form> obsluha = Dialog;
			Dialog = delegate(Form f) { Klik(f, "btnDemo"); };
			PV2004.frmMain m = new PV2004.frmMain();
			m.Show();
			Dialog = obsluha;
			return m;
		}

		/// <summary>nechá běžet smyčku zpráv, dokud neplatí podmínka (nejvýš několik sekund)</summary>
		public static void Cekej(Func<bool> podminka)
		{
			DateTime konec = DateTime.Now.AddSeconds(20);
			while (!podminka() && DateTime.Now < konec)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			Assert.True(podminka(), "okno nereaguje");
		}

		public void Dispose()
		{
			casovac.Stop();
			casovac.Dispose();
		}
	}
}

/*
 * Saves and restores a project made of a name, seven optional data sections with presence flags,
 * and one cutting variant that is always present, using a binary format. ZapisProjekt and
 * PrectiProjekt must walk the fields in the same order: name, then for each of the seven sections
 * a boolean flag followed by that section's data only when the flag is true, then the variant. The
 * two file methods wrap these in streams and turn any exception into a false result plus a
 * message. KopieProjektu builds an independent project through PVBasic copy helpers.
 */
using System;
using System.IO;

namespace VeltaLia {
	// Typy pro export dat
	public class PVProjekt {
		private string nazev;
		/// <summary>
		/// Each boo flag decides whether its section is written to and read from the project file;
		/// a section whose flag is false is stored as nothing and comes back empty after reload.
		/// </summary>
		private bool bootechnologie;
		private bool boosurovina;
		private bool boorezivo;
		private bool boorezivoT;
		private bool boocenik;
		private bool boosirkyB;
		private bool boonadmerky;
		/// <summary>
		/// The section objects are created and copied only through PVBasic helpers, so their
		/// internal layout is handled there.
		/// </summary>
		private technologie technologieprojektu;
		private surovina surovinaprojektu;
		private rezivo rezivoprojektu;
		private rezivoT rezivoTprojektu;
		private cenik cenikprojektu;
		private nadmerky nadmerkyprojektu;
		private sirkyB sirkyBprojektu;
		private porezovavarianta porezovavariantaprojektu;

		public string Nazev	{ get { return nazev; } set { nazev = value; } }
		public bool booTechnologie { get { return bootechnologie; } set { bootechnologie = value; } }
		public bool booSurovina { get { return boosurovina; } set { boosurovina = value; } }
		public bool booRezivo { get { return boorezivo; } set { boorezivo = value; } }
		public bool booRezivoT { get { return boorezivoT; } set { boorezivoT = value; } }
		public bool booCenik { get { return boocenik; } set { boocenik = value; } }
		public bool booSirkyB { get { return boosirkyB; } set { boosirkyB = value; } }
		public bool booNadmerky { get { return boonadmerky; } set { boonadmerky = value; } }

		public technologie Technologie { get { return technologieprojektu; } set{ technologieprojektu = value; } }
		public surovina Surovina { get { return surovinaprojektu; } set{ surovinaprojektu = value; } }
		public rezivo Rezivo { get { return rezivoprojektu; } set{ rezivoprojektu = value; } }
		public rezivoT RezivoT { get { return rezivoTprojektu; } set{ rezivoTprojektu = value; } }
		public cenik Cenik { get {return cenikprojektu; } set{ cenikprojektu = value; } }
		public nadmerky Nadmerky {get {return nadmerkyprojektu; } set{nadmerkyprojektu = value; } }
		public sirkyB SirkyBok {get {return sirkyBprojektu; } set{sirkyBprojektu = value; } }
		public porezovavarianta PorezovaVariantaProjektu { get { return porezovavariantaprojektu; } set {porezovavariantaprojektu = value; } }

		/// <summary>
		/// Konstruktor
		/// </summary>
		public PVProjekt() {
			nazev = "";
			// Only the technology section is marked as present in a new project; the other six
			// flags start false.
			booTechnologie = true;
			booSurovina = false;
			booRezivo = false;
			boorezivoT = false;
			boocenik = false;
			boosirkyB = false;
			boonadmerky = false;
            // Every section gets an empty object from PVBasic, so a new project never has a null
            // section even when its flag is false.
            technologieprojektu = PVBasic.PrazdnaTechnologie();
            surovinaprojektu = PVBasic.PrazdnaSurovina();
            rezivoprojektu = PVBasic.PrazdneRezivo();
            rezivoTprojektu = PVBasic.PrazdneRezivoT();
			cenikprojektu = PVBasic.PrazdnyCenik();
            nadmerkyprojektu = PVBasic.PrazdneNadmerky();
			sirkyBprojektu = PVBasic.PrazdneSirkyB();
			porezovavariantaprojektu = PVBasic.PrazdnaVarianta();
			
		}
		/// <summary>
		/// Vezme objekt a vyrobi novy klon, ktery se vraci
		/// </summary>
		/// <returns>Klon projektu</returns>
		public PVProjekt KopieProjektu() {
			// The constructor first fills the clone with empty sections, and the following lines
			// overwrite each of them with a copy of this project's data.
			PVProjekt projekt = new PVProjekt();
			projekt.nazev = this.nazev;
			projekt.booTechnologie = this.booTechnologie;
			projekt.booSurovina = this.booSurovina;
			projekt.booRezivo = this.booRezivo;
			projekt.boorezivoT = this.boorezivoT;
			projekt.boocenik = this.boocenik;
			projekt.boosirkyB = this.boosirkyB;
			projekt.boonadmerky = this.boonadmerky;
			projekt.technologieprojektu = PVBasic.KopieTechnologie( this.technologieprojektu );
			projekt.surovinaprojektu = PVBasic.KopieSuroviny( this.surovinaprojektu );
			projekt.rezivoprojektu = PVBasic.KopieReziva( this.rezivoprojektu );
			projekt.rezivoTprojektu = PVBasic.KopieRezivaT( this.rezivoTprojektu );
			projekt.cenikprojektu = PVBasic.KopieCeniku( this.cenikprojektu );
			projekt.sirkyBprojektu = PVBasic.KopieSirkyB( this.sirkyBprojektu );
			projekt.nadmerkyprojektu = PVBasic.KopieNadmerku( this.nadmerkyprojektu );
			projekt.porezovavariantaprojektu = PVBasic.KopieVarianty(this.porezovavariantaprojektu);
			return(projekt);
		}
		/// <summary>
		/// Zapise projekt do binarniho souboru
		/// </summary>
		/// <param name="w">BinaryWriter</param>
		public void ZapisProjekt(BinaryWriter w) {
			// BinaryWriter writes the string with a length prefix, which ReadString in
			// PrectiProjekt relies on.
			w.Write( this.Nazev);
			w.Write( this.booTechnologie );
			// The flag is written before the section, so the reader can tell whether section data
			// follows.
			if (this.booTechnologie == true)
				PVBasic.ZapisTechnologii( this.Technologie, w );
			w.Write( this.booSurovina );
			if (this.booSurovina == true)
				PVBasic.ZapisSurovinu( this.Surovina, w );
			w.Write( this.booRezivo );
			if (this.booRezivo == true)
				PVBasic.ZapisRezivo( this.Rezivo, w );
			w.Write(this.booRezivoT);
			if (this.booRezivoT == true)
				PVBasic.ZapisRezivoT(this.RezivoT, w);
			w.Write( this.booCenik );
			if (this.booCenik == true)
				PVBasic.ZapisCenik( this.Cenik, w );
			w.Write( this.booSirkyB );
			if (this.booSirkyB == true)
				PVBasic.ZapisSirkyBok( this.SirkyBok, w );
			w.Write(this.boonadmerky);
			if (this.booNadmerky == true)
				PVBasic.ZapisNadmerky( this.Nadmerky, w );
			// The variant has no flag and is always written last, so PrectiVariantu always reads
			// it at the end.
			PVBasic.ZapisVariantu( this.PorezovaVariantaProjektu, w );
		}
		/// <summary>
		/// Vraci true, pokud se vytvori soubor projektu
		/// </summary>
		public bool ZapisSouborProjektOK(string soubor, out string err) {
			err = "";
			bool vysledek;
			try {
				FileInfo fi = new FileInfo(soubor);
				// FileMode.CreateNew throws if the file already exists, so any existing file is
				// deleted first to let the save overwrite it.
				if (fi.Exists == true)
					fi.Delete();
				FileStream fs = new FileStream(soubor, FileMode.CreateNew);
				BinaryWriter w = new BinaryWriter(fs);
				ZapisProjekt(w);
				// The result is set before closing, but if Close throws, the catch resets it to
				// false.
				vysledek = true;
				w.Close();
				fs.Close();
			}
			catch (Exception e) {
				// Every exception, whether from deleting, opening or writing, is reported as false
				// with its message in err.
				vysledek = false;
				err = e.Message;
			}
			return(vysledek);
		}
		/// <summary>
		/// Precte projekt z binarniho proudu
		/// </summary>
		public void PrectiProjekt(BinaryReader r) {
			Nazev = r.ReadString();
			// The assignment stores the flag read from the stream and then tests it; when false,
			// the section is reset to an empty object instead of keeping older data.
			if ((booTechnologie = r.ReadBoolean()) == true)
				PVBasic.PrectiTechnologii(out technologieprojektu, r);
            else
                technologieprojektu = PVBasic.PrazdnaTechnologie();
			if((booSurovina = r.ReadBoolean()) == true)
                PVBasic.PrectiSurovinu(out surovinaprojektu, r);
            else
                surovinaprojektu = PVBasic.PrazdnaSurovina();
			if((booRezivo= r.ReadBoolean()) == true)
                PVBasic.PrectiRezivo(out rezivoprojektu, r);
            else
                rezivoprojektu = PVBasic.PrazdneRezivo();
			if ((booRezivoT = r.ReadBoolean()) == true)
				PVBasic.PrectiRezivoT(out rezivoTprojektu, r);
			else
				rezivoTprojektu = PVBasic.PrazdneRezivoT();
			if((booCenik = r.ReadBoolean()) == true)
				PVBasic.PrectiCenik(out cenikprojektu, r);
			else
				cenikprojektu = PVBasic.PrazdnyCenik();
			if ((booSirkyB = r.ReadBoolean()) == true)
				PVBasic.PrectiSirkyBok(out sirkyBprojektu, r);
			else {
				sirkyBprojektu = PVBasic.PrazdneSirkyB();
			}
			if ((booNadmerky = r.ReadBoolean()) == true)
				PVBasic.PrectiNadmerky(out nadmerkyprojektu, r);
			else
				nadmerkyprojektu = PVBasic.PrazdneNadmerky();
			// The variant is read without a flag, matching ZapisProjekt, where it is always
			// written last.
			PVBasic.PrectiVariantu(out porezovavariantaprojektu, r);
		}
		/// <summary>
		/// Vraci true, pokud se soubor projektu nacte OK
		/// </summary>
		public bool CtiSouborProjektOK(string soubor, out string err) {
			err = "";
			bool vysledek;
			try {
				FileStream fs = new FileStream(soubor, FileMode.Open, FileAccess.Read);
				BinaryReader r = new BinaryReader(fs);
				// PrectiProjekt assigns fields as it reads them, so if reading stops partway
				// through with an exception, fields that were already read keep their new values
				// while the method returns false.
				PrectiProjekt(r);
				vysledek = true;
				r.Close();
				fs.Close();
			}
			catch (Exception e) {
				vysledek = false;
				err = e.Message;
			}
			return(vysledek);
		}
	}
}

namespace VeltaLia
{
    using System;
    using System.Xml;
    using System.Collections;
    using System.IO;
    /// <summary>
    /// Has only static members; the private constructor below means no instance can be created from
    /// outside the class.
    /// </summary>
    public class PVBasic
    {
	private PVBasic()
	    {
	    }	
	#region PRIZMA

	//----------XML export ----------------------------------------------
	public static void WritePrizmaXml(XmlTextWriter tw, vystup_prizma v, cenova_vytez CenovaVytez, bool VariantaOcenena)
	    {
		// Emits one schema element for a vystup_prizma result. Inside it come the skupina_suroviny
		// totals, rezivo split into celkem, stred, celkem_bok, bok_tam and bok_zpet, then piliny
		// and stepky, then one cep_skupiny block per diameter class. tw must already be positioned
		// where a child element is allowed. Every element started here is closed before return, so
		// the caller's open element stays open. When VariantaOcenena is false, CenovaVytez is
		// never read.
		tw.WriteStartElement("schema");
		tw.WriteAttributeString("druh_porezu", "prizma");

		tw.WriteStartElement("skupina_suroviny");
		// The first and last entries of v.cep are taken as the group bounds, so the list must be
		// non-empty, and its order decides which values appear. An empty list throws
		// ArgumentOutOfRangeException before anything is closed, which leaves tw with open
		// elements.
		tw.WriteAttributeString("min_cep_cm", v.cep[0].ToString());
		tw.WriteAttributeString("max_cep_cm", v.cep[v.cep.Count - 1].ToString());
		// ToString and string.Format without a culture argument use the current culture throughout
		// this class. Decimal separators in the XML therefore follow the machine's settings, and
		// anything parsing these files must allow for that.
		tw.WriteAttributeString("delka_m", v.delka.ToString());
		tw.WriteElementString("plm", v.objem_suroviny.ToString());
		double objem;
		double pocet_vyrezu = 0.0;
		double pom_pocet_vyrezu;
		// pocet_vyrezu is summed over classes: each class contributes objem_suroviny times its
		// share procentocep[ci], divided by objem_vyrezu[ci]. Example: objem_suroviny 10, shares
		// 0.6 and 0.4, and objem_vyrezu 0.2 and 0.25 give 30 + 16 = 46, written as 46.00. A zero
		// objem_vyrezu makes the double division yield infinity instead of throwing.
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_vyrezu = pocet_vyrezu + pom_pocet_vyrezu;
			}
		string pocet_vyrezu_str = string.Format("{0:0.00}", pocet_vyrezu);
		tw.WriteElementString("pocet_vyrezu", pocet_vyrezu_str);

		tw.WriteStartElement("rezivo");
		// Each volume is objem_suroviny times a yield fraction, and vytez is that fraction times
		// 100, so 0.4235 is written as 42.35. The celkem volume uses celkem_vytez_stred plus
		// celkem_vytez_bok only. bok_tam and bok_zpet come from their own fractions and are
		// written as separate elements, not added again.
		double mnozstvi = v.objem_suroviny * (v.celkem_vytez_stred + v.celkem_vytez_bok);

		double mnozstvi_stred = v.objem_suroviny * v.celkem_vytez_stred;
		double mnozstvi_bok = v.objem_suroviny * v.celkem_vytez_bok;
		double mnozstvi_bok_tam = v.objem_suroviny * v.celkem_vytez_bok_tam;
		double mnozstvi_bok_zpet = v.objem_suroviny * v.celkem_vytez_bok_zpet;

		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (v.celkem_vytez_stred + v.celkem_vytez_bok)));
		// The total price block adds only positive stred, bokTAM and bokZPET values, so a zero or
		// negative entry contributes nothing. Unlike the sub-blocks below, it is written whenever
		// the variant is priced, even when the sum is 0. piliny and stepky are not included here.
		// Example: stred 400, bokTAM 50 and bokZPET -1 give cenova_vytez 450.00, and with
		// objem_suroviny 12 the cena is 5400.00.
		if (VariantaOcenena)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			if (CenovaVytez.bokZPET > 0.0) pom_cena = pom_cena + CenovaVytez.bokZPET;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_stred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_stred));
		// stred price elements appear only when CenovaVytez.stred is positive. The inner test
		// repeats the outer one, so pom_cena is simply that value before it is scaled by
		// objem_suroviny.
		if (VariantaOcenena && CenovaVytez.stred > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}

		// pocet_desek applies one shared pocet_desek_stred to every class's pocet_vyrezu. With the
		// 46 from the example above and pocet_desek_stred 2, the result is 92.000. It is written
		// inside stred after the price elements.
		double pocet_desek = 0.0;
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_desek = pocet_desek + pom_pocet_vyrezu * v.pocet_desek_stred;
			}
		tw.WriteElementString("pocet_desek", string.Format("{0:0.000}", pocet_desek));
		tw.WriteEndElement();

		tw.WriteStartElement("celkem_bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok));
		
		// The side total is priced when either bokTAM or bokZPET is positive, and only the
		// positive ones are added. The bok_tam and bok_zpet blocks below then each show their own
		// part.
		if (VariantaOcenena && (CenovaVytez.bokTAM > 0.0 || CenovaVytez.bokZPET > 0.0))
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			if (CenovaVytez.bokZPET > 0.0) pom_cena = pom_cena + CenovaVytez.bokZPET;
			
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("bok_tam");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok_tam));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok_tam));

		if (VariantaOcenena && CenovaVytez.bokTAM > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("bok_zpet");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok_zpet));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok_zpet));

		if (VariantaOcenena && CenovaVytez.bokZPET > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokZPET > 0.0) pom_cena = pom_cena + CenovaVytez.bokZPET;
			
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		// This closes rezivo, so piliny and stepky become siblings of rezivo inside
		// skupina_suroviny.
		tw.WriteEndElement();

		double piliny = v.objem_suroviny * v.celkem_vytez_piliny;
		double stepky = v.objem_suroviny * v.celkem_vytez_stepky;

		tw.WriteStartElement("piliny");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_piliny));

		// A piliny or stepky price that is zero or negative writes no price elements at all rather
		// than a zero price. Readers must treat a missing cena there as "not priced".
		if (VariantaOcenena && CenovaVytez.piliny > 0.0)
		    {
			double pom_cena = CenovaVytez.piliny;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stepky");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_stepky));

		if (VariantaOcenena && CenovaVytez.stepky > 0.0)
		    {
			double pom_cena = CenovaVytez.stepky;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		// In the per-class block, mnozstvi_cep is this class's part of objem_suroviny, and every
		// per-class volume is a per-class yield times it. No prices are written at this level. The
		// loop indexes procentocep, objem_vyrezu, every vytez_* list and every side-board list by
		// i, so each must be at least as long as v.cep.
		for (int i = 0; i < v.cep.Count; i++)
		    {
			double mnozstvi_cep = v.objem_suroviny * (double)v.procentocep[i];
			tw.WriteStartElement("cep_skupiny");
			tw.WriteAttributeString("prumer_cm", v.cep[i].ToString());
			tw.WriteStartElement("vyrez");
			tw.WriteAttributeString("objem_m3", string.Format("{0:0.00000000}", v.objem_vyrezu[i]));
			tw.WriteEndElement();
			tw.WriteElementString("plm", string.Format("{0:0.000000}", mnozstvi_cep));
			tw.WriteElementString("procento_skupiny", string.Format("{0:0.000000}", 100.0 * (double)v.procentocep[i]));
			tw.WriteElementString("pocet_vyrezu", string.Format("{0:0.00}", mnozstvi_cep / (double)v.objem_vyrezu[i])); 
			tw.WriteStartElement("rezivo");
			tw.WriteStartElement("celkem");
			mnozstvi = ((double)v.vytez_stred[i] + (double)v.vytez_bok[i]) * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * ((double)v.vytez_stred[i] + (double)v.vytez_bok[i])));
			tw.WriteEndElement();
			tw.WriteStartElement("stred");
			mnozstvi = (double)v.vytez_stred[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stred[i]));	
			// The stred deska uses the variant-wide tloustka_stred, sirka_stred, delka and
			// pocet_desek_stred, so it is identical in every class; only the volume and yield
			// above differ per class.
			tw.WriteStartElement("deska");
			tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
			tw.WriteAttributeString("sirka_mm", v.sirka_stred.ToString());
			tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
			tw.WriteElementString("pocet", v.pocet_desek_stred.ToString());
			tw.WriteEndElement();	
			tw.WriteEndElement();
			tw.WriteStartElement("celkem_bok");
			mnozstvi = (double)v.vytez_bok[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok[i]));
			tw.WriteEndElement();
			// Each class holds its side-board dimensions as double arrays that are read at four
			// slots, so every array needs at least four entries. A slot whose width is 0 or less
			// is treated as empty.
			double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[i];
			double[] sirka_bok_tam = (double[])v.sirka_bok_tam[i];
			double[] delka_bok_tam = (double[])v.delka_bok_tam[i];
			// The whole bokTAM element is written only when slot 0 has a positive width. A class
			// whose first slot is empty therefore writes no bokTAM element even if later slots
			// hold widths.
			if (sirka_bok_tam[0] > 0.0)
			    {
				tw.WriteStartElement("bokTAM");
				mnozstvi = (double)v.vytez_bok_tam[i] * mnozstvi_cep;
				tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok_tam[i]));
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_tam[j] > 0.0)
					  {
						tw.WriteStartElement("deska");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_tam[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_tam[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_tam[j].ToString()));
						// Every listed side board carries a fixed pocet of 2. This matches the 2.0
						// factor that the OcenitVariantu overloads apply to each side board.
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
					    }
					}
				tw.WriteEndElement();
				}
			
			double[] tloustka_bok_zpet = (double[])v.tloustka_bok_zpet[i];
			double[] sirka_bok_zpet = (double[])v.sirka_bok_zpet[i];
			double[] delka_bok_zpet = (double[])v.delka_bok_zpet[i];
			if (sirka_bok_zpet[0] > 0.0)
			    {
				tw.WriteStartElement("bokZPET");
				mnozstvi = (double)v.vytez_bok_zpet[i] * mnozstvi_cep;
				tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok_zpet[i]));
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_zpet[j] > 0.0)
				    	    {
						tw.WriteStartElement("deska");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_zpet[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_zpet[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_zpet[j]));
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
					    }
					}
				tw.WriteEndElement();
				}
			tw.WriteEndElement();
			// The per-class piliny and stepky reuse the outer variables. The group totals were
			// already written, so overwriting them here changes nothing in the output.
			piliny = mnozstvi_cep * (double)v.vytez_piliny[i];
			stepky = mnozstvi_cep * (double)v.vytez_stepky[i];

			tw.WriteStartElement("piliny");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_piliny[i]));
			tw.WriteEndElement();

			tw.WriteStartElement("stepky");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stepky[i]));
			tw.WriteEndElement();

			tw.WriteEndElement();
			}
		// These two calls close skupina_suroviny and then schema, returning tw to the caller's
		// element.
		tw.WriteEndElement();
		tw.WriteEndElement();
		}
	#endregion

	#region DVOJITA PRIZMA	
	//----------XML export ----------------------------------------------
	public static void WriteDvojitaPrizmaXml(XmlTextWriter tw, vystup_prizma2 v, cenova_vytez CenovaVytez, bool VariantaOcenena)
	    {
		// Has the same layout as WritePrizmaXml, for a vystup_prizma2, with three differences.
		// druh_porezu is dvojita_prizma. Inside stred, pocet_desek comes before the price elements
		// instead of after them. Each class also lists a second centre board, deska2, and second
		// side boards from the *_zpet2 arrays. Any consumer that depends on the order of elements
		// inside stred must allow for the moved pocet_desek.
		tw.WriteStartElement("schema");
		tw.WriteAttributeString("druh_porezu", "dvojita_prizma");

		tw.WriteStartElement("skupina_suroviny");
		tw.WriteAttributeString("min_cep_cm", v.cep[0].ToString());
		tw.WriteAttributeString("max_cep_cm", v.cep[v.cep.Count - 1].ToString());
		tw.WriteAttributeString("delka_m", v.delka.ToString());
		tw.WriteElementString("plm", v.objem_suroviny.ToString());
		double objem;
		double pocet_vyrezu = 0.0;
		double pom_pocet_vyrezu;
		// The pocet_vyrezu sum is the same as in WritePrizmaXml: objem_suroviny times procentocep
		// over objem_vyrezu, added across classes.
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_vyrezu = pocet_vyrezu + pom_pocet_vyrezu;
			}
		string pocet_vyrezu_str = string.Format("{0:0.00}", pocet_vyrezu);
		tw.WriteElementString("pocet_vyrezu", pocet_vyrezu_str);

		tw.WriteStartElement("rezivo");
		double mnozstvi = v.objem_suroviny * (v.celkem_vytez_stred + v.celkem_vytez_bok);
		double mnozstvi_stred = v.objem_suroviny * v.celkem_vytez_stred;
		double mnozstvi_bok = v.objem_suroviny * v.celkem_vytez_bok;
		double mnozstvi_bok_tam = v.objem_suroviny * v.celkem_vytez_bok_tam;
		double mnozstvi_bok_zpet = v.objem_suroviny * v.celkem_vytez_bok_zpet;

		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (v.celkem_vytez_stred + v.celkem_vytez_bok)));
		if (VariantaOcenena)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			if (CenovaVytez.bokZPET > 0.0) pom_cena = pom_cena + CenovaVytez.bokZPET;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_stred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_stred));

		// pocet_desek counts only pocet_desek_stred per vyrez, although each class also writes
		// deska2 with the same pocet below. The figure therefore covers one of the two centre
		// widths.
		double pocet_desek = 0.0;
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_desek = pocet_desek + pom_pocet_vyrezu * v.pocet_desek_stred;
			}
		tw.WriteElementString("pocet_desek", string.Format("{0:0.000}", pocet_desek));

		if (VariantaOcenena && CenovaVytez.stred > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();
		
		tw.WriteStartElement("celkem_bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok));
	
		// As in the single-width writer, the side total is priced when either side value is
		// positive, and only the positive ones are added.
		if (VariantaOcenena && (CenovaVytez.bokTAM > 0.0 || CenovaVytez.bokZPET > 0.0))
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			if (CenovaVytez.bokZPET > 0.0) pom_cena = pom_cena + CenovaVytez.bokZPET;
			
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("bok_tam");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok_tam));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok_tam));

		if (VariantaOcenena && CenovaVytez.bokTAM > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("bok_zpet");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok_zpet));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok_zpet));

		if (VariantaOcenena && CenovaVytez.bokZPET > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokZPET > 0.0) pom_cena = pom_cena + CenovaVytez.bokZPET;
			
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteEndElement();

		double piliny = v.objem_suroviny * v.celkem_vytez_piliny;
		double stepky = v.objem_suroviny * v.celkem_vytez_stepky;

		tw.WriteStartElement("piliny");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_piliny));

		if (VariantaOcenena && CenovaVytez.piliny > 0.0)
		    {
			double pom_cena = CenovaVytez.piliny;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stepky");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_stepky));

		if (VariantaOcenena && CenovaVytez.stepky > 0.0)
		    {
			double pom_cena = CenovaVytez.stepky;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		for (int i = 0; i < v.cep.Count; i++)
		    {
			double mnozstvi_cep = v.objem_suroviny * (double)v.procentocep[i];
			tw.WriteStartElement("cep_skupiny");
			tw.WriteAttributeString("prumer_cm", v.cep[i].ToString());
			tw.WriteStartElement("vyrez");
			tw.WriteAttributeString("objem_m3", string.Format("{0:0.00000000}", v.objem_vyrezu[i]));
			tw.WriteEndElement();
			tw.WriteElementString("plm", string.Format("{0:0.000000}", mnozstvi_cep));
			tw.WriteElementString("procento_skupiny", string.Format("{0:0.000000}", 100.0 * (double)v.procentocep[i]));
			tw.WriteElementString("pocet_vyrezu", string.Format("{0:0.00}", mnozstvi_cep / (double)v.objem_vyrezu[i])); 
			tw.WriteStartElement("rezivo");
			tw.WriteStartElement("celkem");
			mnozstvi = ((double)v.vytez_stred[i] + (double)v.vytez_bok[i]) * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * ((double)v.vytez_stred[i] + (double)v.vytez_bok[i])));
			tw.WriteEndElement();
			tw.WriteStartElement("stred");
			mnozstvi = (double)v.vytez_stred[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stred[i]));	
			tw.WriteStartElement("deska");
			tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
			tw.WriteAttributeString("sirka_mm", v.sirka_stred.ToString());
			tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
			tw.WriteElementString("pocet", v.pocet_desek_stred.ToString());
			tw.WriteEndElement();
			// deska2 has the same thickness, delka and pocet_desek_stred as deska but takes its
			// width from sirka_stred2. This is the same pairing that OcenitVariantu for
			// vystup_prizma2 prices, two widths with one count.
			tw.WriteStartElement("deska2");
			tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
			tw.WriteAttributeString("sirka_mm", v.sirka_stred2.ToString());
			tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
			tw.WriteElementString("pocet", v.pocet_desek_stred.ToString());
			tw.WriteEndElement();
			tw.WriteEndElement();
			tw.WriteStartElement("celkem_bok");
			mnozstvi = (double)v.vytez_bok[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok[i]));
			tw.WriteEndElement();
			double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[i];
			double[] sirka_bok_tam = (double[])v.sirka_bok_tam[i];
			double[] delka_bok_tam = (double[])v.delka_bok_tam[i];

			if (sirka_bok_tam[0] > 0.0)
			    {
				tw.WriteStartElement("bokTAM");
				mnozstvi = (double)v.vytez_bok_tam[i] * mnozstvi_cep;
				tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok_tam[i]));
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_tam[j] > 0.0)
					  {
						tw.WriteStartElement("deska");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_tam[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_tam[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_tam[j].ToString()));
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
					    }
					}
				tw.WriteEndElement();
				}
	
			// The second zpet side comes from three further arrays per class, read at four slots
			// like the others, so each must have at least four entries.
			double[] tloustka_bok_zpet = (double[])v.tloustka_bok_zpet[i];
			double[] sirka_bok_zpet = (double[])v.sirka_bok_zpet[i];
			double[] delka_bok_zpet = (double[])v.delka_bok_zpet[i];
			double[] tloustka_bok_zpet2 = (double[])v.tloustka_bok_zpet2[i];
			double[] sirka_bok_zpet2 = (double[])v.sirka_bok_zpet2[i];
			double[] delka_bok_zpet2 = (double[])v.delka_bok_zpet2[i];

			// bokZPET is written when either the first zpet slot or the first zpet2 slot has a
			// positive width. Inside it, deska entries come from the first arrays and deska2
			// entries from the second, each slot skipped when its width is not positive.
			if (sirka_bok_zpet[0] > 0.0 || sirka_bok_zpet2[0] > 0.0)
			    {
				tw.WriteStartElement("bokZPET");
				mnozstvi = (double)v.vytez_bok_zpet[i] * mnozstvi_cep;
				tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok_zpet[i]));
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_zpet[j] > 0.0)
				    	    {
						tw.WriteStartElement("deska");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_zpet[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_zpet[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_zpet[j]));
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
					    }
					}
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_zpet2[j] > 0.0)
				    	    {
						tw.WriteStartElement("deska2");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_zpet2[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_zpet2[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_zpet2[j]));
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
					    }
					}
				tw.WriteEndElement();
				}
			tw.WriteEndElement();
			piliny = mnozstvi_cep * (double)v.vytez_piliny[i];
			stepky = mnozstvi_cep * (double)v.vytez_stepky[i];

			tw.WriteStartElement("piliny");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_piliny[i]));
			tw.WriteEndElement();

			tw.WriteStartElement("stepky");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stepky[i]));
			tw.WriteEndElement();

			tw.WriteEndElement();
			}
		tw.WriteEndElement();
		tw.WriteEndElement();
		}
	#endregion

	#region OSTRO BEZ OMITANI
	//----------XML export ----------------------------------------------
	public static void WriteOstroXml(XmlTextWriter tw, vystup_ostro v, cenova_vytez CenovaVytez, bool VariantaOcenena)
	    {
		// Writes a vystup_ostro result in the WritePrizmaXml layout but without a bok_zpet side.
		// Totals price only stred and bokTAM, and each class lists centre boards of varying widths
		// from desky_stred_ostro, with a min_sirka_mm attribute on stred. The priced tests use the
		// non-short-circuit & on two bools, which gives the same result as && here because both
		// operands are plain comparisons without side effects.
		tw.WriteStartElement("schema");
		tw.WriteAttributeString("druh_porezu", "ostro");

		tw.WriteStartElement("skupina_suroviny");
		tw.WriteAttributeString("min_cep_cm", v.cep[0].ToString());
		tw.WriteAttributeString("max_cep_cm", v.cep[v.cep.Count - 1].ToString());
		tw.WriteAttributeString("delka_m", v.delka.ToString());
		tw.WriteElementString("plm", v.objem_suroviny.ToString());
		double objem;
		double pocet_vyrezu = 0.0;
		double pom_pocet_vyrezu;
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_vyrezu = pocet_vyrezu + pom_pocet_vyrezu;
			}
		string pocet_vyrezu_str = string.Format("{0:0.00}", pocet_vyrezu);
		tw.WriteElementString("pocet_vyrezu", pocet_vyrezu_str);

		tw.WriteStartElement("rezivo");
		double mnozstvi = v.objem_suroviny * (v.celkem_vytez_stred + v.celkem_vytez_bok);

		double mnozstvi_stred = v.objem_suroviny * v.celkem_vytez_stred;
		double mnozstvi_bok = v.objem_suroviny * v.celkem_vytez_bok;
		double mnozstvi_bok_tam = v.objem_suroviny * v.celkem_vytez_bok_tam;

		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (v.celkem_vytez_stred + v.celkem_vytez_bok)));
		// Only stred and bokTAM enter the total price. A bokZPET value in CenovaVytez is ignored
		// in this schema, matching the 0 that the vystup_ostro pricing stores there.
		if (VariantaOcenena)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_stred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_stred));

		double pocet_desek = 0.0;
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_desek = pocet_desek + pom_pocet_vyrezu * v.pocet_desek_stred;
			}
		tw.WriteElementString("pocet_desek", string.Format("{0:0.000}", pocet_desek));
		
		if (VariantaOcenena & CenovaVytez.stred > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();
	
		tw.WriteStartElement("celkem_bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok));
		// celkem_bok and bok_tam carry the same bokTAM price, because this layout has one side
		// only.
		if (VariantaOcenena & CenovaVytez.bokTAM > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("bok_tam");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok_tam));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok_tam));
		if (VariantaOcenena & CenovaVytez.bokTAM > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteEndElement();

		double piliny = v.objem_suroviny * v.celkem_vytez_piliny;
		double stepky = v.objem_suroviny * v.celkem_vytez_stepky;
		tw.WriteStartElement("piliny");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_piliny));
		if (VariantaOcenena & CenovaVytez.piliny > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.piliny > 0.0) pom_cena = pom_cena + CenovaVytez.piliny;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stepky");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_stepky));
		if (VariantaOcenena & CenovaVytez.stepky > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stepky > 0.0) pom_cena = pom_cena + CenovaVytez.stepky;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		for (int i = 0; i < v.cep.Count; i++)
		    {
			double mnozstvi_cep = v.objem_suroviny * (double)v.procentocep[i];
			tw.WriteStartElement("cep_skupiny");
			tw.WriteAttributeString("prumer_cm", v.cep[i].ToString());
			tw.WriteStartElement("vyrez");
			tw.WriteAttributeString("objem_m3", string.Format("{0:0.00000000}", v.objem_vyrezu[i]));
			tw.WriteEndElement();
			tw.WriteElementString("plm", string.Format("{0:0.000000}", mnozstvi_cep));
			tw.WriteElementString("procento_skupiny", string.Format("{0:0.000000}", 100.0 * (double)v.procentocep[i]));
			tw.WriteElementString("pocet_vyrezu", string.Format("{0:0.00}", mnozstvi_cep / (double)v.objem_vyrezu[i])); 

			tw.WriteStartElement("rezivo");
			tw.WriteStartElement("celkem");
			mnozstvi = ((double)v.vytez_stred[i] + (double)v.vytez_bok[i]) * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * ((double)v.vytez_stred[i] + (double)v.vytez_bok[i])));
			tw.WriteEndElement();

			tw.WriteStartElement("stred");
			tw.WriteAttributeString("min_sirka_mm", v.min_sirka_stred.ToString());
			mnozstvi = (double)v.vytez_stred[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stred[i]));
	
			// The new ArrayList is replaced at once by the class's width list. That list must hold
			// at least one entry, or indexing Count - 1 throws ArgumentOutOfRangeException.
			ArrayList alDesky = new ArrayList();
			alDesky = (ArrayList)v.desky_stred_ostro[i];
			// Parity decides the pocet of the last width in the list: an odd pocet_desek_stred
			// gives 1, an even one gives 2. Every earlier entry is written in reverse order with
			// pocet 2. For 5 boards and widths [a, b, c] the output is c×1, b×2, a×2, which is
			// five boards. For 4 boards and [a, b] it is b×2, a×2. The list length must match
			// pocet_desek_stred this way for the counts to add up.
			int pocet_stred = v.pocet_desek_stred;
			string pocet = "1";
			if (pocet_stred % 2 == 0) pocet = "2";

			tw.WriteStartElement("deska");
			tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
			tw.WriteAttributeString("sirka_mm", alDesky[alDesky.Count - 1].ToString());
			tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
			tw.WriteElementString("pocet", pocet);
			tw.WriteEndElement();

			for (int j = 1; j < alDesky.Count; j++)
			    {
				tw.WriteStartElement("deska");
				tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
				tw.WriteAttributeString("sirka_mm", alDesky[alDesky.Count - 1 - j].ToString());
				tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
				tw.WriteElementString("pocet", "2"); 
				tw.WriteEndElement();
			    }

			tw.WriteEndElement();

			tw.WriteStartElement("celkem_bok");
			mnozstvi = (double)v.vytez_bok[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok[i]));
			tw.WriteEndElement();
			double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[i];
			double[] sirka_bok_tam = (double[])v.sirka_bok_tam[i];
			double[] delka_bok_tam = (double[])v.delka_bok_tam[i];

			// As in the prizma writers, the side element depends on slot 0 having a positive
			// width. Each positive slot then becomes a deska with pocet 2.
			if (sirka_bok_tam[0] > 0.0)
			    {
				tw.WriteStartElement("bokTAM");
				mnozstvi = (double)v.vytez_bok_tam[i] * mnozstvi_cep;
				tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok_tam[i]));
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_tam[j] > 0.0)
					  {
						tw.WriteStartElement("deska");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_tam[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_tam[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_tam[j].ToString()));
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
					    }
					}
				tw.WriteEndElement();
				}
			tw.WriteEndElement();
			piliny = mnozstvi_cep * (double)v.vytez_piliny[i];
			stepky = mnozstvi_cep * (double)v.vytez_stepky[i];

			tw.WriteStartElement("piliny");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_piliny[i]));
			tw.WriteEndElement();

			tw.WriteStartElement("stepky");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stepky[i]));
			tw.WriteEndElement();

			tw.WriteEndElement();
			}
		tw.WriteEndElement();
		tw.WriteEndElement();
		}
	#endregion

	#region OSTRO S OMITANIM
	//----------XML export ----------------------------------------------
	public static void WriteOstroOmitaneXml(XmlTextWriter tw, vystup_ostro_omitane v, cenova_vytez CenovaVytez, bool VariantaOcenena)
	    {
		// Has the same structure as WriteOstroXml, including the reversed width list and the
		// parity rule for its last entry. Only the druh_porezu value ostro_omitane and the input
		// type vystup_ostro_omitane differ, so a layout change made in one of these writers
		// usually has to be made in the other as well.
		tw.WriteStartElement("schema");
		tw.WriteAttributeString("druh_porezu", "ostro_omitane");

		tw.WriteStartElement("skupina_suroviny");
		tw.WriteAttributeString("min_cep_cm", v.cep[0].ToString());
		tw.WriteAttributeString("max_cep_cm", v.cep[v.cep.Count - 1].ToString());
		tw.WriteAttributeString("delka_m", v.delka.ToString());
		tw.WriteElementString("plm", v.objem_suroviny.ToString());
		double objem;
		double pocet_vyrezu = 0.0;
		double pom_pocet_vyrezu;
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_vyrezu = pocet_vyrezu + pom_pocet_vyrezu;
			}
		string pocet_vyrezu_str = string.Format("{0:0.00}", pocet_vyrezu);
		tw.WriteElementString("pocet_vyrezu", pocet_vyrezu_str);

		tw.WriteStartElement("rezivo");
		double mnozstvi = v.objem_suroviny * (v.celkem_vytez_stred + v.celkem_vytez_bok);

		double mnozstvi_stred = v.objem_suroviny * v.celkem_vytez_stred;
		double mnozstvi_bok = v.objem_suroviny * v.celkem_vytez_bok;
		double mnozstvi_bok_tam = v.objem_suroviny * v.celkem_vytez_bok_tam;
	
		
		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (v.celkem_vytez_stred + v.celkem_vytez_bok)));
		// Only stred and bokTAM are added into the total price, as in WriteOstroXml.
		if (VariantaOcenena)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_stred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_stred));

		double pocet_desek = 0.0;
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_desek = pocet_desek + pom_pocet_vyrezu * v.pocet_desek_stred;
			}
		tw.WriteElementString("pocet_desek", string.Format("{0:0.000}", pocet_desek));
		
		if (VariantaOcenena & CenovaVytez.stred > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();
	
		tw.WriteStartElement("celkem_bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok));
		if (VariantaOcenena & CenovaVytez.bokTAM > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("bok_tam");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok_tam));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok_tam));
		if (VariantaOcenena & CenovaVytez.bokTAM > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteEndElement();

		double piliny = v.objem_suroviny * v.celkem_vytez_piliny;
		double stepky = v.objem_suroviny * v.celkem_vytez_stepky;
		tw.WriteStartElement("piliny");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_piliny));
		if (VariantaOcenena & CenovaVytez.piliny > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.piliny > 0.0) pom_cena = pom_cena + CenovaVytez.piliny;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stepky");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_stepky));
		if (VariantaOcenena & CenovaVytez.stepky > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stepky > 0.0) pom_cena = pom_cena + CenovaVytez.stepky;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		for (int i = 0; i < v.cep.Count; i++)
		    {
			double mnozstvi_cep = v.objem_suroviny * (double)v.procentocep[i];
			tw.WriteStartElement("cep_skupiny");
			tw.WriteAttributeString("prumer_cm", v.cep[i].ToString());
			tw.WriteStartElement("vyrez");
			tw.WriteAttributeString("objem_m3", string.Format("{0:0.00000000}", v.objem_vyrezu[i]));
			tw.WriteEndElement();
			tw.WriteElementString("plm", string.Format("{0:0.000000}", mnozstvi_cep));
			tw.WriteElementString("procento_skupiny", string.Format("{0:0.000000}", 100.0 * (double)v.procentocep[i]));
			tw.WriteElementString("pocet_vyrezu", string.Format("{0:0.00}", mnozstvi_cep / (double)v.objem_vyrezu[i])); 

			tw.WriteStartElement("rezivo");
			tw.WriteStartElement("celkem");
			mnozstvi = ((double)v.vytez_stred[i] + (double)v.vytez_bok[i]) * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * ((double)v.vytez_stred[i] + (double)v.vytez_bok[i])));
			tw.WriteEndElement();

			tw.WriteStartElement("stred");
			tw.WriteAttributeString("min_sirka_mm", v.min_sirka_stred.ToString());
			mnozstvi = (double)v.vytez_stred[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stred[i]));
	
			// As in WriteOstroXml, the last list entry is the width whose pocet depends on parity.
			// Reading alDesky[Count - 1] needs a non-empty list.
			ArrayList alDesky = new ArrayList();
			alDesky = (ArrayList)v.desky_stred_ostro[i];
			int pocet_stred = v.pocet_desek_stred;
			string pocet = "1";
			if (pocet_stred % 2 == 0) pocet = "2";

			tw.WriteStartElement("deska");
			tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
			tw.WriteAttributeString("sirka_mm", alDesky[alDesky.Count - 1].ToString());
			tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
			tw.WriteElementString("pocet", pocet);
			tw.WriteEndElement();

			for (int j = 1; j < alDesky.Count; j++)
			    {
				tw.WriteStartElement("deska");
				tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
				tw.WriteAttributeString("sirka_mm", alDesky[alDesky.Count - 1 - j].ToString());
				tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
				tw.WriteElementString("pocet", "2"); 
				tw.WriteEndElement();
		    	    }

			tw.WriteEndElement();

			tw.WriteStartElement("celkem_bok");
			mnozstvi = (double)v.vytez_bok[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok[i]));
			tw.WriteEndElement();
			double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[i];
			double[] sirka_bok_tam = (double[])v.sirka_bok_tam[i];
			double[] delka_bok_tam = (double[])v.delka_bok_tam[i];

			if (sirka_bok_tam[0] > 0.0)
			    {
				tw.WriteStartElement("bokTAM");
				mnozstvi = (double)v.vytez_bok_tam[i] * mnozstvi_cep;
				tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok_tam[i]));
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_tam[j] > 0.0)
					  {
						tw.WriteStartElement("deska");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_tam[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_tam[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_tam[j].ToString()));
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
				    	}
					}
				tw.WriteEndElement();
				}
			tw.WriteEndElement();
			piliny = mnozstvi_cep * (double)v.vytez_piliny[i];
			stepky = mnozstvi_cep * (double)v.vytez_stepky[i];

			tw.WriteStartElement("piliny");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_piliny[i]));
			tw.WriteEndElement();

			tw.WriteStartElement("stepky");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stepky[i]));
			tw.WriteEndElement();

			tw.WriteEndElement();
			}
		tw.WriteEndElement();
		tw.WriteEndElement();
		}
	#endregion

	#region LATE, HRANOLKY
	//----------XML export ----------------------------------------------
	public static void WriteHranolkyXml(XmlTextWriter tw, vystup_late_hranolky v, cenova_vytez CenovaVytez, bool VariantaOcenena)
	    {
		// Writes a vystup_late_hranolky result. Like the ostro writers it has a single side,
		// bokTAM. stred reports pocet_late_hranolky, counted from desky_stred_hranolky, instead of
		// pocet_desek. An optional desky_dren block follows celkem_bok inside rezivo when
		// tloustka_vyrezu_drene is positive. Its total price block still adds a positive bokZPET,
		// unlike the ostro writers.
		tw.WriteStartElement("schema");
		tw.WriteAttributeString("druh_porezu", "late_hranolky");

		tw.WriteStartElement("skupina_suroviny");
		tw.WriteAttributeString("min_cep_cm", v.cep[0].ToString());
		tw.WriteAttributeString("max_cep_cm", v.cep[v.cep.Count - 1].ToString());
		tw.WriteAttributeString("delka_m", v.delka.ToString());
		tw.WriteElementString("plm", v.objem_suroviny.ToString());
		double objem;
		double pocet_vyrezu = 0.0;
		double pom_pocet_vyrezu;
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			pocet_vyrezu = pocet_vyrezu + pom_pocet_vyrezu;
			}
		string pocet_vyrezu_str = string.Format("{0:0.00}", pocet_vyrezu);
		tw.WriteElementString("pocet_vyrezu", pocet_vyrezu_str);
		tw.WriteStartElement("rezivo");
		double mnozstvi = v.objem_suroviny * (v.celkem_vytez_stred + v.celkem_vytez_bok);
		double mnozstvi_stred = v.objem_suroviny * v.celkem_vytez_stred;
		double mnozstvi_bok = v.objem_suroviny * v.celkem_vytez_bok;
		double mnozstvi_bok_tam = v.objem_suroviny * v.celkem_vytez_bok_tam;
		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (v.celkem_vytez_stred + v.celkem_vytez_bok)));
		if (VariantaOcenena)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			if (CenovaVytez.bokZPET > 0.0) pom_cena = pom_cena + CenovaVytez.bokZPET;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();
		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_stred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_stred));
		// Pieces are counted per class. The first list entry is taken twice when pocet_desek_stred
		// is even and once when it is odd, and every later entry is taken twice. That per-vyrez
		// sum, times the class's pocet_vyrezu, is added up. Example: pocet_desek_stred 3, list [4,
		// 2] and 10 vyrez in the class add (4 + 2·2)·10 = 80.
		double pocet_late_hranolky = 0.0;
		ArrayList alDesky = new ArrayList();
		for (int ci = 0; ci < v.cep.Count; ci++)
		    {
			objem = v.objem_suroviny * (double)v.procentocep[ci];
			pom_pocet_vyrezu = objem / (double)v.objem_vyrezu[ci];
			int pom_pocet_late_hranolku = 0;
			// The list elements are unboxed with (int), so they must be boxed int values. A boxed
			// double or long here throws InvalidCastException.
			alDesky = (ArrayList)v.desky_stred_hranolky[ci];
			if (v.pocet_desek_stred % 2 == 0)
			    pom_pocet_late_hranolku = pom_pocet_late_hranolku + 2 * (int)alDesky[0];
			else
			    pom_pocet_late_hranolku = pom_pocet_late_hranolku + (int)alDesky[0];
			for (int j = 1; j < alDesky.Count; j++)
			    {
				pom_pocet_late_hranolku = pom_pocet_late_hranolku + 2 * (int)alDesky[j]; 
			    }
			pocet_late_hranolky = pocet_late_hranolky + pom_pocet_vyrezu * pom_pocet_late_hranolku;
			}
		// Written with three decimals because the per-class pocet_vyrezu values are fractional, so
		// the total usually is too.
		tw.WriteElementString("pocet_late_hranolky", string.Format("{0:0.000}", pocet_late_hranolky));

		if (VariantaOcenena & CenovaVytez.stred > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stred > 0.0) pom_cena = pom_cena + CenovaVytez.stred;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();
	
		tw.WriteStartElement("celkem_bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi_bok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_bok));
		if (VariantaOcenena & CenovaVytez.bokTAM > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.bokTAM > 0.0) pom_cena = pom_cena + CenovaVytez.bokTAM;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();
		// desky_dren is emitted only when tloustka_vyrezu_drene is positive. Its volume and yield
		// come from celkem_vytez_dren and its price from CenovaVytez.dren. It is not added into
		// the celkem price block above.
		if (v.tloustka_vyrezu_drene > 0.0)
		    {
			tw.WriteStartElement("desky_dren");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", v.objem_suroviny * v.celkem_vytez_dren));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.celkem_vytez_dren));
			if (VariantaOcenena & CenovaVytez.dren > 0.0)
			    {
				double pom_cena = 0.0;
				if (CenovaVytez.dren > 0.0) pom_cena = pom_cena + CenovaVytez.dren;
				tw.WriteStartElement("cenova_vytez");
				tw.WriteAttributeString("mena", CenovaVytez.mena);
				tw.WriteString(string.Format("{0:0.00}", pom_cena));
				tw.WriteEndElement();
				tw.WriteStartElement("cena");
				tw.WriteAttributeString("mena", CenovaVytez.mena);
				pom_cena = pom_cena * v.objem_suroviny;
				tw.WriteString(string.Format("{0:0.00}", pom_cena));
				tw.WriteEndElement();
				}
			tw.WriteEndElement();
			}

		tw.WriteEndElement();
		// This follows the close of rezivo, so piliny and stepky sit beside rezivo as in the other
		// writers.
		double piliny = v.objem_suroviny * v.celkem_vytez_piliny;
		double stepky = v.objem_suroviny * v.celkem_vytez_stepky;
		tw.WriteStartElement("piliny");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_piliny));
		if (VariantaOcenena & CenovaVytez.piliny > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.piliny > 0.0) pom_cena = pom_cena + CenovaVytez.piliny;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		tw.WriteStartElement("stepky");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * v.celkem_vytez_stepky));
		if (VariantaOcenena & CenovaVytez.stepky > 0.0)
		    {
			double pom_cena = 0.0;
			if (CenovaVytez.stepky > 0.0) pom_cena = pom_cena + CenovaVytez.stepky;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", CenovaVytez.mena);
			pom_cena = pom_cena * v.objem_suroviny;
			tw.WriteString(string.Format("{0:0.00}", pom_cena));
			tw.WriteEndElement();
			}
		tw.WriteEndElement();

		for (int i = 0; i < v.cep.Count; i++)
		    {
			double mnozstvi_cep = v.objem_suroviny * (double)v.procentocep[i];
			tw.WriteStartElement("cep_skupiny");
			tw.WriteAttributeString("prumer_cm", v.cep[i].ToString());
			tw.WriteStartElement("vyrez");
			tw.WriteAttributeString("objem_m3", string.Format("{0:0.00000000}", v.objem_vyrezu[i]));
			tw.WriteEndElement();
			tw.WriteElementString("plm", string.Format("{0:0.000000}", mnozstvi_cep));
			tw.WriteElementString("procento_skupiny", string.Format("{0:0.000000}", 100.0 * (double)v.procentocep[i]));
			tw.WriteElementString("pocet_vyrezu", string.Format("{0:0.00}", mnozstvi_cep / (double)v.objem_vyrezu[i])); 
			tw.WriteStartElement("rezivo");
			tw.WriteStartElement("celkem");
			mnozstvi = ((double)v.vytez_stred[i] + (double)v.vytez_bok[i]) * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * ((double)v.vytez_stred[i] + (double)v.vytez_bok[i])));
			tw.WriteEndElement();

			tw.WriteStartElement("stred");
			mnozstvi = (double)v.vytez_stred[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stred[i]));
	
			// Each list entry becomes a deska wrapper holding its own pocet and a hranolky_late
			// element whose pocet is the entry itself. The first entry is the one whose deska
			// pocet depends on parity, which is the opposite end from WriteOstroXml, where the
			// last width plays that role.
			alDesky = new ArrayList();
			alDesky = (ArrayList)v.desky_stred_hranolky[i];
			int pocet_desek = v.pocet_desek_stred;
			tw.WriteStartElement("deska");
			if (pocet_desek % 2 == 0)
			    tw.WriteElementString("pocet", "2");
			else
			    tw.WriteElementString("pocet", "1");
			tw.WriteStartElement("hranolky_late");
			tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
			tw.WriteAttributeString("sirka_mm", v.sirka_stred.ToString());
			tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
			tw.WriteElementString("pocet", alDesky[0].ToString());
			tw.WriteEndElement();
			tw.WriteEndElement();

			// Every later entry is a pair, so its wrapper pocet is 2, consistent with the doubled
			// count used for pocet_late_hranolky.
			for (int j = 1; j < alDesky.Count; j++)
			    {
				tw.WriteStartElement("deska");
				tw.WriteElementString("pocet", "2");
				tw.WriteStartElement("hranolky_late");
				tw.WriteAttributeString("tloustka_mm", v.tloustka_stred.ToString());
				tw.WriteAttributeString("sirka_mm", v.sirka_stred.ToString());
				tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", v.delka));
				tw.WriteElementString("pocet", alDesky[j].ToString()); 
				tw.WriteEndElement();
				tw.WriteEndElement();
			    }

			tw.WriteEndElement();

			tw.WriteStartElement("celkem_bok");
			mnozstvi = (double)v.vytez_bok[i] * mnozstvi_cep;
			tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok[i]));
			tw.WriteEndElement();
			double[] tloustka_bok_tam = (double[])v.tloustka_bok_tam[i];
			double[] sirka_bok_tam = (double[])v.sirka_bok_tam[i];
			double[] delka_bok_tam = (double[])v.delka_bok_tam[i];

			// Side boards follow the same slot-0 rule and fixed pocet of 2 as the other writers.
			if (sirka_bok_tam[0] > 0.0)
			    {
				tw.WriteStartElement("bokTAM");
				mnozstvi = (double)v.vytez_bok_tam[i] * mnozstvi_cep;
				tw.WriteElementString("m3", string.Format("{0:0.000000}", mnozstvi));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_bok_tam[i]));
				for (int j = 0; j < 4; j++)
				    {
					if (sirka_bok_tam[j] > 0.0)
					  {
						tw.WriteStartElement("deska");
						tw.WriteAttributeString("tloustka_mm", tloustka_bok_tam[j].ToString());
						tw.WriteAttributeString("sirka_mm", sirka_bok_tam[j].ToString());
						tw.WriteAttributeString("delka_m", string.Format("{0:0.00}", delka_bok_tam[j].ToString()));
						tw.WriteElementString("pocet", "2");
						tw.WriteEndElement();
					    }
					}
				tw.WriteEndElement();
				}
			tw.WriteEndElement();
			piliny = mnozstvi_cep * (double)v.vytez_piliny[i];
			stepky = mnozstvi_cep * (double)v.vytez_stepky[i];
			tw.WriteStartElement("piliny");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", piliny));		
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_piliny[i]));
			tw.WriteEndElement();
			tw.WriteStartElement("stepky");
			tw.WriteElementString("m3", string.Format("{0:0.000000}", stepky));
			tw.WriteElementString("vytez", string.Format("{0:0.00}", 100 * (double)v.vytez_stepky[i]));
			tw.WriteEndElement();
			tw.WriteEndElement();
			}
		tw.WriteEndElement();
		tw.WriteEndElement();
		}

	#endregion

	#region EXPORT OPTIMALIZACE
	//----------XML export optimalizace -----------------------------------------

	public static void WriteOptimalizaceXmlRezivo(XmlTextWriter tw, vysledek_simplex simplex)
	    {
		// Writes the vysledek_simplex result grouped by lumber. Every zakladni row of
		// simplex.rezivo with a positive velikost_promenne becomes a skupina_suroviny under a
		// vyrobene_rezivo element for its index_reziva. Grouping only compares each counted row's
		// index_reziva with the previous counted row's, so rows with the same index must be
		// adjacent or the same lumber appears in several elements. Positive vyrovnavaci rows are
		// listed at the end as nevyrobene_rezivo.
		vysledek_detail v;
		int inRezivo = -1;		
		double plm = 0.0, plmStred = 0.0, plmBok = 0.0;
		double plmcelk = 0.0, plmcelkStred = 0.0, plmcelkBok = 0.0;
		bool bJeNevyrobeneRezivo = false;

		tw.WriteStartElement("optimalizace");
		tw.WriteAttributeString("nazev"  , simplex.nazev);
		tw.WriteAttributeString("typ_ulohy"  , simplex.typsimplexu.ToString());
		tw.WriteAttributeString("trideni", "rezivo");
		for (int i = 0; i < simplex.rezivo.Count; i++)
		    {
			v = (vysledek_detail)simplex.rezivo[i];
			if (v.typ == typ_promenne.vyrovnavaci & v.velikost_promenne > 0.0)
			    {
				bJeNevyrobeneRezivo = true;
				}			
			if (v.typ == typ_promenne.zakladni & v.velikost_promenne > 0.0)
			    {
				// When index_reziva changes, the previous group's summary (plm, then stred, bok
				// and celkem with yields as a percentage of plm) is written and its
				// vyrobene_rezivo closed before the next one opens. The first counted row skips
				// this because inRezivo starts at -1.
				if (v.index_reziva != inRezivo)
				    {
					if (inRezivo > -1)
					    {
						tw.WriteElementString("plm", string.Format("{0:0.000000}", plm));
						tw.WriteStartElement("stred");
						tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred));
						tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmStred / plm));
						tw.WriteEndElement();
						tw.WriteStartElement("bok");
						tw.WriteElementString("m3", string.Format("{0:0.000000}", plmBok));
						tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmBok / plm));
						tw.WriteEndElement();
						tw.WriteStartElement("celkem");
						tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred + plmBok));
						tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (plmStred + plmBok) / plm));
						tw.WriteEndElement();					
						tw.WriteEndElement();	
						}			
					plm = 0.0;
					plmStred = 0.0;
					plmBok = 0.0;
					inRezivo = v.index_reziva;			
					tw.WriteStartElement("vyrobene_rezivo");
					tw.WriteAttributeString("druh_porezu", v.porez.ToString());
					tw.WriteAttributeString("tloustka_stred_mm", v.tloustka.ToString());
					tw.WriteAttributeString("sirka_stred_mm",v.sirka.ToString());
					tw.WriteAttributeString("delka_stred_m", simplex.delka.ToString());
					}
				tw.WriteStartElement("skupina_suroviny");
				tw.WriteAttributeString("min_cep_cm", v.mincep.ToString());
				tw.WriteAttributeString("max_cep_cm", v.maxcep.ToString());
				
				// Each row's stred, bok and celkem volumes are velikost_promenne times the row's
				// yield fraction, and vytez is that fraction times 100.
				tw.WriteElementString("plm", string.Format("{0:0.000000}", v.velikost_promenne));
				tw.WriteStartElement("rezivo");
				tw.WriteStartElement("stred");
				tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne * v.vytezstred));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.vytezstred));
				tw.WriteEndElement();
				tw.WriteStartElement("bok");
				tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne * v.vytezbok));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.vytezbok));
				tw.WriteEndElement();
				tw.WriteStartElement("celkem");
				tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne * (v.vytezstred + v.vytezbok)));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (v.vytezbok + v.vytezstred)));
				tw.WriteEndElement();
				tw.WriteEndElement();		
				tw.WriteEndElement();
				// Group sums restart with every vyrobene_rezivo, while the plmcelk sums run over
				// all counted rows. Example: rows of 10 and 30 with vytezstred 0.5 and 0.4 give
				// plmStred 5 + 12 = 17 and a group vytez of 100·17/40 = 42.50.
				plm = plm + v.velikost_promenne;
				plmcelk = plmcelk + v.velikost_promenne;
				plmStred = plmStred + v.velikost_promenne * v.vytezstred;
				plmcelkStred = plmcelkStred + v.velikost_promenne * v.vytezstred;
				plmBok = plmBok + v.velikost_promenne * v.vytezbok; 
				plmcelkBok = plmcelkBok + v.velikost_promenne * v.vytezbok;
				}
			}
		// After the loop the last open group receives its summary and is closed. The grand totals
		// that follow are written directly inside optimalizace, with no wrapper element.
		tw.WriteElementString("plm", string.Format("{0:0.000000}", plm));
		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmStred / plm));
		tw.WriteEndElement();
		tw.WriteStartElement("bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmBok / plm));
		tw.WriteEndElement();
		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred + plmBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (plmStred + plmBok) / plm));
		tw.WriteEndElement();					
		tw.WriteEndElement();	

		tw.WriteElementString("plm", string.Format("{0:0.000000}", plmcelk));
		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmcelkStred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmcelkStred / plmcelk));
		tw.WriteEndElement();
		tw.WriteStartElement("bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmcelkBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmcelkBok / plmcelk));
		tw.WriteEndElement();
		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmcelkStred + plmcelkBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (plmcelkStred + plmcelkBok) / plmcelk));
		tw.WriteEndElement();
		
		// When ocenit is set, AgregaceCen reduces the rows to weighted per-unit values (each
		// written as cenova_vytez) and totals (each written as cena). rezivo_celkem adds the stred
		// and bok parts; piliny and stepky stay separate.
		if (simplex.ocenit == true)
		    {
			double CVytezStred, CCelkemStred, CVytezBok, CCelkemBok, CVytezPiliny, CCelkemPiliny, CVytezStepky, CCelkemStepky;
			string mena;
			AgregaceCen(simplex.rezivo, out CVytezStred, out CCelkemStred, out CVytezBok, out CCelkemBok, out CVytezPiliny, out CCelkemPiliny, out CVytezStepky, out CCelkemStepky, out mena);

			tw.WriteStartElement("oceneni");

			tw.WriteStartElement("rezivo_celkem");
			double cena = CVytezStred + CVytezBok;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemStred + CCelkemBok;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();
		
			tw.WriteStartElement("rezivo_stred");
			cena = CVytezStred;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemStred;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();

			tw.WriteStartElement("rezivo_bok");
			cena = CVytezBok;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemBok;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();

			tw.WriteStartElement("piliny");
			cena = CVytezPiliny;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemPiliny;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();

			tw.WriteStartElement("stepky");
			cena = CVytezStepky;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemStepky;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();
			tw.WriteEndElement();
			}

		// A second pass writes every positive vyrovnavaci row with its own volume. The flag from
		// the first pass only spares this pass when there are no such rows.
		if (bJeNevyrobeneRezivo == true)
		    {
			for (int i = 0; i < simplex.rezivo.Count; i++)
			    {
				v = (vysledek_detail)simplex.rezivo[i];
				if (v.typ == typ_promenne.vyrovnavaci & v.velikost_promenne > 0.0)
				    {
					tw.WriteStartElement("nevyrobene_rezivo");
					tw.WriteAttributeString("druh_porezu", v.porez.ToString());
					tw.WriteAttributeString("tloustka_stred_mm", v.tloustka.ToString());
					tw.WriteAttributeString("sirka_stred_mm",v.sirka.ToString());
					tw.WriteAttributeString("delka_stred_m", simplex.delka.ToString());
					tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne));
					tw.WriteEndElement();
					}
				}
			}
		tw.WriteEndElement();
		}

	public static void WriteOptimalizaceXmlSurovina(XmlTextWriter tw, vysledek_simplex simplex)
	    {
		// Writes the same report grouped by raw material. Rows come from simplex.drevina and are
		// grouped by index_suroviny into skupina_suroviny elements, each holding vyrobene_rezivo
		// entries, under the same adjacency rule. The nevyrobene scan and the AgregaceCen pricing
		// still read simplex.rezivo, so the prices reflect that list rather than drevina.
		vysledek_detail v;
		int inSurovina = -1;		
		double plm = 0.0, plmStred = 0.0, plmBok = 0.0;
		double plmcelk = 0.0, plmcelkStred = 0.0, plmcelkBok = 0.0;
		bool bJeNevyrobeneRezivo = false;

		tw.WriteStartElement("optimalizace");
		tw.WriteAttributeString("nazev"  , simplex.nazev);
		tw.WriteAttributeString("typ_ulohy"  , simplex.typsimplexu.ToString());
		tw.WriteAttributeString("trideni", "surovina");

		// Only the existence of a positive vyrovnavaci row matters here, so the scan stops at the
		// first one.
		for (int i = 0; i < simplex.rezivo.Count; i++)
		    {
			v = (vysledek_detail)simplex.rezivo[i];
			if (v.typ == typ_promenne.vyrovnavaci & v.velikost_promenne > 0.0)
			    {
				bJeNevyrobeneRezivo = true;
				break;
				}			
			}

		for (int i = 0; i < simplex.drevina.Count; i++)
		    {
			v = (vysledek_detail)simplex.drevina[i];
			if (v.typ == typ_promenne.zakladni & v.velikost_promenne > 0.0)
			    {
				// A change of index_suroviny closes the previous skupina_suroviny with its summary
				// and opens the next one, carrying mincep and maxcep from the first row of the new
				// group.
				if (v.index_suroviny != inSurovina)
				    {
					if (inSurovina > -1)
					    {
						tw.WriteElementString("plm", string.Format("{0:0.000000}", plm));
						tw.WriteStartElement("stred");
						tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred));
						tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmStred / plm));
						tw.WriteEndElement();
						tw.WriteStartElement("bok");
						tw.WriteElementString("m3", string.Format("{0:0.000000}", plmBok));
						tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmBok / plm));
						tw.WriteEndElement();
						tw.WriteStartElement("celkem");
						tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred + plmBok));
						tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (plmStred + plmBok) / plm));
						tw.WriteEndElement();					
						tw.WriteEndElement();
						}			
					plm = 0.0;
					plmStred = 0.0;
					plmBok = 0.0;
					inSurovina = v.index_suroviny;			
					tw.WriteStartElement("skupina_suroviny");
					tw.WriteAttributeString("min_cep_cm", v.mincep.ToString());
					tw.WriteAttributeString("max_cep_cm", v.maxcep.ToString());
					}
				tw.WriteStartElement("vyrobene_rezivo");
				tw.WriteAttributeString("druh_porezu", v.porez.ToString());
				tw.WriteAttributeString("tloustka_stred_mm", v.tloustka.ToString());
				tw.WriteAttributeString("sirka_stred_mm",v.sirka.ToString());
				tw.WriteAttributeString("delka_stred_m", simplex.delka.ToString());
				tw.WriteElementString("plm", string.Format("{0:0.000000}", v.velikost_promenne));
				tw.WriteStartElement("rezivo");
				tw.WriteStartElement("stred");
				tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne * v.vytezstred));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.vytezstred));
				tw.WriteEndElement();
				tw.WriteStartElement("bok");
				tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne * v.vytezbok));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * v.vytezbok));
				tw.WriteEndElement();
				tw.WriteStartElement("celkem");
				tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne * (v.vytezstred + v.vytezbok)));
				tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (v.vytezbok + v.vytezstred)));
				tw.WriteEndElement();
				tw.WriteEndElement();		
				tw.WriteEndElement();
				plm = plm + v.velikost_promenne;
				plmcelk = plmcelk + v.velikost_promenne;
				plmStred = plmStred + v.velikost_promenne * v.vytezstred;
				plmcelkStred = plmcelkStred + v.velikost_promenne * v.vytezstred;
				plmBok = plmBok + v.velikost_promenne * v.vytezbok; 
				plmcelkBok = plmcelkBok + v.velikost_promenne * v.vytezbok;
				}
			}
		// As in the lumber-sorted version, the last group is summarised and closed here, and the
		// grand totals follow directly inside optimalizace.
		tw.WriteElementString("plm", string.Format("{0:0.000000}", plm));
		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmStred / plm));
		tw.WriteEndElement();
		tw.WriteStartElement("bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmBok / plm));
		tw.WriteEndElement();
		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmStred + plmBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (plmStred + plmBok) / plm));
		tw.WriteEndElement();					
		tw.WriteEndElement();	

		tw.WriteElementString("plm", string.Format("{0:0.000000}", plmcelk));
		tw.WriteStartElement("stred");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmcelkStred));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmcelkStred / plmcelk));
		tw.WriteEndElement();
		tw.WriteStartElement("bok");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmcelkBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * plmcelkBok / plmcelk));
		tw.WriteEndElement();
		tw.WriteStartElement("celkem");
		tw.WriteElementString("m3", string.Format("{0:0.000000}", plmcelkStred + plmcelkBok));
		tw.WriteElementString("vytez", string.Format("{0:0.00}", 100.0 * (plmcelkStred + plmcelkBok) / plmcelk));
		tw.WriteEndElement();
		
		if (simplex.ocenit == true)
		    {
			double CVytezStred, CCelkemStred, CVytezBok, CCelkemBok, CVytezPiliny, CCelkemPiliny, CVytezStepky, CCelkemStepky;
			string mena;
			AgregaceCen(simplex.rezivo, out CVytezStred, out CCelkemStred, out CVytezBok, out CCelkemBok, out CVytezPiliny, out CCelkemPiliny, out CVytezStepky, out CCelkemStepky, out mena);

			tw.WriteStartElement("oceneni");

			tw.WriteStartElement("rezivo_celkem");
			double cena = CVytezStred + CVytezBok;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemStred + CCelkemBok;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();
		
			tw.WriteStartElement("rezivo_stred");
			cena = CVytezStred;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemStred;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();

			tw.WriteStartElement("rezivo_bok");
			cena = CVytezBok;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemBok;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();

			tw.WriteStartElement("piliny");
			cena = CVytezPiliny;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemPiliny;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();

			tw.WriteStartElement("stepky");
			cena = CVytezStepky;
			tw.WriteStartElement("cenova_vytez");
			tw.WriteAttributeString("mena", mena);
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteStartElement("cena");
			tw.WriteAttributeString("mena", mena);
			cena = CCelkemStepky;
			tw.WriteString(string.Format("{0:0.00}", cena));
			tw.WriteEndElement();
			tw.WriteEndElement();
			tw.WriteEndElement();
			}

		if (bJeNevyrobeneRezivo == true)
		    {
			for (int i = 0; i < simplex.rezivo.Count; i++)
			    {
				v = (vysledek_detail)simplex.rezivo[i];
				if (v.typ == typ_promenne.vyrovnavaci & v.velikost_promenne > 0.0)
				    {
					tw.WriteStartElement("nevyrobene_rezivo");
					tw.WriteAttributeString("druh_porezu", v.porez.ToString());
					tw.WriteAttributeString("tloustka_stred_mm", v.tloustka.ToString());
					tw.WriteAttributeString("sirka_stred_mm",v.sirka.ToString());
					tw.WriteAttributeString("delka_stred_m", simplex.delka.ToString());
					tw.WriteElementString("m3", string.Format("{0:0.000000}", v.velikost_promenne));
					tw.WriteEndElement();
					}
				}
			}
		tw.WriteEndElement();
		}

	/// <summary>
	/// Lists rezivoBok entries as deska elements with their own m3 and pocet, then writes the
	/// summed m3 and pocet. With an empty nazev no optimalizace wrapper is opened or closed, so
	/// vyrobene_rezivo_bok is written wherever tw currently stands. nazev must not be null because
	/// its Length is read.
	/// </summary>
	public static void WriteOptimalizaceXmlBok(XmlTextWriter tw, string nazev, ArrayList bok)
	    {
		rezivoBok rbok;
		double pocet_celkem = 0.0;
		double objem_celkem = 0.0;
	
		if (nazev.Length > 0)
		    {
			tw.WriteStartElement("optimalizace");
			tw.WriteAttributeString("nazev"  , nazev);
			}

		tw.WriteStartElement("vyrobene_rezivo_bok");
		for (int i = 0; i < bok.Count; i++)
		    {
			rbok = (rezivoBok)bok[i];
			tw.WriteStartElement("deska");
			tw.WriteAttributeString("tloustka_mm", rbok.tloustka.ToString());
			tw.WriteAttributeString("sirka_mm", rbok.sirka.ToString());
			tw.WriteAttributeString("delka_m", string.Format("{0:0.000}", rbok.delka));
			tw.WriteElementString("m3", string.Format("{0:0.000000}", rbok.objem));
			// pocet is a double and is written with three decimals, so fractional board counts
			// survive; the totals are plain sums of the listed entries.
			tw.WriteElementString("pocet", string.Format("{0:0.000}", rbok.pocet));
			tw.WriteEndElement();
			pocet_celkem = pocet_celkem + rbok.pocet;
			objem_celkem = objem_celkem + rbok.objem;
			}

		tw.WriteElementString("m3", string.Format("{0:0.000000}", objem_celkem));
		tw.WriteElementString("pocet", string.Format("{0:0.000}", pocet_celkem));
		tw.WriteEndElement();
		if (nazev.Length > 0)
		    tw.WriteEndElement();
		}
	#endregion
	#region SUROVINY
	//-----------------Funkce pro manipulaci se surovinou-------------
	public static surovina KopieSuroviny(surovina sur)
	    {
		// Builds new lists so that adding or removing entries in the copy leaves sur unchanged.
		// surovina_orig and surovina_detail are value types (PrectiSurovinu fills them without
		// new), so each Add boxes a separate copy, and later changes to one list's items do not
		// reach the other.
		surovina KS = new surovina();
		surovina_orig so;
		surovina_detail sd;
		int i;
		KS.surovinaorig = new ArrayList();
		for (i = 0; i < sur.surovinaorig.Count; i++)
		    {
			so = (surovina_orig)sur.surovinaorig[i];
			KS.surovinaorig.Add(so);
			}
		KS.surovinadetail = new ArrayList();
		for (i = 0; i < sur.surovinadetail.Count; i++)
		    {
			sd = (surovina_detail)sur.surovinadetail[i];
			KS.surovinadetail.Add(sd);
			}
		return KS;
		}

	public static surovina PrazdnaSurovina()
	    {
		// Returns a surovina whose two lists exist but are empty, so callers can read Count or Add
		// without a null check.
		surovina PS = new surovina();
		PS.surovinaorig = new ArrayList();
		PS.surovinadetail = new ArrayList();
		return PS;
		}

	public static void ZapisSurovinu(surovina s, BinaryWriter w)
	    {
		// Binary layout: an Int32 count, then three doubles per group (mincep, maxcep, plm), then
		// an Int32 count and, per detail row, two doubles (cep, plm) and a one-byte bool hranice.
		// PrectiSurovinu reads exactly this sequence, so the two must change together.
		w.Write(s.surovinaorig.Count);
		surovina_orig so;
		for (int i = 0; i < s.surovinaorig.Count; i++)
		    {
			so = (surovina_orig)s.surovinaorig[i];
			w.Write((double)so.mincep);
			w.Write((double)so.maxcep);
			w.Write((double)so.plm);
			}
		w.Write(s.surovinadetail.Count);
		for (int i = 0; i < s.surovinadetail.Count; i++)
		    {
			surovina_detail sd = (surovina_detail)s.surovinadetail[i];
			w.Write((double)sd.cep);
			w.Write((double)sd.plm);
			w.Write((bool)sd.hranice);
			}
		}

	public static  bool ZapisSouborSurovinyOK(string soubor, surovina s, out string err)
	    {
            	// Returns true only when the whole write succeeded. Any exception, such as a
            	// missing folder or a locked file, is caught and its Message returned in err. An
            	// existing file is deleted first so that FileMode.CreateNew can create it again.
            	// If the write then fails, the previous file is already gone. vys is set before
            	// the Close calls, so a failure while closing still ends in the catch with false.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisSurovinu(s, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiSurovinu(out surovina sur, BinaryReader r)
	    {
		// Reads the layout that ZapisSurovinu writes. A short or foreign file makes ReadInt32 or
		// ReadDouble throw, for example EndOfStreamException, which CtiSouborSurovinyOK catches.
		// sur is assigned only at the end, so after a throw the caller's variable still holds what
		// it held before the call.
		surovina S = new surovina();
		S.surovinaorig = new ArrayList();
		surovina_orig so;
		int i;
		int pocetorig = r.ReadInt32();
		for (i = 0; i < pocetorig; i++)
		    {
			// so is a struct declared without new, so all three of its fields must be assigned
			// before Add can box it. Adding a field to surovina_orig would stop this from
			// compiling until the new field is read here too. The same holds for sd and
			// surovina_detail below.
			so.mincep = r.ReadDouble();
			so.maxcep = r.ReadDouble();
			so.plm = r.ReadDouble();
			S.surovinaorig.Add(so);
			}
		S.surovinadetail = new ArrayList();
		int pocetdetail = r.ReadInt32();
		for (i = 0; i < pocetdetail; i++)
		    {
			surovina_detail sd;
			sd.cep = r.ReadDouble();
			sd.plm = r.ReadDouble();
			sd.hranice = r.ReadBoolean();
			S.surovinadetail.Add(sd);
			}
		sur = S;
		}

	public static  bool CtiSouborSurovinyOK(string soubor, out surovina s, out string err)
	    {
            	// On failure returns false with err set, and s keeps the new surovina created
            	// before the try rather than a partly read one. A missing file fails at
            	// FileMode.Open.
            	err = "";
		s = new surovina();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiSurovinu(out s, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}

	public static bool CtiXMLSouborSurovinyOK(string soubor, out surovina s, out string err)
	    {
            	// Reads groups from every skupina_suroviny element anywhere in the document; the
            	// check for a surovina element is separate and does not make it the parent. Each
            	// group is validated in turn, and the method returns false with a message in err
            	// at the first problem. On success the groups go to Aproximace, which fills
            	// surovinadetail.
            	err = "";
		s = new surovina();
		s.surovinaorig = new ArrayList();
		s.surovinadetail = new ArrayList();
		XmlDocument doc = new XmlDocument();
		try 
		    {
            		doc.Load(soubor);
		    }   
		catch (Exception ex) 
		    {
			err =  "Chyba při čtení XML souboru se surovinou: \n" + ex.Message;
			return false;
		    }
		XmlNodeList NodeList;
		XmlAttribute ATMinCep, ATMaxCep;
		int MinCep, MaxCep;
		int MinCepOld;
		surovina_orig szo;

		NodeList = doc.GetElementsByTagName("surovina");
		if ( NodeList.Count == 0 )
		    {
			err = "Chybí kořenový uzel <surovina> , soubor pravděpodobně neobsahuje údaje o pilařské surovině."; 
			return false; 
		        }
		NodeList = doc.GetElementsByTagName("skupina_suroviny");
		if ( NodeList.Count == 0 )
		    {
			err = "Soubor neobsahuje žádné údaje o skupinách suroviny."; 
			return false; 
		        }
		// MaxCepOld starts at -1 so the first group skips the contiguity check. Every later group
		// must start exactly one above the previous maxcep. Example: after a group 20–24, a
		// min_cep_cm of 25 passes while 24 or 26 is rejected.
		int MaxCepOld = -1;
		foreach(XmlNode node in NodeList) 
		    {
			szo = new surovina_orig();
                        ATMinCep = node.Attributes["min_cep_cm"];
			if (ATMinCep == null) 
			    {
				err = "Uzel: \n";
				err = err + node.OuterXml + "\n";
				err = err + "neobsahuje atribut <min_cep_cm>";
				return false;
				}
		        // int.Parse accepts only whole numbers, so 20.5 or an empty attribute falls into
		        // the catch and returns the positive-integer message. Zero and negatives are
		        // rejected separately below.
		        try 
		            {
				MinCep = int.Parse(ATMinCep.Value);
				}
			    catch 
		                {
				err = "Minimální čepový průměr v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřen v cm jako celé kladné číslo";
				return false;
				}
			if (MinCep <= 0) 
			    {
				err = "Minimální čepový průměr v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřen v cm jako celé kladné číslo";
				return false;
				}
			if (MaxCepOld > 0) 
			    {
				if (MaxCepOld + 1 != MinCep) 
			            {
					err = "Minimální čepový průměr v uzlu:\n";
					err = err + node.OuterXml + "\n";
					err = err + "musí být právě o jeden cm větší než maximální čepový průměr v předcházejícím uzlu:\n";
					err = err + node.PreviousSibling.OuterXml;
					return false;
					}
				}
			szo.mincep = System.Convert.ToDouble(MinCep);
			MinCepOld = MinCep;
			ATMaxCep = node.Attributes["max_cep_cm"];
			if (ATMaxCep == null) 
			    {
				err = "Uzel: \n";
				err = err + node.OuterXml + "\n";
				err = err + "neobsahuje atribut <max_cep_cm>";
				return false;
				}
		        try 
		            {
				MaxCep = int.Parse(ATMaxCep.Value);
				}
			    catch 
		                {
				err = "Maximální čepový průměr v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřen v cm jako celé kladné číslo";
				return false;
				}
			if (MaxCep <= 0) 
			    {
				err = "Maximální čepový průměr v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřen v cm jako celé kladné číslo";
				return false;
				}
			// MinCepOld holds this node's minimum at this point, so the check compares max_cep_cm
			// with the same node's min_cep_cm. A one-cm group such as 30–30 is allowed.
			if (MaxCep < MinCepOld) 
			    {
				err = "Maximální čepový průměr v uzlu:\n";
				err = err + node.OuterXml + "\n";
				err = err + "nesmí být menší než minimální čepový průměr ve stejném uzlu";
				return false;
				}
			MaxCepOld = MaxCep;
			szo.maxcep = System.Convert.ToDouble(MaxCep);
		        try 
		            {
				// The element's InnerText is parsed with double.Parse under the current culture.
				// The decimal separator expected in the plm text therefore follows the machine's
				// settings; surrounding whitespace is accepted.
				szo.plm = System.Double.Parse(node.InnerText);
				}
			    catch 
		                {
				err = "Množství suroviny v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřeno v plm jako nezáporné reálné číslo";
				return false;
				}
			if (szo.plm < 0.0) 
			    {
				err = "Množství suroviny v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřeno v plm jako nezáporné reálné číslo";
				return false;
				}
			s.surovinaorig.Add(szo);
			}
		// Aproximace numbers its rows from the first mincep in one-cm steps, so it relies on the
		// ascending, gap-free order checked above.
		s.surovinadetail = Aproximace(s.surovinaorig);
		return true;
		}

	#endregion
        #region REZIVO
	//-----------------Funkce pro manipulaci s rezivem-------------
	public static rezivo KopieReziva(rezivo rez)
	    {
		// Copies into a new list. rezivo_simplex is a value type (PrectiRezivo fills one without
		// new), so each entry in the copy is independent.
		rezivo KR = new rezivo();
		rezivo_simplex rs;
		KR.rezivosimplex = new ArrayList();
		for (int i = 0; i < rez.rezivosimplex.Count; i++)
		    {
			rs = (rezivo_simplex)rez.rezivosimplex[i];
			KR.rezivosimplex.Add(rs);
			}
		return KR;
		}

	/// <summary>
	/// Returns a rezivo whose list exists and is empty.
	/// </summary>
	public static rezivo PrazdneRezivo()
	    {
		rezivo PR = new rezivo();
		PR.rezivosimplex = new ArrayList();
		return PR;
		}

	public static void ZapisRezivo(rezivo r, BinaryWriter w)
	    {
		// Per entry this writes tloustka, sirka and fragmentsirky as doubles, porez as Int32,
		// rozriznutadren as a bool, then minimum and maximum as doubles, all after an Int32 count.
		// PrectiRezivo reads the same sequence and casts the Int32 back to druh_porezu; C# accepts
		// any int in that cast, even one that names no member.
		w.Write(r.rezivosimplex.Count);
		rezivo_simplex rs;
		for (int i = 0; i < r.rezivosimplex.Count; i++)
		    {
			rs = (rezivo_simplex)r.rezivosimplex[i];
			w.Write((double)rs.tloustka);
			w.Write((double)rs.sirka);
			w.Write((double)rs.fragmentsirky);
			w.Write((int)rs.porez);
			w.Write((bool)rs.rozriznutadren);
			w.Write((double)rs.minimum);
			w.Write((double)rs.maximum);
			}
		}

	public static  bool ZapisSouborRezivaOK(string soubor, rezivo r, out string err)
	    {
            	// Uses the same delete-then-CreateNew sequence and error handling as
            	// ZapisSouborSurovinyOK: true only when the whole write succeeded, otherwise false
            	// and the exception's Message in err.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisRezivo(r, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiRezivo(out rezivo rez, BinaryReader rd)
	    {
		// rs is a struct declared without new, so every one of its seven fields must be read
		// before Add. Adding a field to rezivo_simplex means adding a read here and a write in
		// ZapisRezivo at the same position.
		rezivo R = new rezivo();
		R.rezivosimplex = new ArrayList();
		rezivo_simplex rs;
		int pocet = rd.ReadInt32();
		for (int i = 0; i < pocet; i++)
		    {
			rs.tloustka = rd.ReadDouble();
			rs.sirka = rd.ReadDouble();
			rs.fragmentsirky = rd.ReadDouble();
			rs.porez = (druh_porezu)rd.ReadInt32();
			rs.rozriznutadren = rd.ReadBoolean();
			rs.minimum = rd.ReadDouble();
			rs.maximum = rd.ReadDouble();
			R.rezivosimplex.Add(rs);
			}
		rez = R;
		}

	public static  bool CtiSouborRezivaOK(string soubor, out rezivo r, out string err)
	    {
            	// On failure r keeps the new rezivo created before the try, and err carries the
            	// exception's Message.
            	err = "";
		r = new rezivo();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiRezivo(out r, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}
	public static bool CtiXMLSouborRezivaOK(string soubor, out rezivo r, out string err)
	    {
            	// Builds one rezivo_simplex per rozmer_reziva element anywhere in the document,
            	// after confirming that a rezivo_optimalizace element exists, and stops with a
            	// message at the first invalid element. Fields start at -1, none or false so the
            	// checks below can tell what has been read. minimum and maximum stay -1 when their
            	// child elements are missing, and fragmentsirky stays -1 except for
            	// ostro_s_omitanim.
            	err = "";
		r = new rezivo();
		r.rezivosimplex = new ArrayList();
		XmlDocument doc = new XmlDocument();
		try 
		    {
            		doc.Load(soubor);
		    }   
		catch (Exception ex) 
		    {
			err = "Chyba při čtení XML souboru s řezivem: \n" + ex.Message;
			return false;
		    }
		XmlNodeList NodeList;
		XmlNodeList ChildNodes;
		int IRez;
		double DRez;
		XmlAttribute ATDruhPorezu, ATTloustkaStred, ATSirkaStred, ATPovinnostRozriznuti, ATIntervalZmenySirky;
		rezivo_simplex rv ;
		NodeList = doc.GetElementsByTagName("rezivo_optimalizace");
		if ( NodeList.Count == 0 )
		    {
			err = "Chybí kořenový uzel <rezivo_optimalizace> , soubor pravděpodobně neobsahuje údaje o řezivu."; 
			return false; 
		        }
		NodeList = doc.GetElementsByTagName("rozmer_reziva");
		if ( NodeList.Count == 0 )
		    {
			err = "Soubor neobsahuje žádné údaje o jednotlivých rozměrech řeziva a požadovaném množství."; 
			return false; 
		        }

		foreach(XmlNode node in NodeList) 
		    {
			rv = new rezivo_simplex();
			rv.tloustka = -1;
			rv.sirka = -1;
			rv.minimum = -1;
			rv.maximum = -1;
			rv.porez = druh_porezu.none;
			rv.rozriznutadren = false;
			rv.fragmentsirky = - 1;

			ATDruhPorezu = node.Attributes["druh_porezu"];
			if (ATDruhPorezu == null) 
			    {
				err = "Uzel: \n";
				err = err + node.OuterXml + "\n";
				err = err + "neobsahuje atribut <druh_porezu>";
				return false;
				}
			// druh_porezu must equal one of three exact strings. string.Compare with two arguments
			// is case-sensitive, so "Prizma" stays none and is rejected as unsupported.
			if (string.Compare(ATDruhPorezu.Value, "prizma" ) == 0) rv.porez = druh_porezu.prizma;
			if (string.Compare(ATDruhPorezu.Value, "na_ostro") == 0) rv.porez = druh_porezu.na_ostro;
			if (string.Compare(ATDruhPorezu.Value, "ostro_s_omitanim") == 0) rv.porez = druh_porezu.ostro_s_omitanim;

			if (rv.porez == druh_porezu.none)
			    {
				err = "Uzel: \n";
				err = err + node.OuterXml + "\n";
				err = err + "neobsahuje podporovaný (t.j. přípustný) druh pořezu";
				return false;
				}
			ATTloustkaStred = node.Attributes["tloustka_stred_mm"];
			if (ATTloustkaStred == null) 
			    {
				err = "Uzel: \n";
				err = err + node.OuterXml + "\n";
				err = err + "neobsahuje atribut <tloustka_stred_mm>";
				return false;
				}
		        try 
		            {
				IRez = int.Parse(ATTloustkaStred.Value);
				}
			    catch 
		                {
				err = "Tloušťka středového řeziva v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřena v mm jako celé kladné číslo";
				return false;
				}
			// Thickness and width must be positive whole numbers; they are stored as doubles once
			// validated.
			if (IRez <= 0) 
			    {
				err = "Tloušťka středového řeziva v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřena v mm jako celé kladné číslo";
				return false;
				}
			rv.tloustka = System.Convert.ToDouble(IRez);
			ATSirkaStred = node.Attributes["sirka_stred_mm"];
			if (ATSirkaStred == null) 
			    {
				err = "Uzel: \n";
				err = err + node.OuterXml + "\n";
				err = err + "neobsahuje atribut <sirka_stred_mm>";
				return false;
				}
		        try 
		            {
				IRez = int.Parse(ATSirkaStred.Value);
				}
			    catch 
		                {
				err = "Šířka středového řeziva v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřena v mm jako celé kladné číslo";
				return false;
				}
			if (IRez <= 0) 
			    {
				err = "Šířka středového řeziva v uzlu: \n";
				err = err + node.OuterXml + "\n";
				err = err + "musí být vyjádřena v mm jako celé kladné číslo";
				return false;
				}
			rv.sirka = System.Convert.ToDouble(IRez);

			// povinnost_rozriznuti_drene is optional and is read only for na_ostro and
			// ostro_s_omitanim. "ano" sets rozriznutadren, "ne" leaves it false, and any other
			// value is an error. For prizma the attribute is ignored.
			if (rv.porez == druh_porezu.na_ostro || rv.porez == druh_porezu.ostro_s_omitanim )
			    {
				ATPovinnostRozriznuti = node.Attributes["povinnost_rozriznuti_drene"];
				if (ATPovinnostRozriznuti != null) 
				    {
					if (string.Compare(ATPovinnostRozriznuti.Value, "ano")==0)
					    rv.rozriznutadren = true;
					if (string.Compare(ATPovinnostRozriznuti.Value, "ano")!=0 && string.Compare(ATPovinnostRozriznuti.Value, "ne")!=0)
					    {
					    	err = "Údaj o povinnosti rozříznutí dřeně v případě pořezu na ostro  v uzlu: \n";
						err = err + node.OuterXml + "\n";
						err = err + "obsahuje nepřípustný údaj (povoleno: ano,ne)";
						return false;
						}
					}
				}			
			// interval_zmeny_sirky_mm is required only for ostro_s_omitanim, must be a positive
			// whole number, and becomes fragmentsirky.
			if (rv.porez == druh_porezu.ostro_s_omitanim )
			    {
				ATIntervalZmenySirky = node.Attributes["interval_zmeny_sirky_mm"];
				if (ATIntervalZmenySirky == null) 
				    {
					err = "Uzel: \n";
					err = err + node.OuterXml + "\n";
					err = err + "neobsahuje atribut <interval_zmeny_sirky_mm> pro pořez na ostro s omítáním";
					return false;
					}
		        	try 
		            	    {
					IRez = int.Parse(ATIntervalZmenySirky.Value);
					}
			    	catch 
		                    {
					err = "Hodnota intervalu změny šířky středového řeziva (při pořezu na ostro s omítáním) v uzlu: \n";
					err = err + node.OuterXml + "\n";
					err = err + "musí být vyjádřena v mm jako celé kladné číslo";
					return false;
					}
				if (IRez <= 0) 
			            {
					err = "Hodnota intervalu změny šířky středového řeziva (při pořezu na ostro s omítáním) v uzlu: \n";
					err = err + node.OuterXml + "\n";
					err = err + "musí být vyjádřena v mm jako celé kladné číslo";
					return false;
					}
				rv.fragmentsirky = System.Convert.ToDouble(IRez);
				}
			// Only child elements named minimum_m3 and maximum_m3 are used; other children,
			// including text and comments, are skipped. A second occurrence is detected by the
			// stored value already being 0 or more, and this works only because both fields start
			// at -1.
			ChildNodes = node.ChildNodes;
                        if ( ChildNodes.Count > 0)
			    {
				foreach(XmlNode cnode in ChildNodes) 
				    {
					if (string.Compare(cnode.Name, "minimum_m3" )==0)
					    {
					    	if (rv.minimum >= 0)
					            {
						 	err = "Uzel: \n";
							err = err + node.OuterXml + "\n";
							err = err + "obsahuje více poduzlů typu 'minimum_m3'";
							return false;
    							}
						try 
		           			    {
							DRez = double.Parse(cnode.InnerText);
							}
			    			catch 
		                    		    {
							err = "Požadované minimální množství středového řeziva v uzlu: \n";
							err = err + node.OuterXml + "\n";
							err = err + "musí být vyjádřeno v m3 jako nezáporné reálné číslo";
							return false;
							}
						if (DRez < 0) 
						    {
					    		err = "Požadované minimální množství středového řeziva v uzlu: \n";
							err = err + node.OuterXml + "\n";
							err = err + "musí být vyjádřeno v m3 jako nezáporné reálné číslo";
							return false;
							}
						rv.minimum = DRez;	
						
						}
					if (string.Compare(cnode.Name, "maximum_m3" )==0)
					    {
					    	if (rv.maximum >= 0)
					            {
						 	err = "Uzel: \n";
							err = err + node.OuterXml + "\n";
							err = err + "obsahuje více poduzlů typu 'maximum_m3'";
							return false;
    							}
						try 
		           			    {
							DRez = double.Parse(cnode.InnerText);
							}
			    			catch 
		                    		    {
							err = "Požadované maximální množství středového řeziva v uzlu: \n";
							err = err + node.OuterXml + "\n";
							err = err + "musí být vyjádřeno v m3 jako nezáporné reálné číslo";
							return false;
							}
						if (DRez < 0) 
						    {
					    		err = "Požadované maximální množství středového řeziva v uzlu: \n";
							err = err + node.OuterXml + "\n";
							err = err + "musí být vyjádřeno v m3 jako nezáporné reálné číslo";
							return false;
							}
						rv.maximum = DRez;	
						}
					// The order check runs after every child, so it fails as soon as both values
					// are known. Example: minimum 5 with maximum 3 is rejected, while 3 with 3
					// passes. When either value is missing the check is skipped.
					if (rv.minimum >= 0 && rv.maximum >= 0 && rv.minimum > rv.maximum) 
						{
					    	err = "Požadované maximální množství středového řeziva v uzlu: \n";
						err = err + node.OuterXml + "\n";
						err = err + "nemůže být menší než požadované minimální množství středového řeziva";
						return false;
						}
					}
				}
			// Each validated element adds one entry in document order; the method returns true
			// only after every rozmer_reziva element has passed.
			r.rezivosimplex.Add(rv);
			}
		return true;
		}
	#endregion
        #region REZIVOT
	//-----------------Funkce pro manipulaci s rezivem pro transporty-------------
	public static rezivoT KopieRezivaT(rezivoT rez)
	    {
		// Copies delka, druhvyteze, rozsahskupiny and pocetskladek, then rebuilds stredoverezivo
		// so the copy's list can change independently. stredove_rezivo is a value type, so each
		// entry is a separate copy.
		rezivoT KR = new rezivoT();
		stredove_rezivo rs;
		KR.delka = rez.delka;
		KR.druhvyteze = rez.druhvyteze;
		KR.rozsahskupiny = rez.rozsahskupiny;
		KR.pocetskladek = rez.pocetskladek;
		KR.stredoverezivo = new ArrayList();
		for (int i = 0; i < rez.stredoverezivo.Count; i++)
		    {
			rs = (stredove_rezivo)rez.stredoverezivo[i];
			KR.stredoverezivo.Add(rs);
			}
		return KR;
		}

	public static rezivoT PrazdneRezivoT()
	    {
		// delka, rozsahskupiny and pocetskladek start at -1, druhvyteze at stred, and the list
		// empty.
		rezivoT PR = new rezivoT();
		PR.delka = -1;
		PR.druhvyteze = druh_vyteze.stred;
		PR.stredoverezivo = new ArrayList();
		PR.rozsahskupiny = -1;
		PR.pocetskladek = -1;
		return PR;
		}

	public static void ZapisRezivoT(rezivoT r, BinaryWriter w)
	    {
		// Order: delka as a double, druhvyteze as Int32, an Int32 count with tloustka/sirka double
		// pairs, then rozsahskupiny and pocetskladek. PrectiRezivoT reads those last two with
		// ReadInt32, so they must be written as four-byte ints in that position.
		w.Write((double)r.delka);
		w.Write((int)r.druhvyteze);
		w.Write(r.stredoverezivo.Count);
		stredove_rezivo rs;
		for (int i = 0; i < r.stredoverezivo.Count; i++)
		    {
			rs = (stredove_rezivo)r.stredoverezivo[i];
			w.Write((double)rs.tloustka);
			w.Write((double)rs.sirka);
			}
		w.Write(r.rozsahskupiny);
		w.Write(r.pocetskladek);
		}

	public static  bool ZapisSouborRezivaTOK(string soubor, rezivoT r, out string err)
	    {
            	// Same delete-then-create pattern as the other file writers, with the exception
            	// message returned in err.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisRezivoT(r, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiRezivoT(out rezivoT rez, BinaryReader rd)
	    {
		// Mirrors ZapisRezivoT field for field. rs is a struct with exactly the two fields read
		// here, or this would not compile without new.
		rezivoT R = new rezivoT();
		R.delka = rd.ReadDouble();
		R.druhvyteze = (druh_vyteze)rd.ReadInt32();
		R.stredoverezivo = new ArrayList();
		stredove_rezivo rs;
		int pocet = rd.ReadInt32();
		for (int i = 0; i < pocet; i++)
		    {
			rs.tloustka = rd.ReadDouble();
			rs.sirka = rd.ReadDouble();
			R.stredoverezivo.Add(rs);
			}
		R.rozsahskupiny = rd.ReadInt32();
		R.pocetskladek = rd.ReadInt32();
		rez = R;
		}

	public static  bool CtiSouborRezivaTOK(string soubor, out rezivoT r, out string err)
	    {
            	err = "";
		// On failure r keeps the new rezivoT created before the try.
		r = new rezivoT();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiRezivoT(out r, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}
	#endregion
        #region CENIK
	//-----------------Funkce pro manipulaci s cenikem-------------
	public static cenik KopieCeniku(cenik ceny)
	    {
		// Copies the scalars and rebuilds ceny while keeping the entries' order. Order matters
		// because Cena1m3Reziva returns the first matching entry. cena_desky is a value type, so
		// the entries are independent copies.
		cenik KC = new cenik();
		cena_desky cd;
		KC.cena_pilin = ceny.cena_pilin;
		KC.cena_stepek = ceny.cena_stepek;
		KC.mena = ceny.mena;
		KC.ceny = new ArrayList();
		for (int i = 0; i < ceny.ceny.Count; i++)
		    {
			cd = (cena_desky)ceny.ceny[i];
			KC.ceny.Add(cd);
			}
		return KC;
		}

	public static cenik PrazdnyCenik()
	    {
		// cena_pilin and cena_stepek start at -1. With positive yields, OcenitVariantu then gives
		// negative piliny and stepky values, and the XML writers emit no price elements for values
		// that are not positive.
		cenik PC = new cenik();
		PC.cena_pilin = -1;
		PC.cena_stepek = -1;
		PC.mena = "Kč";
		PC.ceny = new ArrayList();
		return PC;
		}

	public static void ZapisCenik(cenik c, BinaryWriter w)
	    {
		// mena is written with BinaryWriter.Write(string), a length prefix followed by UTF-8 bytes
		// by default, which ReadString in PrectiCenik expects. zpracovani and druh go out as
		// Int32, the range bounds and cena as doubles, in the order PrectiCenik reads them.
		w.Write(c.cena_pilin);
		w.Write(c.cena_stepek);
		w.Write(c.mena);
		w.Write(c.ceny.Count);
		cena_desky cd;
		for (int i = 0; i < c.ceny.Count; i++)
		    {
			cd = (cena_desky)c.ceny[i];
			w.Write(cd.tloustka_od);
			w.Write(cd.tloustka_do);
			w.Write(cd.sirka_od);
			w.Write(cd.sirka_do);
			w.Write(cd.delka_od);
			w.Write(cd.delka_do);
			w.Write((int)cd.zpracovani);
			w.Write((int)cd.druh);
			w.Write(cd.cena);
			}
		}

	public static  bool ZapisSouborCenikuOK(string soubor, cenik c, out string err)
	    {
            	// Same delete-then-create pattern and error reporting as the other file writers.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisCenik(c, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiCenik(out cenik ceny, BinaryReader r)
	    {
		// cd is a struct filled field by field; all nine fields must be read before it is added,
		// so a new field in cena_desky needs a matching read here and a write in ZapisCenik.
		cenik C = new cenik();
		C.ceny = new ArrayList();
		C.cena_pilin = r.ReadDouble();
		C.cena_stepek = r.ReadDouble();
		C.mena = r.ReadString();
		int pocet = r.ReadInt32();
		cena_desky cd;
		for (int i = 0; i < pocet; i++)
		    {
			cd.tloustka_od = r.ReadDouble();
			cd.tloustka_do = r.ReadDouble();
			cd.sirka_od = r.ReadDouble();
			cd.sirka_do = r.ReadDouble();
			cd.delka_od = r.ReadDouble();
			cd.delka_do = r.ReadDouble();
			cd.zpracovani = (zpusob_zpracovani)r.ReadInt32();
			cd.druh = (druh_reziva)r.ReadInt32();
			cd.cena = r.ReadDouble();
			C.ceny.Add(cd);
			}
		ceny = C;
		}

	public static  bool CtiSouborCenikuOK(string soubor, out cenik c, out string err)
	    {
            	err = "";
		// On failure c keeps the new cenik created before the try, and err holds the exception's
		// Message.
		c = new cenik();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiCenik(out c, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}

	#endregion
        #region TECHNOLOG
	//-----------------Funkce pro manipulaci s technologickými parametry-------------

	public static technologie KopieTechnologie(technologie tech)
	    {
		// Copies every scalar and flag and rebuilds each list, so the copy's lists can be edited
		// without affecting tech. rozmer and spara are copied in one loop bounded by rozmer's
		// Count, so spara must hold at least that many entries or the index throws.
		technologie KT = new technologie();
		KT.ReSpT = tech.ReSpT;
		KT.ReSpZ = tech.ReSpZ;
		KT.ReSpOmit = tech.ReSpOmit;
		KT.Q1 = tech.Q1;
		KT.Q2 = tech.Q2;
		KT.OblStr = tech.OblStr;
		KT.OblBok = tech.OblBok;
		KT.MxSt = tech.MxSt;
		KT.MxBT = tech.MxBT;
		KT.MxBZ = tech.MxBZ;
		KT.BoKrok = tech.BoKrok;
		KT.MinBok = tech.MinBok;
		KT.Sbihav = tech.Sbihav;
		KT.sparyT.rozmer = new ArrayList();
		KT.sparyT.spara = new ArrayList();
		int i, pocet = tech.sparyT.rozmer.Count;
		for (i = 0; i < pocet; i++)
		    {
		 	KT.sparyT.rozmer.Add(tech.sparyT.rozmer[i]);
			KT.sparyT.spara.Add(tech.sparyT.spara[i]);
			}
		KT.sparyZ.rozmer = new ArrayList();
		KT.sparyZ.spara = new ArrayList();
		pocet = tech.sparyZ.rozmer.Count;
		for (i = 0; i < pocet; i++)
		    {
		 	KT.sparyZ.rozmer.Add(tech.sparyZ.rozmer[i]);
			KT.sparyZ.spara.Add(tech.sparyZ.spara[i]);
			}
		KT.TlBUser.TlT = new ArrayList();
		pocet = tech.TlBUser.TlT.Count;
		for (i = 0; i < pocet; i++)
		    {
			KT.TlBUser.TlT.Add(tech.TlBUser.TlT[i]);
			}
		KT.TlBUser.TlZ = new ArrayList();
		pocet =  tech.TlBUser.TlZ.Count;
		for (i = 0; i < pocet; i++)
		    {
			KT.TlBUser.TlZ.Add(tech.TlBUser.TlZ[i]);
			}
		KT.TlBComp.TlT = new ArrayList();
		pocet = tech.TlBComp.TlT.Count;
		for (i = 0; i < pocet; i++)
		    {
			KT.TlBComp.TlT.Add(tech.TlBComp.TlT[i]);
			}
		KT.TlBComp.TlZ = new ArrayList();
		pocet =  tech.TlBComp.TlZ.Count;
		for (i = 0; i < pocet; i++)
		    {
			KT.TlBComp.TlZ.Add(tech.TlBComp.TlZ[i]);
			}
		KT.booTabRSTam = tech.booTabRSTam;
		KT.booTabRSZpet = tech.booTabRSZpet;
		KT.booTabTlBTamUser = tech.booTabTlBTamUser;		
		KT.booTabTlBZpetUser = tech.booTabTlBZpetUser;
		return KT;
		}

	public static technologie PrazdnaTechnologie()
	    {
		// Every numeric setting starts at -1 and every list empty. The two booTabTlB*User flags
		// start true and the two booTabRS* flags false, and ZapisTechnologii writes these values
		// as they are.
		technologie PT = new technologie();
		PT.ReSpT = -1;
		PT.ReSpZ = -1;
		PT.ReSpOmit = -1;
		PT.Q1 = -1;
		PT.Q2 = -1;
		PT.OblStr = -1;
		PT.OblBok = -1;
		PT.MxSt = -1;
		PT.MxBT = -1;
		PT.MxBZ = -1;
		PT.BoKrok = -1;
		PT.MinBok = -1;
		PT.Sbihav = -1;
		PT.sparyT.rozmer = new ArrayList();
		PT.sparyT.spara = new ArrayList();
		PT.sparyZ.rozmer = new ArrayList();
		PT.sparyZ.spara = new ArrayList();
		PT.TlBUser.TlT = new ArrayList();
		PT.TlBUser.TlZ = new ArrayList();
		PT.TlBComp.TlT = new ArrayList();
		PT.TlBComp.TlZ = new ArrayList();
		PT.booTabRSTam = false;
		PT.booTabRSZpet = false;
		PT.booTabTlBTamUser = true;		
		PT.booTabTlBZpetUser = true;
		return PT;
		}

	public static void ZapisTechnologii(technologie t, BinaryWriter w)
	    {
		// Thirteen scalars in fixed order, then six lists each preceded by an Int32 count (the two
		// spary lists as rozmer/spara pairs), then four bools. PrectiTechnologii reads MxSt, MxBT
		// and MxBZ as Int32 and the rest as doubles, so the write must produce those widths at
		// those positions.
		w.Write(t.ReSpT);
		w.Write(t.ReSpZ);
		w.Write(t.ReSpOmit);
		w.Write(t.Q1);
		w.Write(t.Q2);
		w.Write(t.OblStr);
		w.Write(t.OblBok);
		w.Write(t.MxSt);
		w.Write(t.MxBT);
		w.Write(t.MxBZ);
		w.Write(t.BoKrok);
		w.Write(t.MinBok);
		w.Write(t.Sbihav);
		w.Write(t.sparyT.rozmer.Count);
		for (int i = 0; i < t.sparyT.rozmer.Count; i++)
		    {
			// List items are unboxed with (double), so an int boxed into any of these lists throws
			// InvalidCastException here. PrectiTechnologii adds boxed doubles, so lists read from
			// a file meet this rule.
			w.Write((double)t.sparyT.rozmer[i]);
			w.Write((double)t.sparyT.spara[i]);
			}
		w.Write(t.sparyZ.rozmer.Count);
		for (int i = 0; i < t.sparyZ.rozmer.Count; i++)
		    {
			w.Write((double)t.sparyZ.rozmer[i]);
			w.Write((double)t.sparyZ.spara[i]);
			}
		w.Write(t.TlBUser.TlT.Count);
		for (int i = 0; i < t.TlBUser.TlT.Count; i++)
		    {
			w.Write((double)t.TlBUser.TlT[i]);
			}
		w.Write(t.TlBUser.TlZ.Count);
		for (int i = 0; i < t.TlBUser.TlZ.Count; i++)
		    {
			w.Write((double)t.TlBUser.TlZ[i]);
			}
		w.Write(t.TlBComp.TlT.Count);
		for (int i = 0; i < t.TlBComp.TlT.Count; i++)
		    {
			w.Write((double)t.TlBComp.TlT[i]);
			}
		w.Write(t.TlBComp.TlZ.Count);
		for (int i = 0; i < t.TlBComp.TlZ.Count; i++)
		    {
			w.Write((double)t.TlBComp.TlZ[i]);
			}
		w.Write(t.booTabRSTam);
		w.Write(t.booTabRSZpet);
		w.Write(t.booTabTlBTamUser);		
		w.Write(t.booTabTlBZpetUser);
		}

	public static  bool ZapisSouborTechnologieOK(string soubor, technologie t, out string err)
	    {
            	// Same delete-then-create pattern and error reporting as the other file writers.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisTechnologii(t, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiTechnologii(out technologie tech, BinaryReader r)
	    {
		int pocet, i;
		// Reads in exactly the order ZapisTechnologii writes. Each list is created new before its
		// items are read, so no list is left null when a count is 0.
		technologie T = new technologie();
		T.ReSpT = r.ReadDouble();
		T.ReSpZ = r.ReadDouble();
		T.ReSpOmit = r.ReadDouble();
		T.Q1 = r.ReadDouble();
		T.Q2 = r.ReadDouble();
		T.OblStr = r.ReadDouble();
		T.OblBok = r.ReadDouble();
		T.MxSt = r.ReadInt32();
		T.MxBT = r.ReadInt32();
		T.MxBZ = r.ReadInt32();
		T.BoKrok = r.ReadDouble();
		T.MinBok = r.ReadDouble();
		T.Sbihav = r.ReadDouble();
		T.sparyT.rozmer = new ArrayList();
		T.sparyT.spara = new ArrayList();
		pocet = r.ReadInt32();
		for (i = 0; i < pocet; i++)
		    {
			T.sparyT.rozmer.Add(r.ReadDouble());
			T.sparyT.spara.Add(r.ReadDouble());
			}
		T.sparyZ.rozmer = new ArrayList();
		T.sparyZ.spara = new ArrayList();
		pocet = r.ReadInt32();
		for (i = 0; i < pocet; i++)
		    {
			T.sparyZ.rozmer.Add(r.ReadDouble());
			T.sparyZ.spara.Add(r.ReadDouble());
			}
		T.TlBUser.TlT = new ArrayList();
		pocet = r.ReadInt32();
		for (i = 0; i < pocet; i++)
		    {
			T.TlBUser.TlT.Add(r.ReadDouble());
			}
		T.TlBUser.TlZ = new ArrayList();
		pocet = r.ReadInt32();
		for (i = 0; i < pocet; i++)
		    {
			T.TlBUser.TlZ.Add(r.ReadDouble());
			}
		T.TlBComp.TlT = new ArrayList();
		pocet = r.ReadInt32();
		for (i = 0; i < pocet; i++)
		    {
			T.TlBComp.TlT.Add(r.ReadDouble());
			}
		T.TlBComp.TlZ = new ArrayList();
		pocet = r.ReadInt32();
		for (i = 0; i < pocet; i++)
		    {
			T.TlBComp.TlZ.Add(r.ReadDouble());
			}
		T.booTabRSTam = r.ReadBoolean();
		T.booTabRSZpet = r.ReadBoolean();
		T.booTabTlBTamUser = r.ReadBoolean();
		T.booTabTlBZpetUser = r.ReadBoolean();
		tech = T;
		}

	public static  bool CtiSouborTechnologieOK(string soubor, out technologie t, out string err)
	    {
            	err = "";
		// On failure t keeps the new technologie created before the try.
		t = new technologie();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiTechnologii(out t, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}

	#endregion
	#region NADMERKY
	//----------------------------- FUNKCE PRO NADMERKY------------------------------

	public static nadmerky KopieNadmerku(nadmerky nad)
	    {
		// Copies mira and nadmira into new lists. Their items are boxed doubles whose values
		// cannot change in place, so the two objects only share values, not lists.
		nadmerky KN = new nadmerky();
		KN.mira = new ArrayList();
		KN.nadmira = new ArrayList();
		for (int i = 0; i < nad.mira.Count; i++)
		    {
			KN.mira.Add(nad.mira[i]);
			}
		for (int i = 0; i < nad.nadmira.Count; i++)
		    {
			KN.nadmira.Add(nad.nadmira[i]);
			}
		return KN;
		}

	public static nadmerky PrazdneNadmerky()
	    {
		// Returns nadmerky with both lists present and empty.
		nadmerky PN = new nadmerky();
		PN.mira = new ArrayList();
		PN.nadmira = new ArrayList();
		return PN;
		}

	public static void ZapisNadmerky(nadmerky nad, BinaryWriter w)
	    {
		// Writes two independent counted lists of doubles. Nothing here requires mira and nadmira
		// to have the same length, and PrectiNadmerky reads each count separately.
		w.Write(nad.mira.Count);
		for (int i = 0; i < nad.mira.Count; i++)
		    {
			w.Write((double)nad.mira[i]);
			}
		w.Write(nad.nadmira.Count);
		for (int i = 0; i < nad.nadmira.Count; i++)
		    {
			w.Write((double)nad.nadmira[i]);
			}
		}

	public static  bool ZapisSouborNadmerkyOK(string soubor, nadmerky nad, out string err)
	    {
            	// Same delete-then-create pattern and error reporting as the other file writers.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisNadmerky(nad, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiNadmerky(out nadmerky nad, BinaryReader r)
	    {
		// nadmerky is a value type declared without new, so both lists must be assigned before N
		// can be copied out. That also means nadmerky has no other instance fields; adding one
		// would stop this from compiling until it is assigned here.
		nadmerky N;
		N.mira = new ArrayList();
		N.nadmira = new ArrayList();
		int pocet = r.ReadInt32();
		for (int i = 0; i < pocet; i++)
		    {
			N.mira.Add(r.ReadDouble());
			}
		pocet = r.ReadInt32();
		for (int i = 0; i < pocet; i++)
		    {
			N.nadmira.Add(r.ReadDouble());
			}
		nad = N;
		}

	public static  bool CtiSouborNadmerkyOK(string soubor, out nadmerky nad, out string err)
	    {
            	err = "";
		// On failure nad keeps the new nadmerky created before the try.
		nad = new nadmerky();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiNadmerky(out nad, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}


	#endregion
	#region SIRKY BOKU
	//-----------Funkce pro šířky boků -------------------
	public static sirkyB KopieSirkyB(sirkyB SB)
	    {
		// Builds a new list holding the same boxed widths, so adding or removing widths in the
		// copy leaves SB's list unchanged.
		sirkyB KSB = new sirkyB();
		KSB.sirka = new ArrayList();
		for (int i = 0; i < SB.sirka.Count; i++)
		    {
			KSB.sirka.Add(SB.sirka[i]);
			}
		return KSB;
		}

	public static sirkyB PrazdneSirkyB()
	    {
		sirkyB PSB = new sirkyB();
		PSB.sirka = new ArrayList();
		return PSB;
		}

	public static void ZapisSirkyBok(sirkyB SB, BinaryWriter w)
	    {
		// An Int32 count followed by each width as a double; each item must be a boxed double to
		// unbox.
		w.Write(SB.sirka.Count);
		for (int i = 0; i < SB.sirka.Count; i++)
		    {
			w.Write((double)SB.sirka[i]);
			}
		}

	public static  bool ZapisSouborSirkyBokOK(string soubor, sirkyB SB, out string err)
	    {
            	// Same delete-then-create pattern and error reporting as the other file writers.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisSirkyBok(SB, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiSirkyBok(out sirkyB SB, BinaryReader r)
	    {
		// Reads the count, then that many doubles, into a fresh list.
		sirkyB N = new sirkyB();
		N.sirka = new ArrayList();
		int pocet = r.ReadInt32();
		for (int i = 0; i < pocet; i++)
		    {
			N.sirka.Add(r.ReadDouble());
			}
		SB = N;
		}

	public static  bool CtiSouborSirkyBokOK(string soubor, out sirkyB SB, out string err)
	    {
            	err = "";
		// On failure SB keeps the new sirkyB created before the try.
		SB = new sirkyB();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiSirkyBok(out SB, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}
	#endregion
	#region VARIANTA
	//-----------Funkce pro variantu -------------------

	public static porezovavarianta PrazdnaVarianta()
	    {
		// Numeric fields start at -1, flags at false, porez at prizma, and both selections as set
		// below. Both cepy lists are created so that KopieVarianty and ZapisVariantu can read
		// their Count.
		porezovavarianta PV = new porezovavarianta();
		PV.porez = druh_porezu.prizma;
		PV.tloustka_stred = -1;
		PV.delka = -1;
		PV.porez_bok = false;
		PV.sirka_stred = -1;
		PV.sirka_stred2 = -1;
		PV.min_sirka_stred = -1;
		PV.fragment_sirky_stred = -1;
		PV.rozriznout_dren = false;
		PV.tloustka_vyrezu_drene = -1;
		PV.porez_kvadrantu = false;
		PV.objem = -1;
		PV.vyber_objemu = vyber.rezivo;
		PV.cep = -1;
		PV.cepy.procento = new ArrayList();
		PV.cepy.rozmer = new ArrayList();
		PV.vyber_cep = vyber.uzivatel;
		PV.index_skupiny_trideni = -1;
		return PV;
		}

	public static porezovavarianta KopieVarianty(porezovavarianta var)
	    {
		// Copies every field and rebuilds both cepy lists, so the copy's diameter and share lists
		// can change without affecting var.
		porezovavarianta PV = new porezovavarianta();
		PV.porez = var.porez;
		PV.tloustka_stred = var.tloustka_stred;
		PV.delka = var.delka;
		PV.porez_bok = var.porez_bok;
		PV.sirka_stred = var.sirka_stred;
		PV.sirka_stred2 = var.sirka_stred2;
		PV.min_sirka_stred = var.min_sirka_stred;
		PV.fragment_sirky_stred = var.fragment_sirky_stred;
		PV.rozriznout_dren = var.rozriznout_dren;
		PV.tloustka_vyrezu_drene = var.tloustka_vyrezu_drene;
		PV.porez_kvadrantu = var.porez_kvadrantu;
		PV.objem = var.objem;
		PV.vyber_objemu = var.vyber_objemu;
		PV.cep = var.cep;
		PV.cepy.rozmer = new ArrayList();
		for (int i = 0; i < var.cepy.rozmer.Count; i++)
		    PV.cepy.rozmer.Add(var.cepy.rozmer[i]);
		PV.cepy.procento = new ArrayList();
		for (int i = 0; i < var.cepy.procento.Count; i++)
		    PV.cepy.procento.Add(var.cepy.procento[i]);
		PV.vyber_cep = var.vyber_cep;
		PV.index_skupiny_trideni = var.index_skupiny_trideni;
		return PV;
		}

	public static void ZapisVariantu(porezovavarianta var, BinaryWriter w)
	    {
		// Field order: porez, tloustka_stred, delka, porez_bok, the four width fields,
		// rozriznout_dren, tloustka_vyrezu_drene, porez_kvadrantu, objem, vyber_objemu, cep,
		// index_skupiny_trideni, the two counted cepy lists, and vyber_cep last. Enums and
		// index_skupiny_trideni go out as Int32. PrectiVariantu reads exactly this sequence.
		w.Write((int)var.porez);
		w.Write((double)var.tloustka_stred);
		w.Write((double)var.delka);
		w.Write((bool)var.porez_bok);
		w.Write((double)var.sirka_stred);
		w.Write((double)var.sirka_stred2);
		w.Write((double)var.min_sirka_stred);
		w.Write((double)var.fragment_sirky_stred);
		w.Write((bool)var.rozriznout_dren);
		w.Write((double)var.tloustka_vyrezu_drene);
		w.Write((bool)var.porez_kvadrantu);
		w.Write((double)var.objem);
		w.Write((int)var.vyber_objemu);
		w.Write((double)var.cep);
		w.Write((int)var.index_skupiny_trideni);
		w.Write(var.cepy.rozmer.Count);
		for (int i = 0; i < var.cepy.rozmer.Count; i++)
		    {
			w.Write((double)var.cepy.rozmer[i]);
			}
		w.Write(var.cepy.procento.Count);
		for (int i = 0; i < var.cepy.procento.Count; i++)
		    {
			w.Write((double)var.cepy.procento[i]);
			}
		w.Write((int)var.vyber_cep);
		}

	public static  bool ZapisSouborVariantyOK(string soubor, porezovavarianta var, out string err)
	    {
            	// Same delete-then-create pattern and error reporting as the other file writers.
            	err = "";
		bool vys = false;
        	try
        	    {
            		FileStream Sout;
	    		BinaryWriter bout;
			FileInfo fi = new FileInfo(soubor);
			if (fi.Exists)
			    {
				fi.Delete();
				}
            		Sout = new FileStream(soubor, FileMode.CreateNew);
	    		bout = new BinaryWriter(Sout);
	    		ZapisVariantu(var, bout);
	    		vys = true;
	    		bout.Close();
            		Sout.Close();
        		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
    	    		}
		return vys;
		}

	public static void PrectiVariantu(out porezovavarianta var, BinaryReader r)
	    {
		// Mirrors ZapisVariantu. The enums are cast back from Int32 without checking that the
		// values are defined.
		porezovavarianta PV = new porezovavarianta();
		PV.porez = (druh_porezu)r.ReadInt32();
		PV.tloustka_stred = r.ReadDouble();
		PV.delka = r.ReadDouble();
		PV.porez_bok = r.ReadBoolean();
		PV.sirka_stred = r.ReadDouble();
		PV.sirka_stred2 = r.ReadDouble();
		PV.min_sirka_stred = r.ReadDouble();
		PV.fragment_sirky_stred = r.ReadDouble();
		PV.rozriznout_dren = r.ReadBoolean();
		PV.tloustka_vyrezu_drene = r.ReadDouble();
		PV.porez_kvadrantu = r.ReadBoolean();
		PV.objem = r.ReadDouble();
		PV.vyber_objemu = (vyber)r.ReadInt32();
		PV.cep = r.ReadDouble();
		PV.index_skupiny_trideni = r.ReadInt32();
		PV.cepy.rozmer = new ArrayList();
		int pocet = r.ReadInt32();
		for (int i = 0; i < pocet; i++)
		    {
			PV.cepy.rozmer.Add(r.ReadDouble());
			}
		PV.cepy.procento = new ArrayList();
		pocet = r.ReadInt32();
		for (int i = 0; i < pocet; i++)
		    {
			PV.cepy.procento.Add(r.ReadDouble());
			}
		PV.vyber_cep = (vyber)r.ReadInt32();
		var = PV;
		}

	public static  bool CtiSouborVariantyOK(string soubor, out porezovavarianta var, out string err)
	    {
            	err = "";
		// On failure var keeps the new porezovavarianta created before the try.
		var = new porezovavarianta();
		bool vys = false;
        	try
        	    {
			FileStream Sin = new FileStream(soubor, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(Sin);
	    		PrectiVariantu(out var, br);
	    		vys = true;
	    		br.Close();
            		Sin.Close();
		}
        	catch (Exception ex)
        	    {
            		vys = false;
			err = ex.Message;
		    }
		return vys;
		}
        #endregion
	#region POMOCNE FUNKCE

	public static ArrayList VratSkupinySurovinyDetailu(surovina S)
	    {//vraci ArrayList celkových skupin surovin
	     //z detailů surovin.Prvek je vždycky surovina_orig
		ArrayList skupiny = new ArrayList();
		// An empty detail list gives an empty result. Rows before the first hranice row belong to
		// no group and are not counted.
		if (S.surovinadetail.Count <= 0) return skupiny;
		double mincep, maxcep, plm;
		surovina_orig soOrig;
		surovina_detail soDetail;
		for (int i = 0; i < S.surovinadetail.Count; i++)
		    {
			soDetail = (surovina_detail)S.surovinadetail[i];
			if (soDetail.hranice)
			    {
				mincep = soDetail.cep;
				plm = soDetail.plm;
				maxcep = -1.0;
				for (int j = i+1; j < S.surovinadetail.Count; j++) 
				    {
					soDetail = (surovina_detail)S.surovinadetail[j];
					if (soDetail.hranice) 
					    {
						// With rows for cep 20 to 29 and hranice at 20 and 25, the first group
						// finds the next boundary at j = 5 and gets maxcep 20 + 5 - 1 - 0 = 24
						// together with the plm of rows 0–4. The last group has no later boundary,
						// so the line below gives 25 + 10 - 5 - 1 = 29. maxcep is derived from row
						// positions, so rows are taken to be one cm apart.
						maxcep = mincep + j - 1.0 - i;
						break;
		    				}
					plm = plm + soDetail.plm;
	    				}
				if (maxcep < 0.0) maxcep = mincep + S.surovinadetail.Count - i - 1.0;
				soOrig = new surovina_orig();
				soOrig.mincep = mincep;
				soOrig.maxcep = maxcep;
				soOrig.plm = plm;
				skupiny.Add(soOrig);
			        }
		    	}
		return skupiny;
		}

	public static void InfoSkupinyOrigTrideni(surovina S, int IndexSkupiny, out ArrayList cep, out ArrayList plm, out ArrayList procento)
	    {
		// For surovinaorig[IndexSkupiny], returns one entry per cm from its mincep to its maxcep:
		// the detail cep, its plm and its share of the group's total plm. The shares add up to 1.
		// When the group's plm sums to 0 or less, each share is 1/pocet instead. With an empty
		// detail list all three lists come back empty.
		cep = new ArrayList();
		plm = new ArrayList();
		procento = new ArrayList();
		if (S.surovinadetail.Count <= 0) return;
		surovina_orig so = (surovina_orig)S.surovinaorig[IndexSkupiny];
		surovina_detail sd;
		double mincep = so.mincep;
		double maxcep = so.maxcep;
		// Example: mincep 20 and maxcep 24 give pocet 5, so five consecutive detail rows are read
		// starting at the one whose cep is 20.
		int pocet = (int)(maxcep - mincep + 1);
		int inDetail = -1;
		int i;
		double celkemplm = 0.0;
		// The start row is found by exact equality with mincep. That row must exist and have at
		// least pocet rows from it to the end. Otherwise the index -1, or an index past the end,
		// makes ArrayList throw ArgumentOutOfRangeException.
		for (i = 0; i < S.surovinadetail.Count; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			if (sd.cep == mincep) 
			    {
				inDetail = i;
				break;
			    	}
			}
		i = inDetail;
		for (i = inDetail; i < inDetail + pocet; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			celkemplm = celkemplm + sd.plm;
			}
		
		for (i = inDetail; i < inDetail + pocet; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			cep.Add(sd.cep);
			plm.Add(sd.plm);
			// Example: rows with plm 2, 3 and 5 give shares 0.2, 0.3 and 0.5.
			if (celkemplm > 0.0)
			  {
				procento.Add(sd.plm / celkemplm);
			 	}
			else 
			  {
				procento.Add(1.0 / pocet); 
			  	}
			}		
		}

	public static double PlmSkupinyDetail(int index, surovina S)
	    {
		// Sums the plm of the index-th group, counting groups from 0 by their hranice rows. The
		// first loop stops at the group's first row and the second adds the following rows until
		// the next hranice row. With no hranice row at all, skup stays -1 and 0 is returned.
		surovina_detail sd;
		double plm = 0.0;
		int skup = -1, inStart = 0;
		for (int i = 0; i < S.surovinadetail.Count; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			if (sd.hranice) skup++;
			if (skup == index)
			    {
				plm = sd.plm;
				inStart = i;
				break;
				}
			}
		if (skup < 0) return plm;
		for (int i = inStart + 1; i < S.surovinadetail.Count; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			if (sd.hranice == false)
			    {
				plm = plm + sd.plm;
				}
			else
			    {
				break;
				}
			}
		return plm;
		}

	public static void InfoSkupinyDetailTrideni(surovina S, int IndexSkupiny, 
	out ArrayList cep, out ArrayList plm, out ArrayList procento)
	    {
		// Works like InfoSkupinyOrigTrideni, but the group bounds come from the detail rows rather
		// than from surovinaorig. mincep is the cep of the IndexSkupiny-th hranice row, counted
		// from 0, and maxcep follows from the distance to the next hranice row, as in
		// VratSkupinySurovinyDetailu. The same precondition applies: the detail row at mincep must
		// be followed by pocet rows.
		cep = new ArrayList();
		plm = new ArrayList();
		procento = new ArrayList();
		if (S.surovinadetail.Count <= 0) return;
		surovina_detail sd;
		double mincep = 0.0, maxcep = -1.0;
		int skup = -1;
		int inDetailSkupinaStart = -1;
		for (int j = 0; j < S.surovinadetail.Count; j++)
		    {
			sd = (surovina_detail)S.surovinadetail[j];
			if (sd.hranice)
			    {
				skup++;
				if (skup == IndexSkupiny)
				    {
					mincep = sd.cep;
					inDetailSkupinaStart = j;
					break;
					}
			    	}
		    	}
		for (int j = inDetailSkupinaStart + 1; j < S.surovinadetail.Count; j++)
		    {
			sd = (surovina_detail)S.surovinadetail[j];
			if (sd.hranice)
			    {
				maxcep = mincep + j - 1.0 - inDetailSkupinaStart;
				break;
			    	}
		    	}
		// The last group has no following boundary, so it runs to the end of the list. Example: a
		// start at row 5 of 10 rows with mincep 25 gives maxcep 29.
		if (maxcep < 0.0) maxcep = mincep + S.surovinadetail.Count - inDetailSkupinaStart - 1.0;
		int pocet = (int)(maxcep - mincep + 1);
		int inDetail = -1;
		int i;
		double celkemplm = 0.0;
		for (i = 0; i < S.surovinadetail.Count; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			if (sd.cep == mincep) 
			    {
				inDetail = i;
				break;
			    	}
			}
		i = inDetail;
		for (i = inDetail; i < inDetail + pocet; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			celkemplm = celkemplm + sd.plm;
			}
		
		for (i = inDetail; i < inDetail + pocet; i++)
		    {
			sd = (surovina_detail)S.surovinadetail[i];
			cep.Add(sd.cep);
			plm.Add(sd.plm);
			if (celkemplm > 0.0)
			  {
				procento.Add(sd.plm / celkemplm);
			 	}
			else 
			  {
				procento.Add(1.0 / pocet); 
			  	}
			}		
		}

	//----------------------------------------------------
	//    funkce pro aproximaci surovin unimodálními funkcemi
	//-----------------------------------------------------
	private static double Mez(int i, int j, ArrayList A)
	    { // j=1 spodni, j=2 horni hranice intervalu A[i-2] (A = array surovina_orig , i+2= cep)
		double d = 1.0;//rozestup kategorií (normálně 1 cm,jiné cm zatím nelze)
		double mez;
		surovina_orig sr;
	     	// Outside the range, both bounds of the neighbour collapse to one value: d below the
	     	// first mincep, or d above the last maxcep. Aproximace therefore treats that neighbour
	     	// as a class of width mez2 - mez1 + d = d.
	     	if (i - 2 < 0)  //(i-2)<0 urcito
	      	    {
	        	sr = (surovina_orig)A[0];
				mez = sr.mincep - d;
		    	}
  	    	else if ((i - 2) > (A.Count - 1)) //(i-2) je vetsi nez index max prvku v A
	                 {
	        		sr = (surovina_orig)A[A.Count-1];
				mez = sr.maxcep + d;
			 }
		     else 
                          {//(i-2) je v intervalu <0;index posledniho prvku A>
				sr = (surovina_orig)A[i - 2];
				if (j == 1) 	mez = sr.mincep;
		  		else mez = sr.maxcep;	
			 }
		return mez;		
		}

	private static double Val(int i, ArrayList A)
	//pro i <0,(A.Cout-1)> vrací A[i], pro ostatní i vrací extrapolovanou hodnotu 
	    {
		// Inside the range this returns the group's total plm. Outside it, it returns a per-cm
		// value, max(0, 2·v1 − v2), from the densities of the two nearest groups. Because Mez
		// gives such a neighbour width d, dividing by that width in Aproximace leaves it
		// unchanged. Example: first-group density 4 and second-group density 6 give 2 below the
		// first group, while 4 and 9 would give −1, clamped to 0. Needs at least two groups, which
		// Aproximace ensures before calling.
		double v1, v2, v;
		double d = 1.0;
	     	surovina_orig so;
	 	if (i - 2 < 0) 
	      	    { //(i-2)<0 urcito
	        	so = (surovina_orig)A[0];
				v1 = so.plm / ((so.maxcep - so.mincep + d) / d);
				so = (surovina_orig)A[1];
				v2 = so.plm / ((so.maxcep - so.mincep + d) / d);
				v = System.Math.Max(0.0, 2.0 * v1 - v2);
	     		}
  	    	else if ((i - 2) > (A.Count - 1)) 
			{//(i-2) je vetsi nez index max prvku v A
				so = (surovina_orig)A[A.Count - 1];
				v1 = so.plm / ((so.maxcep - so.mincep + d) / d);
				so = (surovina_orig)A[A.Count - 2];
				v2 = so.plm / ((so.maxcep - so.mincep + d) / d);
				v = System.Math.Max(0.0, 2.0 * v1 - v2);				
		 	}
            	else {
                     	//(i-2) je v intervalu <0;index posledniho prvku A>
				so = (surovina_orig)A[(i - 2)];
				v = so.plm;
		    }
		return v;
		}

	public static ArrayList Aproximace(ArrayList A) 
	                 //A - ArrayList typu surovina_orig
	    {
		// Spreads each group's plm over one-centimetre surovina_detail rows so that each group's
		// rows still add up to its plm, and marks the first row of every group with hranice. A
		// single group is split evenly. With several groups, each group gets a straight line
		// through its mean per-cm value at its midpoint, sloped by the neighbours on both sides. A
		// line that would be negative at either end is replaced by one that is zero at one end.
		// Row cep values count up from the first mincep, so groups must be ascending and
		// contiguous.
		double d = 1.0;//rozestup kategorií (normálně 1 cm,jiné cm zatím nelze)
		double a, b, z, Cep;
		surovina_orig s;
		surovina_detail PPpom, PPunder, PPover;
		int i, j, k, strana;
		ArrayList P = new ArrayList();//pravd.rozd.
		// An empty input gives an empty list.
		if (A.Count <= 0) return P;
		s = (surovina_orig)A[0];
		Cep = s.mincep;
        	if (A.Count == 1) 
	    	    {
		// Example: one group 20–24 with 10 plm gives five rows of 2.0 for cep 20 to 24, and only
		// the first is marked hranice.
		a = s.plm / ( (s.maxcep - s.mincep + d ) / d );
		for (i = 1; i <= (int)( (s.maxcep - s.mincep + d) / d); i++)
	 		{
			PPpom = new surovina_detail();
			PPpom.cep = Cep + (i - 1) * d;
			PPpom.plm = a;
			if (i == 1) 
			    { 
				PPpom.hranice = true; 
			    }
			else 
			    {
				PPpom.hranice = false;
			    }
			P.Add(PPpom);
		    	}
				
		return P;
		}//IF A.Count == 1
	     j = 1;
	     // i runs from 2 to Count + 1 so that A[i - 2] is the current group and i - 1 and i + 1
	     // are its neighbours, which Mez and Val extend beyond both ends.
	     for (i = 2; i <= A.Count + 1; i++)
	 	{ // posloupnost aproximujících funkcí na posledních dvou intervalech
	  	// z is the slope between the two neighbours' per-cm densities over the distance between
	  	// their midpoints, and b places the line through the current group's density at its own
	  	// midpoint. The rows are evenly spaced around that midpoint, so their values sum to width
	  	// × density, which is the group's plm. Example: neighbours at 2 and 6 per cm with
	  	// midpoints 17 and 27 give z = 0.4. A group 20–24 with plm 20 has density 4 at midpoint
	  	// 22, so b = 4 − 8.8 = −4.8, and the rows read 3.2, 3.6, 4.0, 4.4 and 4.8, summing to 20.
	  	z = ( Val(i + 1, A) / ((Mez(i + 1, 2, A) - Mez(i + 1, 1, A) + d) / d) - 
		Val(i - 1, A) / ((Mez(i - 1, 2, A) - Mez(i - 1, 1, A) + d) / d) ) / 
		( (Mez(i + 1, 2, A) + Mez(i + 1, 1, A))/ 2.0 - (Mez(i - 1, 2, A) + Mez(i - 1, 1, A)) / 2.0);
	    	b = Val(i, A) / ((Mez(i, 2, A) - Mez(i, 1, A) + d) / d) - z * (Mez(i, 2, A) + Mez(i, 1, A)) / 2.0;
	    	// k records the 1-based position of this group's first row, so the group's rows can be
	    	// revisited if the line has to be replaced.
	    	k = j;
	    	for (int m = 1; m <= (int)((Mez(i, 2, A) - Mez(i, 1, A) + d) / d); m++)
	      	 {
	        	PPpom = new surovina_detail();
		  	PPpom.cep = Cep + (j - 1) * d;
	        	PPpom.plm = z * (Mez(i, 1, A) + m * d - d) + b;
		  	if (m == 1) 
		      	    {
				PPpom.hranice = true;
		     		}
	      	  	else 
		      	    {
				PPpom.hranice = false;
		   	    }
	      	  	P.Add(PPpom);
	      	  	j = j + 1;
		}
	  	// PPunder is the group's first row and PPover its last. A straight line is lowest over the
	  	// group at one of its ends, so checking these two rows is enough to find any negative
	  	// value.
	  	PPunder = (surovina_detail)P[k - 1];
	  	PPover = (surovina_detail)P[j-2];
	  	if (PPunder.plm < 0.0 | PPover.plm < 0.0) 
	      	{
		/*    pokud funkce nabyvaji podle kriteriu G1 zapornych hodnot,
		    	uvazuji pouze poslednich z dvojice sousedních funkci
		    	v a*x + b,  kde b je podle kriteria G2 min(v)>=0 */

		z = Val(i, A) / ((Mez(i, 2, A) - Mez(i, 1, A) + d) / d) / 
		 ((Mez(i, 2, A) - Mez(i, 1, A)) / 2.0);
                // The replacement line z·(cep − edge) is zero at one bound and keeps the group
                // total. With width w its sum is z·w(w − 1)/2, and z = density / ((w − 1)/2) turns
                // that into density × w. If the first row was negative, the edge is mincep and z
                // stays positive. If only the last row was negative, z is negated and the edge is
                // maxcep. Example: density 2 over 20–24 gives z = 1 and rows 0, 1, 2, 3, 4, which
                // sum to 10.
                if (PPunder.plm >= 0.0) 
		    {
		       z = -1.0 * z;
		      }
                if (PPunder.plm < 0.0) 
		    {
			strana = 1;
		      }
              	else 
		    {
			strana = 2;
		      }
	      	b = -1.0 * Mez(i, strana, A) * z;
	      	// j is reset to k so that the loop below overwrites this group's own rows, and it ends
	      	// where the next group's rows begin.
	      	j = k;
	 	for (int m = 1; m <= (int)((Mez(i, 2, A) - Mez(i, 1, A) + d) / d); m++)
	            {
			// surovina_detail is a struct, so PPpom is an unboxed copy and changing it does not
			// touch the list. The changed copy is therefore put back by removing the element and
			// inserting the copy at the same index.
			PPpom = (surovina_detail)P[j-1];
		  	PPpom.plm = z * (Mez(i, 1, A) + m * d - d) + b;
		  	P.RemoveAt(j-1);
		  	P.Insert(j-1, PPpom);
		  	j = j + 1;
                	}
	      	}
	 	} //KONEC posloupnosti aproximujících přímek na posledních dvou intervalech
	   	return P;
	}
#endregion
#region CENOVY OCENOVAC - IMPLEMENTACE
	public static void AgregaceCen(ArrayList result, out double CVytezStred, out double CCelkemStred,
	    out double CVytezBok, out double CCelkemBok, out double CVytezPiliny, out double CCelkemPiliny, 
	    out double CVytezStepky, out double CCelkemStepky, out string mena)
	    {
		// Combines the cenova_vytez of every zakladni row whose velikost_promenne is positive.
		// Each CCelkem* output is the field times velikost_promenne, summed over rows. Each
		// CVytez* output divides that sum by the total velikost_promenne, which gives a weighted
		// average. Only positive field values are added. Example: rows of size 10 and 30 with
		// stred 100 and 200 give CCelkemStred 7000 and CVytezStred 175. With no such rows every
		// output stays 0 and mena stays "??".
		vysledek_detail v;
		cenova_vytez c;
		mena = "??";
		double celkem=0.0;
		CVytezStred = 0.0;
		CCelkemStred = 0.0;		
		CVytezBok = 0.0;		
		CCelkemBok = 0.0;		
		CVytezPiliny = 0.0;		
		CCelkemPiliny = 0.0;		
		CVytezStepky = 0.0;		
		CCelkemStepky = 0.0;
		for (int i = 0; i < result.Count; i++)	
		    {
			v = (vysledek_detail)result[i];
			if (v.typ == typ_promenne.zakladni)
			    {
				if (v.velikost_promenne > 0)
				    {
					celkem = celkem + v.velikost_promenne;
					c = v.cenovavytez;
					// mena is overwritten by each counted row, so the last row's trimmed value is
					// returned. Nothing here compares or converts currencies between rows.
					mena = c.mena.Trim();
					if (c.stred > 0.0) 
					    {
						CCelkemStred = CCelkemStred + c.stred * v.velikost_promenne;
						}
					if (c.bokTAM > 0.0) 
					    {
						CCelkemBok = CCelkemBok + c.bokTAM * v.velikost_promenne;
						}
					// bokZPET is added only for rows whose porez converts to 0. For any other
					// porez it stays out of CCelkemBok, while bokTAM is added for every row.
					if ((int)v.porez == 0 && c.bokZPET > 0.0) 
					    {
						CCelkemBok = CCelkemBok + c.bokZPET * v.velikost_promenne;
						}
					if (c.piliny > 0.0) 
					    {
						CCelkemPiliny = CCelkemPiliny + c.piliny * v.velikost_promenne;
						}
					if (c.stepky > 0.0) 
					    {
						CCelkemStepky = CCelkemStepky + c.stepky * v.velikost_promenne;
						}
				            }
			        }
		        }
		// The division happens only when some volume was counted, so an empty result gives zeros
		// rather than NaN.
		if (celkem > 0.0)
		    {
			CVytezStred = CCelkemStred / celkem;
			CVytezBok = CCelkemBok / celkem;
			CVytezPiliny = CCelkemPiliny / celkem;
			CVytezStepky = CCelkemStepky / celkem;
		        }		
		}
	public static cenova_vytez KopirujCenovouVytez(cenova_vytez cnv)
	    {
		// Copies all seven fields (stred, bokTAM, bokZPET, mena, piliny, stepky, dren) into a new
		// cenova_vytez.
		cenova_vytez cpnv = new cenova_vytez();
		cpnv.stred = cnv.stred;
		cpnv.bokTAM = cnv.bokTAM;
		cpnv.bokZPET = cnv.bokZPET;
		cpnv.mena = cnv.mena;
		cpnv.piliny = cnv.piliny;
		cpnv.stepky = cnv.stepky;
		cpnv.dren = cnv.dren;
		return cpnv;
		}

	private static bool JeCenaOK(cena_desky c, double tloustka, double sirka, 
	    double delka, druh_reziva druh, zpusob_zpracovani zpracovani)
	    {
		// Each bound applies only when it is 0 or more, so a negative tloustka_od, sirka_do and so
		// on leaves that side open. Bounds are inclusive. Example: an entry with tloustka_od 20
		// and tloustka_do -1 accepts 20 and anything thicker. A price entry with druh stredbok
		// matches both stred and bok requests, while zpracovani must match exactly.
		if (c.tloustka_od >=0 && tloustka < c.tloustka_od) return false;
		if (c.tloustka_do >=0 && tloustka > c.tloustka_do) return false;
		if (c.sirka_od >=0 && sirka < c.sirka_od) return false;
		if (c.sirka_do >=0 && sirka > c.sirka_do) return false;
		if (c.delka_od >=0 && delka < c.delka_od) return false;
		if (c.delka_do >=0 && delka > c.delka_do) return false;
		if (c.druh != druh_reziva.stredbok && c.druh != druh) return false;
		if (c.zpracovani != zpracovani) return false;
		return true;
		}
	public static bool Cena1m3Reziva(cenik Cenik, double tloustka, double sirka, 
	    double delka, druh_reziva druh, zpusob_zpracovani zpracovani, out double cena)
	    {
		// Scans Cenik.ceny in list order and returns the first matching entry's cena, so a broad
		// entry placed before a narrower one hides it. Returns false with cena -1 when nothing
		// matches.
		cena = -1.0;
		cena_desky c;
		for (int i = 0; i < Cenik.ceny.Count; i++)
		    {
			c = (cena_desky)Cenik.ceny[i];
			if (JeCenaOK(c, tloustka, sirka, delka, druh, zpracovani))
			    {
				cena = c.cena;
				return true;
			        }
			}
		return false;
		}
	public static bool OcenitVariantu(cenik Cenik, vystup_prizma v, out cenova_vytez cnv, out string errmsg)
	    {
		// Prices a vystup_prizma per unit of objem_suroviny. Each board's volume times its price
		// per m3 is multiplied by procentocep[i] / objem_vyrezu[i], the number of vyrez per unit
		// of raw material in class i, and summed over classes. The first missing price ends the
		// method with false and a message naming that board's processing and dimensions. cnv is
		// assigned at the start, so it is set on every return path.
		double CenaReziva;
		double [] TloustkaBok, SirkaBok, DelkaBok;
		double cstred, cbok, cpil, cstep;
		cenova_vytez ResultCnv = new cenova_vytez();	
		errmsg = "";
		cnv = ResultCnv;
		// The centre price is looked up once for the whole variant, because thickness, width and
		// delka do not vary by class.
		if (Cena1m3Reziva(Cenik, v.tloustka_stred, v.sirka_stred, v.delka, 
		    druh_reziva.stred, zpusob_zpracovani.omitane, out CenaReziva) == false)
		    {
			errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
			errmsg = errmsg + " - středové řezivo omítané\n";
			errmsg = 
			    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
			errmsg = 
			    errmsg + " - šířka " + v.sirka_stred.ToString() + " mm\n";
			errmsg = 
			    errmsg + " - délka " + v.delka.ToString() + " m\n";
			return false;
		    }
		cstred = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			// Example: pocet_desek_stred 2 with 50 × 100 and delka 4 gives 2·50·100·4·0.000001 =
			// 0.04. At a price of 5000 that is 200, and with procentocep 0.5 and objem_vyrezu 0.25
			// the class adds 400.
			cstred = cstred + v.pocet_desek_stred * v.tloustka_stred * 
			v.sirka_stred * v.delka * 0.000001 * CenaReziva * 
			((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
		        }
		ResultCnv.stred = cstred;
		cbok = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_tam[i];
			SirkaBok = (double[])v.sirka_bok_tam[i];
			DelkaBok = (double[])v.delka_bok_tam[i];
		
			// For the tam side, only the first pocet slots are examined, where pocet counts the
			// positive widths among the four, so positive widths are read from the front of the
			// array. Each board that passes adds twice its volume times the price.
			int pocet = 0;
			for (int j = 0; j < 4; j++)
			    {
			    	if (SirkaBok[j] >  0.0) pocet = pocet + 1;
				}
			if (pocet > 0)
			    {
				for (int j = 0; j < pocet; j++)
				    {
				    	if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0)
					    {
						if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
						    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
						    {
							errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
							errmsg = errmsg + " - boční řezivo omítané\n";
							errmsg = 
							    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
							errmsg = 
							    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
							errmsg = 
							    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
							return false;
				                    }
						cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 
						    0.000001 * CenaReziva * ((double)v.procentocep[i]) / 
						    ((double)v.objem_vyrezu[i]);
				            	}
					}
				    }
			    }
		ResultCnv.bokTAM = cbok;
		cbok = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_zpet[i];
			SirkaBok = (double[])v.sirka_bok_zpet[i];
			DelkaBok = (double[])v.delka_bok_zpet[i];
		
			// The zpet side checks all four slots for a positive thickness, width and delka
			// instead of counting widths first.
			for (int j = 0; j < 4; j++)
			    {
			    	if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0) 
				    {
					if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
					    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
					    {
						errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
						errmsg = errmsg + " - boční řezivo omítané\n";
						errmsg = 
						    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
						return false;
				                }
					cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 0.000001 * 
					    CenaReziva * ((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
			            	    }
				    }
		    	     }
		ResultCnv.bokZPET = cbok;
		cpil = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			// piliny and stepky multiply yield by price and by procentocep, with no objem_vyrezu
			// term. vytez_piliny is already a fraction of raw volume, as the XML writers' m3
			// figures show.
			cpil = cpil + ((double)v.vytez_piliny[i]) * Cenik.cena_pilin * ((double)v.procentocep[i]);
		        }
		ResultCnv.piliny = cpil;
		cstep = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			cstep = cstep + ((double)v.vytez_stepky[i]) * Cenik.cena_stepek * ((double)v.procentocep[i]);
		        }
		ResultCnv.stepky = cstep;
		ResultCnv.mena = Cenik.mena;

		cnv = ResultCnv;
		return true;
		}

	public static bool OcenitVariantu(cenik Cenik, vystup_ostro v, out cenova_vytez cnv, out string errmsg)
	    {
		// Prices a vystup_ostro. Centre boards come from desky_stred_ostro and are looked up as
		// neomitane. Side boards use the tam arrays only, checking all four slots, and bokZPET is
		// set to 0. The result is again per unit of objem_suroviny.
		cenova_vytez ResultCnv = new cenova_vytez();	
		errmsg = "";
		cnv = ResultCnv;
		double CenaReziva;
		double [] TloustkaBok, SirkaBok, DelkaBok;
		double cstred = 0.0, cbok, cpil, cstep;
		int i, j;
		ArrayList alsirka = new ArrayList();
		int celkdesek = v.pocet_desek_stred;
		// The pocetpar pairs use entries 0 to pocetpar − 1 and count twice; an odd count adds the
		// entry at pocetpar once. With 5 boards and widths [a, b, c], a and b count twice and c
		// once, which is five boards. This matches the counts WriteOstroXml writes for the same
		// list.
		int pocetpar = celkdesek / 2;
		int pocetsam = celkdesek % 2;
		for (i = 0; i < v.cep.Count; i++)
		    {
			alsirka = (ArrayList)v.desky_stred_ostro[i];
			for (j = 0; j < pocetpar; j++)
			    {
			    	if (Cena1m3Reziva(Cenik, v.tloustka_stred, (double)alsirka[j], v.delka, 
			            druh_reziva.stred, zpusob_zpracovani.neomitane, out CenaReziva) == false)
			    	    {
					errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
					errmsg = errmsg + " - středové řezivo neomítané\n";
					errmsg = 
					    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
					errmsg = 
					    errmsg + " - šířka " + alsirka[j].ToString() + " mm\n";
					errmsg = 
					    errmsg + " - délka " + v.delka.ToString() + " m\n";
					return false;
				        }
				cstred = cstred + 2.0 * v.tloustka_stred * ((double)alsirka[j]) * v.delka * 
				 0.000001 * CenaReziva * ((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
				}
			if (pocetsam > 0)
			    {
			    	// pocetpar + pocetsam − 1 equals pocetpar when pocetsam is 1, so the single
			    	// board's width is the entry right after the pairs. The list must be that
			    	// long.
			    	if (Cena1m3Reziva(Cenik, v.tloustka_stred, (double)alsirka[pocetpar+pocetsam-1], v.delka, 
			    	    druh_reziva.stred, zpusob_zpracovani.neomitane, out CenaReziva) == false)
			    	    {
					errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
					errmsg = errmsg + " - středové řezivo neomítané\n";
					errmsg = 
					    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
					errmsg = 
					    errmsg + " - šířka " + alsirka[pocetpar+pocetsam-1].ToString() + " mm\n";
					errmsg = 
					    errmsg + " - délka " + v.delka.ToString() + " m\n";
				        return false;
				        }
				cstred = cstred + 1.0 * v.tloustka_stred * ((double)alsirka[pocetpar+pocetsam-1]) * v.delka * 
				    0.000001 * CenaReziva * ((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
				}
		        }
		ResultCnv.stred = cstred;
		cbok = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_tam[i];
			SirkaBok = (double[])v.sirka_bok_tam[i];
			DelkaBok = (double[])v.delka_bok_tam[i];
			
			for (j = 0; j < 4; j++)
			    {
			    	if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0)
				    {
					if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
					    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
					    {
						errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
						errmsg = errmsg + " - boční řezivo omítané\n";
						errmsg = 
						    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
						return false;
				                }
						cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 
						    0.000001 * CenaReziva * ((double)v.procentocep[i]) / 
						    ((double)v.objem_vyrezu[i]);
				        }
			             }
		    	     }
		ResultCnv.bokTAM = cbok;
		ResultCnv.bokZPET = 0.0;
		cpil = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			cpil = cpil + ((double)v.vytez_piliny[i]) * Cenik.cena_pilin * ((double)v.procentocep[i]);
		        }
		ResultCnv.piliny = cpil;
		cstep = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			cstep = cstep + ((double)v.vytez_stepky[i]) * Cenik.cena_stepek * ((double)v.procentocep[i]);
		        }
		ResultCnv.stepky = cstep;
		ResultCnv.mena = Cenik.mena;

		cnv = ResultCnv;
		return true;
		}

	public static bool OcenitVariantu(cenik Cenik, vystup_ostro_omitane v, out cenova_vytez cnv, out string errmsg)
	    {
		// Does the same computation as the vystup_ostro overload, except that centre boards are
		// looked up as omitane instead of neomitane. bokZPET is likewise 0.
		cenova_vytez ResultCnv = new cenova_vytez();	
		errmsg = "";
		cnv = ResultCnv;
		double CenaReziva;
		double [] TloustkaBok, SirkaBok, DelkaBok;
		double cstred = 0.0, cbok, cpil, cstep;
		int i, j;
		ArrayList alsirka = new ArrayList();
		int celkdesek = v.pocet_desek_stred;
		int pocetpar = celkdesek / 2;
		int pocetsam = celkdesek % 2;
		for (i = 0; i < v.cep.Count; i++)
		    {
			alsirka = (ArrayList)v.desky_stred_ostro[i];
			// The pair/single split is the same as for vystup_ostro: entries before pocetpar count
			// twice, and with an odd count the entry at pocetpar counts once.
			for (j = 0; j < pocetpar; j++)
			    {
			    	if (Cena1m3Reziva(Cenik, v.tloustka_stred, (double)alsirka[j], v.delka, 
			            druh_reziva.stred, zpusob_zpracovani.omitane, out CenaReziva) == false)
			    	    {
					errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
					errmsg = errmsg + " - středové řezivo omítané\n";
					errmsg = 
					    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
					errmsg = 
					    errmsg + " - šířka " + alsirka[j].ToString() + " mm\n";
					errmsg = 
					    errmsg + " - délka " + v.delka.ToString() + " m\n";
					return false;
				        }
				cstred = cstred + 2.0 * v.tloustka_stred * ((double)alsirka[j]) * v.delka * 
				 0.000001 * CenaReziva * ((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
				}
			if (pocetsam > 0)
			    {
			    	if (Cena1m3Reziva(Cenik, v.tloustka_stred, (double)alsirka[pocetpar+pocetsam-1], v.delka, 
			    	    druh_reziva.stred, zpusob_zpracovani.omitane, out CenaReziva) == false)
			    	    {
					errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
					errmsg = errmsg + " - středové řezivo omítané\n";
					errmsg = 
					    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
					errmsg = 
					    errmsg + " - šířka " + alsirka[pocetpar+pocetsam-1].ToString() + " mm\n";
					errmsg = 
					    errmsg + " - délka " + v.delka.ToString() + " m\n";
				        return false;
				        }
				cstred = cstred + 1.0 * v.tloustka_stred * ((double)alsirka[pocetpar+pocetsam-1]) * v.delka * 
				    0.000001 * CenaReziva * ((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
				}
		        }
		ResultCnv.stred = cstred;
		cbok = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_tam[i];
			SirkaBok = (double[])v.sirka_bok_tam[i];
			DelkaBok = (double[])v.delka_bok_tam[i];
			
			for (j = 0; j < 4; j++)
			    {
			    	if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0)
				    {
					if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
					    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
					    {
						errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
						errmsg = errmsg + " - boční řezivo omítané\n";
						errmsg = 
						    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
						return false;
				                }
						cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 
						    0.000001 * CenaReziva * ((double)v.procentocep[i]) / 
						    ((double)v.objem_vyrezu[i]);
				        }
			             }
		    	     }
		ResultCnv.bokTAM = cbok;
		ResultCnv.bokZPET = 0.0;
		cpil = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			cpil = cpil + ((double)v.vytez_piliny[i]) * Cenik.cena_pilin * ((double)v.procentocep[i]);
		        }
		ResultCnv.piliny = cpil;
		cstep = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			cstep = cstep + ((double)v.vytez_stepky[i]) * Cenik.cena_stepek * ((double)v.procentocep[i]);
		        }
		ResultCnv.stepky = cstep;
		ResultCnv.mena = Cenik.mena;

		cnv = ResultCnv;
		return true;
		}

	public static bool OcenitVariantu(cenik Cenik, vystup_late_hranolky v, out cenova_vytez cnv, out string errmsg)
	    {
		// The centre price uses pocet_hranolku[i] per class, unboxed as int, times one fixed stred
		// size. When tloustka_vyrezu_drene is positive, one dren piece per vyrez, with width
		// sirka_vyrezu_drene[i], is also priced into cnv.dren. bokZPET is 0.
		cenova_vytez ResultCnv = new cenova_vytez();	
		errmsg = "";
		cnv = ResultCnv;
		double CenaReziva;
		double [] TloustkaBok, SirkaBok, DelkaBok;
		double cstred = 0.0, cbok, cpil, cstep;
		int i;
		double cdren = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			// The same centre lookup repeats for every class with unchanged inputs, so a missing
			// price returns false while the first class is processed.
			if (Cena1m3Reziva(Cenik, v.tloustka_stred, v.sirka_stred, v.delka, 
			    druh_reziva.stred, zpusob_zpracovani.omitane, out CenaReziva) == false)
			    {
				errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
				errmsg = errmsg + " - středové řezivo omítané ( latě, hranolky)\n";
				errmsg = 
				    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
				errmsg = 
				    errmsg + " - šířka " + v.sirka_stred.ToString() + " mm\n";
				errmsg = 
				    errmsg + " - délka " + v.delka.ToString() + " m\n";
				return false;
				}
			// pocet_hranolku must hold boxed ints; a boxed double would throw InvalidCastException
			// at the unboxing.
			cstred = cstred + ((int)v.pocet_hranolku[i]) * v.tloustka_stred * 
				v.sirka_stred * v.delka * 0.000001 * CenaReziva * 
				((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
			// The dren lookup is made as stred and omitane, so a price list needs a stred entry
			// covering the dren thickness and each class's width. sirka_vyrezu_drene[i] is unboxed
			// as a double.
			if (v.tloustka_vyrezu_drene > 0.0)
			    {
				if (Cena1m3Reziva(Cenik, v.tloustka_vyrezu_drene, (double)v.sirka_vyrezu_drene[i], v.delka, 
				    druh_reziva.stred, zpusob_zpracovani.omitane, out CenaReziva) == false)
				    {
					errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
					errmsg = errmsg + " - středové řezivo omítané (latě, hranolky - výřez dřeně)\n";
					errmsg = 
				 	   errmsg + " - tloušťka " + v.tloustka_vyrezu_drene.ToString() + " mm\n";
					errmsg = 
				   	    errmsg + " - šířka " + v.sirka_vyrezu_drene[i].ToString() + " mm\n";
					errmsg = 
					    errmsg + " - délka " + v.delka.ToString() + " m\n";
					return false;
				    	    }
				cdren = cdren + 1.0 * v.tloustka_vyrezu_drene * (double)v.sirka_vyrezu_drene[i] * 
				    v.delka *  0.000001 * CenaReziva * ((double)v.procentocep[i]) / 
				    ((double)v.objem_vyrezu[i]);
				}
		        }
		ResultCnv.stred = cstred;
		ResultCnv.dren = cdren;
		cbok = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_tam[i];
			SirkaBok = (double[])v.sirka_bok_tam[i];
			DelkaBok = (double[])v.delka_bok_tam[i];
			for (int j = 0; j < 4; j++)
			    {
			    	if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0)
				    {
					if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
					    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
					    {
						errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
						errmsg = errmsg + " - boční řezivo omítané\n";
						errmsg = 
						    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
						return false;
				                }
						cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 
						    0.000001 * CenaReziva * ((double)v.procentocep[i]) / 
						    ((double)v.objem_vyrezu[i]);
				        }
			             }
		    	     }
		ResultCnv.bokTAM = cbok;
		ResultCnv.bokZPET = 0.0;
		cpil = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			cpil = cpil + ((double)v.vytez_piliny[i]) * Cenik.cena_pilin * ((double)v.procentocep[i]);
		        }
		ResultCnv.piliny = cpil;
		cstep = 0.0;
		for (i = 0; i < v.cep.Count; i++)
		    {
			cstep = cstep + ((double)v.vytez_stepky[i]) * Cenik.cena_stepek * ((double)v.procentocep[i]);
		        }
		ResultCnv.stepky = cstep;
		ResultCnv.mena = Cenik.mena;

		cnv = ResultCnv;
		return true;
		}

	public static bool OcenitVariantu(cenik Cenik, vystup_prizma2 v, out cenova_vytez cnv, out string errmsg)
	    {
		// Works like the vystup_prizma overload, but centre boards are priced twice: once for
		// sirka_stred and once for sirka_stred2, both with pocet_desek_stred boards and each with
		// its own price lookup. bokZPET adds both the zpet and zpet2 arrays. On the tam side every
		// slot is checked for positive dimensions instead of counting widths first.
		double CenaReziva;
		double [] TloustkaBok, SirkaBok, DelkaBok;
		double cstred, cbok, cpil, cstep;
		cenova_vytez ResultCnv = new cenova_vytez();	
		errmsg = "";
		cnv = ResultCnv;
		if (Cena1m3Reziva(Cenik, v.tloustka_stred, v.sirka_stred, v.delka, 
		    druh_reziva.stred, zpusob_zpracovani.omitane, out CenaReziva) == false)
		    {
			errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
			errmsg = errmsg + " - středové řezivo omítané\n";
			errmsg = 
			    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
			errmsg = 
			    errmsg + " - šířka " + v.sirka_stred.ToString() + " mm\n";
			errmsg = 
			    errmsg + " - délka " + v.delka.ToString() + " m\n";
			return false;
		    }
		cstred = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			cstred = cstred + v.pocet_desek_stred * v.tloustka_stred * 
			v.sirka_stred * v.delka * 0.000001 * CenaReziva * 
			((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
		        }
		// The second width needs its own price entry; if none matches, the method returns false
		// even though the first width was priced.
		if (Cena1m3Reziva(Cenik, v.tloustka_stred, v.sirka_stred2, v.delka, 
		    druh_reziva.stred, zpusob_zpracovani.omitane, out CenaReziva) == false)
		    {
			errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
			errmsg = errmsg + " - středové řezivo omítané\n";
			errmsg = 
			    errmsg + " - tloušťka " + v.tloustka_stred.ToString() + " mm\n";
			errmsg = 
			    errmsg + " - šířka " + v.sirka_stred2.ToString() + " mm\n";
			errmsg = 
			    errmsg + " - délka " + v.delka.ToString() + " m\n";
			return false;
		    }
		for (int i = 0; i < v.cep.Count; i++)
		    {
			cstred = cstred + v.pocet_desek_stred * v.tloustka_stred * 
			v.sirka_stred2 * v.delka * 0.000001 * CenaReziva * 
			((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
		        }
		ResultCnv.stred = cstred;
		cbok = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_tam[i];
			SirkaBok = (double[])v.sirka_bok_tam[i];
			DelkaBok = (double[])v.delka_bok_tam[i];
	
			for (int j = 0; j < 4; j++)
			    {
				if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0)
				    {
					if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
					    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
					    {
						errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
						errmsg = errmsg + " - boční řezivo omítané\n";
						errmsg = 
						    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
						return false;
				                }
						cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 
						    0.000001 * CenaReziva * ((double)v.procentocep[i]) / 
						    ((double)v.objem_vyrezu[i]);
				            	}
					}
				    }
		ResultCnv.bokTAM = cbok;
		cbok = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_zpet[i];
			SirkaBok = (double[])v.sirka_bok_zpet[i];
			DelkaBok = (double[])v.delka_bok_zpet[i];
			for (int j = 0; j < 4; j++)
			    {
			    	if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0) 
				    {
					if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
					    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
					    {
						errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
						errmsg = errmsg + " - boční řezivo omítané\n";
						errmsg = 
						    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
						return false;
				                }
					cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 0.000001 * 
					    CenaReziva * ((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
					}
				    }
			    	}
		// The zpet2 arrays are added into the same bokZPET sum as the zpet arrays, so cnv reports
		// both second sides as one figure.
		for (int i = 0; i < v.cep.Count; i++)
		    {
			TloustkaBok = (double[])v.tloustka_bok_zpet2[i];
			SirkaBok = (double[])v.sirka_bok_zpet2[i];
			DelkaBok = (double[])v.delka_bok_zpet2[i];
			for (int j = 0; j < 4; j++)
			    {
			    	if (TloustkaBok[j] > 0.0 && SirkaBok[j] > 0.0 && DelkaBok[j] > 0.0) 
				    {
					if (Cena1m3Reziva(Cenik, TloustkaBok[j], SirkaBok[j], DelkaBok[j], 
					    druh_reziva.bok, zpusob_zpracovani.omitane, out CenaReziva) == false)
					    {
						errmsg = "Ceník neobsahuje cenu pro řezivo:\n\n";
						errmsg = errmsg + " - boční řezivo omítané\n";
						errmsg = 
						    errmsg + " - tloušťka " + TloustkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - šířka " + SirkaBok[j].ToString() + " mm\n";
						errmsg = 
						    errmsg + " - délka " + DelkaBok[j].ToString() + " m\n";
						return false;
				                }
					cbok = cbok + 2.0 * TloustkaBok[j] * SirkaBok[j] * DelkaBok[j] * 0.000001 * 
					    CenaReziva * ((double)v.procentocep[i]) / ((double)v.objem_vyrezu[i]);
					}
				    }
		    	     }
		ResultCnv.bokZPET = cbok;
		cpil = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			cpil = cpil + ((double)v.vytez_piliny[i]) * Cenik.cena_pilin * ((double)v.procentocep[i]);
		        }
		ResultCnv.piliny = cpil;
		cstep = 0.0;
		for (int i = 0; i < v.cep.Count; i++)
		    {
			cstep = cstep + ((double)v.vytez_stepky[i]) * Cenik.cena_stepek * ((double)v.procentocep[i]);
		        }
		ResultCnv.stepky = cstep;
		ResultCnv.mena = Cenik.mena;

		cnv = ResultCnv;
		return true;
		}
	public static double ObjemVyrezu(double cep, double delka, zpusob_vypoctu zpusob)
	    {
		// Returns one vyrez's volume from cep and delka by the chosen zpusob; any other zpusob
		// returns 0. Exp(k·Log(x)) equals x to the power k for positive x. A cep or delka of 0
		// makes Log return negative infinity and the term 0, and a negative value gives NaN.
		double VyuziteDelky, PrurezKorenu, PrurezTerce;
		double DelkaPodstavy = 9.468E-05 * Math.Exp(1.069 * Math.Log(delka)) * 
		    Math.Exp(1.95215 * Math.Log(cep)) + 5.89E-05 * System.Math.Exp(3.0 * System.Math.Log(delka));		
		
		switch (zpusob)
		    {
		    // komoly_kuzel takes 0.01·cep as one end's diameter, adds 0.01 per unit of delka for
		    // the other end, and returns a cylinder with the mean of the two. Example: cep 30 and
		    // delka 4 give 0.30 and 0.34, a mean of 0.32, and π·0.16²·4 ≈ 0.3217.
		    case zpusob_vypoctu.komoly_kuzel:
			VyuziteDelky = 0.01;
			PrurezKorenu = 0.01 * cep;
			PrurezTerce = PrurezKorenu + VyuziteDelky * delka;
			double PrumerStrednihoPrurezu = PrurezKorenu + (PrurezTerce - PrurezKorenu) * (0.5);
			return Math.PI * (0.5 * PrumerStrednihoPrurezu) * (0.5 * PrumerStrednihoPrurezu) * delka;
		    // vzorec returns the power formula computed above: 9.468E-05·delka^1.069·cep^1.95215
		    // plus 5.89E-05·delka^3.
		    case zpusob_vypoctu.vzorec:
			return DelkaPodstavy;
		    default:
			return 0;
		     }
		}	
	#endregion
	#region NADMERKY - IMPLEMENTACE

	private static double NadmiraBorovice(double rozmer)
	    {// nadmíry u borovice
		// Returns its argument unchanged, as NadmiraModrin below does; only NadmiraSmrk looks up a
		// table value.
		return rozmer;
		}
	private static double NadmiraModrin(double rozmer)
	    {// nadmíry u modřínu
		return rozmer;
		}
	private static double NadmiraSmrk(double rozmer)
	    {// nadmíry u smrku (rozměr v mm)
		// Step lookup over two tables of 57 entries each: the result is the Nadmira value at the
		// last Prumer entry not above rozmer. Example: rozmer 27 passes 25, stops at 28 and gives
		// 0.8. Below 12 the result is 0. From 500 upwards the loop runs out and the final entry,
		// 11.5, is returned. Prumer must stay sorted ascending, and both arrays the same length,
		// for the early return to pick the right value.
		double [] Prumer = new double[57] {12,13,15,16,18,19,22,24,25,28,
		    32,35,38,40,45,50,55,60,63,65,70,75,80,90,100,110,120,125,130,140,150,160,
		    170,175,180,190,200,210,220,225,230,240,250,260,270,275,280,290,300,325,
		    350,375,400,425,450,475,500};
		double [] Nadmira = new double[57] {0.5,0.5,0.6,0.6,0.6,0.6,0.7,0.8,0.8,0.9,
		    1,1.1,1.2,1.3,1.4,1.6,1.7,1.9,2,2.1,2.2,2.4,2.5,2.8,3,3.2,3.5,3.5,3.7,4,
		    4.2,4.4,4.7,4.7,4.9,5.2,5.4,5.6,5.8,5.8,6.1,6.3,6.5,6.7,6.9,6.9,7.1,7.3,7.5,
		    8,8.5,9,9.5,10,10.5,11,11.5};
		double prumer, NadmiraRez = 0;
	    	for (int i = 0; i < Prumer.Length; i++) 
		    {
			prumer = Prumer[i];
			if (rozmer >= prumer)
			    {
				NadmiraRez = Nadmira[i];
			    	}
			else 
			    {
				return NadmiraRez;
			    	}
	    		}	
		// Reached only when rozmer is at least the last Prumer entry, because any smaller value
		// returns inside the loop.
		return Nadmira[Nadmira.Length-1];
		}

	public static double Nadmira(double rozmer, drevina d)
	    {
		// Dispatches on drevina; any value other than the three listed cases gets 0.
		switch (d) 
		    {
		    case drevina.smrk_jedle:
			return NadmiraSmrk(rozmer);
		    case drevina.borovice:
			return NadmiraBorovice(rozmer);
		    case drevina.modrin:
			return NadmiraModrin(rozmer);
		    default:
			return 0.0;
		    	}
		}

	#endregion
	}
	}

/*
 * Loads a language's strings from an XML TextAsset and applies them to scene text and to static
 * strings read by other scripts. Each child of the XML root is one entry, with its text and four
 * numeric attributes. Tekstovi items pick an entry by index and get its text, a scale factor, a
 * position offset and line spacing. The category, size and grocery names are rewritten only in
 * scene index 1, while the notification, subscribe, title and permission strings are rewritten on
 * every load. The chosen language name and its index are kept in PlayerPrefs.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class Spisak_Tekstova : MonoBehaviour
{
    /// <summary>
    /// One TextMesh bound to one XML entry. Its scale and position are recomputed from stored base
    /// values on every language change.
    /// </summary>
    [System.Serializable]
    public class Tekstovi
    {
        public enum Tip_teksta
        {
            Standardan_3d_Text,
            Easy_Font
        }
        public Tip_teksta Tip_doticnog_teksta;
        public Transform transform_teksta;
        /// <summary>
        /// Index into the root's child nodes. It must be lower than the entry count of every
        /// language file.
        /// </summary>
        public int redni_broj_u_xml_u;
        public string opis_teksta = "";
        /// <summary>
        /// Multiplier on the base scale, read from the entry's first attribute.
        /// </summary>
        [HideInInspector]
        public float velicina_teksta_tj_skala = 1.0f;
        [HideInInspector]
        public float offset_x;
        [HideInInspector]
        public float offset_y;
        /// <summary>
        /// Assigned to TextMesh.lineSpacing, read from the entry's fourth attribute.
        /// </summary>
        [HideInInspector]
        public float line_break = 1;
        /// <summary>
        /// Overwritten with the transform's local scale on the first language load, so any
        /// Inspector value is replaced.
        /// </summary>
        public Vector3 osnovna_skala_ = new Vector3(1f, 1f, 1f);
        [HideInInspector]
        public Vector3 osnovna_pozicija = new Vector3(0,0,0);
    }

    /// <summary>
    /// Holds one array slot per XML index in redni_brojevi_u_xml_u, parallel to the per-text fields
    /// of Tekstovi.
    /// </summary>
    [System.Serializable]
    public class Specijalni_Tekstovi
    {
        public Transform transform_teksta;
        public int[] redni_brojevi_u_xml_u;
        public string opis_teksta = "";
        [HideInInspector]
        public float[] velicina_teksta_tj_skala;
        [HideInInspector]
        public float[] offset_x;
        [HideInInspector]
        public float[] offset_y;
        [HideInInspector]
        public float[] line_break;
        [HideInInspector]
        public Vector3[] osnovna_skala_;
        [HideInInspector]
        public Vector3[] osnovna_pozicija;
    }

    /// <summary>
    /// Defaults stay in place until Promeni_Jezik runs in scene index 1, which copies entries
    /// 95–120 into the 26 slots in order.
    /// </summary>
    public static string[] niz_imena_kategorija = new string[]{ "DRESS GLAVNA", "DRESS BOJE TELA", "DRESS PATERNI", "DRESS TETOVAZE", "DRESS BOJE OCIJU", "DRESS TREPAVICE", "DRESS NAOCARE", "DRESS NOS",
                                                                "DRESS BRKOVI", "DRESS NOGE", "DRESS RUKE", "DRESS USI", "DRESS REP", "DRESS PERIKE", "DRESS KAPE", "DRESS OUTFITS", "DRESS KOSTIMI", "DRESS SOBE DNEVNA",
                                                                "DRESS SOBE KUHINJA", "DRESS SOBE ZDRAVLJE", "DRESS SOBE SPAVACA", "DRESS ZID", "DRESS POD", "DRESS TEPIH", "DRESS ZID DEKOR", "DRESS POD DEKOR" };

    public static string[] niz_imena_velicina = new string[] { "BABY", "KINDERGARTEN", "KID", "TEEN", "STUDENT", "ADULT" };

    public static string[] niz_imena_groceries_kategorija = new string[] { "TECNOSTI", "POVRCE", "SUSHI", "VOCE", "OBROK", "MESO", "FAST FOOD", "SLATKISI", "NAPICI" };

    public static string level_string = "LEVEL";

	/// <summary>
	/// Default values equal the numbers of the entries 204–219 that replace them on every language
	/// load.
	/// </summary>
	public static string[] niz_tekstova_za_notifikacije = new string[] {"204", "205", "206", "207", "208", "209", "210", "211", "212", "213",
																		"214", "215", "216", "217", "218", "219"};

    public static string subscribeN1 = string.Empty;
    public static string subscribeN2 = string.Empty;

    public Tekstovi[] tekstovi;
    public Specijalni_Tekstovi[] specijalni_tekstovi;
    /// <summary>
    /// Display names in the same order as jezici, so one index selects the same language in both
    /// arrays.
    /// </summary>
    public static string[] ImenaJezika = new string[] { "ENGLISH", "FRANÇAIS", "ESPAÑOL", "PУССКИЙ", "PORTUGUÊS", "DEUTSCH", "ITALIANO", "العربية", "INDONESIA", "MELAYU", "ภาษาไทย", "TÜRK", "POLSKI", "NEDERLANDS", "DANSKE", "VIỆT", "SRPSKI", "HRVATSKI"};

    public static string lokalizovano_ime_igrice = "My Gu";

    public static string tekst_za_permisiju = "I can't hear you! I need microphone access!";

    private int brojac;
    /// <summary>
    /// Makes sure base scale and position are captured only once, so later language changes do not
    /// stack on earlier ones.
    /// </summary>
    private bool setovane_osnovne_pozicije_i_skale;

    public Font Normalan;
    public Font thaiFont;

    public Material NormalanMat;
    public Material ThaiMat;
    public Font Ruski;
    public Material RuskiMat;

    public TextMesh[] textovi_koji_se_citaju_iz_statickih_stringova;

    public TextMesh[] dodati_tekstovi_nelokalizovani;

    /// <summary>
    /// Resource file names under Lokalizacija and the values Promeni_Jezik compares against. The
    /// Thai, Russian and Arabic handling depends on these exact spellings.
    /// </summary>
    private string[] jezici = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Italijanski", "Arapski", "Indonezanski", "Malajski", "Tajlandski", "Turski", "Poljski", "Holandski",
                             "Danski", "Vijetnamski", "Srpski", "Hrvatski"};

    void Start()
    {
        // On first run English is applied and index 0 is stored. Later runs reload the name that
        // Promeni_Jezik saved.
        if (!PlayerPrefs.HasKey("setovan_jezik"))
        {
            Promeni_Jezik("Engleski");
            PlayerPrefs.SetInt("setovan_indeks_jezik_a", 0);
        }
        else
        {
            Promeni_Jezik(PlayerPrefs.GetString("setovan_jezik"));
        }

    }

    void Update()
    {
       
    }

    public void Promeni_Jezik_Po_Indeksu(int indeks)
    {
        // The index must lie between 0 and 17, or the jezici lookup throws.
        PlayerPrefs.SetInt("setovan_indeks_jezik_a", indeks);

        Promeni_Jezik(jezici[indeks]);
    }

    public void PromeniJezikECL(string ime_jezika)
    {
        // Acts only once per install, because the key is set before the search. A name not found
        // in jezici falls back to English.
        if (!PlayerPrefs.HasKey("jezik_eclipse"))
        {
            bool ima_jezik = false;

            PlayerPrefs.SetInt("jezik_eclipse", 1);

            for (int i = 0; i < jezici.Length; i++)
            {
                if (jezici[i] == ime_jezika)
                {
                    Promeni_Jezik_Po_Indeksu(i);
                    ima_jezik = true;
                    break;
                }
            }

            if (!ima_jezik)
            {
                Promeni_Jezik_Po_Indeksu(0);
            }
        }
    }

    public void Promeni_Jezik(string ime_jezika)
    {
        // Saved before loading, so a missing resource still leaves this name stored for the next
        // Start.
        PlayerPrefs.SetString("setovan_jezik", ime_jezika);

        TextAsset AssetXML_file = (TextAsset)Resources.Load("Lokalizacija/" + ime_jezika);

        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(AssetXML_file.ToString());

        // Entries are read from the first node of the document, which must be the root element,
        // not a declaration.
        XmlNode mainnode = xmldoc.FirstChild;

        string[] nizTekstova = new string[xmldoc.FirstChild.ChildNodes.Count];
        float[] velicine_teksta = new float[xmldoc.FirstChild.ChildNodes.Count];
        float[] offseti_x = new float[xmldoc.FirstChild.ChildNodes.Count];
        float[] offseti_y = new float[xmldoc.FirstChild.ChildNodes.Count];
        float[] line_breakovi = new float[xmldoc.FirstChild.ChildNodes.Count];

        // Capture happens on the first call, so scaling always starts from the scene's own values.
        // For example, a base scale of 1 with factor 0.8 gives 0.8, and a later factor of 1.2
        // gives 1.2, not 0.96.
        if (!setovane_osnovne_pozicije_i_skale)
        {
            for (int i = 0; i < tekstovi.Length; i++)
            {
                tekstovi[i].osnovna_skala_ = tekstovi[i].transform_teksta.localScale;
                tekstovi[i].osnovna_pozicija = tekstovi[i].transform_teksta.localPosition;
            }
            setovane_osnovne_pozicije_i_skale = true;
        }

        for (int i = 0; i < nizTekstova.Length; i++)
        {

            nizTekstova[i] = mainnode.ChildNodes.Item(i).InnerText;

            // Parsed with the invariant culture, so decimals in the XML must use a dot whatever
            // the device locale. Each entry needs at least four attributes in this order.
            velicine_teksta[i] = (float.Parse(mainnode.ChildNodes.Item(i).Attributes[0].Value, System.Globalization.CultureInfo.InvariantCulture));
            offseti_x[i] = (float.Parse(mainnode.ChildNodes.Item(i).Attributes[1].Value, System.Globalization.CultureInfo.InvariantCulture));
            offseti_y[i] = (float.Parse(mainnode.ChildNodes.Item(i).Attributes[2].Value, System.Globalization.CultureInfo.InvariantCulture));
            line_breakovi[i] = (float.Parse(mainnode.ChildNodes.Item(i).Attributes[3].Value, System.Globalization.CultureInfo.InvariantCulture));
        }

        for (int i = 0; i < tekstovi.Length; i++)
        {
            if (tekstovi[i].Tip_doticnog_teksta == Tekstovi.Tip_teksta.Standardan_3d_Text)
            {
                // Thai uses its own font and material, and Russian and Grcki share one pair. Every
                // other language resets to the normal pair, so switching back undoes them.
                if(ime_jezika == "Tajlandski")
                {
                    tekstovi[i].transform_teksta.GetComponent<TextMesh>().font = thaiFont;
                    tekstovi[i].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
                }
				else if(ime_jezika == "Ruski" || ime_jezika == "Grcki")
				{
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().font = Ruski;
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material = RuskiMat;
				}
				else
				{
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().font = Normalan;
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material = NormalanMat;
				}

                tekstovi[i].transform_teksta.GetComponent<TextMesh>().text = nizTekstova[tekstovi[i].redni_broj_u_xml_u];

                tekstovi[i].velicina_teksta_tj_skala = velicine_teksta[tekstovi[i].redni_broj_u_xml_u];

                tekstovi[i].offset_x = offseti_x[tekstovi[i].redni_broj_u_xml_u];
                tekstovi[i].offset_y = offseti_y[tekstovi[i].redni_broj_u_xml_u];

                tekstovi[i].line_break = line_breakovi[tekstovi[i].redni_broj_u_xml_u];

                tekstovi[i].transform_teksta.localScale = new Vector3(tekstovi[i].osnovna_skala_.x * tekstovi[i].velicina_teksta_tj_skala,
                                                                      tekstovi[i].osnovna_skala_.y * tekstovi[i].velicina_teksta_tj_skala,
                                                                      tekstovi[i].osnovna_skala_.z * tekstovi[i].velicina_teksta_tj_skala);

                // Offsets shift only x and y from the base position, and z keeps its base value.
                tekstovi[i].transform_teksta.localPosition = new Vector3(tekstovi[i].osnovna_pozicija.x + tekstovi[i].offset_x, tekstovi[i].osnovna_pozicija.y + tekstovi[i].offset_y, tekstovi[i].osnovna_pozicija.z);

                tekstovi[i].transform_teksta.GetComponent<TextMesh>().lineSpacing = tekstovi[i].line_break;

                // Done after the text is assigned, so it works on the localized string just set.
                if (ime_jezika == "Arapski")
                {
                    tekstovi[i].transform_teksta.GetComponent<TextMesh>().text = ArabicFixer.Fix(tekstovi[i].transform_teksta.GetComponent<TextMesh>().text);
                }
            }
            else if (tekstovi[i].Tip_doticnog_teksta == Tekstovi.Tip_teksta.Easy_Font)
            {
            }
        }
		// Only scene index 1 holds the static-string text meshes and the category labels, so this
		// block is skipped in other scenes.
		if(Application.loadedLevel==1)
		{   
            if (ime_jezika == "Tajlandski")
            {
                for (int i = 0; i < textovi_koji_se_citaju_iz_statickih_stringova.Length; i++)
                {
                    textovi_koji_se_citaju_iz_statickih_stringova[i].font = thaiFont;
                    textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material = ThaiMat;
                }
            }
            else if (ime_jezika == "Ruski" || ime_jezika == "Grcki")
            {
                for (int i = 0; i < textovi_koji_se_citaju_iz_statickih_stringova.Length; i++)
                {
                    textovi_koji_se_citaju_iz_statickih_stringova[i].font = Ruski;
                    textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material = RuskiMat;
                }
            }
            else
            {
                for (int i = 0; i < textovi_koji_se_citaju_iz_statickih_stringova.Length; i++)
                {
                    textovi_koji_se_citaju_iz_statickih_stringova[i].font = Normalan;
                    textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material = NormalanMat;
                }
            }

			// Size names come from entries 12–17 in order.
			niz_imena_velicina[0] = nizTekstova[12];
			niz_imena_velicina[1] = nizTekstova[13];
			niz_imena_velicina[2] = nizTekstova[14];
			niz_imena_velicina[3] = nizTekstova[15];
			niz_imena_velicina[4] = nizTekstova[16];
			niz_imena_velicina[5] = nizTekstova[17];

			niz_imena_kategorija[0] 	= nizTekstova[95];
			niz_imena_kategorija[1] 	= nizTekstova[96];
			niz_imena_kategorija[2] 	= nizTekstova[97];
			niz_imena_kategorija[3] 	= nizTekstova[98];
			niz_imena_kategorija[4] 	= nizTekstova[99];
			niz_imena_kategorija[5] 	= nizTekstova[100];
			niz_imena_kategorija[6] 	= nizTekstova[101];
			niz_imena_kategorija[7] 	= nizTekstova[102];
			niz_imena_kategorija[8] 	= nizTekstova[103];
			niz_imena_kategorija[9] 	= nizTekstova[104];
			niz_imena_kategorija[10] 	= nizTekstova[105];
			niz_imena_kategorija[11] 	= nizTekstova[106];
			niz_imena_kategorija[12] 	= nizTekstova[107];
			niz_imena_kategorija[13] 	= nizTekstova[108];
			niz_imena_kategorija[14] 	= nizTekstova[109];
			niz_imena_kategorija[15] 	= nizTekstova[110];
			niz_imena_kategorija[16] 	= nizTekstova[111];
			niz_imena_kategorija[17] 	= nizTekstova[112];
			niz_imena_kategorija[18] 	= nizTekstova[113];
			niz_imena_kategorija[19] 	= nizTekstova[114];
			niz_imena_kategorija[20] 	= nizTekstova[115];
			niz_imena_kategorija[21] 	= nizTekstova[116];
			niz_imena_kategorija[22] 	= nizTekstova[117];
			niz_imena_kategorija[23] 	= nizTekstova[118];
			niz_imena_kategorija[24] 	= nizTekstova[119];
			niz_imena_kategorija[25] 	= nizTekstova[120];

			// Slot 0 takes entry 129, and slots 1–8 take entries 121–128.
			niz_imena_groceries_kategorija[0] = nizTekstova[129];
			niz_imena_groceries_kategorija[1] = nizTekstova[121];
            niz_imena_groceries_kategorija[2] = nizTekstova[122];
            niz_imena_groceries_kategorija[3] = nizTekstova[123];
			niz_imena_groceries_kategorija[4] = nizTekstova[124];
			niz_imena_groceries_kategorija[5] = nizTekstova[125];
			niz_imena_groceries_kategorija[6] = nizTekstova[126];
			niz_imena_groceries_kategorija[7] = nizTekstova[127];
			niz_imena_groceries_kategorija[8] = nizTekstova[128];

            level_string = nizTekstova[183];
			
		}

		niz_tekstova_za_notifikacije[0] = nizTekstova[204];
		niz_tekstova_za_notifikacije[1] = nizTekstova[205];
		niz_tekstova_za_notifikacije[2] = nizTekstova[206];
		niz_tekstova_za_notifikacije[3] = nizTekstova[207];
		niz_tekstova_za_notifikacije[4] = nizTekstova[208];
		niz_tekstova_za_notifikacije[5] = nizTekstova[209];
		niz_tekstova_za_notifikacije[6] = nizTekstova[210];
		niz_tekstova_za_notifikacije[7] = nizTekstova[211];
		niz_tekstova_za_notifikacije[8] = nizTekstova[212];
		niz_tekstova_za_notifikacije[9] = nizTekstova[213];
		niz_tekstova_za_notifikacije[10] = nizTekstova[214];
		niz_tekstova_za_notifikacije[11] = nizTekstova[215];
		niz_tekstova_za_notifikacije[12] = nizTekstova[216];
		niz_tekstova_za_notifikacije[13] = nizTekstova[217];
		niz_tekstova_za_notifikacije[14] = nizTekstova[218];
		niz_tekstova_za_notifikacije[15] = nizTekstova[219];

        // These assignments run in every scene. Every language file must therefore contain at
        // least 332 entries, since the highest index read is 331.
        subscribeN1 = nizTekstova[308];
        subscribeN2 = nizTekstova[309];

        lokalizovano_ime_igrice = nizTekstova[305];

        tekst_za_permisiju = nizTekstova[331];
    }
}

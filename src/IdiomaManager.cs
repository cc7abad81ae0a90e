/*
 * Loads a translation table for interface text from Unity resource files and answers lookups by
 * key, falling back to English and then to the key itself. Awake picks the language from a saved
 * PlayerPrefs choice or the device language and fills the static Idioma dictionary. It then builds
 * the Idiomas cycle list and fills IdiomaPorDefecto from the English file. CambiarIdioma moves to
 * the next name in Idiomas, reloads Idioma and saves that name. All state is static, so other code
 * reads it through IdiomaKey and the static instance once Awake has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.IO;

public class IdiomaManager : MonoBehaviour
{
	/// <summary>
	/// Hold the active language asset and a reader over its text; CargaIdioma reads tr to the end
	/// and closes it, so every load builds a new reader first.
	/// </summary>
	TextAsset textFile = null;
    StringReader tr;

    /// <summary>
    /// English asset and reader, read once in Awake into IdiomaPorDefecto.
    /// </summary>
    TextAsset textFileDefault = null;
    StringReader trDefault;

    /// <summary>
    /// Set true only at the end of Awake, after both dictionaries are filled.
    /// </summary>
    public static bool scriptIdiomaManagerLoaded = false;

	//Variables del listdo de claves e idiomas
	public static Dictionary<string, string> Idioma = new Dictionary<string, string>();
    /// <summary>
    /// English entries, used by IdiomaKey when the active language lacks a key.
    /// </summary>
    public static Dictionary<string, string> IdiomaPorDefecto = new Dictionary<string, string>();

    /// <summary>
    /// Ordered list of language names that CambiarIdioma steps through; most match SystemLanguage
    /// names, plus "Portuguese Brazil".
    /// </summary>
    public static List<string> Idiomas = new List<string>();


    public static IdiomaManager IdiomaManagerScript;
    void Awake()
    {
        // Static instance, assigned before any loading so other scripts can reach it.
        IdiomaManagerScript = this;
        // Without a stored choice, the device language picks the file, and any language not listed
        // falls to English.
        if (!PlayerPrefs.HasKey("IdiomaElegido"))
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Spanish:
                    textFile = Resources.Load("Idiomas/es") as TextAsset;
                    break;

                case SystemLanguage.Catalan:
                    textFile = Resources.Load("Idiomas/ca") as TextAsset;
                    break;

                case SystemLanguage.English:
                    textFile = Resources.Load("Idiomas/en") as TextAsset;
                    break;

                case SystemLanguage.French:
                    textFile = Resources.Load("Idiomas/fr") as TextAsset;
                    break;

                case SystemLanguage.Hungarian:
                    textFile = Resources.Load("Idiomas/hu") as TextAsset;
                    break;

                case SystemLanguage.Dutch:
                    textFile = Resources.Load("Idiomas/du") as TextAsset;
                    break;

                case SystemLanguage.German:
                    textFile = Resources.Load("Idiomas/de") as TextAsset;
                    break;

                case SystemLanguage.Chinese:
                    textFile = Resources.Load("Idiomas/zh") as TextAsset;
                    break;

                case SystemLanguage.Italian:
                    textFile = Resources.Load("Idiomas/it") as TextAsset;
                    break;

                case SystemLanguage.Arabic:
                    textFile = Resources.Load("Idiomas/ar") as TextAsset;
                    break;

                case SystemLanguage.Portuguese:
                    // Device Portuguese loads the "br" file here, while choosing "Portuguese"
                    // through CambiarIdioma loads "pt".
                    textFile = Resources.Load("Idiomas/br") as TextAsset;
                    break;

                case SystemLanguage.Latvian:
                    textFile = Resources.Load("Idiomas/lv") as TextAsset;
                    break;

                case SystemLanguage.Turkish:
                    textFile = Resources.Load("Idiomas/tr") as TextAsset;
                    break;

                case SystemLanguage.Japanese:
                    textFile = Resources.Load("Idiomas/ja") as TextAsset;
                    break;
				
                default:
                    textFile = Resources.Load("Idiomas/en") as TextAsset;
                    break;
            }
            tr = new StringReader(textFile.text);
            CargaIdioma();
        }
        else
        {
            // The stored value is usually a full name written by CambiarIdioma;
            // CargaIdiomaPlayerPrefs turns it into a file code.
            CargaIdiomaPlayerPrefs(PlayerPrefs.GetString("IdiomaElegido"));
        }

        // This order sets the cycle used by CambiarIdioma: Spanish first, Japanese last, then back
        // to Spanish.
        Idiomas.Add("Spanish");
        Idiomas.Add("Catalan");
        Idiomas.Add("English");
        Idiomas.Add("French");
        Idiomas.Add("Hungarian");
        Idiomas.Add("Dutch");
        Idiomas.Add("German");
        Idiomas.Add("Chinese");


        Idiomas.Add("Italian");
        Idiomas.Add("Arabic");
        Idiomas.Add("Portuguese");
        Idiomas.Add("Portuguese Brazil");
        Idiomas.Add("Latvian");
		 Idiomas.Add("Turkish");
		 Idiomas.Add("Japanese");


        // English is loaded as the fallback even when it is also the active language.
        textFileDefault = Resources.Load("Idiomas/en") as TextAsset;
        trDefault = new StringReader(textFileDefault.text);
        CargaIdiomaPorDefecto();

        scriptIdiomaManagerLoaded = true;
    }

	/// <summary>
	/// Checks the active language, then English, and returns the key itself when neither has it, so
	/// a missing entry shows as its raw key instead of failing.
	/// </summary>
	public static string IdiomaKey(string key)
	{
        
        if (Idioma.ContainsKey(key))
        {
            return Idioma[key];
        }
        else if (IdiomaPorDefecto.ContainsKey(key))
        {
            return IdiomaPorDefecto[key];
        }
		else 
		{
			return key;
		}
	}
	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// Returns the stored choice or, without one, the device SystemLanguage name such as "Spanish";
    /// that name may not appear in Idiomas.
    /// </summary>
    public static string DameMiIdioma()
    {
        string idioma = string.Empty;
        if (PlayerPrefs.HasKey("IdiomaElegido"))
        {
            idioma = PlayerPrefs.GetString("IdiomaElegido");
        }
        else
        {
            idioma = Application.systemLanguage.ToString();
        }
        return idioma;
    }

    public void CambiarIdioma()
    {
        string idioma = string.Empty;
        if (PlayerPrefs.HasKey("IdiomaElegido"))
        {
            idioma = PlayerPrefs.GetString("IdiomaElegido");
        }
        else
        {
            idioma = Application.systemLanguage.ToString();
        }
	
        // IndexOf gives -1 for a name not in the list, and -1 is below Count-1, so Idiomas[0] is
        // chosen. Example: "English" at 2 gives "French"; "Japanese" at 14 with Count 15 wraps to
        // "Spanish".
        int pos = Idiomas.IndexOf(idioma);
        if (pos < (Idiomas.Count -1))
        {
            idioma = Idiomas[pos + 1];
        }
        else 
        {
            idioma = Idiomas[0];
        }

        // Each name maps to one file code; the tests are separate ifs, but the names are distinct,
        // so only one load runs.
        if (idioma == "Spanish")
        {
            CargaIdiomaPlayerPrefs("es");
        }
        if (idioma == "Catalan")
        {
            CargaIdiomaPlayerPrefs("ca");
        }
        if (idioma == "English")
        {
            CargaIdiomaPlayerPrefs("en");
        }
        if (idioma == "French")
        {
            CargaIdiomaPlayerPrefs("fr");
        }
        if (idioma == "Hungarian")
        {
            CargaIdiomaPlayerPrefs("hu");
        }
        if (idioma == "Dutch")
        {
            CargaIdiomaPlayerPrefs("du");
        }
        if (idioma == "German")
        {
            CargaIdiomaPlayerPrefs("de");
        }
        if (idioma == "Chinese")
        {
            CargaIdiomaPlayerPrefs("zh");
        }
        if (idioma == "Italian")
        {
            CargaIdiomaPlayerPrefs("it");
        }
        if (idioma == "Arabic")
        {
            CargaIdiomaPlayerPrefs("ar");
        }
        if (idioma == "Portuguese")
        {
            CargaIdiomaPlayerPrefs("pt");
        }
        if (idioma == "Portuguese Brazil")
        {
            CargaIdiomaPlayerPrefs("br");
        }
        if (idioma == "Latvian")
        {
            CargaIdiomaPlayerPrefs("lv");
        }
        if (idioma == "Turkish")
        {
            CargaIdiomaPlayerPrefs("tr");
        }
		if (idioma == "Japanese")
        {
            CargaIdiomaPlayerPrefs("ja");
        }
		
        // The full name, not the code, is saved so the next call can find its index in Idiomas.
        PlayerPrefs.SetString("IdiomaElegido",idioma);
        PlayerPrefs.Save();
    }

	/// <summary>
	/// Accepts a full name or a code; a code matches no name and passes through unchanged, so "fr"
	/// and "French" both load Idiomas/fr.
	/// </summary>
	void CargaIdiomaPlayerPrefs(string id)
	{		
        if (id == "Spanish")
        {
            id = "es";
        }
        if (id == "Catalan")
        {
            id = "ca";
        }
        if (id == "English")
        {
            id = "en";
        }
        if (id == "French")
        {
            id = "fr";
        }
        if (id == "Hungarian")
        {
            id = "hu";
        }
        if (id == "Dutch")
        {
            id = "du";
        }
        if (id == "German")
        {
            id = "de";
        }
        if (id == "Chinese")
        {
            id = "zh";
        }
        if (id == "Italian")
        {
            id = "it";
        }
        if (id == "Arabic")
        {
            id = "ar";
        }
        if (id == "Portuguese")
        {
            id = "pt";
        }
        if (id == "Portuguese Brazil")
        {
            id = "br";
        }
        if (id == "Latvian")
        {
            id = "lv";
        }
        if (id == "Turkish")
        {
            id = "tr";
        }
        if (id == "Japanese")
        {
            id = "ja";
        }

        

        // The code must name a TextAsset under Resources/Idiomas, because .text is read straight
        // away.
        textFile = Resources.Load("Idiomas/" + id) as TextAsset;
        tr = new StringReader(textFile.text);
        CargaIdioma();


	}

    /// <summary>
    /// Parses the same way as CargaIdioma, but from trDefault into the English fallback dictionary.
    /// </summary>
    void CargaIdiomaPorDefecto()
    {
        IdiomaPorDefecto.Clear();
        string linea;
        while ((linea = trDefault.ReadLine()) != null)
        {
            if (linea.Length > 0)
            {
                if (linea[0] == '"')
                {
                    linea = linea.Replace("\"", "");
                    linea = linea.Replace(";", "");
                    string[] arrayString = linea.Split('=');
                    arrayString[0] = arrayString[0].Replace(" ", "");
                    arrayString[1] = arrayString[1].Substring(1, arrayString[1].Length - 1);
                    if (!IdiomaPorDefecto.ContainsKey(arrayString[0]))
                    {
                        IdiomaPorDefecto.Add(arrayString[0], arrayString[1]);
                    }
                }
            }
        }
        trDefault.Close();
    }

    void CargaIdioma()
    {
        // Cleared first so keys from the previous language do not linger.
        Idioma.Clear();
        string linea;
        while ((linea = tr.ReadLine()) != null)
        {
            if (linea.Length > 0)
            {
                // Only lines that start with a double quote are entries; blank and other lines are
                // skipped.
                if (linea[0] == '"')
                {
                    // All quotes and semicolons are removed, including any inside the value, then
                    // the line splits at '='. Example: "TITLE" = "Hi"; becomes TITLE = Hi, split
                    // into "TITLE " and " Hi". Spaces are stripped from the key and the first
                    // character of the value is dropped, giving TITLE -> Hi. A value with its own
                    // '=' keeps only the part before it, and each quoted line needs an '=' for
                    // arrayString[1] to exist.
                    linea = linea.Replace("\"", "");
                    linea = linea.Replace(";", "");
                    string[] arrayString = linea.Split('=');
                    arrayString[0] = arrayString[0].Replace(" ", "");
                    arrayString[1] = arrayString[1].Substring(1, arrayString[1].Length - 1);
                    // The first occurrence of a key wins; later duplicates are ignored.
                    if (!Idioma.ContainsKey(arrayString[0]))
                    {
                        Idioma.Add(arrayString[0], arrayString[1]);
                    }
                }
            }
        }
        // Closing the reader here is why each load builds a new StringReader.
        tr.Close();
    }
    
}

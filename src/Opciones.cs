/*
 * Drives the settings panel. Start and RefrescarIdioma fill its labels from IdiomaManager keys.
 * BotonConfiguracion routes each button press, by its action string, to sub-screens, external
 * links, mail composers, alerts or toggles. Music, sound and resolution choices are kept in
 * PlayerPrefs, while graphics quality cycles through static Configuracion fields that
 * CloseOpciones applies when the panel closes. Sub-screens and alerts hide this panel by disabling
 * its Canvas and write a code to GameManager.buttonBackState, which CloseOpciones resets to 100
 * before reactivating canvasEntrada. A static OpcionesScript reference set in Awake lets other
 * scripts reach the live instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Opciones : MonoBehaviour
{

    /// <summary>
    /// Screen that CloseOpciones reactivates when this panel closes.
    /// </summary>
    public GameObject canvasEntrada;

    private TwitterSharing Txpost = new TwitterSharing();
    /// <summary>
    /// Label for the last resolution step chosen by ChangeResolution or CambiarResolucion. It stays
    /// "100%" until one of them runs, and CambiarTextoResolucion reads it to rebuild the resolution
    /// label.
    /// </summary>
    public static string resolucionActual = "100%";

    [Header("TEXT")]
    public Text textTienda;
    public Text textPatrocinios;
    public Text textRecomienda;
    public Text textValorar;
    public Text textMasJuegos;
    public Text textSoporte;
    public Text textRecords;
    public Text textCreditos;
    public Text textMasOpciones;
    public Text textAtras;
    public Text textReset;
    public Text textGraficos;
    public Text textMusica;
    public Text textSonido;
    public Text textIdioma;
    public Text textResolucion;
    [Header("OTROS SCRIPTS")]
    public GameObject Tienda_Monedas;
    public GameObject Tienda_Patrocinios;
    public GameObject Creditos;
    public GameObject Promo;
    /// <summary>
    /// Mercha_icon and Promo_icon are shown or hidden once in Start from two separate StartGame
    /// flags.
    /// </summary>
    public GameObject Mercha_icon;
    public GameObject Promo_icon;
    public GameObject monedasButton;
    public GameObject patrocicniosButton;
    /// <summary>
    /// Its "next" bool switches between the two pages of options: the MASOPCIONES action sets it
    /// and ATRAS clears it.
    /// </summary>
    public Animator containerOpciones;

    [Header("DAILY")]
    public Text retoDelDiaMenu_IOS;
    public Text retoDelDiaMenu_AND;
    public Text retoDelDiaRDCanvas;
    public Text recompensaRDCanvas;
    public Text siguienteRetoDelDiaRDCanvas;
    public Text ListaDeRetosRDCanvas;
    public Text retosListaRetosCanvas;
    public Text AceptarListaRetosCanvas;
    public Text tituloRetoDelDia;
    public Text descripcionRetoDelDia;
    public Text retoDelDiaCompletado;



    /// <summary>
    /// Assigned in Awake. If several Opciones components exist, the one that wakes last is the one
    /// kept.
    /// </summary>
    public static Opciones OpcionesScript;

    private void Awake()
    {
        // Assigning in Awake makes the reference available before the Start methods of objects
        // loaded with this one run.
        OpcionesScript = this;
    }

    /// <summary>
    /// Fills the labels once from the current language. Start does not run again when the
    /// GameObject is reactivated, so later language changes go through RefrescarIdioma, which
    /// repeats this work and also retranslates the achievements.
    /// </summary>
    void Start()
    {
        //texts
        transform.Find("ventana/TextTitulo").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Configuracion");
        textTienda.text = IdiomaManager.IdiomaKey("Tienda");
        textPatrocinios.text = IdiomaManager.IdiomaKey("Patrocinios");
        textRecomienda.text = IdiomaManager.IdiomaKey("Recomienda");
        textValorar.text = IdiomaManager.IdiomaKey("Valorar");
        textMasJuegos.text = IdiomaManager.IdiomaKey("MasJuegos");
        textSoporte.text = IdiomaManager.IdiomaKey("Soporte");
        textRecords.text = IdiomaManager.IdiomaKey("Records");
        textCreditos.text = IdiomaManager.IdiomaKey("Creditos");
        textMasOpciones.text = IdiomaManager.IdiomaKey("Mas_Opciones");
        textAtras.text = IdiomaManager.IdiomaKey("Atras");
        // The graphics label appends NombreCalidad, e.g. "Auto (3/5)" when quality is automatic at
        // level 2, or the level name in manual mode.
        textGraficos.text = IdiomaManager.IdiomaKey("Graficos") + ": " + NombreCalidad();
        textReset.text = IdiomaManager.IdiomaKey("Reset");
        textMusica.text = IdiomaManager.IdiomaKey("Musica");
        textSonido.text = IdiomaManager.IdiomaKey("Sonido");
        // The language label shows the name returned by DameMiIdioma rather than a translation
        // key.
        textIdioma.text = IdiomaManager.DameMiIdioma();

        //RESOLUTION
        if (PlayerPrefs.HasKey("Resolucion"))
        {
            // A stored 1, 2 or 3 means 100%, 75% or 50%. Any other stored value matches no branch
            // and keeps the initial "100%".
            string resolucion = "100%";
            int resoPlayerPref = PlayerPrefs.GetInt("Resolucion");
            if (resoPlayerPref == 1)
            {
                resolucion = "100%";
            }
            else if (resoPlayerPref == 2)
            {
                resolucion = "75%";
            }
            else if (resoPlayerPref == 3)
            {
                resolucion = "50%";
            }
            textResolucion.text = IdiomaManager.IdiomaKey("Resolution") + ":" + resolucion;
        }
        else
        {
            // With no stored value the screen is at its full default size, which matches
            // ChangeResolution treating a missing key as the step before 75%.
            textResolucion.text = IdiomaManager.IdiomaKey("Resolution") + ":100%";
        }

        //DAILY
        retoDelDiaMenu_AND.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Daily");
        retoDelDiaRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Daily");
        siguienteRetoDelDiaRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("NextDaily");
        ListaDeRetosRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("AchievementList");
        retosListaRetosCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Achievements");
        AceptarListaRetosCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Aceptar");
        // Title and description are read from the current daily achievement object, so they are
        // only as current as DailyAchievement.logroActual; RefrescarIdioma re-reads that object
        // after retranslating.
        tituloRetoDelDia.GetComponent<Text>().text = DailyAchievement.logroActual.title;
        descripcionRetoDelDia.GetComponent<Text>().text = DailyAchievement.logroActual.description;
        // Rich-text prefix: the localized reward caption in small white type, then a larger
        // colored span that is left open for each branch below to close after its value.
        string mtexto = "<size=30><color=white>" + IdiomaManager.IdiomaKey("AchievementReward") + "  </color></size><size=40><color=#000082>";
        if (DailyAchievement.logroDailyCompletado)
        {
            // When the daily achievement is completed, the localized text for the "Archieved" key
            // replaces the amount.
            recompensaRDCanvas.text = mtexto + IdiomaManager.IdiomaKey("Archieved") + "</color></size>";
        }
        else
        {
            // Otherwise the reward amount is printed followed by "$", e.g. a reward of 500 shows
            // as "500$".
            recompensaRDCanvas.text = mtexto + GameManager.recompensaLogro_Diario.ToString() + "$</color></size>";
        }

        // The two icons follow different flags, so both, either one or neither may end up visible.
        if (StartGame.A_pasado_revision_def_FALSE)
        {
            Promo_icon.SetActive(true);
        }
        else
        {
            Promo_icon.SetActive(false);
        }

        if (StartGame.A_pasado_revision_def_TRUE)
        {
            Mercha_icon.SetActive(true);
        }
        else
        {
            Mercha_icon.SetActive(false);
        }
    }



    /// <summary>
    /// Returns to canvasEntrada and applies the graphics level chosen while the panel was open.
    /// </summary>
    public void CloseOpciones()
    {
        // Back-button code written before leaving. Sub-screens, alerts and the social buttons
        // overwrite it with their own codes (105 to 111).
        GameManager.buttonBackState = 100;
        // CambiarCalidadGrafica only updates Configuracion fields, so this call is where the
        // chosen level is actually applied.
        Configuracion.ConfiguracionScript.ChangeQuality(Configuracion.quality);
        if (GameManager.Sonido_Status)
        {
            AudioManager.AudioM.PlayAudio("Back", 1f, 1f);
        }
        canvasEntrada.SetActive(true);
        // The whole GameObject is deactivated here, whereas sub-screens and alerts only disable
        // the Canvas. Reactivating it later does not run Start again.
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Dispatches a UI button by the string set in the inspector. An unknown action only plays the
    /// click sound, when sound is on, and does nothing else.
    /// </summary>
    public void BotonConfiguracion(string buttonAction)
    {
        // ShowPantalla may add a second click for the same press.
        if (GameManager.Sonido_Status)
            AudioManager.AudioM.PlayAudio("Click", 1f, 1f);

        // Action strings are matched exactly and case-sensitively against the values set on the
        // buttons in the inspector.
        switch (buttonAction)
        {
            case "TIENDA":
                // Each ShowPantalla call passes its screen's back-button code: 107 store, 108
                // sponsors, 105 credits, 106 promo code.
                ShowPantalla(107, Tienda_Monedas);
                break;
            case "PATROCINIO":
                ShowPantalla(108, Tienda_Patrocinios );
                break;
            case "MERCHANDISING":
                // Compares the enum name as a string, so only a system language of Spanish opens
                // the first link; every other language opens the second.
                string language = Application.systemLanguage.ToString();
                if (language == "Spanish")
                {
                    Application.OpenURL("http://www.latostadora.com/minidrivers");
                }
                else
                {
                    Application.OpenURL("http://www.tostadora.co.uk/minidrivers");
                }
                break;
            case "RECOMIENDA":
                SendEmail();
                break;
            case "FACEBOOK":
                FB();
                break;
            case "TWITTER":
                Tw();
                break;
            case "VALORAR":
                Ratear();
                break;
            case "MASJUEGOS":
                Application.OpenURL("http://www.studio-games.example");
                break;
            case "SOPORTE":
                SendEmailSupport();
                break;
            case "RECORDS":
                GameCenter.GameCenterScript.Ver_leaderBoard();
                break;
            case "CREDITOS":
                ShowPantalla(105, Creditos);
                break;
            case "PROMOCODE":
                ShowPantalla(106, Promo);
                break;
            case "MASOPCIONES":
                containerOpciones.SetBool("next", true);
                break;
            case "ATRAS":
                containerOpciones.SetBool("next", false);
                break;
            case "CALIDAD":
                // Moves the stored level one step and rebuilds the label at once. The level itself
                // takes effect only when CloseOpciones runs.
                CambiarCalidadGrafica();
                textGraficos.text = IdiomaManager.IdiomaKey("Graficos") + ": " + NombreCalidad();
                break;
            case "MUSICA":
                // Only an exact stored "OFF" turns music on. A missing key is not "OFF", so it
                // counts as on and the first press turns music off.
                string music = PlayerPrefs.GetString("Music");
                if (music == "OFF")//música on
                {
                    GameManager.Musica_Status = true;
                    // Starts the menu track and then resumes playback, since the off branch only
                    // pauses music instead of stopping it.
                    AudioManager.AudioM.PlayMusic("Menu", 1f, 1f);
                    AudioManager.AudioM.ResumeMusic();
                    GetSetPlayerPrefs.SetGenericPlayerPrefString("Music", "ON");
                }
                else //música off
                {
                    GameManager.Musica_Status = false;
                    AudioManager.AudioM.PauseMusic();
                    GetSetPlayerPrefs.SetGenericPlayerPrefString("Music", "OFF");
                } 
                break;
            case "SONIDO":
                // Same rule as music: only a stored "OFF" turns sound on. The click played at the
                // top of this method was decided by the state before this toggle.
                string sound = PlayerPrefs.GetString("Sound");
                if (sound == "OFF")//sonido on
                {
                    GameManager.Sonido_Status = true;
                    GetSetPlayerPrefs.SetGenericPlayerPrefString("Sound", "ON");
                }
                else   //sonido off
                {
                    GameManager.Sonido_Status = false;
                    GetSetPlayerPrefs.SetGenericPlayerPrefString("Sound", "OFF");
                }
                break;
            case "RESET":
                // The Canvas is hidden before the confirmation alert appears. "ResetValues" is
                // passed to the alert as its action name.
                gameObject.GetComponent<Canvas>().enabled = false;
                AlertEventos.Alerta("Restaurar", IdiomaManager.IdiomaKey("RestaurarValores"), false, "Aceptar", "Cancelar", "ResetValues");
                break;
            case "IDIOMAS":
                CambiarIdioma();
                break;
            case "RESOLUCION":
                CambiarResolucion();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Asks IdiomaManager to change the language, then rewrites this panel's texts and the texts
    /// that depend on it through RefrescarIdioma.
    /// </summary>
    private void CambiarIdioma()
    {
        IdiomaManager.IdiomaManagerScript.CambiarIdioma();
        textIdioma.text = IdiomaManager.DameMiIdioma();
        RefrescarIdioma();
    }

    /// <summary>
    /// Repeats the label work of Start for the new language. It then rewrites the achievement texts
    /// stored in GameManager.listaLogros, re-reads the daily achievement, and asks other screens to
    /// refresh.
    /// </summary>
    private void RefrescarIdioma()
    {
        transform.Find("ventana/TextTitulo").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Configuracion");
        textTienda.text = IdiomaManager.IdiomaKey("Tienda");
        textPatrocinios.text = IdiomaManager.IdiomaKey("Patrocinios");
        textRecomienda.text = IdiomaManager.IdiomaKey("Recomienda");
        textValorar.text = IdiomaManager.IdiomaKey("Valorar");
        textMasJuegos.text = IdiomaManager.IdiomaKey("MasJuegos");
        textSoporte.text = IdiomaManager.IdiomaKey("Soporte");
        textRecords.text = IdiomaManager.IdiomaKey("Records");
        textCreditos.text = IdiomaManager.IdiomaKey("Creditos");
        textMasOpciones.text = IdiomaManager.IdiomaKey("Mas_Opciones");
        textAtras.text = IdiomaManager.IdiomaKey("Atras");
        textGraficos.text = IdiomaManager.IdiomaKey("Graficos") + ": " + NombreCalidad();
        textReset.text = IdiomaManager.IdiomaKey("Reset");
        textMusica.text = IdiomaManager.IdiomaKey("Musica");
        textSonido.text = IdiomaManager.IdiomaKey("Sonido");
        textIdioma.text = IdiomaManager.DameMiIdioma();

         //RESOLUTION
        if (PlayerPrefs.HasKey("Resolucion"))
        {
            string resolucion = "100%";
            int resoPlayerPref = PlayerPrefs.GetInt("Resolucion");
            if (resoPlayerPref == 1)
            {
                resolucion = "100%";
            }
            else if (resoPlayerPref == 2)
            {
                resolucion = "75%";
            }
            else if (resoPlayerPref == 3)
            {
                resolucion = "50%";
            }
            textResolucion.text = IdiomaManager.IdiomaKey("Resolution") + ":" + resolucion;
        }
        else
        {
            textResolucion.text = IdiomaManager.IdiomaKey("Resolution") + ":100%";
        }

        //DAILY
        retoDelDiaMenu_AND.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Daily");
        retoDelDiaRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Daily");
        siguienteRetoDelDiaRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("NextDaily");
        ListaDeRetosRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("AchievementList");
        retosListaRetosCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Achievements");
        AceptarListaRetosCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Aceptar");
        string mtexto = "<size=30><color=white>" + IdiomaManager.IdiomaKey("AchievementReward") + "  </color></size><size=40><color=#000082>";
        if (DailyAchievement.logroDailyCompletado)
        {
            recompensaRDCanvas.text = mtexto + IdiomaManager.IdiomaKey("Archieved") + "</color></size>";
        }
        else
        {
            recompensaRDCanvas.text = mtexto + GameManager.recompensaLogro_Diario.ToString() + "$</color></size>";
        }

        // Titles and descriptions are stored on the list entries themselves, so each language
        // change must rewrite them here.
        if (!StartGame.MiniBikers) //Es MiniDrivers
        {

            // Entry j reads keys numbered j+1, e.g. index 0 reads "AchievementTitle_1" and
            // "AchievementText_1". This covers a list of any length.
            for (int j = 0; j < GameManager.listaLogros.Count; j++)
            {
                GameManager.listaLogros[j].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (j + 1));
                GameManager.listaLogros[j].description = IdiomaManager.IdiomaKey("AchievementText_" + (j + 1));
            }
            

        }
        else // Minibikers
        {

            // Fixed mapping used when StartGame.MiniBikers is set. It indexes entries 0 to 37, so
            // the list must hold at least 38 items or indexing throws. Several keys use the "_MB"
            // suffix variant.
            GameManager.listaLogros[0].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (1));
            GameManager.listaLogros[0].description = IdiomaManager.IdiomaKey("AchievementText_" + (1));
            GameManager.listaLogros[1].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (2));
            GameManager.listaLogros[1].description = IdiomaManager.IdiomaKey("AchievementText_" + (2));
            GameManager.listaLogros[2].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (3));
            GameManager.listaLogros[2].description = IdiomaManager.IdiomaKey("AchievementText_" + (3));
            GameManager.listaLogros[3].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (4));
            GameManager.listaLogros[3].description = IdiomaManager.IdiomaKey("AchievementText_" + (4));
            GameManager.listaLogros[4].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (5));
            GameManager.listaLogros[4].description = IdiomaManager.IdiomaKey("AchievementText_" + (5));
            GameManager.listaLogros[5].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (6) + "_MB");
            GameManager.listaLogros[5].description = IdiomaManager.IdiomaKey("AchievementText_" + (6) + "_MB");
            GameManager.listaLogros[6].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (7));
            GameManager.listaLogros[6].description = IdiomaManager.IdiomaKey("AchievementText_" + (7));
            GameManager.listaLogros[7].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (8));
            GameManager.listaLogros[7].description = IdiomaManager.IdiomaKey("AchievementText_" + (8));
            GameManager.listaLogros[8].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (9));
            GameManager.listaLogros[8].description = IdiomaManager.IdiomaKey("AchievementText_" + (9));
            GameManager.listaLogros[9].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (10));
            GameManager.listaLogros[9].description = IdiomaManager.IdiomaKey("AchievementText_" + (10));
            GameManager.listaLogros[10].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (11) + "_MB");
            GameManager.listaLogros[10].description = IdiomaManager.IdiomaKey("AchievementText_" + (11) + "_MB");
            GameManager.listaLogros[11].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (12) + "_MB");
            GameManager.listaLogros[11].description = IdiomaManager.IdiomaKey("AchievementText_" + (12) + "_MB");
            GameManager.listaLogros[12].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (13) + "_MB");
            GameManager.listaLogros[12].description = IdiomaManager.IdiomaKey("AchievementText_" + (13) + "_MB");
            GameManager.listaLogros[13].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (14) + "_MB");
            GameManager.listaLogros[13].description = IdiomaManager.IdiomaKey("AchievementText_" + (14) + "_MB");
            GameManager.listaLogros[14].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (15) + "_MB");
            GameManager.listaLogros[14].description = IdiomaManager.IdiomaKey("AchievementText_" + (15) + "_MB");
            GameManager.listaLogros[15].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (16) + "_MB");
            GameManager.listaLogros[15].description = IdiomaManager.IdiomaKey("AchievementText_" + (16) + "_MB");
            GameManager.listaLogros[16].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (17) + "_MB");
            GameManager.listaLogros[16].description = IdiomaManager.IdiomaKey("AchievementText_" + (17) + "_MB");
            GameManager.listaLogros[17].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (18) + "_MB");
            GameManager.listaLogros[17].description = IdiomaManager.IdiomaKey("AchievementText_" + (18) + "_MB");
           
            GameManager.listaLogros[18].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (19));
            GameManager.listaLogros[18].description = IdiomaManager.IdiomaKey("AchievementText_" + (19));
            // Key 20 is not used, so from this entry on the key number is no longer the index plus
            // one: index 19 reads key 21.
            GameManager.listaLogros[19].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (21));
            GameManager.listaLogros[19].description = IdiomaManager.IdiomaKey("AchievementText_" + (21));
            GameManager.listaLogros[20].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (22) + "_MB");
            GameManager.listaLogros[20].description = IdiomaManager.IdiomaKey("AchievementText_" + (22) + "_MB");
            GameManager.listaLogros[21].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (23) + "_MB");
            GameManager.listaLogros[21].description = IdiomaManager.IdiomaKey("AchievementText_" + (23) + "_MB");
            GameManager.listaLogros[22].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (24) + "_MB");
            GameManager.listaLogros[22].description = IdiomaManager.IdiomaKey("AchievementText_" + (24) + "_MB");
            GameManager.listaLogros[23].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (25));
            GameManager.listaLogros[23].description = IdiomaManager.IdiomaKey("AchievementText_" + (25));
            GameManager.listaLogros[24].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (26) + "_MB");
            GameManager.listaLogros[24].description = IdiomaManager.IdiomaKey("AchievementText_" + (26) + "_MB");
            GameManager.listaLogros[25].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (27) + "_MB");
            GameManager.listaLogros[25].description = IdiomaManager.IdiomaKey("AchievementText_" + (27) + "_MB");
            GameManager.listaLogros[26].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (28));
            GameManager.listaLogros[26].description = IdiomaManager.IdiomaKey("AchievementText_" + (28));
            GameManager.listaLogros[27].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (29) + "_MB");
            GameManager.listaLogros[27].description = IdiomaManager.IdiomaKey("AchievementText_" + (29) + "_MB");
            // Key 30 is skipped as well: index 28 reads key 31.
            GameManager.listaLogros[28].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (31));
            GameManager.listaLogros[28].description = IdiomaManager.IdiomaKey("AchievementText_" + (31));
            GameManager.listaLogros[29].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (32));
            GameManager.listaLogros[29].description = IdiomaManager.IdiomaKey("AchievementText_" + (32));
            GameManager.listaLogros[30].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (33));
            GameManager.listaLogros[30].description = IdiomaManager.IdiomaKey("AchievementText_" + (33));
            GameManager.listaLogros[31].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (34));
            GameManager.listaLogros[31].description = IdiomaManager.IdiomaKey("AchievementText_" + (34));
            GameManager.listaLogros[32].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (35) + "_MB");
            GameManager.listaLogros[32].description = IdiomaManager.IdiomaKey("AchievementText_" + (35) + "_MB");
            GameManager.listaLogros[33].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (36) + "_MB");
            GameManager.listaLogros[33].description = IdiomaManager.IdiomaKey("AchievementText_" + (36) + "_MB");
            GameManager.listaLogros[34].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (37));
            GameManager.listaLogros[34].description = IdiomaManager.IdiomaKey("AchievementText_" + (37));
            // Keys 38 and 39 are skipped (index 35 reads key 40), and key 41 is skipped next.
            GameManager.listaLogros[35].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (40));
            GameManager.listaLogros[35].description = IdiomaManager.IdiomaKey("AchievementText_" + (40));
            GameManager.listaLogros[36].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (42));
            GameManager.listaLogros[36].description = IdiomaManager.IdiomaKey("AchievementText_" + (42));
            GameManager.listaLogros[37].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (43) + "_MB");
            GameManager.listaLogros[37].description = IdiomaManager.IdiomaKey("AchievementText_" + (43) + "_MB");
        }
        // Must run after the retranslation above so that the daily panel shows the new texts.
        // indiceLogroDaily must be a valid index into the list.
        DailyAchievement.logroActual = GameManager.listaLogros[DailyAchievement.indiceLogroDaily];
        tituloRetoDelDia.GetComponent<Text>().text =DailyAchievement.logroActual.title;
        descripcionRetoDelDia.GetComponent<Text>().text = DailyAchievement.logroActual.description;

        // Marks the achievement list for rebuilding, then asks the MenuEntrada and
        // DiffTemporadaCanvas instances to refresh their own texts. Their static references must
        // be set or these calls throw.
        AchievementListAutoSize.tengoQueRecargarListaLogros = true;
        MenuEntrada.MenuEntradaScript.RefrescarTextos();
        DiffTemporadaCanvas.DiffTemporadaCanvasScript.RefrescarTextos();
    }

    /// <summary>
    /// Static form of CambiarResolucion for callers without an instance. It advances the stored
    /// step 1→2→3→1 (100%→75%→50%→100%); a missing key goes to step 2. It sets full-screen at the
    /// scaled default size and records the label in resolucionActual, but updates no text.
    /// </summary>
    public static void ChangeResolution()
    {
        float resolucionPicker = 1;
        if (PlayerPrefs.HasKey("Resolucion"))
        {
            int resoPlayerPref = PlayerPrefs.GetInt("Resolucion");
            // A stored value outside 1 to 3 matches no branch: the pref is left unchanged and the
            // scale stays 1, so the screen returns to the full default size.
            if (resoPlayerPref == 1)// 100%
            {
                resoPlayerPref = 2;
                PlayerPrefs.SetInt("Resolucion", resoPlayerPref);
                resolucionPicker = 0.75f;
                resolucionActual = "75%";
            }
            else if (resoPlayerPref == 2)//75%
            {
                resoPlayerPref = 3;
                PlayerPrefs.SetInt("Resolucion", resoPlayerPref);
                resolucionPicker = 0.5f;
                resolucionActual = "50%";
            }
            else if (resoPlayerPref == 3)// 50%
            {
                resoPlayerPref = 1;
                PlayerPrefs.SetInt("Resolucion", resoPlayerPref);
                resolucionPicker = 1;
                resolucionActual = "100%";
            }

        }
        else
        {
            resolucionPicker = 0.75f;
            resolucionActual = "75%";
            PlayerPrefs.SetInt("Resolucion", 2);
        }
        // The cast truncates toward zero: a default width of 1334 at 0.75 gives 1000.5, which
        // becomes 1000.
        Screen.SetResolution((int)(Configuracion.screenDefaultWitdh * resolucionPicker), (int)(Configuracion.screenDefaultHeight * resolucionPicker), true);
    }

    /// <summary>
    /// Pairs with the static ChangeResolution, which cannot reach this instance's label. Note the
    /// ": " separator here versus ":" in Start.
    /// </summary>
    public void CambiarTextoResolucion()
    {
        textResolucion.text = IdiomaManager.IdiomaKey("Resolution") + ": " + resolucionActual;
    }

    /// <summary>
    /// Same cycle and screen change as ChangeResolution, followed by the label update, for the
    /// RESOLUCION button.
    /// </summary>
    void CambiarResolucion()
    {
        float resolucionPicker = 1;
        if (PlayerPrefs.HasKey("Resolucion"))
        {
            int resoPlayerPref = PlayerPrefs.GetInt("Resolucion");
            if (resoPlayerPref == 1)// 100%
            {
                resoPlayerPref = 2;
                PlayerPrefs.SetInt("Resolucion", resoPlayerPref);
                resolucionPicker = 0.75f;
                resolucionActual = "75%";
            }
            else if (resoPlayerPref == 2)//75%
            {
                resoPlayerPref = 3;
                PlayerPrefs.SetInt("Resolucion", resoPlayerPref);
                resolucionPicker = 0.5f;
                resolucionActual = "50%";
            }
            else if (resoPlayerPref == 3)// 50%
            {
                resoPlayerPref = 1;
                PlayerPrefs.SetInt("Resolucion", resoPlayerPref);
                resolucionPicker = 1;
                resolucionActual = "100%";
            }
            
        }
        else
        {
            resolucionPicker = 0.75f;
            resolucionActual = "75%";
            PlayerPrefs.SetInt("Resolucion", 2);
        }
        Screen.SetResolution((int)(Configuracion.screenDefaultWitdh * resolucionPicker), (int)(Configuracion.screenDefaultHeight * resolucionPicker), true);
        textResolucion.text = IdiomaManager.IdiomaKey("Resolution") + ": " + resolucionActual;
    }

    /// <summary>
    /// Cycles Auto → 0 → 1 → 2 → 3 → 4 → Auto. Leaving Auto starts manual mode at level 0; going
    /// past 4 returns to Auto with quality set to calidadPorDefecto. Nothing is applied here.
    /// </summary>
    public static void CambiarCalidadGrafica()
    {
        if (Configuracion.calidadAutomatica == 1) /// SI es AUTOMATICO
        {
            Configuracion.calidadAutomatica = 0;
            Configuracion.quality = 0;
        }
        else // si NO es automatico
        {
            Configuracion.quality += 1;
            if (Configuracion.quality > 4)
            {
                Configuracion.calidadAutomatica = 1;
                Configuracion.quality = Configuracion.calidadPorDefecto;
            }
        }
    }

    private void Ratear()
    {
        // Resets the review-prompt state first, then requests the prompt at once with a localized
        // title and description.
        EtceteraAndroid.resetAskForReview();
        EtceteraAndroid.askForReviewNow(IdiomaManager.IdiomaKey("Review_titulo"), IdiomaManager.IdiomaKey("Review_Desc"), false);
    }

    /// <summary>
    /// Opens the mail composer with a support body: a localized intro, blank lines for the user's
    /// message, then game version, device type, model and OS.
    /// </summary>
    private void SendEmailSupport()
    {
        string body = IdiomaManager.IdiomaKey("Suppor_desc") + "\n";
        // These blank lines leave room above the device block for the user to type.
        body += "\n";
        body += "\n";
        body += "\n";
        body += "\n";
        body += "\n";

        /* INFO DEL DISPOSITIVO */
        body += "*-------------DEVICE INFO:----------------- \n";
        body += "Game Version: " + StartGame.VERSION + "\n";
        body += "Device Type: " + SystemInfo.deviceType + "\n";
        body += "Model Name: " + SystemInfo.deviceModel + "\n";
        body += "OS: " + SystemInfo.operatingSystem + "\n";

        // The full body is also written to the Unity log.
        Debug.Log("Support ____________________________________:\n" + body);

        // Only the subject line differs between the two values of the StartGame.MiniBikers flag.
        if (!StartGame.MiniBikers)//MINIDRIVERS
        {
            EtceteraAndroid.showEmailComposer("support@studio-games.example", "Support MiniDrivers", body, true);
        }
        else// MINIBIKERS
        {
            EtceteraAndroid.showEmailComposer("support@studio-games.example", "Support MiniBikers", body, true);
        }
        
    }
    /// <summary>
    /// Opens a share mail with no recipient, so the user picks one. The body is localized text plus
    /// an HTML store link, and a logo file from Application.dataPath is attached; the link and logo
    /// depend on StartGame.MiniBikers.
    /// </summary>
    private void SendEmail()//RECOMENDAR
    {
        // Formats the shared text template with a single space as its first argument.
        string mybody = string.Format(IdiomaManager.IdiomaKey("Text_Share"), " ");
        string adjuntoTemporal;
        if (!StartGame.MiniBikers)//MINIDRIVERS
        {
            adjuntoTemporal = Application.dataPath + "/Logo.png";
            EtceteraAndroid.showEmailComposer(string.Empty, "MiniDrivers", mybody + "<br><br><a href=\"https://play.google.com/store/apps/details?id=com.minidrivers.formula1.com\">https://play.google.com/store/apps/details?id=com.minidrivers.formula1.com</a>", true, adjuntoTemporal);
        }
        else// MINIBIKERS
        {
            adjuntoTemporal = Application.dataPath + "/LogoMB.png";
            EtceteraAndroid.showEmailComposer(string.Empty, "MiniBikers", mybody + "<br><br><a href=\"https://play.google.com/store/apps/details?id=com.miniBikers.bikes\">https://play.google.com/store/apps/details?id=com.miniBikers.bikes</a>", true, adjuntoTemporal);
            
        }

    }
    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
    /// <summary>
    /// Shows a two-button alert and hides this panel's Canvas, setting back-button code 109. The
    /// "FaceBook" action name tells this alert apart from the one opened by Tw.
    /// </summary>
    public void FB()
    {
        GameManager.buttonBackState = 109;
        AlertEventos.Alerta("FACEBOOK", IdiomaManager.IdiomaKey("Ayudanos_Desc"), true, "Postear", "Hazte_fan", "FaceBook");
        gameObject.GetComponent<Canvas>().enabled = false;
    }
    /// <summary>
    /// Same pattern as FB, with back-button code 111 and the "Twitter" action name.
    /// </summary>
    public void Tw()
    {
        GameManager.buttonBackState = 111;
        AlertEventos.Alerta("TWITTER", IdiomaManager.IdiomaKey("Ayudanos_Desc"), true, "Twittear", "Siguenos", "Twitter");
        gameObject.GetComponent<Canvas>().enabled = false;
    }
    /// <summary>
    /// Builds the graphics label text. In automatic mode it shows the level as a fraction of five;
    /// in manual mode it shows a level name.
    /// </summary>
    public static string NombreCalidad()
    {
        string calidad = string.Empty;
        if (Configuracion.calidadAutomatica == 1)
        {
            // Quality is shown as a 1-based fraction, e.g. quality 2 gives "(3/5)".
            return IdiomaManager.IdiomaKey("Auto") + " (" + (Configuracion.quality + 1).ToString() + "/5)";
        }
        else
        {
            switch (Configuracion.quality)
            {
                case 0:
                    calidad = IdiomaManager.IdiomaKey("Baja");
                    break;
                case 1:
                    calidad = IdiomaManager.IdiomaKey("Normal");
                    break;
                case 2:
                    calidad = IdiomaManager.IdiomaKey("Alta");
                    break;
                case 3:
                    calidad = IdiomaManager.IdiomaKey("Ultra");
                    break;
                case 4:
                    // Level 4 is shown as the "Ultra" text with a "+" appended.
                    calidad = IdiomaManager.IdiomaKey("Ultra") + "+";
                    break;
                // A manual level outside 0 to 4 is labeled the same as level 3.
                default:
                    calidad = IdiomaManager.IdiomaKey("Ultra");
                    break;
            }
            return calidad;
        }
    }

    /// <summary>
    /// ACTIVA LA PANTALLA QUE LE PASEMOS, Y LA GUARDA COMO ACTUAL, DESACTIVANDO ESTA
    /// TAMBIEN ASIGNA EL BOTON BACK QUE LE PASEMOS
    /// </summary>
    void ShowPantalla(int buttonBack, GameObject pantalla)
    {
        if (GameManager.Sonido_Status)
        {
            AudioManager.AudioM.PlayAudio("Click", 1f, 1f);
        }
        GameManager.buttonBackState = buttonBack;
        // Disabling the Canvas rather than the GameObject keeps this script active, and its labels
        // unchanged, while the sub-screen is shown.
        gameObject.GetComponent<Canvas>().enabled = false;
        pantalla.SetActive(true);

    }
}

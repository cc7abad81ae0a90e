/*
 * Manages the daily challenge popup. Awake measures how long the current daily achievement has
 * run, using a start timestamp saved in PlayerPrefs. After more than 24 hours it moves to the next
 * achievement flagged daily, saves the new index and start time, and clears the completed flag.
 * Start shows the popup once per session when the player has stars and fills in its title,
 * description and reward. Update refreshes the countdown every second of unscaled time. The static
 * fields pass the current achievement and the flags to other menus.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic; //Para List<>
using System;
using obdeLinTools;

public class DailyAchievement : MonoBehaviour
{

    public GameObject canvasLogros;
    public static TimeSpan horesLeft;
    public static int indiceLogroDaily = 0;
    public static Logro logroActual = null;
    private int tiempoAhora;
    private string horesLeftString;
    private Text tituloLogroText;
    private Text descripcionLogroText;
    private Text tiempoLogroText;
    public static bool vistoPorPrimeraVez = false;
    public static bool logroDailyCompletado = false;

    private List<Logro> listLogroTemp;

    float counter = 0;

    public Text retoDelDiaMenu;
    public Text retoDelDiaRDCanvas;
    public Text recompensaRDCanvas;

    public Text siguienteRetoDelDiaRDCanvas;
    public Text ListaDeRetosRDCanvas;
    public Text retosListaRetosCanvas;

    public Text AceptarListaRetosCanvas;


    //END SINGLETON
    void Awake()
    {
        DailyAchievementScript = this;

        retoDelDiaMenu.text = IdiomaManager.IdiomaKey("Daily");
        retoDelDiaRDCanvas.text = IdiomaManager.IdiomaKey("Daily");
        siguienteRetoDelDiaRDCanvas.text = IdiomaManager.IdiomaKey("NextDaily");
        ListaDeRetosRDCanvas.text = IdiomaManager.IdiomaKey("AchievementList");
        retosListaRetosCanvas.text = IdiomaManager.IdiomaKey("Achievements");
        AceptarListaRetosCanvas.text = IdiomaManager.IdiomaKey("Atras");

        // This call also fills horesLeftString. On the very first run it seeds the timestamp and
        // returns 0, so no rotation happens.
        int tiempoClave = cuantoTiempoLLevaElRetoActual();

        // 86400 is the number of seconds in a day, so rotation only happens once the stored start
        // time is more than a full day old.
        if (tiempoClave > 86400)
        {
            indiceLogroDaily = dameSiguienteRetoDiarioDisponible();

            PlayerPrefs.SetInt("indiceLogroDaily", indiceLogroDaily);

            vistoPorPrimeraVez = false;

            PlayerPrefs.SetInt("tiempoRetoDiario_1", devuelveTiempo());

            logroDailyCompletado = false;
            PlayerPrefs.SetInt("logroDailyCompletado", 0);
        }
        // If no entry is flagged daily, dameSiguienteRetoDiarioDisponible returns 0, so index 0 of
        // listaLogros must exist.
        logroActual = GameManager.listaLogros[indiceLogroDaily];

    }

    void Start()
    {
        // SetActive(false) does not end Start, so the texts below are still filled. It does stop
        // Update, so the countdown only ticks while the popup is visible.
        if (vistoPorPrimeraVez || GameManager.estrellas <= 0)
            gameObject.SetActive(false);
        else
            vistoPorPrimeraVez = true;

        tituloLogroText = gameObject.transform.Find("Panel/Image/TituloLogro").GetComponent<Text>();
        descripcionLogroText = gameObject.transform.Find("Panel/Image/DescripcionLogro").GetComponent<Text>();
        tiempoLogroText = gameObject.transform.Find("Panel/Image/TimeLogro").GetComponent<Text>();

        tituloLogroText.text = logroActual.title;
        descripcionLogroText.text = logroActual.description;

        string recompensa = "<color=white>"+IdiomaManager.IdiomaKey("AchievementReward")+"  </color><color=#000082>";

        if (logroDailyCompletado)
            recompensaRDCanvas.text = recompensa + IdiomaManager.IdiomaKey("Archieved") + "</color>";
        else
            recompensaRDCanvas.text = recompensa + GameManager.recompensaLogro_Diario.ToString() + "$</color>";

        tiempoLogroText.text = horesLeftString;

    }


    void Update()
    {



        // Unscaled time keeps the countdown moving while Time.timeScale is 0.
        counter += Time.unscaledDeltaTime;
        if (counter >= 1)
        {
            counter = 0;
            cuantoTiempoLLevaElRetoActual();
            tiempoLogroText.text = horesLeftString;
        }
    }

    public static DailyAchievement DailyAchievementScript;


    public void ShowAchievementListAutoSize()
    {
        // CloseDailyAchievments sets this state code back to 100.
        GameManager.buttonBackState = 103;
        if (GameManager.Sonido_Status == true)
        {
            AudioManager.AudioM.PlayAudio("Click", 1, 1);
        }
        canvasLogros.SetActive(true);
    }

    /// <summary>
    /// Searches forward from the entry after the current index, then wraps to the start of the
    /// list. Example: daily entries at 2 and 5 with the current index at 5 make the first loop find
    /// nothing and the second return 2. If the current entry is the only daily one, it comes back
    /// again.
    /// </summary>
    public static int dameSiguienteRetoDiarioDisponible()
    {
        for (int i = indiceLogroDaily + 1; i < GameManager.listaLogros.Count; i++)
        {
            if (GameManager.listaLogros[i].daily)
            {
                return i;
            }
        }
        for (int i = 0; i < GameManager.listaLogros.Count; i++)
        {
            if (GameManager.listaLogros[i].daily)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the seconds elapsed since the stored start. As a side effect it updates horesLeft
    /// and horesLeftString with the time left in the 24-hour window.
    /// </summary>
    private int cuantoTiempoLLevaElRetoActual()
    {
        if (!PlayerPrefs.HasKey("tiempoRetoDiario_1"))
        {
            PlayerPrefs.SetInt("tiempoRetoDiario_1", devuelveTiempo());
            return 0;
        }
        else
        {
            // Example: a start 3600 s ago gives 86400 - 3600 = 82800 s, shown as 23H : 0M : 0S.
            // Past a full day the value goes negative, and Mathf.Abs keeps the displayed parts
            // positive.
            int tiempoRestante = (60 * 60 * 24) - (devuelveTiempo() - PlayerPrefs.GetInt("tiempoRetoDiario_1"));
            horesLeft = TimeSpan.FromSeconds(tiempoRestante);
            horesLeftString = string.Format("{0}H : {1}M : {2}S", Mathf.Abs(horesLeft.Hours), Mathf.Abs(horesLeft.Minutes), Mathf.Abs(horesLeft.Seconds));
            return devuelveTiempo() - PlayerPrefs.GetInt("tiempoRetoDiario_1");
        }
    }

    /// <summary>
    /// Counts seconds from a fixed local-time origin. Callers only subtract two results, so the
    /// origin cancels out.
    /// </summary>
    private int devuelveTiempo()
    {
        var d1 = new System.DateTime(1970, 1, 9, 0, 0, 0);
        var d2 = System.DateTime.Now;
        var span = d2 - d1;
        var seconds = span.TotalSeconds;
        return (int)seconds;
    }

    //MENU
    public void CloseDailyAchievments()
    {
        GameManager.buttonBackState = 100;
        if (GameManager.Sonido_Status == true)
        {
            AudioManager.AudioM.PlayAudio("Back", 1, 1);
        }
        gameObject.SetActive(false);
    }
}

/*
 * Builds the stage-selection menu for a championship or a season and starts the chosen race. Start
 * loads the menu car or bike prefabs for the current mode and decade, then LoadJSONParameters
 * picks the stage JSON (an inspector asset, a championship asset, or a text kept in StartGame) and
 * parses it. Saved per-stage progress is read from a comma-separated PlayerPrefs string, or
 * created zeroed. LoadScene then turns each entry into a Torneo and instantiates a stage prefab
 * laid out along x, adding its button to CameraMainMenu.buttons. UI handlers read numStage against
 * datosTorneo, run unlock and sponsor checks, copy the stage into GameManager statics and fade to
 * another scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using SimpleJSON;

/// <summary>
/// Per-stage data lives in datosTorneo, indexed in JSON order. LoadScene clears
/// CameraMainMenu.buttons and adds one button per stage in that same order, so index n names the
/// same stage in datosTorneo, the progress lists and the buttons list.
/// </summary>
public class LoadParameters : MonoBehaviour
{

    // --- Constantes POSICIONES DE LOS COCHES
    const int POSICION_PRIMER_COCHE_50 = 40;
    /// <summary>
    /// Each POSICION_PRIMER_COCHE_ constant is the JSON car id that maps to index 0 of its decade's
    /// list in CrearParrilla. For example, id 47 in the 60s gives 47 - 45 = 2, the third entry of
    /// coches1960.
    /// </summary>
    const int POSICION_PRIMER_COCHE_60 = 45;
    const int POSICION_PRIMER_COCHE_70 = 50;
    const int POSICION_PRIMER_COCHE_80 = 55;
    const int POSICION_PRIMER_COCHE_90 = 61;
    const int POSICION_PRIMER_COCHE_00 = 66;
    const int POSICION_PRIMER_COCHE_10 = 71;


    /// <summary>
    /// Season stage lists. LoadJSONParameters uses jsonTemporada_MB when StartGame.MiniBikers is
    /// true and jsonTemporada otherwise.
    /// </summary>
    public TextAsset jsonTemporada, jsonTemporada_MAC, jsonTemporada_MB, jsonTemporada_MB_MAC;
    /// <summary>
    /// Start overwrites this with a scene lookup by name. Its CameraMainMenu component is switched
    /// on and off by Start, SetPlay, SetParameters, ViewVideo, StopCamera and ReleaseCamera.
    /// </summary>
    public GameObject navigator;
    /// <summary>
    /// Championship car stage prefabs, chosen in LoadScene from each stage's lluvia and noche
    /// values. The Temp, _MB and Temp_MB groups play the same role for season cars, championship
    /// bikes and season bikes.
    /// </summary>
    public GameObject stagePrefabDayDry;
    public GameObject stagePrefabDayWet;
    public GameObject stagePrefabNightDry;
    public GameObject stagePrefabNightWet;

    public GameObject stagePrefabDayDryTemp;
    public GameObject stagePrefabDayWetTemp;
    public GameObject stagePrefabNightDryTemp;
    public GameObject stagePrefabNightWetTemp;

    public GameObject stagePrefabDayDry_MB;
    public GameObject stagePrefabDayWet_MB;
    public GameObject stagePrefabNightDry_MB;
    public GameObject stagePrefabNightWet_MB;

    public GameObject stagePrefabDayDryTemp_MB;
    public GameObject stagePrefabDayWetTemp_MB;
    public GameObject stagePrefabNightDryTemp_MB;
    public GameObject stagePrefabNightWetTemp_MB;


    /// <summary>
    /// Instantiated in the grid slot whose JSON car id is 0; myMoto is used instead in bike mode.
    /// </summary>
    public GameObject myCar;
    public GameObject myMoto;
    public Transform circuit;
    /// <summary>
    /// WriteParameters needs at least four sprites here: 0 day dry, 1 night dry, 2 day wet, 3 night
    /// wet.
    /// </summary>
    public Sprite[] spriteCircuit;
    public Image iconoCircuit;
    public Text numLaps, numRecord;
    /// <summary>
    /// Indexed by a stage's circuito minus one, so circuito 1 activates circuits[0].
    /// WriteParameters hides every entry before showing one.
    /// </summary>
    public GameObject[] circuits;
    public Canvas canvas;

    [HideInInspector]
    public List<Torneo> datosTorneo;
    [HideInInspector]
    public List<Parrilla> datosParrilla;
    [HideInInspector]
    public List<Dificultad> datosDificultad;
    /// <summary>
    /// Set in Awake. The video callback in ViewVideo calls back through this instance.
    /// </summary>
    public static LoadParameters LoadParametersScript = null;
    /// <summary>
    /// Used as the index into datosTorneo and CameraMainMenu.buttons by the play, sponsor and
    /// release paths. Nothing in this class assigns it.
    /// </summary>
    public static int numStage = 0; // número seleccionado en el slider de niveles
    /// <summary>
    /// Set from the number of entries in the parsed JSON root. It bounds every per-stage loop here.
    /// </summary>
    public static int numStages; // número total de etapas del campeonato seleccionado
    public static GameObject newCircuit;
    /// <summary>
    /// Recreated on every LoadJSONParameters run. Championships fill numStars and record; seasons
    /// fill position, points and lap. Each filled list ends with numStages items, and the other
    /// group stays empty.
    /// </summary>
    public static List<int> numStars, position, points;
    public static List<float> record, lap;
    /// <summary>
    /// Becomes true only at the very end of LoadScene, after every stage has been instantiated.
    /// </summary>
    public static bool parametersAreLoaded = false; // variable que avisa a la cámara de que la carga de parámetros ha terminado
    /// <summary>
    /// Read from the torneo field of the first JSON entry. It forms the PlayerPrefs key
    /// Campeonato_&lt;n&gt; and is copied to GameManager.campeonato.
    /// </summary>
    private int campeonato;
    /// <summary>
    /// Sum of saved stars over all stages, accumulated in LoadStarsRecords and published as
    /// GameManager.estrellas.
    /// </summary>
    private int numeroEstrellasTorneo;
    /// <summary>
    /// Reset to 0 in Start, summed over stages in LoadTemporada and published as
    /// GameManager.puntosTotales.
    /// </summary>
    private int numPuntosTotales;
    /// <summary>
    /// Menu prefabs loaded in Start for the current mode. CrearParrilla indexes them with the
    /// adjusted JSON car id, so list order is significant.
    /// </summary>
    private List<GameObject> cars = new List<GameObject>();
    private List<GameObject> motos = new List<GameObject>();
    /// <summary>
    /// Order matters: in the Actual decade a JSON car id maps to index id - 1, so id 1 gives the
    /// first entry.
    /// </summary>
    List<string> cochesActuales = new List<string>{
        "WELRILOR", "MINIDRIVER", "NASR", "ERICSSON", "MALDONADO", "GROSJEAN", "SAINZ", "VERSTAPPEN", "PEREZ", "HULKENBERG", "ALONSO", "BUTTON", "VETTEL", "KIMI", "MASSA", "BOTTAS", "KVYAT", "RICCIARDO", "ROSBERG", "HAMILTON", "MERHI", "STEVENS"
    };
    /// <summary>
    /// A JSON id maps to index id - POSICION_PRIMER_COCHE_10; id 73 gives index 2.
    /// </summary>
    List<string> coches2010 = new List<string>{
        "_CLS_2010MINIBULL", "_CLS_2011MINISPANIA", "_CLS_2012MINICEDES", "_CLS_2012MINIRRARI", "_CLS_2014MINIRUSSIA"
    };
    /// <summary>
    /// Index is id - POSICION_PRIMER_COCHE_00; id 66 gives the first entry.
    /// </summary>
    List<string> coches2000 = new List<string>{
        "_CLS_2004MINIRRARI", "_CLS_2005MINAULT", "_CLS_2007MINIRRARI", "_CLS_2008MINICLAREN", "_CLS_2009MINAWNMD"
    };
    /// <summary>
    /// Index is id - POSICION_PRIMER_COCHE_90; id 61 gives the first entry.
    /// </summary>
    List<string> coches1990 = new List<string>{
        "_CLS_1992MINIAMS", "_CLS_1994MINIAMS", "_CLS_1995MINIETTON", "_CLS_1996MINIAMS", "_CLS_1999MINICLAREN"
    };
    /// <summary>
    /// Index is id - POSICION_PRIMER_COCHE_80; this list has six entries, so ids 55 to 60 map in.
    /// </summary>
    List<string> coches1980 = new List<string>{
        "_CLS_1982MINIAMS", "_CLS_1982MINIRRARI", "_CLS_1986MINOTUS", "_CLS_1987MINIAMS", "_CLS_1989MINICLAREN1", "_CLS_1989MINICLAREN2"
    };
    /// <summary>
    /// Index is id - POSICION_PRIMER_COCHE_70; id 52 gives index 2.
    /// </summary>
    List<string> coches1970 = new List<string>{
        "_CLS_1970MINOTUS", "_CLS_1971MINIRRELL", "_CLS_1973MINOTUS", "_CLS_1976MINICLAREN", "_CLS_1976MINIRRARI"
    };
    /// <summary>
    /// Index is id - POSICION_PRIMER_COCHE_60; id 45 gives the first entry.
    /// </summary>
    List<string> coches1960 = new List<string>{
        "_CLS_1962MINIRM", "_CLS_1963MINOTUS", "_CLS_1964MINIRRARI", "_CLS_1969MINIBHAM", "_CLS_1969MINATRA"
    };
    /// <summary>
    /// Index is id - POSICION_PRIMER_COCHE_50; id 44 gives index 4, the last entry.
    /// </summary>
    List<string> coches1950 = new List<string>{
        "_CLS_1950MINIALFA", "_CLS_1951MINIALFA", "_CLS_1953MINIRRARI", "_CLS_1955MINICEDES", "_CLS_1959MINOOPER"
    };

    /// <summary>
    /// Bike ids skip the decade mapping. CrearParrilla uses index id - 1, so id 2 gives the second
    /// entry.
    /// </summary>
    List<string> resourcesMotos = new List<string>{
        "-WELRILOR",
        "-MINIBIKER",
        "-ABRAHAM",
        "-BAUTISTA",
        "-BRADL",
        "-BARBERA",
        "-MEGLIO",
        "-CRUTCHLOW",
        "-MILLER",
        "-HAYDEN",
        "-LAVERTY",
        "-DOVIZIOSO",
        "-IANNONE",
        "-REDDING",
        "-BAZ",
        "-CORTI",
        "-ESPARGAROP",
        "-SMITH",
        "-ROSSI",
        "-LORENZO",
        "-ANGELIS",
        "-HERNANDEZ",
        "-PETRUCCI",
        "-MARQUEZ",
        "-PEDROSA",
        "-ESPARGAROA",
    	"-VINALES"
    };
    /// <summary>
    /// Shown by ShowSeleccionDificultadTorneo. Its choices are handled by
    /// entraEnDificultadTemporada.
    /// </summary>
    public GameObject diffTemporadaCanvas;
    /// <summary>
    /// Awake runs before Start, so the static instance is set before this object's own loading
    /// begins.
    /// </summary>
    void Awake()
    {
        LoadParametersScript = this;
    }

    // Use this for initialization
    void Start()
    {

        // Only one vehicle list is filled: motos in bike mode, or cars for GameManager.decada
        // otherwise. CrearParrilla reads the list that matches the same mode flag.
        if (StartGame.MiniBikers == true)
        {
            foreach (string item in resourcesMotos)
            {
                // Resources.Load returns null for a missing path, and the as cast keeps that null.
                // A missing prefab therefore leaves a null at its index rather than shifting later
                // entries.
                motos.Add(Resources.Load("MiniBikers/MotosMenu/" + item) as GameObject);
                Debug.Log("Moto name: " + item);
            }

        }
        else
        {
            Debug.Log("Deacada: " + GameManager.decada);
            // A decada string that matches no case leaves cars empty.
            switch (GameManager.decada)
            {
                case "Actual":
                    foreach (string item in cochesActuales)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);
                    }
                    break;
                case "10s":
                    foreach (string item in coches2010)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);
                    }
                    break;
                case "00s":
                    foreach (string item in coches2000)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);
                    }
                    break;
                case "90s":
                    foreach (string item in coches1990)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);
                    }
                    break;
                case "80s":
                    foreach (string item in coches1980)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);
                    }
                    break;
                case "70s":
                    foreach (string item in coches1970)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);
                    }
                    break;
                case "60s":
                    foreach (string item in coches1960)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);
                    }
                    break;
                case "50s":
                    foreach (string item in coches1950)
                    {
                        cars.Add(Resources.Load("MiniDrivers/CarsMenu/" + item) as GameObject);

                    }break;
            
            }
        }
        GameManager.buttonBackState = 203;

        // Looked up by object name, replacing any inspector value before it is used below.
        navigator = GameObject.Find("Navigator");
        navigator.GetComponent<CameraMainMenu>().enabled = true;
        numPuntosTotales = 0;
        // WaitForSeconds in GoToParameters runs on scaled time, so it needs a non-zero timeScale
        // to finish.
        Time.timeScale = 1;
        // Must come after the vehicle lists are filled, because LoadScene builds every grid
        // immediately from them.
        LoadJSONParameters();
    }

    /// <summary>
    /// Chooses the stage JSON text, parses it, loads or creates the saved progress for it, then
    /// passes the parsed root to LoadScene, in that order.
    /// </summary>
    private void LoadJSONParameters()
    {
        TextAsset jsonTorneo = new TextAsset();
        // Seasons use the inspector asset for the current mode. Championships take the asset of
        // the LoadCampeonatos entry at numChampionship, from the bike or car array.
        if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
        {
            if (StartGame.MiniBikers == true)
                jsonTorneo = jsonTemporada_MB;
            else
                jsonTorneo = jsonTemporada;
        }
        else if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato)
        {
            if (StartGame.MiniBikers == true)
                jsonTorneo = LoadCampeonatos.LoadCampeonatosScript.torneoMB[LoadCampeonatos.numChampionship].JSON_Torneos;
            else
                jsonTorneo = LoadCampeonatos.LoadCampeonatosScript.torneo[LoadCampeonatos.numChampionship].JSON_Torneos;
        }

        string imported_assetText;
        // StartGame text replaces the asset only for championships, only when Version_niveles
        // exists, and only when that championship's own key exists. numChampionship values 0 to 5
        // each have one key; any other value, or a missing key, falls back to the asset text.
        if (PlayerPrefs.HasKey("Version_niveles") && GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato)
        {
            if (LoadCampeonatos.numChampionship == 0 && PlayerPrefs.HasKey("VERSION_Niveles_JSON_TorneoWelrilor"))
            {
                imported_assetText = StartGame.VERSION_Niveles_JSON_TorneoWelrilor;
                Debug.Log("-------------------- VERSION_Niveles_JSON_TorneoWelrilor");
            }
            else if (LoadCampeonatos.numChampionship == 1 && PlayerPrefs.HasKey("VERSION_Niveles_JSON_GiraAsiatica"))
            {
                imported_assetText = StartGame.VERSION_Niveles_JSON_GiraAsiatica;
                Debug.Log("-------------------- VERSION_Niveles_JSON_GiraAsiatica");

            }
            else if (LoadCampeonatos.numChampionship == 2 && PlayerPrefs.HasKey("VERSION_Niveles_JSON_GiraEuropea"))
            {
                imported_assetText = StartGame.VERSION_Niveles_JSON_GiraEuropea;
                Debug.Log("-------------------- VERSION_Niveles_JSON_GiraEuropea");

            }
            else if (LoadCampeonatos.numChampionship == 3 && PlayerPrefs.HasKey("VERSION_Niveles_JSON_GiraAmericana"))
            {
                imported_assetText = StartGame.VERSION_Niveles_JSON_GiraAmericana;
                Debug.Log("-------------------- VERSION_Niveles_JSON_GiraAmericana");

            }
            else if (LoadCampeonatos.numChampionship == 4 && PlayerPrefs.HasKey("VERSION_Niveles_JSON_PrimerosPilotos"))
            {
                imported_assetText = StartGame.VERSION_Niveles_JSON_PrimerosPilotos;
                Debug.Log("-------------------- VERSION_Niveles_JSON_PrimerosPilotos");

            }
            else if (LoadCampeonatos.numChampionship == 5 && PlayerPrefs.HasKey("VERSION_Niveles_JSON_TorneoMiniDrivers"))
            {
                imported_assetText = StartGame.VERSION_Niveles_JSON_TorneoMiniDrivers;
                Debug.Log("-------------------- VERSION_Niveles_JSON_TorneoMiniDrivers");

            }
            else
            {
                // Fallback for a championship with no replacement text, including any
                // numChampionship above 5.
                imported_assetText = jsonTorneo.ToString();
                Debug.Log("-------------------- Null " + LoadCampeonatos.numChampionship);

            }
        }
        else
            imported_assetText = jsonTorneo.ToString();
        // The root is expected to be an array with one object per stage; its Count becomes the
        // stage total.
        JSONNode N = JSON.Parse(imported_assetText);
        // Numero de etapas en el slider
        numStages = N.Count;
        // Only the first entry's torneo is read, so this one id stands for the whole file.
        campeonato = int.Parse(N[0]["torneo"].Value);
        // Creación de simples parámetros
        numStars = new List<int>();
        record = new List<float>();
        position = new List<int>();
        points = new List<int>();
        lap = new List<float>();
        // Seasons keep one shared Temporada record. Championships keep one record per championship
        // id.
        if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
        {
            // The season record is deleted when the debug flag is set or nivelTemporada is 0.
            // CreateTemporada then rebuilds it and sets nivelTemporada back to 1.
            if (GameManager.debug_resetTemporada || GameManager.nivelTemporada == 0)
                PlayerPrefs.DeleteKey("Temporada");
            if (PlayerPrefs.HasKey("Temporada"))
                LoadTemporada();
            else
                CreateTemporada();
        }
        else
        {
            // Per-championship key, for example id 3 gives "Campeonato_3".
            string nombreCampeonato = "Campeonato_" + campeonato;
            // Debug reset of saved stars and records; the key is then recreated zeroed below.
            if (GameManager.debug_resetStarsRecords)
                PlayerPrefs.DeleteKey(nombreCampeonato);
            if (PlayerPrefs.HasKey(nombreCampeonato))
                LoadStarsRecords(nombreCampeonato);
            else
                CreateStarsRecords(nombreCampeonato);
        }

        // Runs last because CreateStage reads numStars[n] and CreateStageTemporada reads
        // position[n] and points[n], which must already be filled.
        LoadScene(N);
    }

    /// <summary>
    /// Saved format is stars,record pairs, one per stage. Example: "3,41.5,1,50" with numStages 3
    /// has 4 / 2 = 2 pairs. Stage 0 gets 3 stars and record 41.5, stage 1 gets 1 and 50, and stage
    /// 2 gets 0 and 0, so the star total is 4.
    /// </summary>
    private void LoadStarsRecords(string nombreCampeonato)
    {
        string stringStarsAndRecords = PlayerPrefs.GetString(nombreCampeonato);
        string[] numbers = stringStarsAndRecords.Split(new[] { ',' });
        for (int i = 0; i < numStages; i++)
        {
            // Stages past the stored pairs get 0, so a record saved with fewer stages than the
            // JSON still loads; extra stored pairs are ignored.
            numStars.Add(i < (numbers.Length / 2) ? int.Parse(numbers[i * 2]) : 0);
            numeroEstrellasTorneo += numStars[i];
            record.Add(i < (numbers.Length / 2) ? float.Parse(numbers[i * 2 + 1]) : 0);
        }
        // Published after the loop, so it holds the total over all stages.
        GameManager.estrellas = numeroEstrellasTorneo;
    }
    /// <summary>
    /// Saved format is position,points,lap triples, one per stage. Example: "2,18,63.2" with
    /// numStages 2 gives stage 0 position 2, 18 points and lap 63.2, and stage 1 all zeros, so the
    /// points total is 18.
    /// </summary>
    private void LoadTemporada()
    {
        string statsTemporada = PlayerPrefs.GetString("Temporada");
        string[] numbers = statsTemporada.Split(new[] { ',' });
        for (int i = 0; i < numStages; i++)
        {
            // Integer division keeps only complete triples; a trailing partial triple is ignored.
            position.Add(i < (numbers.Length / 3) ? int.Parse(numbers[i * 3]) : 0);
            points.Add(i < (numbers.Length / 3) ? int.Parse(numbers[i * 3 + 1]) : 0);
            numPuntosTotales += points[i];
            lap.Add(i < (numbers.Length / 3) ? float.Parse(numbers[i * 3 + 2]) : 0);
        }
        // Published once, after all points have been summed.
        GameManager.puntosTotales = numPuntosTotales;
    }

    /// <summary>
    /// Saves the zeroed string through GetSetPlayerPrefs and reads it back. The lists are then
    /// filled by the same parsing path as real saved data.
    /// </summary>
    private void CreateStarsRecords(string nombreCampeonato)
    {
        // Writes one "0,0" pair per stage so LoadStarsRecords finds exactly numStages pairs; for
        // 3 stages this gives "0,0,0,0,0,0".
        string stringStarsAndRecords = "0,0";
        // Starts at 1 because the first pair is already in the initial string.
        for (int i = 1; i < numStages; i++)
                stringStarsAndRecords += ",0,0";

        // Grabamos el string con la estructura correcta
        GetSetPlayerPrefs.SetGenericPlayerPrefString(nombreCampeonato, stringStarsAndRecords);
        // Cargamos los datos
        LoadStarsRecords(nombreCampeonato);
    }

    /// <summary>
    /// Writes one zero triple per stage, so 2 stages give "0,0,0,0,0,0": six values, or two
    /// triples. It also resets the season totals in GameManager and reloads through LoadTemporada.
    /// </summary>
    private void CreateTemporada()
    {
        string statsTemporada = "0,0,0";
        for (int i = 1; i < numStages; i++)
            statsTemporada += ",0,0,0";

        PlayerPrefs.SetString("Temporada", statsTemporada);
        GameManager.puntosTotales = 0;
        // With nivelTemporada at 1, SetParameters lets only stage index 0 start, since it requires
        // nivelTemporada - 1 == numStage.
        GameManager.nivelTemporada = 1;
        // Cargamos los datos
        LoadTemporada();
    }

    /// <summary>
    /// Builds one Torneo and one stage object per JSON entry. It then activates the navigator and
    /// flags loading as done.
    /// </summary>
    private void LoadScene(JSONNode N)
    {
        // Pasamos los parametros para que la cámara los pueda leer y setear distancias etc.
        CameraMainMenu.numStages = numStages;
        // Mirrors the stage count into GameManager alongside CameraMainMenu.
        GameManager.numCircuitosPorNivel = numStages;
        // Cleared before rebuilding so that button i belongs to stage i in CreateStage and
        // CreateStageTemporada.
        CameraMainMenu.buttons.Clear();
        // Generación de prefabs y sus parámetros
        datosTorneo = new List<Torneo>(numStages);
        for (int i = 0; i < numStages; i++)
        {
            // Grid size comes from the parrilla array. dificultad is read at the same indices j,
            // so each grid slot is paired with the difficulty entry at the same position.
            int numParticipants = N[i]["parrilla"].Count;
            datosParrilla = new List<Parrilla>(numParticipants);
            datosDificultad = new List<Dificultad>(numParticipants);
            List<Parrilla> carsAllowedTemporada = new List<Parrilla>();
            for (int j = 0; j < numParticipants; j++)
            {
                // The car id stays a string here; CrearParrilla parses it to an int when it places
                // the vehicle.
                datosParrilla.Add(new Parrilla(N[i]["parrilla"][j]["car"].Value));
                datosDificultad.Add(new Dificultad(N[i]["dificultad"][j]["car"].AsInt));


            }
            // The allowed-car list has its own length, independent of the grid size.
            int numNivelesTorneo = N[i]["cochesPermitidos"].Count;
            for (int k = 0; k < numNivelesTorneo; k++)
            {
                carsAllowedTemporada.Add(new Parrilla(N[i]["cochesPermitidos"][k]["car"].Value));
            }
            // Arguments follow the Torneo constructor order, so adding or moving a JSON field
            // means editing this call.
            datosTorneo.Add(new Torneo(N[i]["nivel"].AsInt, N[i]["nombreNivel"].Value, N[i]["lluvia"].AsInt, N[i]["noche"].AsInt, N[i]["circuito"].AsInt, N[i]["vueltas"].AsInt, datosParrilla, datosDificultad, carsAllowedTemporada,
            N[i]["premio1"].AsInt, N[i]["premio2"].AsInt, N[i]["premio3"].AsInt, N[i]["multiplicadorPatrocinio"].AsInt, N[i]["desbloqueadoConNivel"].AsInt, N[i]["patrocinioObligatorio"].AsInt, N[i]["estrellasNecesariasParaPoderJugar"].AsInt,
            N[i]["porcentajeEngineRecomendado"].AsInt, N[i]["porcentajeEngineExigido"].AsInt));
            // Eight prefab choices: race type first, then cars or bikes, then lluvia, then noche.
            // Both flags treat 0 as off and any other value as on.
            if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato)
            {
                if (!StartGame.MiniBikers)
                {
                    if (datosTorneo[i].lluvia == 0)
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStage(stagePrefabDayDry, i);
                        }
                        else
                        {
                            CreateStage(stagePrefabNightDry, i);
                        }
                    }
                    else
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStage(stagePrefabDayWet, i);
                        }
                        else
                        {
                            CreateStage(stagePrefabNightWet, i);
                        }
                    }

                }
                else
                {
                    if (datosTorneo[i].lluvia == 0)
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStage(stagePrefabDayDry_MB, i);
                        }
                        else
                        {
                            CreateStage(stagePrefabNightDry_MB, i);
                        }
                    }
                    else
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStage(stagePrefabDayWet_MB, i);
                        }
                        else
                        {
                            CreateStage(stagePrefabNightWet_MB, i);
                        }

                    }

                }

            }
            else//temporada
            {
                // Season stages use CreateStageTemporada, which shows position and points instead
                // of prizes and stars.
                if (!StartGame.MiniBikers)
                {
                    if (datosTorneo[i].lluvia == 0)
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStageTemporada(stagePrefabDayDryTemp, i);
                        }
                        else
                        {
                            CreateStageTemporada(stagePrefabNightDryTemp, i);
                        }
                    }
                    else
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStageTemporada(stagePrefabDayWetTemp, i);
                        }
                        else
                        {
                            CreateStageTemporada(stagePrefabNightWetTemp, i);
                        }
                    }

                }
                else
                {
                    if (datosTorneo[i].lluvia == 0)
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStageTemporada(stagePrefabDayDryTemp_MB, i);
                        }
                        else
                        {
                            CreateStageTemporada(stagePrefabNightDryTemp_MB, i);
                        }
                    }
                    else
                    {
                        if (datosTorneo[i].noche == 0)
                        {
                            CreateStageTemporada(stagePrefabDayWetTemp_MB, i);
                        }
                        else
                        {
                            CreateStageTemporada(stagePrefabNightWetTemp_MB, i);
                        }
                    }
                }

            }
        }
        // Una vez cargado todo activamos el navegador para poder mover el slider
        navigator.SetActive(true);
        // Set only here, after every stage and button exists.
        parametersAreLoaded = true;
    }

    /// <summary>
    /// Instantiates one championship stage at index n. It positions and names the stage, fills the
    /// prize and sponsor texts, registers its button, shows the earned stars and builds its grid.
    /// </summary>
    private void CreateStage(GameObject prefabStage, int n)
    {
        // Spawned at this component's own transform, and moved along x just below.
        GameObject stageObj = Instantiate(prefabStage, transform.position, transform.rotation) as GameObject;
        // For example, nivel 4 gives the name "Stage_4".
        stageObj.name = "Stage_" + datosTorneo[n].numNivel.ToString("0");
        CameraMainMenu.stages.Add(stageObj);
        // The x offset grows with the index: with distanceBetweenStages 20, stage 3 sits 60 units
        // right of this object. y and z come from the prefab asset, not from this object.
        stageObj.transform.position = new Vector3(stageObj.transform.position.x + CameraMainMenu.CameraMainMenuScript.distanceBetweenStages * n, prefabStage.transform.position.y, prefabStage.transform.position.z);
        // Nombre en parilla
        stageObj.transform.Find("Parrilla/Canvas/TextNameLevel").GetComponent<Text>().text = datosTorneo[n].numNivel + " " + datosTorneo[n].nombreNivel;
        // Premios
        stageObj.transform.Find("Parrilla/Canvas/TextPremio1").GetComponent<Text>().text = "$" + datosTorneo[n].premio1.ToString("0");
        stageObj.transform.Find("Parrilla/Canvas/TextPremio2").GetComponent<Text>().text = "$" + datosTorneo[n].premio2.ToString("0");
        stageObj.transform.Find("Parrilla/Canvas/TextPremio3").GetComponent<Text>().text = "$" + datosTorneo[n].premio3.ToString("0");
        // Patrocinios
        if (datosTorneo[n].multPatrocinio == 0)
        {
            // With no sponsor multiplier, the sponsor icon and x10 label are hidden and all three
            // sponsor texts show a centred dash.
            stageObj.transform.Find("Parrilla/Canvas/patrocinio").gameObject.SetActive(false);
            stageObj.transform.Find("Parrilla/Canvas/x10").gameObject.SetActive(false);
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio1").GetComponent<Text>().text = "-";
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio1").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio2").GetComponent<Text>().text = "-";
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio2").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio3").GetComponent<Text>().text = "-";
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio3").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        }
        else
        {
            // Shown sponsor amounts are each base prize times 10, while multPatrocinio only
            // decides whether they appear. For example, premio1 500 shows $5000.
            stageObj.transform.Find("Parrilla/Canvas/patrocinio").gameObject.SetActive(true);
            stageObj.transform.Find("Parrilla/Canvas/x10").gameObject.SetActive(true);
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio1").GetComponent<Text>().text = "$" + (datosTorneo[n].premio1 * 10).ToString("0");
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio2").GetComponent<Text>().text = "$" + (datosTorneo[n].premio2 * 10).ToString("0");
            stageObj.transform.Find("Parrilla/Canvas/TextPatrocinio3").GetComponent<Text>().text = "$" + (datosTorneo[n].premio3 * 10).ToString("0");
        }
        // Generación de los botones
        GameObject button = stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Button").gameObject;
        // The path depends on StartGame.terrain. It is added in stage order, so
        // CameraMainMenu.buttons[n] is this stage's button.
        CameraMainMenu.buttons.Add(button);
        // Activación de las estrellas
        switch (numStars[n])
        {
            // One star mesh is enabled per earned star. A value outside 0 to 3 matches no case and
            // leaves the prefab's own renderer states.
            case 0:
                {
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_1").GetComponent<MeshRenderer>().enabled = false;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_2").GetComponent<MeshRenderer>().enabled = false;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_3").GetComponent<MeshRenderer>().enabled = false;
                    break;
                }
            case 1:
                {
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_1").GetComponent<MeshRenderer>().enabled = true;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_2").GetComponent<MeshRenderer>().enabled = false;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_3").GetComponent<MeshRenderer>().enabled = false;
                    break;
                }
            case 2:
                {
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_1").GetComponent<MeshRenderer>().enabled = true;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_2").GetComponent<MeshRenderer>().enabled = true;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_3").GetComponent<MeshRenderer>().enabled = false;
                    break;
                }
            case 3:
                {
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_1").GetComponent<MeshRenderer>().enabled = true;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_2").GetComponent<MeshRenderer>().enabled = true;
                    stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/Frontal/Star_3").GetComponent<MeshRenderer>().enabled = true;
                    break;
                }
        }
        // Creación de la parrilla
        CrearParrilla(stageObj, n);
    }

    /// <summary>
    /// Season version of CreateStage. It uses the same naming and x placement, but shows the saved
    /// position and points with localized labels and a localized play button.
    /// </summary>
    private void CreateStageTemporada(GameObject prefabStage, int n)
    {
        GameObject stageObj = Instantiate(prefabStage, transform.position, transform.rotation) as GameObject;
        stageObj.name = "Stage_" + datosTorneo[n].numNivel.ToString("0");
        CameraMainMenu.stages.Add(stageObj);
        stageObj.transform.position = new Vector3(stageObj.transform.position.x + CameraMainMenu.CameraMainMenuScript.distanceBetweenStages * n, prefabStage.transform.position.y, prefabStage.transform.position.z);

        // Nombre en parilla
        stageObj.transform.Find("Parrilla/Canvas/TextNameLevel").GetComponent<Text>().text = datosTorneo[n].numNivel + "    " + datosTorneo[n].nombreNivel;
        // For example, saved position 2 shows the localized Posicion text followed by ": 2".
        stageObj.transform.Find("Parrilla/Canvas/TextPosition").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Posicion") + ": " + position[n];
        stageObj.transform.Find("Parrilla/Canvas/TextPoints").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Puntos") + ": " + points[n];
        // Generación de los botones
        stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/frontalTemp/Button/Canvas/Button/Text").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Jugar");
        // Season buttons sit under frontalTemp rather than Frontal. They are still added in stage
        // order.
        GameObject button = stageObj.transform.Find("Parrilla/" + StartGame.terrain + "/frontalTemp/Button").gameObject;
        CameraMainMenu.buttons.Add(button);
        // Creación de la parrilla
        CrearParrilla(stageObj, n);
    }

    /// <summary>
    /// Places the grid of stage nNivel into numbered slot transforms inside stageObj and parents
    /// each vehicle to the stage's Parrilla.
    /// </summary>
    private void CrearParrilla(GameObject stageObj, int nNivel)
    {
        for (int i = 0; i < datosTorneo[nNivel].parrilla.Count; i++)
        {
            // Cars fill at most 8 slots and bikes at most 12. Any further grid entries are skipped
            // by returning early.
            if (i >= (!StartGame.MiniBikers ? 8 : 12)) return;
            // Slot i uses PosCar_(i+1) under Terrain for cars, or PosMoto_(i+1) under Terrain_MB
            // for bikes.
            string coche = !StartGame.MiniBikers ? "Parrilla/Terrain/PosCar_" + (i + 1) : "Parrilla/Terrain_MB/PosMoto_" + (i + 1);
            Transform localizacionCoche = stageObj.transform.Find(coche).transform;
            // 0 es el coche del jugador
            int numCoche = int.Parse(datosTorneo[nNivel].parrilla[i].coche);
            GameObject instanciaCoche;
            // Id 0 is the player's vehicle and uses myCar or myMoto rather than a list entry.
            if (numCoche == 0)
            {
                instanciaCoche =
                    !StartGame.MiniBikers ? Instantiate(myCar, localizacionCoche.position, localizacionCoche.rotation) as GameObject
                    : Instantiate(myMoto, localizacionCoche.position, localizacionCoche.rotation) as GameObject;
            }
            else
            {
                // Car ids are global across decades, so each decade subtracts its first id to
                // reach its own cars index.
                if (!StartGame.MiniBikers)
                {
                    switch (GameManager.decada)
                    {
                        case "Actual":
                            // For example, id 5 in Actual gives cars[4].
                            numCoche = numCoche - 1;
                        break;
                        case "50s":
                            // For example, id 42 in the 50s gives 42 - 40 = 2.
                            numCoche = numCoche - POSICION_PRIMER_COCHE_50;
                        break;
                        case "60s":
                            numCoche = numCoche - POSICION_PRIMER_COCHE_60;
                        break;
                        case "70s":
                            numCoche = numCoche - POSICION_PRIMER_COCHE_70;
                        break;
                        case "80s":
                            numCoche = numCoche - POSICION_PRIMER_COCHE_80;
                        break;
                        case "90s":
                            numCoche = numCoche - POSICION_PRIMER_COCHE_90;
                        break;
                        case "00s":
                            numCoche = numCoche - POSICION_PRIMER_COCHE_00;
                        break;
                        case "10s":
                            numCoche = numCoche - POSICION_PRIMER_COCHE_10;
                        break;
                    }
                }
                // Bikes skip the decade step and use motos[id - 1]; id 5 gives motos[4].
                instanciaCoche =
                !StartGame.MiniBikers ? Instantiate(cars[numCoche], localizacionCoche.position, localizacionCoche.rotation) as GameObject
                : Instantiate(motos[numCoche - 1], localizacionCoche.position, localizacionCoche.rotation) as GameObject;
            }
            // Parenting to the stage's Parrilla moves the vehicle with its stage.
            instanciaCoche.transform.parent = stageObj.transform.Find("Parrilla");
        }
    }

    /// <summary>
    /// The body runs only while posicionActivada is false, and it sets the flag itself. Nothing in
    /// this class clears the flag, so later calls change nothing until it is false again.
    /// </summary>
    public void WriteParameters(int num)
    {
        if (!posicionActivada)
        {
            // Every circuit is hidden first, so exactly one is active after this runs.
            DeactiveCircuitos();
            numLaps.text = datosTorneo[num].vueltas.ToString("0");
            // Championships show the saved record; seasons show the saved lap for the same stage.
            if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato)
                numRecord.text = GameManager.FormatSeconds(record[num]);
            else
                numRecord.text = GameManager.FormatSeconds(lap[num]);
            // circuito is 1-based in the JSON, so 1 maps to circuits[0].
            int circuitToActivate = datosTorneo[num].circuito - 1;
            posicionActivada = true;
            circuits[circuitToActivate].SetActive(true);
            // Seteamos el icono de las condiciones meteorológicas
            if (datosTorneo[num].lluvia == 0)
            {
                if (datosTorneo[num].noche == 0)
                {
                    // Sprite order is day dry, night dry, day wet, night wet, matching the field's
                    // four slots.
                    iconoCircuit.sprite = spriteCircuit[0];
                }
                else
                {
                    iconoCircuit.sprite = spriteCircuit[1];
                }
            }
            else
            {
                if (datosTorneo[num].noche == 0)
                {
                    iconoCircuit.sprite = spriteCircuit[2];
                }
                else
                {
                    iconoCircuit.sprite = spriteCircuit[3];
                }
            }
        }
    }
    /// <summary>
    /// SetPlay ignores taps while this is true; nothing in this class sets it.
    /// </summary>
    public static bool estoyHaciendoDrag = false;
    /// <summary>
    /// Guards WriteParameters; see that method.
    /// </summary>
    public static bool posicionActivada = false;
    /// <summary>
    /// Plays the click, disables the menu camera and starts GoToParameters. The coroutine then
    /// decides whether the race starts or an alert is shown.
    /// </summary>
    public void SetPlay()
    {
        if (estoyHaciendoDrag) return;
        AudioManager.AudioM.PlayAudio("Click", 1, 1);
        navigator.GetComponent<CameraMainMenu>().enabled = false;
        StartCoroutine(GoToParameters());
    }
    /// <summary>
    /// Its CompraPatrocinios.Fin_trabajo is called after the sponsor video callback in ViewVideo
    /// finishes.
    /// </summary>
    public GameObject Pantalla_compra_patrocinios;
    /// <summary>
    /// Championships check the unlock level, then stars (the debug flag bypasses both), then
    /// sponsor needs, before SetParameters. Seasons need at least one sponsor. Locked paths show an
    /// alert and call ReleaseCamera to restore the menu.
    /// </summary>
    IEnumerator GoToParameters()
    {
        GameManager.campeonato = campeonato;
        if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato)
        {
            Debug.Log("Puedo entrar por nivelDesbloqueoTorneo " + GameManager.nivelDesbloqueoTorneo);
            Debug.Log("Puedo entrar por numero de estrellas " + GameManager.estrellas + " necesarias: " + datosTorneo[numStage].estrellasNecesariasParaPoderJugar);
            // For example, nivelDesbloqueoTorneo 3 against desbloqueadoConNivel 4 fails and shows
            // the Reto_Reto alert with 4.
            if (GameManager.nivelDesbloqueoTorneo >= datosTorneo[numStage].desbloqueadoConNivel || GameManager.debug_todosLosRetosDesbloqueados)
            {
                // For example, 5 saved stars against 6 needed fails and shows the Reto_Estrellas
                // alert with 6.
                if (GameManager.estrellas >= datosTorneo[numStage].estrellasNecesariasParaPoderJugar || GameManager.debug_todosLosRetosDesbloqueados)
                {
                    // The button animation is started before the 0.5 s wait, so it plays before
                    // any alert or scene change.
                    CameraMainMenu.buttons[numStage].GetComponent<Animator>().SetBool("buttonOut", false);
                    yield return new WaitForSeconds(0.5f);
                    // Only stages with a sponsor multiplier need a sponsor. Others start with
                    // juegoConPatrocinio false.
                    if (datosTorneo[numStage].multPatrocinio > 0)
                    {
                        // With no sponsors left, StopCamera hides the canvas and an alert takes
                        // over. A required sponsor leads to the IrTiendaPatrocinios action;
                        // otherwise the VerVideoPatrocinador action is offered.
                        if (GameManager.patrocinios <= 0)
                        {
                            StopCamera();
                            if (datosTorneo[numStage].patrocinioObligatorio > 0)
                            {
                                GameManager.buttonBackState = 205;
                                AlertEventos.Alerta("Patrocinio", IdiomaManager.IdiomaKey("Patrocinio_Obligatorio"), true, string.Empty, "Aceptar", "IrTiendaPatrocinios");
                            }
                            else
                            {
                                GameManager.buttonBackState = 206;
                                // Placeholder 0 is the stage multiplier and placeholder 1 the free
                                // pack amount from InAppManager.
                                string description = string.Format(IdiomaManager.IdiomaKey("Texto_patrocinio"), datosTorneo[numStage].multPatrocinio,InAppManager._cantidadFreePackPatrocinios);
                                AlertEventos.Alerta("Patrocinio", description, false, "Aceptar", "Cancelar", "VerVideoPatrocinador");
                            }
                        }
                        else
                        {
                            // Having any sponsor count left means this race uses a sponsor.
                            GameManager.juegoConPatrocinio = true;
                            SetParameters();
                        }
                    }
                    else
                    {
                        GameManager.juegoConPatrocinio = false;
                        SetParameters();
                    }
                }
                else
                {
                    // Locked stage: ReleaseCamera re-enables the camera and canvas and plays the
                    // button-out animation for numStage.
                    GameManager.buttonBackState = 204;
                    string description = string.Format(IdiomaManager.IdiomaKey("Reto_Estrellas"), datosTorneo[numStage].estrellasNecesariasParaPoderJugar);
                    AlertEventos.Alerta("Reto_Bloqueado", description, false, string.Empty, "Aceptar", "CerrarVentana");
                    ReleaseCamera();
                }
            }
            else
            {
                GameManager.buttonBackState = 204;
                string description = string.Format(IdiomaManager.IdiomaKey("Reto_Reto"), datosTorneo[numStage].desbloqueadoConNivel);
                AlertEventos.Alerta("Reto_Bloqueado", description, false, string.Empty, "Aceptar", "CerrarVentana");
                ReleaseCamera();
            }
        }
        else if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
        {
          

            // Every season race needs a sponsor count above zero, whatever the stage's multiplier.
            if (GameManager.patrocinios <= 0)
            {
                AlertEventos.Alerta("Patrocinio", IdiomaManager.IdiomaKey("Patrocinio_Obligatorio"), true, string.Empty, "Aceptar", "IrTiendaPatrocinios");
                ReleaseCamera();
            }
            else
            {
                // Same button animation and 0.5 s wait as the championship path before
                // SetParameters.
                CameraMainMenu.buttons[numStage].GetComponent<Animator>().SetBool("buttonOut", false);
                yield return new WaitForSeconds(0.5f);
                SetParameters();


            }
        }
    }
    /// <summary>
    /// Copies the selected stage into GameManager statics. Championships then go to car selection.
    /// Seasons check whether the season is finished and whether numStage is the current season
    /// stage.
    /// </summary>
    public void SetParameters()
    {
        // Re-enabled here because SetPlay disabled it. The alert outcomes below leave the menu
        // camera enabled.
        navigator.GetComponent<CameraMainMenu>().enabled = true;
      
                GameManager.campeonato = campeonato;
                GameManager.nivel = datosTorneo[numStage].numNivel;
                GameManager.noche = datosTorneo[numStage].noche;
                GameManager.lluvia = datosTorneo[numStage].lluvia;
                GameManager.circuito = datosTorneo[numStage].circuito;
                GameManager.vueltas = datosTorneo[numStage].vueltas;
                // cochesPermitidos de la temporada
                GameManager.cochesPermitidos = datosTorneo[numStage].cochesPermitidos;
                GameManager.datosDificultad = datosTorneo[numStage].dificultad;
                GameManager.datosParrilla = datosTorneo[numStage].parrilla;
                GameManager.premio1 = datosTorneo[numStage].premio1;
                GameManager.premio2 = datosTorneo[numStage].premio2;
                GameManager.premio3 = datosTorneo[numStage].premio3;
                GameManager.multiplicadorPatrocinio = datosTorneo[numStage].multPatrocinio;
                GameManager.porcentajeRecomendado = datosTorneo[numStage].porcentajeEngineRecomendado;
        // The recommended engine percentage is capped at 80, so 95 becomes 80; the required
        // percentage below is copied uncapped.
        if (GameManager.porcentajeRecomendado > 80) GameManager.porcentajeRecomendado = 80;
                GameManager.porcentajeExigido = datosTorneo[numStage].porcentajeEngineExigido;
                GameManager.posCamaraActualTorneo = numStage;
                // Cleared before the scene change or alert that follows.
                Configuracion.startGame = false;
                if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato)
                {
                    FadeScenes.FadeScenesscript.fadein("SELECCION_COCHES");
                }
                else if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
                {
                    // A finished season shows an alert with the Nueva and Temporada buttons
                    // instead of starting a race.
                    if (GameManager.temporadaAcabada)
                    {
                        GameManager.buttonBackState = 207;
                        AlertEventos.Alerta("Atencion", IdiomaManager.IdiomaKey("TemporadaAcabada"), true, string.Empty, "Nueva", "Temporada");
                    }
                    else
                    {
                        // Only the current season stage can start: with nivelTemporada 3, numStage
                        // must be 2.
                        if ((GameManager.nivelTemporada - 1) == numStage)
                        {
                            FadeScenes.FadeScenesscript.fadein("GAME_MANAGER");
                        }
                        else
                        {
                            GameManager.buttonBackState = 208;
                            string description = string.Format(IdiomaManager.IdiomaKey("CarreraBloqueadaTexto"), GameManager.nivelTemporada);
                            AlertEventos.Alerta("Carrera_Bloqueada", description, false, string.Empty, "Aceptar", "CarreraBloqueada");
                        }
                    }
                }
    }
    /// <summary>
    /// Code 2 starts the race without a sponsor. Otherwise a rewarded video is tried, then an
    /// interstitial offer, and finally a no-video alert.
    /// </summary>
    public void ViewVideo(int code)
    {
        if (code == 2)
        {
            navigator.GetComponent<CameraMainMenu>().enabled = true;
            GameManager.juegoConPatrocinio = false;
            SetParameters();
            return;
        }
        if (AdsManager.AdsManagerScript.Hay_videos())
        {
            // Both outcomes release the camera, call SetParameters and close the purchase screen.
            // Only a finished video adds sponsors and sets juegoConPatrocinio.
            StartCoroutine(AdsManager.AdsManagerScript.PlayAVideo("null", (bool value) =>
            {
                Debug.Log("JuegoConPatrocinios video terminado: " + value);
                if (value)
                {


                    // For example, 0 sponsors plus a free pack of 3 gives 3, saved immediately
                    // under the Patrocinios key.
                    GameManager.patrocinios = GameManager.patrocinios + InAppManager._cantidadFreePackPatrocinios;

                    GetSetPlayerPrefs.SetGenericPlayerPref("Patrocinios", GameManager.patrocinios);
                    CanvasDebug.Clear();
                    CanvasDebug.Write("Activo patrocinio a TRUE");
                    GameManager.juegoConPatrocinio = true;

                    // Goes through the static instance because the callback runs later, from the
                    // ads coroutine.
                    LoadParametersScript.ReleaseCamera();

                    LoadParametersScript.SetParameters();
                    Pantalla_compra_patrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
                }
                else
                {

                    LoadParametersScript.ReleaseCamera();
                    LoadParametersScript.SetParameters();
                    Pantalla_compra_patrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
                }
            }));
        }
        else if (AdsManager.AdsManagerScript.Hay_Intertitials())
        {
            // ReleaseCamera comes first, so the menu is restored while the interstitial alert is
            // open.
            ReleaseCamera();
            AlertEventos.Alerta("No_Hay_Videos_DIsponibles", IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Ver_un_Chartboost1"), false, "Aceptar", "Cancelar", "CB_inertitial_patrocinios");
        }
        else
        {
            // A season race or a stage with a required sponsor cannot be played without one.
            bool obligado = GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada || datosTorneo[numStage].patrocinioObligatorio > 0;
            // The alert action id differs for required cases so its handler can tell them apart.
            AlertEventos.Alerta("No_Hay_Videos_DIsponibles", IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Desc"), false, "Tienda", "Aceptar", obligado ? "NoHayPatrociniosYEstasObligado" : "NoHayPatrocinios");
        }

    }


    /// <summary>
    /// Called by WriteParameters so that only one circuit remains active.
    /// </summary>
    private void DeactiveCircuitos()
    {
        // Desactivar todos los circuitos
        for (int i = 0; i < circuits.Length; i++)
        {
            circuits[i].SetActive(false);
        }
    }
    /// <summary>
    /// Pair with ReleaseCamera: this disables the menu camera and hides the canvas while an alert
    /// is up.
    /// </summary>
    public void StopCamera()
    {
        navigator.GetComponent<CameraMainMenu>().enabled = false;
        canvas.enabled = false;
    }
    public void ReleaseCamera()
    {
        navigator.GetComponent<CameraMainMenu>().enabled = true;
        // Indexes buttons with numStage, so LoadScene must already have added that stage's button.
        CameraMainMenu.buttons[numStage].GetComponent<Animator>().SetBool("buttonOut", true);
        canvas.enabled = true;
    }

    public void ShowSeleccionDificultadTorneo()
    {
        diffTemporadaCanvas.SetActive(true);
    }

    /// <summary>
    /// diff may not exceed the saved DificultadTemporada. GetInt returns 0 for a missing key, so
    /// only diff 0 passes then. For example, saved 1 rejects diff 2 and accepts diff 1.
    /// </summary>
    public void entraEnDificultadTemporada(int diff)
    {
        AudioManager.AudioM.PlayAudio("Click", 1, 1);
        Debug.Log("DIFF: " + diff);
        GameManager.diffSeleccionada = diff;
        int dificultadGlobal = PlayerPrefs.GetInt("DificultadTemporada");
        Debug.Log("GLOBAL DIFF: " + dificultadGlobal);
        if (diff > dificultadGlobal)
        {
            AlertEventos.Alerta("Atencion", IdiomaManager.IdiomaKey("alertDiffTemporada"), false, string.Empty, "Aceptar", "CerrarVentana");
        }
        else
        {
            // Each diff from 0 to 2 picks the matching coin reward and season difficulty. Another
            // value that passes the check leaves both unchanged.
            if (diff == 0)
            {
                GameManager.monedasAGanar = GameManager.monedasDificultades[0];
                GameManager.dificultadTempo = GameManager.dificultadesTemporada[0];
            }
            if (diff == 1)
            {
                GameManager.monedasAGanar = GameManager.monedasDificultades[1];
                GameManager.dificultadTempo = GameManager.dificultadesTemporada[1];
            }
            if(diff == 2)
            {
                GameManager.monedasAGanar = GameManager.monedasDificultades[2];
                GameManager.dificultadTempo = GameManager.dificultadesTemporada[2];
            }
            // The finished flag is cleared both in memory and in PlayerPrefs before the season
            // restarts.
            GameManager.temporadaAcabada = false;
            GetSetPlayerPrefs.SetGenericPlayerPref("TemporadaAcabada", 0);
            GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
            FadeScenes.FadeScenesscript.fadein("SELECCION_COCHES");
        }
    }

    /// <summary>
    /// Returns from the stage menu with startGame set to true: seasons go to ENTRADA, and anything
    /// else goes to CAMPEONATO.
    /// </summary>
    public void CloseTorneos()
    {
        Configuracion.startGame = true;
        if (GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Temporada)
        {
            GameManager.buttonBackState = 100;
            FadeScenes.FadeScenesscript.fadein("ENTRADA");
        }
        else
        {
            GameManager.buttonBackState = 201;
            FadeScenes.FadeScenesscript.fadein("CAMPEONATO");
        }
    }
}

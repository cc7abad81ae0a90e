/*
 * Loads the game's saved settings and progress from PlayerPrefs into static fields on GameManager
 * and several other classes, and writes a default for most keys that are missing, so later reads
 * find them. Awake runs first and, under GameManager debug flags, deletes all keys or selected
 * groups of keys. Start then calls InitDatosPrincipales and raises scriptGetSetPlayerPrefsLoaded
 * only after loading has finished. ResetSettings wipes the store but carries coins and
 * sponsorships across. The remaining static writers store single values, or join list values into
 * comma-separated strings, and some of them push the save to the cloud.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class GetSetPlayerPrefs : MonoBehaviour
{
    /// <summary>
    /// Set to true in Start and in ResetSettings just before loading; nothing in this class reads
    /// or clears it.
    /// </summary>
    public static bool initGame;
    /// <summary>
    /// Becomes true only once InitDatosPrincipales has returned in Start, so it marks the static
    /// fields as filled. ResetSettings leaves it unchanged.
    /// </summary>
    public static bool scriptGetSetPlayerPrefsLoaded;
    /// <summary>
    /// Awake runs before any Start, so these deletions happen before InitDatosPrincipales reads
    /// anything. Each deleted key is then recreated there with its default value.
    /// </summary>
    private void Awake()
    {
        if (GameManager.debug_initAllPlayerPrefs)
        {
            // Clears every key, so the next load behaves like a first run and rewrites all the
            // defaults.
            PlayerPrefs.DeleteAll();
        }
        if (GameManager.debug_initTutorial)
        {
            PlayerPrefs.DeleteKey("Tutorial");
        }
        if (GameManager.debug_initPatrocinios)
        {
            // With this flag set, InitDatosPrincipales writes the in-memory
            // GameManager.patrocinios back to the key instead of loading it.
            PlayerPrefs.DeleteKey("Patrocinios");
        }
        if (GameManager.debug_initMonedas)
        {
            // Same pattern as sponsorships: the loader later saves GameManager.monedas instead of
            // reading the key.
            PlayerPrefs.DeleteKey("Monedas");
        }
        if (GameManager.debug_initDificultad)
        {
            // The four difficulty counters are cleared together, so they all restart from 0 at the
            // next load.
            PlayerPrefs.DeleteKey("DificultadGeneral");
            PlayerPrefs.DeleteKey("VictoriasConsecutivas");
            PlayerPrefs.DeleteKey("DerrotasConsecutivas");
            PlayerPrefs.DeleteKey("CarrerasSinAcabar");
        }
    }
    private void Start()
    {
        GetSetPlayerPrefs.initGame = true;
        GetSetPlayerPrefs.InitDatosPrincipales();
        GetSetPlayerPrefs.scriptGetSetPlayerPrefsLoaded = true;
    }
    /// <summary>
    /// Coins and sponsorships are copied before DeleteAll, because the reload that follows would
    /// set them to 0 for the now-missing keys. For example, monedas 250 becomes 0 after
    /// InitDatosPrincipales, is restored to 250, and is saved again together with Estrellas 0.
    /// </summary>
    public static void ResetSettings()
    {
        int monedas = GameManager.monedas;
        int patrocinios = GameManager.patrocinios;
        PlayerPrefs.DeleteAll();
        GetSetPlayerPrefs.initGame = true;
        // Running the loader after DeleteAll recreates every default key and resets each static
        // field it assigns on its missing-key path.
        GetSetPlayerPrefs.InitDatosPrincipales();
        GameManager.monedas = monedas;
        GameManager.patrocinios = patrocinios;
        // Writes the restored values to the keys and sends the save to the cloud.
        GetSetPlayerPrefs.SetDatosPrincipales(0, patrocinios, monedas);
    }
    /// <summary>
    /// For most keys this reads the stored value when HasKey is true; otherwise it assigns a
    /// default to both the static field and PlayerPrefs. Some keys only get a stored default and no
    /// field, and a few fields are only touched on one of the two paths.
    /// </summary>
    public static void InitDatosPrincipales()
    {
        if (PlayerPrefs.HasKey("No_publi"))
        {
            GameManager.heCompradoAlgunaInApp = true;
        }
        // The stored value is never read; only the key's presence is checked. The first run yields
        // 1 and creates the key, so every later launch yields 0.
        if (PlayerPrefs.HasKey("PrimeraEjecucionDelJuego"))
        {
            GameManager.primeraEjecucionDelJuego = 0;
        }
        else
        {
            GameManager.primeraEjecucionDelJuego = 1;
            PlayerPrefs.SetInt("PrimeraEjecucionDelJuego", 0);
        }
        if (PlayerPrefs.HasKey("EstoyActivadoEnGooglePlayGames"))
        {
            GameManager.estoyActivadoEnGooglePlayGames = PlayerPrefs.GetInt("EstoyActivadoEnGooglePlayGames");
        }
        else
        {
            GameManager.estoyActivadoEnGooglePlayGames = 0;
            PlayerPrefs.SetInt("EstoyActivadoEnGooglePlayGames", 0);
        }
        if (!PlayerPrefs.HasKey("GooglePlayUserName"))
        {
            // Only a default is ensured here; the name is not loaded into any field.
            PlayerPrefs.SetString("GooglePlayUserName", "Google");
        }
        // Both values are read without a HasKey check, so a missing key gives PlayerPrefs' default
        // for GetString.
        UsuarioOnline.User_name = PlayerPrefs.GetString("Name_Usuario");
        UsuarioOnline.User_id = PlayerPrefs.GetString("ID_Usuario");
        if (PlayerPrefs.HasKey("controltype"))
        {
            GameManager.controlGuardado = PlayerPrefs.GetInt("controltype");
        }
        else
        {
            GameManager.controlGuardado = 0;
            PlayerPrefs.SetInt("controltype", 0);
        }
        if (PlayerPrefs.HasKey("toggleCamera"))
        {
            GameManager.camaraGuardada = PlayerPrefs.GetInt("toggleCamera");
        }
        else
        {
            GameManager.camaraGuardada = 1;
            PlayerPrefs.SetInt("toggleCamera", 1);
            // primeraCamaraIniciada is set only when the camera key is created, which happens on
            // the first run or after a wipe.
            GameManager.primeraCamaraIniciada = true;
        }
        if (PlayerPrefs.HasKey("Tutorial"))
        {
            // tutorialAcabado is set to true only when the stored step is at least 3. A stored 2,
            // for example, leaves the field unchanged rather than setting it to false.
            if (PlayerPrefs.GetInt("Tutorial") >= 3)
            {
                GameManager.tutorialAcabado = true;
            }
        }
        else
        {
            GameManager.tutorialAcabado = false;
            // A missing Tutorial key also resets tutoPower, so the two tutorial keys start
            // together.
            PlayerPrefs.SetInt("tutoPower", 0);
            PlayerPrefs.SetInt("Tutorial", 0);
        }
        if (PlayerPrefs.HasKey("TutoMonedas"))
        {
            // Only the value 1 counts as done; any other stored value clears the flag.
            if (PlayerPrefs.GetInt("TutoMonedas") == 1)
            {
                GameManager.tutoMonedasHecho = true;
            }
            else
            {
                GameManager.tutoMonedasHecho = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("TutoMonedas", 0);
            // estoyEnTutoMonedas is cleared only when the key is first created.
            GameManager.estoyEnTutoMonedas = false;
            GameManager.tutoMonedasHecho = false;
        }
        // When the debug flag is set, Awake has already deleted this key, so the current in-memory
        // value is saved instead of loaded.
        if (!GameManager.debug_initPatrocinios)
        {
            if (PlayerPrefs.HasKey("Patrocinios"))
            {
                GameManager.patrocinios = PlayerPrefs.GetInt("Patrocinios");
            }
            else
            {
                GameManager.patrocinios = 0;
                PlayerPrefs.SetInt("Patrocinios", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("Patrocinios", GameManager.patrocinios);
        }
        if (!GameManager.debug_initMonedas)
        {
            if (PlayerPrefs.HasKey("Monedas"))
            {
                GameManager.monedas = PlayerPrefs.GetInt("Monedas");
            }
            else
            {
                GameManager.monedas = 0;
                PlayerPrefs.SetInt("Monedas", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("Monedas", GameManager.monedas);
        }
        // The four counters below (difficulty, win streak, loss streak, unfinished races) default
        // to 0 and are written together by SetDificultadGeneral and SetCarrerasSinAcabar.
        if (PlayerPrefs.HasKey("DificultadGeneral"))
        {
            GameManager.Dificultad_General = PlayerPrefs.GetInt("DificultadGeneral");
        }
        else
        {
            GameManager.Dificultad_General = 0;
            PlayerPrefs.SetInt("DificultadGeneral", 0);
        }
        if (PlayerPrefs.HasKey("VictoriasConsecutivas"))
        {
            GameManager.victoriasConsecutivas = PlayerPrefs.GetInt("VictoriasConsecutivas");
        }
        else
        {
            GameManager.victoriasConsecutivas = 0;
            PlayerPrefs.SetInt("VictoriasConsecutivas", 0);
        }
        if (PlayerPrefs.HasKey("DerrotasConsecutivas"))
        {
            GameManager.derrotasConsecutivas = PlayerPrefs.GetInt("DerrotasConsecutivas");
        }
        else
        {
            GameManager.derrotasConsecutivas = 0;
            PlayerPrefs.SetInt("DerrotasConsecutivas", 0);
        }
        if (PlayerPrefs.HasKey("CarrerasSinAcabar"))
        {
            GameManager.numeroDeCursasSinAcabar = PlayerPrefs.GetInt("CarrerasSinAcabar");
        }
        else
        {
            GameManager.numeroDeCursasSinAcabar = 0;
            PlayerPrefs.SetInt("CarrerasSinAcabar", 0);
        }
        // This integer is separate from the comma-separated NivelDesbloqueado string that
        // SetNivelDesbloquedo writes.
        if (PlayerPrefs.HasKey("NivelDesbloqueoCampeonato"))
        {
            GameManager.nivelDesbloqueoCampeonato = PlayerPrefs.GetInt("NivelDesbloqueoCampeonato");
        }
        else
        {
            GameManager.nivelDesbloqueoCampeonato = 0;
            PlayerPrefs.SetInt("NivelDesbloqueoCampeonato", 0);
        }
        // The last tournament played is stored on MenuEntrada, and the last rewarded tournament on
        // TorneoOnline, not on GameManager.
        if (PlayerPrefs.HasKey("UltimoTorneoJugado"))
        {
            MenuEntrada.UltimoTorneoJugado = PlayerPrefs.GetInt("UltimoTorneoJugado");
        }
        else
        {
            MenuEntrada.UltimoTorneoJugado = 0;
            PlayerPrefs.SetInt("UltimoTorneoJugado", 0);
        }
        if (PlayerPrefs.HasKey("UltimoTorneoConPremioEntregado"))
        {
            TorneoOnline.ultimoTorneoConPremioEntregado = PlayerPrefs.GetInt("UltimoTorneoConPremioEntregado");
        }
        else
        {
            TorneoOnline.ultimoTorneoConPremioEntregado = 0;
            PlayerPrefs.SetInt("UltimoTorneoConPremioEntregado", 0);
        }
        if (PlayerPrefs.HasKey("ShowRaceLine"))
        {
            GameManager.showRaceLine = PlayerPrefs.GetInt("ShowRaceLine");
        }
        else
        {
            GameManager.showRaceLine = 0;
            PlayerPrefs.SetInt("ShowRaceLine", 0);
        }
        if (PlayerPrefs.HasKey("TransparencyButtons"))
        {
            GameManager.transparencyButtons = PlayerPrefs.GetInt("TransparencyButtons");
        }
        else
        {
            GameManager.transparencyButtons = 0;
            PlayerPrefs.SetInt("TransparencyButtons", 0);
        }
        if (PlayerPrefs.HasKey("InvertedButtons"))
        {
            GameManager.invertedButtons = PlayerPrefs.GetInt("InvertedButtons");
        }
        else
        {
            GameManager.invertedButtons = 0;
            PlayerPrefs.SetInt("InvertedButtons", 0);
        }
        if (PlayerPrefs.HasKey("ShowButtonGas"))
        {
            GameManager.showButtonGas = PlayerPrefs.GetInt("ShowButtonGas");
        }
        else
        {
            GameManager.showButtonGas = 0;
            PlayerPrefs.SetInt("ShowButtonGas", 0);
        }
        if (PlayerPrefs.HasKey("PuedoJugarHotRace"))
        {
            // The value is stored as 1 or 0; only 1 maps to true.
            GameManager.puedoJugarHotRace = (PlayerPrefs.GetInt("PuedoJugarHotRace") == 1);
        }
        else
        {
            // When the key is missing, HotRace is allowed and the separate HotRace key is set to
            // 0.
            GameManager.puedoJugarHotRace = true;
            PlayerPrefs.SetInt("PuedoJugarHotRace", 1);
            PlayerPrefs.SetInt("HotRace", 0);
        }
        if (PlayerPrefs.HasKey("NumTorneoHotRace"))
        {
            GameManager.numTorneoHotRace = PlayerPrefs.GetInt("NumTorneoHotRace");
        }
        else
        {
            // Unlike most counters here, this one defaults to 1.
            GameManager.numTorneoHotRace = 1;
            PlayerPrefs.SetInt("NumTorneoHotRace", 1);
        }
        if (PlayerPrefs.HasKey("Sensibility"))
        {
            GameManager.controlSensibility = PlayerPrefs.GetFloat("Sensibility");
        }
        else if (StartGame.MiniBikers)
        {
            GameManager.controlSensibility = 0.6f;
            PlayerPrefs.SetFloat("Sensibility", 0.6f);
            Debug.Log("2 Sensibility: " + GameManager.controlSensibility);
        }
        else
        {
            GameManager.controlSensibility = 0.6f;
            PlayerPrefs.SetFloat("Sensibility", 0.6f);
            Debug.Log("3 Sensibility: " + GameManager.controlSensibility);
        }
        if (PlayerPrefs.HasKey("Sound"))
        {
            // Sound and Music are stored as strings; only "ON" counts as enabled, and any other
            // text turns the option off.
            if (PlayerPrefs.GetString("Sound") == "ON")
            {
                GameManager.Sonido_Status = true;
            }
            else
            {
                GameManager.Sonido_Status = false;
            }
        }
        else
        {
            PlayerPrefs.SetString("Sound", "ON");
            GameManager.Sonido_Status = true;
        }
        if (PlayerPrefs.HasKey("Music"))
        {
            if (PlayerPrefs.GetString("Music") == "ON")
            {
                GameManager.Musica_Status = true;
            }
            else
            {
                GameManager.Musica_Status = false;
            }
        }
        else
        {
            PlayerPrefs.SetString("Music", "ON");
            GameManager.Musica_Status = true;
        }
        // On the first run, automatic quality is set to 1 and Calidad_Grafica to 0, so the branch
        // below applies quality level 0 rather than calling Optimizacion.
        if (PlayerPrefs.HasKey("CalidadAutomatica"))
        {
            Configuracion.calidadAutomatica = PlayerPrefs.GetInt("CalidadAutomatica");
        }
        else
        {
            Configuracion.calidadAutomatica = 1;
            PlayerPrefs.SetInt("CalidadAutomatica", 1);
            PlayerPrefs.SetInt("Calidad_Grafica", 0);
        }
        // When the mode is 0, the saved level is applied. If that level is missing, the mode falls
        // back to 1 and level 0 is saved and applied.
        if (Configuracion.calidadAutomatica == 0)
        {
            if (PlayerPrefs.HasKey("Calidad_Grafica"))
            {
                Configuracion.ConfiguracionScript.ChangeQuality(PlayerPrefs.GetInt("Calidad_Grafica"));
            }
            else
            {
                Configuracion.calidadAutomatica = 1;
                PlayerPrefs.SetInt("CalidadAutomatica", 1);
                PlayerPrefs.SetInt("Calidad_Grafica", 0);
                Configuracion.ConfiguracionScript.ChangeQuality(0);
            }
        }
        else if (PlayerPrefs.HasKey("Calidad_Grafica"))
        {
            Configuracion.ConfiguracionScript.ChangeQuality(PlayerPrefs.GetInt("Calidad_Grafica"));
        }
        else
        {
            // Reached only when a nonzero mode is stored but Calidad_Grafica is absent.
            Configuracion.ConfiguracionScript.Optimizacion();
        }
        if (PlayerPrefs.HasKey("Calidad_Defecto_Disp"))
        {
            Configuracion.calidadPorDefecto = PlayerPrefs.GetInt("Calidad_Defecto_Disp");
        }
        else
        {
            // Copies whatever Calidad_Grafica holds at this point, once, as the device's default
            // quality. GetInt returns 0 if that key is still missing.
            PlayerPrefs.SetInt("Calidad_Defecto_Disp", PlayerPrefs.GetInt("Calidad_Grafica"));
            Configuracion.calidadPorDefecto = PlayerPrefs.GetInt("Calidad_Defecto_Disp");
        }
        if (PlayerPrefs.HasKey("Calidad"))
        {
            // The "Calidad" key is removed whenever it is present, so it never survives a load.
            PlayerPrefs.DeleteKey("Calidad");
        }
        if (PlayerPrefs.HasKey("CalidadesBetadas"))
        {
            CalidadSegunFPS.calidadesBetadas = PlayerPrefs.GetString("CalidadesBetadas");
        }
        else
        {
            // The value holds four comma-separated flags, the same form WriteQualityFlag produces.
            CalidadSegunFPS.calidadesBetadas = "0,0,0,0";
            PlayerPrefs.SetString("CalidadesBetadas", CalidadSegunFPS.calidadesBetadas);
        }
        if (PlayerPrefs.HasKey("No_publi") && PlayerPrefs.GetInt("No_publi") == 1)
        {
            GameManager.No_Publicidad = true;
        }
        // With no saved daily achievement (a first run or a reset), the search starts from -1, so
        // the first daily achievement is taken and saved.
        if (PlayerPrefs.HasKey("indiceLogroDaily"))
        {
            DailyAchievement.indiceLogroDaily = PlayerPrefs.GetInt("indiceLogroDaily");
        }
        else
        {
            DailyAchievement.indiceLogroDaily = -1;
            DailyAchievement.indiceLogroDaily = DailyAchievement.dameSiguienteRetoDiarioDisponible();
            PlayerPrefs.SetInt("indiceLogroDaily", DailyAchievement.indiceLogroDaily);
        }
        if (PlayerPrefs.HasKey("logroDailyCompletado"))
        {
            // A stored 0 means not completed; any other value means completed.
            if (PlayerPrefs.GetInt("logroDailyCompletado") == 0)
            {
                DailyAchievement.logroDailyCompletado = false;
            }
            else
            {
                DailyAchievement.logroDailyCompletado = true;
            }
        }
        else
        {
            DailyAchievement.logroDailyCompletado = false;
            PlayerPrefs.SetInt("logroDailyCompletado", 0);
        }
        if (!PlayerPrefs.HasKey("Coche_Temporada"))
        {
            // These two season keys are only ensured to exist, as empty strings; no field is
            // loaded from them.
            PlayerPrefs.SetString("Coche_Temporada", string.Empty);
        }
        if (!PlayerPrefs.HasKey("TodosCochesTemp"))
        {
            PlayerPrefs.SetString("TodosCochesTemp", string.Empty);
        }
        if (PlayerPrefs.HasKey("NivelTemporada"))
        {
            GameManager.nivelTemporada = PlayerPrefs.GetInt("NivelTemporada");
        }
        else
        {
            GameManager.nivelTemporada = 0;
            PlayerPrefs.SetInt("NivelTemporada", 0);
        }
        if (PlayerPrefs.HasKey("PuntosTemporada"))
        {
            // The value is expected to hold eight comma-separated integers, filling
            // puntosCorredores[0] through [7]. Fewer fields throw IndexOutOfRangeException, and
            // non-numeric text throws FormatException from int.Parse. A missing key only stores
            // the zero string and leaves the array as it is.
            string[] puntos = PlayerPrefs.GetString("PuntosTemporada").Split(new char[]
            {
                char.Parse(",")
            });
            GameManager.puntosCorredores[0] = int.Parse(puntos[0]);
            GameManager.puntosCorredores[1] = int.Parse(puntos[1]);
            GameManager.puntosCorredores[2] = int.Parse(puntos[2]);
            GameManager.puntosCorredores[3] = int.Parse(puntos[3]);
            GameManager.puntosCorredores[4] = int.Parse(puntos[4]);
            GameManager.puntosCorredores[5] = int.Parse(puntos[5]);
            GameManager.puntosCorredores[6] = int.Parse(puntos[6]);
            GameManager.puntosCorredores[7] = int.Parse(puntos[7]);
        }
        else
        {
            PlayerPrefs.SetString("PuntosTemporada", "0,0,0,0,0,0,0,0");
        }
        if (PlayerPrefs.HasKey("CocheTemporadaClase"))
        {
            string cochesGuardados = PlayerPrefs.GetString("CocheTemporadaClase");
            // An empty string means no saved cars, and nothing is parsed.
            if (cochesGuardados != string.Empty && cochesGuardados.Length > 0)
            {
                // Cars are separated by '¢'. Each car is eight comma-separated fields, parsed in
                // this order: text, int, int, text, text, int, int, float.
                string[] coches = cochesGuardados.Split(new char[]
                {
                    char.Parse("¢")
                });
                // At most the first eight cars are read, and any extra entries are ignored. A
                // string with three cars adds just three.
                for (int i = 0; i < 8; i++)
                {
                    if (i < coches.Length)
                    {
                        string[] campos = coches[i].Split(new char[]
                        {
                            char.Parse(",")
                        });
                        // Add appends to cochesTemporada; this method does not clear the list
                        // first.
                        GameManager.cochesTemporada.Add(new CocheTemporadaStats(campos[0], int.Parse(campos[1]), int.Parse(campos[2]), campos[3], campos[4], int.Parse(campos[5]), int.Parse(campos[6]), float.Parse(campos[7])));
                    }
                }
            }
        }
        else
        {
            PlayerPrefs.SetString("CocheTemporadaClase", string.Empty);
        }
        if (PlayerPrefs.HasKey("TemporadaAcabada"))
        {
            if (PlayerPrefs.GetInt("TemporadaAcabada") == 1)
            {
                GameManager.temporadaAcabada = true;
            }
            else
            {
                GameManager.temporadaAcabada = false;
            }
        }
        else
        {
            // When the key is missing, it is created with 0, but temporadaAcabada is not assigned
            // on this path.
            PlayerPrefs.SetInt("TemporadaAcabada", 0);
        }
        // A present key loads nothing. Only the missing-key path writes 0 to both the key and
        // dificultadTempo.
        if (PlayerPrefs.HasKey("DificultadTemporada"))
        {
        }
        else
        {
            PlayerPrefs.SetInt("DificultadTemporada", 0);
            GameManager.dificultadTempo = 0;
        }
        if (PlayerPrefs.HasKey("TempDiffSeleccionada"))
        {
            GameManager.diffSeleccionada = PlayerPrefs.GetInt("TempDiffSeleccionada");
        }
        else
        {
            // Defaults to -1, which is then read back through PlayerPrefs into diffSeleccionada.
            PlayerPrefs.SetInt("TempDiffSeleccionada", -1);
            GameManager.diffSeleccionada = PlayerPrefs.GetInt("TempDiffSeleccionada");
        }
        // Applied after every load, so this debug flag overrides the stored tutorial progress.
        if (GameManager.debug_saltarTutorial)
        {
            GameManager.tutorialAcabado = true;
        }
    }
    /// <summary>
    /// The three values are stored locally first, and then SendToCloud is called, so the upload
    /// follows the new values.
    /// </summary>
    public static void SetDatosPrincipales(int estrellas, int patrocinios, int monedas)
    {
        PlayerPrefs.SetInt("Estrellas", estrellas);
        PlayerPrefs.SetInt("Patrocinios", patrocinios);
        PlayerPrefs.SetInt("Monedas", monedas);
        CloudManager.CloudManagerScript.SendToCloud();
    }
    /// <summary>
    /// These generic writers only set the key; unlike the writers that call CloudManager, they
    /// trigger no cloud send.
    /// </summary>
    public static void SetGenericPlayerPref(string dataToSave, int value)
    {
        PlayerPrefs.SetInt(dataToSave, value);
    }
    public static void SetGenericPlayerPrefString(string dataToSave, string value)
    {
        PlayerPrefs.SetString(dataToSave, value);
    }
    public static void SetActualPositionMenu(int nivel)
    {
        PlayerPrefs.SetInt("PosActualTorneo", nivel);
    }
    public static void SetCarrerasSinAcabar(int carreras)
    {
        PlayerPrefs.SetInt("CarrerasSinAcabar", carreras);
    }
    /// <summary>
    /// Writes the three keys that InitDatosPrincipales reads back into Dificultad_General,
    /// victoriasConsecutivas and derrotasConsecutivas.
    /// </summary>
    public static void SetDificultadGeneral(int dificultad, int victorias, int derrotas)
    {
        PlayerPrefs.SetInt("DificultadGeneral", dificultad);
        PlayerPrefs.SetInt("VictoriasConsecutivas", victorias);
        PlayerPrefs.SetInt("DerrotasConsecutivas", derrotas);
    }
    /// <summary>
    /// Interleaves the first end entries as star, record pairs. For example, end 2 with stars [3,1]
    /// and records [12.5,40] gives "3,12.5,1,40". Index 0 is read even when end is 0 or less, so
    /// both lists need at least one item.
    /// </summary>
    public static void WriteStringPlayerPrefs(int end, string name, List<int> stars, List<float> records)
    {
        string text = stars[0].ToString("0") + "," + records[0].ToString();
        for (int i = 1; i < end; i++)
        {
            text = string.Concat(new string[]
            {
                text,
                ",",
                stars[i].ToString("0"),
                ",",
                records[i].ToString()
            });
        }
        PlayerPrefs.SetString(name, text);
        CloudManager.CloudManagerScript.SendToCloud();
    }
    /// <summary>
    /// Writes position, points and record triples under the key "Temporada". For example, end 1
    /// with position 2, points 10 and record 55.3 gives "2,10,55.3".
    /// </summary>
    public static void WriteTemporadaPlayerPrefs(int end, string name, List<int> position, List<int> points, List<float> record)
    {
        string text = position[0].ToString("0") + "," + points[0].ToString() + "," + record[0].ToString();
        for (int i = 1; i < end; i++)
        {
            text = string.Concat(new string[]
            {
                text,
                ",",
                position[i].ToString("0"),
                ",",
                points[i].ToString(),
                ",",
                record[i].ToString()
            });
        }
        Debug.Log("################### str " + text);
        PlayerPrefs.SetString("Temporada", text);
        CloudManager.CloudManagerScript.SendToCloud();
    }
    /// <summary>
    /// Exactly four flags are joined, so the list needs at least four items. InitDatosPrincipales
    /// loads this same string into CalidadSegunFPS.calidadesBetadas.
    /// </summary>
    public static void WriteQualityFlag(List<int> flags)
    {
        string text = flags[0].ToString();
        for (int i = 1; i < 4; i++)
        {
            text = text + "," + flags[i].ToString();
        }
        PlayerPrefs.SetString("CalidadesBetadas", text);
    }
    /// <summary>
    /// Joins LoadCampeonatos.numChampionships entries, so the list must hold at least that many,
    /// and at least one.
    /// </summary>
    public static void SetNivelDesbloquedo(List<int> bloqueo)
    {
        string text = bloqueo[0].ToString();
        for (int i = 1; i < LoadCampeonatos.numChampionships; i++)
        {
            text = text + "," + bloqueo[i].ToString();
        }
        PlayerPrefs.SetString("NivelDesbloqueado", text);
    }
}

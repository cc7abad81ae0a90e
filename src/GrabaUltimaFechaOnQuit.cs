/*
 * Persists a single timestamp in PlayerPrefs: DateTime.Now is saved when the app pauses or quits,
 * and reloaded into a static field on Awake and on resume. The object is kept across scene loads,
 * so these callbacks keep firing after a scene change.
 */
using System;
using System.Text;
using UnityEngine;
public class GrabaUltimaFechaOnQuit : MonoBehaviour
{
    public static DateTime ultimaFechaDeHotRace;
    private void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        GrabaUltimaFechaOnQuit.CargarUltimaFechaHotRace();
    }
    public static void GrabarUltimaFechaHotRace()
    {
        // ToBinary preserves the DateTime's Kind for FromBinary to restore. The value is stored as
        // a string because PlayerPrefs has no setter for long.
        PlayerPrefs.SetString("UltimaFechaDeHotRace", DateTime.Now.ToBinary().ToString());
    }
    public static void CargarUltimaFechaHotRace()
    {
        if (PlayerPrefs.HasKey("UltimaFechaDeHotRace"))
        {
            long fechaBinaria = Convert.ToInt64(PlayerPrefs.GetString("UltimaFechaDeHotRace"));
            GrabaUltimaFechaOnQuit.ultimaFechaDeHotRace = DateTime.FromBinary(fechaBinaria);
        }
        else
        {
            // With nothing saved yet, the current time is used.
            GrabaUltimaFechaOnQuit.ultimaFechaDeHotRace = DateTime.Now;
        }
    }
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            GrabaUltimaFechaOnQuit.GrabarUltimaFechaHotRace();
        }
        else
        {
            GrabaUltimaFechaOnQuit.CargarUltimaFechaHotRace();
        }
    }
    private void OnApplicationQuit()
    {
        GrabaUltimaFechaOnQuit.GrabarUltimaFechaHotRace();
    }
}

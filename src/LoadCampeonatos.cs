/*
 * Builds the championship selection menu. Start resets menu state and loads the championship JSON.
 * It uses the cached text in StartGame when a version key exists in PlayerPrefs, and otherwise the
 * bundled resource for the current game mode. Before filling the menu it rebuilds the
 * NivelDesbloqueado save string from each championship's level records. It then sums stars across
 * championships, creates one Campeonato per JSON item, and writes star counts and names into the
 * matching GUI objects. GoTorneo sets a decade label from the championship index, then either
 * opens the tournament scene or shows a locked alert.
 */
using UnityEngine;
using System.Collections.Generic;						//Para List<>
using UnityEngine.SocialPlatforms.Impl;
using System;
using SimpleJSON;

using UnityEngine.UI;

public class LoadCampeonatos : MonoBehaviour {

	
	public GameObject navigator;
	public GameObject[] guiCampeonatos;
	
	/// <summary>
	/// Pairs a championship's level JSON with its cup object. The array index matches the
	/// championship index.
	/// </summary>
	[System.Serializable]
	public struct Torneo {
		public TextAsset JSON_Torneos;	
		public GameObject cup;
	}
	
	public Torneo[] torneo;
	public Torneo[] torneoMB;
	
	[HideInInspector]
	public List<Campeonato> datosCampeonato; 
	
	private int campeonato;
	
	public static LoadCampeonatos LoadCampeonatosScript;
	public static int numChampionship;
	public static int numChampionships;
	
	public static List<int> numBloqueo;
	
	public void Awake(){	
		LoadCampeonatosScript = this;
	}
	
	void Start(){
		CameraMainMenu.ultimaPosicionDelTorneo = 0;
		GameManager.buttonBackState = 201;
		LoadJSONParameters();
	}
	
	private void LoadJSONParameters(){
		
		
		TextAsset textAsset = new TextAsset ();
		
		if (StartGame.MiniBikers == true) {
			textAsset = Resources.Load ("NivelesCampeonatos_MB") as TextAsset;
		} else {
			textAsset = Resources.Load ("NivelesCampeonatos") as TextAsset;
		}
		
		
		//inicio new way to load json levels
		
		
		string jsonLoaded = string.Empty;
		
		// The PlayerPrefs key only acts as a flag. The JSON text itself comes from StartGame's
		// static field.
		if (PlayerPrefs.HasKey ("VERSION_Niveles_JSON_NivelesCampeonatos")) {
			jsonLoaded = StartGame.VERSION_Niveles_JSON_NivelesCampeonatos;
		} else {
			jsonLoaded = textAsset.ToString ();
		}
		
		JSONNode data = JSON.Parse (jsonLoaded);
		//fin new way to load json levels

		numChampionships = data.Count;
		numBloqueo = new List<int> ();
		
		recalcularNivelesBloqueados(); // backup nivelesBloqueados
		
		LoadScene(data);
	}
	
	/// <summary>
	/// Level counts per championship: 50 for indexes 0 to 2, 40 for index 3, and 60 for every other
	/// index, including those above 13.
	/// </summary>
	private int numNivelesDelCampeonato(int piCampeonato){
		if (piCampeonato == 0) {
			return 50;
		} else if (piCampeonato == 1) {
			return 50;
		} else if (piCampeonato == 2) {
			return 50;
		} else if (piCampeonato == 3) {
			return 40;
		} else if (piCampeonato == 4) {
			return 60;
		} else if (piCampeonato == 5) {
			return 60;
		} else if (piCampeonato == 6) {
			return 60;
		} else if (piCampeonato == 7) {
			return 60;
		} else if (piCampeonato == 8) {
			return 60;
		} else if (piCampeonato == 9) {
			return 60;
		} else if (piCampeonato == 10) {
			return 60;
		} else if (piCampeonato == 11) {
			return 60;
		} else if (piCampeonato == 12) {
			return 60;
		} else if (piCampeonato == 13) {
			return 60;
		} else {
			return 60;
		}
	}
	
	/// <summary>
	/// Reads the comma-separated string Campeonato_N, where N is torneo + 1. It holds two values
	/// per level with the star count first, so level k's stars sit at position 2k. Example:
	/// "3,12,2,15" gives 3 for level 0 and 2 for level 1. A missing key splits into one empty item,
	/// the loop does not run, and the result is 0.
	/// </summary>
	private int NumEstrellasDelTorneoNivel(int torneo, int nivel){
		int estrellasRecord = 0;
		string misRecord = PlayerPrefs.GetString ("Campeonato_"+(torneo+1));
		Debug.Log ("misRecord "+misRecord);
		string[] records = misRecord.Split (',');
		
		int contador = 0;
		for (int i = 0; i < (records.Length/2) ; i++){ 
			if (contador == nivel){
				estrellasRecord = int.Parse( records[i * 2] );
			}
			contador ++;
		}
		
		Debug.Log ("NumEstrellasDelTorneoNivel " + torneo + "  " + nivel + " = "+estrellasRecord);
		
		return estrellasRecord;
	}
	
	/// <summary>
	/// For each championship, counts how many leading levels have at least one star. Counting stops
	/// at the first level with zero stars, so stars 2,1,0,3 give 2. The counts are joined with
	/// commas and saved.
	/// </summary>
	private void recalcularNivelesBloqueados(){
		
		string newBackup = string.Empty;
		
		for (int i = 0; i < numChampionships; i++){
			int numNivelesDelTorneo = numNivelesDelCampeonato (i);
			
			int cuentaMinimoNivelBloqueado = 0;
			for (int j = 0; j < numNivelesDelTorneo; j++){
				int misEstrellasTemp = NumEstrellasDelTorneoNivel(i,j);
				if (misEstrellasTemp>0){
					cuentaMinimoNivelBloqueado = j + 1;
				} else {
					break;
				}
			}
			newBackup = newBackup + cuentaMinimoNivelBloqueado.ToString()+',';
		}
		
		//2,2,0,0,2,0,
		if (newBackup != string.Empty){
			// Removes the trailing comma. This is skipped only when there are no championships, in
			// which case an empty string is saved.
			newBackup = newBackup.Substring(0,newBackup.Length-1);
		}
		
		PlayerPrefs.SetString ("NivelDesbloqueado", newBackup);
	}
	
	private void LoadScene(JSONNode N){
		
		GameManager.numeroEstrellasTotales = 0;
		for (int numTorneo = 0; numTorneo < LoadCampeonatos.numChampionships; numTorneo++) {
			// Relies on MenuEntrada.MenuEntradaScript already being assigned when this runs.
			GameManager.numeroEstrellasTotales += MenuEntrada.MenuEntradaScript.CheckNumberOfStars (numTorneo);
		}
		
		
		datosCampeonato = new List<Campeonato> (numChampionships); 
		for (int i = 0; i < numChampionships; i++) {
			
			// Assumes JSON item i describes championship i, matching the order of the torneo
			// arrays and guiCampeonatos.
			datosCampeonato.Add (new Campeonato (N [i] ["campeonato"].AsInt, N [i] ["nombreCampeonato"].Value, N [i] ["estrellas"].AsInt, N [i] ["desbloqueadoConCampeonato"].AsInt));
			
			// torneo and torneoMB need at least numChampionships entries, or indexing them throws.
			if (StartGame.MiniBikers == true) {
				CreateStage (torneoMB [i].cup, i);
			} else {
				CreateStage (torneo [i].cup, i);
			}
			
		}
		
		// DailyAchievement.Start reads estrellas to decide whether to show its popup.
		GameManager.estrellas = GameManager.numeroEstrellasTotales;
		ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Actualiza_Datos ();
	}
	
	private void CreateStage(GameObject prefabStage,int n){
		// Championships without a matching GUI object get no label.
		if (n < guiCampeonatos.Length) {          
			if (StartGame.MiniBikers == true){
				// Shows earned stars over the maximum, at three per circuit. Example: 10 circuits
				// display as earned out of 30.
				guiCampeonatos [n].transform.Find("Estrellas").GetComponent<Text> ().text = MenuEntrada.MenuEntradaScript.CheckNumberOfStars (n) + "}/ " + (MenuEntrada.MenuEntradaScript.NumCircuits (torneoMB[n].JSON_Torneos) * 3)+"}";
			} else {
				guiCampeonatos [n].transform.Find("Estrellas").GetComponent<Text> ().text = MenuEntrada.MenuEntradaScript.CheckNumberOfStars (n) + "}/ " + (MenuEntrada.MenuEntradaScript.NumCircuits (torneo[n].JSON_Torneos) * 3)+"}";
			}
			
			
			
			
			guiCampeonatos [n].transform.Find("Nombre").GetComponent<Text> ().text = IdiomaManager.IdiomaKey(datosCampeonato[n].nombreCampeonato);
			
			// A locked championship overwrites that label with the number of stars needed to
			// unlock it.
			if (GameManager.numeroEstrellasTotales< datosCampeonato[n].estrellas){
				guiCampeonatos [n].transform.Find("Estrellas").GetComponent<Text> ().text = "^ " + datosCampeonato[n].estrellas + "}";
			}
		}
	}
	
	public void GoTorneo(int numtorneo) {
		numChampionship = numtorneo;
		
		// Indexes 6 to 12 each map to a decade label. Every other index gets "Actual".
		if (numChampionship == 6) {
			GameManager.decada = "50s";
		} else if (numChampionship == 7) {
			GameManager.decada = "60s";
		} else if (numChampionship == 8) {
			GameManager.decada = "70s";
		} else if (numChampionship == 9) {
			GameManager.decada = "80s";
		} else if (numChampionship == 10) {
			GameManager.decada = "90s";
		} else if (numChampionship == 11) {
			GameManager.decada = "00s";
		} else if (numChampionship == 12) {
			GameManager.decada = "10s";
		} else {
			GameManager.decada = "Actual";
		}
		
		
		AudioManager.AudioM.PlayAudio ("Click", 1, 1);
		// Opens when the total stars meet the championship's requirement, or when the debug unlock
		// flag is set.
		if (GameManager.numeroEstrellasTotales >= datosCampeonato [numChampionship].estrellas || GameManager.debug_todosLosRetosDesbloqueados) {				
			
			GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Campeonato;
			
			FadeScenes.FadeScenesscript.fadein ("TORNEO");   
		} else {
			GameManager.buttonBackState = 202;
			// The localized text is a format string whose first placeholder receives the required
			// star count.
			string misEstrellasX = string.Format(IdiomaManager.IdiomaKey("Campeonato_Estrellas"),datosCampeonato [numChampionship].estrellas);
			AlertEventos.Alerta ("Campeonato_Bloqueado", misEstrellasX, false, string.Empty, "Aceptar", "CerrarVentana");   
		}
	}
	
	public void StopCamera(){
		
	}
	
	public void ReleaseCamera(){
		
	}

	public void CloseCampeonatos() {
		FadeScenes.FadeScenesscript.fadein ("ENTRADA");
		// Uses the same test as DailyAchievement.Start. When the daily popup has not been seen
		// this session and the player has stars, the back state becomes 102; otherwise it is 100.
		if(!DailyAchievement.vistoPorPrimeraVez && GameManager.estrellas > 0){
			GameManager.buttonBackState = 102;
		}else{
			GameManager.buttonBackState = 100;
		}		
	}
	
}

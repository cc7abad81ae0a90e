/*
 * Runs the sponsorship shop window on the same pattern as the coin shop. Update refreshes the
 * amounts, the prices, the restore-button label and the single Favourite discount badge. Once per
 * opening in the championship, tournament and car-selection scenes, it calls the scene's camera
 * stop and disables the top bar. CompraPack grants sponsorships directly in demo mode, sends a
 * store request by product id otherwise, or plays a rewarded video for the free pack.
 * RestorePurchase hands off to InAppManager and then closes the window through CerrarVentana.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompraPatrocinios : MonoBehaviour {

	public Text cantidadMiniPackPatrocinios;
	public Text cantidadFavouritePackPatrocinios;
	public Text cantidadFreePackPatrocinios;
	
	public Text precioMiniPackPatrocinios;
	public Text precioFavouritePackPatrocinios;
	public Text precioInfinitePackPatrocinios;
	
	public GameObject favouritePercent;

	/// <summary>
	/// Main panel that Trabajando swaps for the busy panel and Fin_trabajo brings back.
	/// </summary>
	public GameObject yo;
	public GameObject working;
	public Canvas canvasOpciones;
    public Canvas barraSuperior;
    public GameObject barraSuperiorObject;
    public Canvas canvasCoches;

	public GameObject canvasFinalTorneo;
	public GameObject canvasMenuCampeonato;
	/// <summary>
	/// Static handle to the latest instance, set in Awake.
	/// </summary>
	public static CompraPatrocinios CompraPatrociniosScript;
	
	public GameObject flag;
	/// <summary>
	/// Cleared by ResetParameters so the per-scene setup in Update runs again on the next opening.
	/// In the end-of-event and pause scenes nothing sets it to true.
	/// </summary>
	bool activeScript=false;
	/// <summary>
	/// Compared against 0.5 in Update and zeroed by ActualizarDatosPatrocinio.
	/// </summary>
	float counter=0;
	
	bool finTrabajoFlag;
	//***********************************************************************************************
	void Awake () {
		CompraPatrociniosScript = this;
		// Gives InAppManager this window's GameObject only when its static instance is already
		// set.
		if(InAppManager.InAppManagerScript != null){InAppManager.InAppManagerScript.CanvasPatrocinios = gameObject;}
	}
	//***********************************************************************************************
	// Use this for initialization
	void Start () {
		activeScript = false;
		working.SetActive(false);
		ActualizarDatosPatrocinio();
	}
	//***********************************************************************************************
	// Update is called once per frame
	void Update () {
		// Adds the total unscaled time since startup, not the frame time, so after the first half
		// second the refresh runs on every frame.
		counter += Time.unscaledTime;

		if(counter >= 0.5f){ActualizarDatosPatrocinio ();}

		// In the three menu scenes this block runs once per opening, because ActiveParameters sets
		// activeScript. In other scenes except Entrada it hides the end canvas and top bar every
		// frame.
		if(activeScript == false){
			if(Application.loadedLevelName == "MainMenu_Campeonatos")
			{
                LoadCampeonatos.LoadCampeonatosScript.StopCamera();
				ActiveParameters();
			}
			else if(Application.loadedLevelName == "MainMenu_Torneos")
			{
                LoadParameters.LoadParametersScript.StopCamera();
				ActiveParameters();
			}
			else if(Application.loadedLevelName == "SeleccionCoches"){
				Camera.main.GetComponent<DragCamera>().CompraActivada();
				canvasCoches.enabled = false;
				ActiveParameters();
			}
			else if(Application.loadedLevelName != "Entrada"){
				canvasFinalTorneo.SetActive(false);
				barraSuperiorObject.SetActive(false);
			}
		}
	}
	//***********************************************************************************************
	public void CerrarVentana(){
		
		if(GameManager.Sonido_Status){AudioManager.AudioM.PlayAudio("Back",1,1);}

		// Hiding the window stops Update, and the rest of this call restores the current scene's
		// UI and back-button state.
		gameObject.SetActive(false);
		if(Application.loadedLevelName == "Entrada"){
			canvasOpciones.enabled = true;
			GameManager.buttonBackState = 101; //IDs panel main menu
			ActualizaMenuSuperior.estoyClicando=false;
		}
		else if(Application.loadedLevelName == "MainMenu_Campeonatos"){
			canvasMenuCampeonato.SetActive(true);
			LoadCampeonatos.LoadCampeonatosScript.ReleaseCamera();
			ResetParameters();
			GameManager.buttonBackState = 201; //IDs panel campeonato
		}
		else if(Application.loadedLevelName == "MainMenu_Torneos"){
			LoadParameters.LoadParametersScript.ReleaseCamera();
			ResetParameters();
			GameManager.buttonBackState = 203; //IDs panel torneo
		}
		else if(Application.loadedLevelName == "SeleccionCoches"){
			Camera.main.GetComponent<DragCamera>().CompraDesactivada();
			canvasCoches.enabled = true;
			ResetParameters();
			GameManager.buttonBackState = 300; //IDs panel Selección coches
		}
		else{ canvasFinalTorneo.SetActive(true);barraSuperiorObject.SetActive(true);ActualizaMenuSuperior.estoyClicando=true;} // todos los demás casSos final de torneo, finalCarrera, finalCampeonato y pause
	}
	//***********************************************************************************************
	void ActiveParameters(){
		// Marks the setup as done, shows flag and disables the top bar; ResetParameters reverses
		// all three and clears estoyClicando.
		activeScript = true;
		flag.SetActive(true);
		barraSuperior.enabled = false;
	}
	//***********************************************************************************************
	void ResetParameters(){
		flag.SetActive(false);
		activeScript = false;
		barraSuperior.enabled = true;
		ActualizaMenuSuperior.estoyClicando=false;
	}
	//***********************************************************************************************
	public void CompraPack(string tipoPack){
		bool video_error=false;
		AudioManager.AudioM.PlayAudio("Click",1,1); //audio

		// The busy panel is shown before the switch. For store purchases this method does not hide
		// it again, while demo mode hides it at the end.
		Trabajando(tipoPack);

		switch (tipoPack) {
		case "MINI":
			// In demo mode sponsorships are granted directly; otherwise the store is asked for the
			// matching product id.
			if(GameManager.debug_appleDemo){
				GameManager.patrocinios += InAppManager._cantidadMiniPackPatrocinios;
			}else{InAppManager.InAppManagerScript.Comprar ("mdsponsorpack1");}
			Debug.Log ("Compro Patrocinio MINI");
			break;
		case "FAVOURITE":
			if(GameManager.debug_appleDemo){
				GameManager.patrocinios += InAppManager._cantidadFavouritePackPatrocinios;
			}else{InAppManager.InAppManagerScript.Comprar ("mdsponsorpack2");}
			Debug.Log ("Compro Patrocinio FAVOURITE");
			break;
		case "INFINITE":
			if(GameManager.debug_appleDemo){
				// The INFINITE demo grant replaces the total with a fixed value instead of adding
				// to it.
				GameManager.patrocinios = 10000000;
			}else{InAppManager.InAppManagerScript.Comprar ("mdlifemember");}
			Debug.Log ("Compro Patrocinio INFINITE");
			break;
		case "FREE":
			if(GameManager.debug_appleDemo){
				GameManager.monedas += InAppManager._cantidadFreePackMonedas;
			}else if(AdsManager.AdsManagerScript.Hay_videos()){
                // The busy panel is hidden before the video starts. A completed video adds the
                // free sponsorship amount and saves the total under the Patrocinios key, and a
                // failed one shows the alert.
                Fin_trabajo();
                StartCoroutine(AdsManager.AdsManagerScript.PlayAVideo("null", (value) =>
                {
                    Debug.Log("Free_pack_patrocinios video terminado: " + value);
                    if (value)
                    {
                        GameManager.patrocinios += InAppManager._cantidadFreePackPatrocinios;
                        GetSetPlayerPrefs.SetGenericPlayerPref("Patrocinios", GameManager.patrocinios);
                        Debug.Log("<<<<<<<<-------------- Fin Trabajo Patrocinios ---------------->>>>>");
                    }
                    else
                        AlertEventos.Alerta("No_Hay_Videos_DIsponibles", IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Desc"), false, string.Empty, "Aceptar", "No_permitido");
                }));
            }else{
                AlertEventos.Alerta("No_Hay_Videos_DIsponibles", IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Desc"), false, string.Empty, "Aceptar", "No_permitido");
				video_error=true;
				Fin_trabajo();
			} Debug.Log("Veo VIDEO");
			break;
		}
		// Demo grants finish at once, so the busy panel is closed for every demo pack.
		if(GameManager.debug_appleDemo){Fin_trabajo();}
	}

	//botón para restaurar una compra
    public void RestorePurchase()
    {
        AudioManager.AudioM.PlayAudio("Click", 1.0f, 1.0f);
        // Restoring is delegated entirely to InAppManager, and the window closes straight after
        // the request.
        InAppManager.InAppManagerScript.Restore_purchases();
        CerrarVentana();
    }

	//***********************************************************************************************
	void Trabajando(string d){
		yo.SetActive(false);
		working.SetActive(true);

		if(d == "FREE")
		{
			working.transform.Find("Text").GetComponent<Text>().text=IdiomaManager.IdiomaKey("BuscandoVideo");
			// FREE shows the video-search message and any other pack shows the loading message.
			finTrabajoFlag = false;
		}
		else 
		{
			working.transform.Find("Text").GetComponent<Text>().text=IdiomaManager.IdiomaKey("Cargando");
		}
	}
	//***********************************************************************************************
	public  void Fin_trabajo(){
		Debug.Log("*************************** FIN_TRABAJO ************************* ");
		// Reverses Trabajando; the logs mark each step.
		yo.SetActive(true);
		Debug.Log("*************************** FIN_TRABAJO yo ************************* ");
		working.SetActive(false);
		Debug.Log("*************************** FIN_TRABAJO working ************************* ");
	}
	//***********************************************************************************************
	///////////////////////////////////actualiza los precios de cada compra
	//*****************************************************************
	public void ActualizarDatosPatrocinio(){
        // Restarts the half-second refresh wait. The FREE_Pack button is shown only when both
        // StartGame flags are true, and the title and restore label are relocalized on each
        // refresh.
        counter=0;

        //ocultar botón de free pack si no esta activado
        if (StartGame.A_pasado_revision_def_TRUE == true && StartGame.dejar_ver_videos == true)
            this.transform.Find("BackgroundBlack/Background/FREE_Pack").gameObject.SetActive(true);
        else
            this.transform.Find("BackgroundBlack/Background/FREE_Pack").gameObject.SetActive(false);


        //titulo ventana "Patrocinios"
        this.transform.Find("BackgroundBlack/Background/TextTitulo").GetComponent<Text>().text=IdiomaManager.IdiomaKey("Patrocinios");

        //botón RESTORE COMPRA
        this.transform.Find("BackgroundBlack/Background/Button/PurchaseText").GetComponent<Text>().text = IdiomaManager.IdiomaKey("Restaurar_compra");
        


        // The n0 format gives group separators without decimals, such as 12,500 under an English
        // culture.
        cantidadMiniPackPatrocinios.text = string.Format("{0:n0}", InAppManager._cantidadMiniPackPatrocinios);
		cantidadFavouritePackPatrocinios.text = string.Format("{0:n0}", InAppManager._cantidadFavouritePackPatrocinios);
		cantidadFreePackPatrocinios.text = string.Format("{0:n0}", InAppManager._cantidadFreePackPatrocinios);
		
		// A label shows the store value only when products are loaded and that value is above
		// zero. Otherwise it shows a fixed dollar string when
		// StartGame.A_pasado_revision_def_FALSE is true, or BUY when it is not.
		precioMiniPackPatrocinios.text = (InAppManager.Products_cargados  && InAppManager.mdsponsorpack1 > 0) ? InAppManager.mdsponsorpack1.ToString() : (StartGame.A_pasado_revision_def_FALSE == true) ? "$0.99" : "BUY";
		precioFavouritePackPatrocinios.text = (InAppManager.Products_cargados && InAppManager.mdsponsorpack2 > 0) ? InAppManager.mdsponsorpack2.ToString() : (StartGame.A_pasado_revision_def_FALSE == true) ? "$2.99" : "BUY";
		precioInfinitePackPatrocinios.text = (InAppManager.Products_cargados && InAppManager.mdlifemember > 0) ? InAppManager.mdlifemember.ToString() : (StartGame.A_pasado_revision_def_FALSE == true) ? "$5.99" : "BUY";

		//Controla el boton con el porcentaje
		if( Porcentaje (InAppManager._cantidadMiniPackPatrocinios,InAppManager.mdsponsorpack1,InAppManager._cantidadFavouritePackPatrocinios,InAppManager.mdsponsorpack2)>0){
			// Only the Favourite pack has a badge. It is shown when its sponsorships per price
			// unit beat Mini's, and the value is computed again for the text.
			favouritePercent.SetActive(true);
			favouritePercent.transform.Find("Text").GetComponent<Text>().text = "-"+Porcentaje (InAppManager._cantidadMiniPackPatrocinios ,InAppManager.mdsponsorpack1 ,InAppManager._cantidadFavouritePackPatrocinios,InAppManager.mdsponsorpack2 ).ToString()+"%";
		}else{
			favouritePercent.SetActive(false);
		}
		
	} //FIN void ActualizarDatosPatrocinio ();
	//*****************************************************************
	int Porcentaje(int cantidad1, float precio1, int cantidad2, float precio2){
			// Float division of amount by price for each pack. Example: Mini 10 at 1.0 gives 10
			// per unit; Favourite 40 at 2.5 gives 16 per unit. 100*10/16 is 62.5, so 100-62.5
			// rounds to 38 and the badge reads -38%.
			return Mathf.RoundToInt(100-100*(cantidad1/precio1)/(cantidad2/precio2));
	} //FIN int Porcentaje

} //FIN public class CompraPatrocinios : MonoBehaviour 

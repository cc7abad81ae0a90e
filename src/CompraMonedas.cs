/*
 * Runs the coin-shop window. While the window is open, Update keeps refreshing the pack amounts,
 * prices and discount badges. Once per opening in the championship, tournament and car-selection
 * scenes, Update calls that scene's camera stop and disables the top bar; in the other scenes,
 * except Entrada, it hides the end-of-event canvas and top bar instead. CompraPack turns a button
 * press into a direct coin grant in demo mode, a store request by product id, or a rewarded video
 * for the free pack. CerrarVentana hides the window, undoes the per-scene changes and clears
 * activeScript so the next opening repeats the setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompraMonedas : MonoBehaviour {

	public Text cantidadMiniPackMonedas;
	public Text cantidadFavouritePackMonedas;
	public Text cantidadLargePackMonedas;
	public Text cantidadDeluxePackMonedas;
	public Text cantidadPremiumPackMonedas;
	public Text cantidadFreePackMonedas;

	public Text precioMiniPackMonedas;
	public Text precioFavouritePackMonedas;
	public Text precioLargePackMonedas;
	public Text precioDeluxePackMonedas;
	public Text precioPremiumPackMonedas;

	public GameObject favouritePercent;
	public GameObject largePercent;
	public GameObject deluxePercent;
	public GameObject premiumPercent;

	public Canvas canvasOpciones;
	public Canvas barraSuperior;
	public GameObject barraSuperiorObject;
	public Canvas canvasCoches;

	public GameObject canvasFinalTorneo;
	public GameObject canvasMenuCampeonato;

	/// <summary>
	/// Main shop panel; Trabajando hides it while a purchase or video search is pending and
	/// Fin_trabajo shows it again.
	/// </summary>
	public GameObject yo;
	/// <summary>
	/// Busy panel shown in place of yo; its child named Text gets the localized busy message.
	/// </summary>
	public GameObject working;
	/// <summary>
	/// Static handle to the latest instance, set in Awake.
	/// </summary>
	public static CompraMonedas CompraMonedasScript;

	 /// <summary>
	 /// Stays false until Update has done the per-scene setup, and ResetParameters clears it again.
	 /// In scenes other than the three menu scenes nothing sets it to true, so the hide step in
	 /// Update runs on every frame.
	 /// </summary>
	 bool activeScript=false;
	/// <summary>
	/// Accumulator compared against 0.5 in Update; ActualizarDatosMonedas puts it back to zero.
	/// </summary>
	float counter=0;

	bool finTrabajoFlag;

	public GameObject flag;
	//***********************************************************************************************
	void Awake () {
		CompraMonedasScript = this;
		// Gives InAppManager this window's GameObject only when that manager's static instance is
		// already set.
		if(InAppManager.InAppManagerScript != null){InAppManager.InAppManagerScript.CanvasMonedas = gameObject;}
	}
	//***********************************************************************************************
	// Use this for initialization
	void Start () {
		activeScript = false;
		// The busy panel starts hidden, and the labels are filled right away rather than waiting
		// for the first timed refresh.
		working.SetActive(false);
		ActualizarDatosMonedas();
	}
	//***********************************************************************************************
	// Update is called once per frame
	void Update () {
		// Time.unscaledTime is the total unscaled time since startup, not the frame time. Once
		// that passes 0.5 seconds, counter reaches the threshold on every frame, so the refresh
		// below runs every frame.
		counter += Time.unscaledTime;

		if(counter >= 0.5f){ActualizarDatosMonedas ();}

		// While activeScript is false, the branch is chosen by the loaded scene name. Entrada
		// matches no branch, so nothing happens there.
		if(activeScript == false){
			if(Application.loadedLevelName == "MainMenu_Campeonatos"){
				LoadCampeonatos.LoadCampeonatosScript.StopCamera();
				ActiveParameters();
			}
			else if(Application.loadedLevelName == "MainMenu_Torneos"){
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

		// Deactivating the window stops further Update calls, but the rest of this method still
		// runs now. It restores exactly what Update changed for the current scene and sets the
		// back-button state for it.
		gameObject.SetActive(false);
		if(Application.loadedLevelName == "Entrada"){
            canvasOpciones.enabled = true;
            GameManager.buttonBackState = 101; //IDs panel main menu
            ActualizaMenuSuperior.estoyClicando=false;
		}
		else if(Application.loadedLevelName == "MainMenu_Campeonatos"){
			LoadCampeonatos.LoadCampeonatosScript.ReleaseCamera();
			canvasMenuCampeonato.SetActive(true);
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
		// Marks the setup as done so Update stops repeating it, shows flag and disables the top
		// bar.
		activeScript = true;
		flag.SetActive(true);
		barraSuperior.enabled = false;
	}
	//***********************************************************************************************
	void ResetParameters(){
		// Undoes ActiveParameters and clears estoyClicando. Because activeScript goes back to
		// false, the setup runs again the next time the window is enabled.
		flag.SetActive(false);
		activeScript = false;
		barraSuperior.enabled = true;
		ActualizaMenuSuperior.estoyClicando=false;
	}
	//***********************************************************************************************
	public void CompraPack(string tipoPack){
		bool video_error=false;
		AudioManager.AudioM.PlayAudio("Click",1,1); //audio

		// The busy panel is shown before the switch, so it appears even for a tipoPack that
		// matches no case. Only the FREE branches call Fin_trabajo here. For the store packs and
		// demo grants this method leaves the busy panel up, and Fin_trabajo is public for
		// restoring it.
		Trabajando(tipoPack);

		switch (tipoPack) {
		case "MINI":
			// In demo mode the pack amount is added straight to the coin total and no store
			// request is made. The same pattern repeats for each paid pack, each with its own
			// product id.
			if(GameManager.debug_appleDemo){
				GameManager.monedas += InAppManager._cantidadMiniPackMonedas;
			}else{InAppManager.InAppManagerScript.Comprar("mdcoinpack1");}
			Debug.Log ("Compro Pack MINI");
			break;
		case "LARGE":
			if(GameManager.debug_appleDemo){
				GameManager.monedas += InAppManager._cantidadLargePackMonedas;
			}else{InAppManager.InAppManagerScript.Comprar("mdcoinpack3");}
			Debug.Log ("Compro Pack LARGE");
			break;
		case "PREMIUM":
			if(GameManager.debug_appleDemo){
				GameManager.monedas += InAppManager._cantidadPremiumPackMonedas;
			}else{InAppManager.InAppManagerScript.Comprar("mdcoinpack5");}
			Debug.Log ("Compro Pack PREMIUM");
			break;
		case "FAVOURITE":
			if(GameManager.debug_appleDemo){
				GameManager.monedas += InAppManager._cantidadFavouritePackMonedas;
			}else{InAppManager.InAppManagerScript.Comprar("mdcoinpack2");}
			Debug.Log ("Compro Pack FAVOURITE");
			break;
		case "DELUXE":
			if(GameManager.debug_appleDemo){
				GameManager.monedas += InAppManager._cantidadDeluxePackMonedas;
			}else{InAppManager.InAppManagerScript.Comprar ("mdcoinpack4");}
			Debug.Log ("Compro Pack DELUXE");
			break;
		case "FREE":
			// The video flag is cleared before any video path is tried.
			AdsManager.hemosVistoVideo = false;
			if(GameManager.debug_appleDemo){
				GameManager.monedas +=InAppManager._cantidadFreePackMonedas;
			}else if(AdsManager.AdsManagerScript.Hay_videos()){
                Debug.Log("Hay VIDEOs");
				// The busy panel is dropped before the video starts; the callback below decides
				// the outcome.
				Fin_trabajo();
                StartCoroutine(AdsManager.AdsManagerScript.PlayAVideo("null", (value) =>
                {
                    Debug.Log("Free_pack_monedas video terminado: " + value);
                    if (value)
                    {
                        // On a completed video the free amount is added and the new total is saved
                        // under the Monedas key; on failure only the alert is shown.
                        GameManager.monedas += InAppManager._cantidadFreePackMonedas;
                        GetSetPlayerPrefs.SetGenericPlayerPref("Monedas", GameManager.monedas);
                        Debug.Log("<<<<<<<<-------------- Añado Monedas ---------------->>>>>");
                        Debug.Log("<<<<<<<<-------------- Fin Trabajo Monedas ---------------->>>>>");
                    }
                    else
                        AlertEventos.Alerta("No_Hay_Videos_DIsponibles", IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Desc"), false, string.Empty, "Aceptar", "No_permitido");
                }));
            }else{
                Debug.Log("No VIDEO ver alert");
                AlertEventos.Alerta("No_Hay_Videos_DIsponibles", IdiomaManager.IdiomaKey("No_Hay_Videos_DIsponibles_Desc"), false, string.Empty, "Aceptar", "No_permitido");
				video_error=true;
				Fin_trabajo();
			}
			break;
		}
	}
	//***********************************************************************************************
	void Trabajando(string d){
		Debug.Log("Trabajando...");

		yo.SetActive(false);
		working.SetActive(true);
		
		// FREE gets the video-search message and any other pack gets the loading message; the
		// label is found by the child name Text.
		if(d == "FREE"){
			working.transform.Find("Text").GetComponent<Text>().text=IdiomaManager.IdiomaKey("BuscandoVideo");
			finTrabajoFlag = false;
		}
		else {
			working.transform.Find("Text").GetComponent<Text>().text=IdiomaManager.IdiomaKey("Cargando");
		}
	}
	//***********************************************************************************************
	public  void Fin_trabajo(){
		Debug.Log("Fin Trabajando...");
		// Reverses Trabajando: shows the main panel and hides the busy panel.
		yo.SetActive(true);
		working.SetActive(false);
	}
	//***********************************************************************************************
	///////////////////////////////////actualiza los precios de cada compra
	//*****************************************************************
	public void ActualizarDatosMonedas(){
        // Zeroing counter restarts the half-second wait in Update. The FREE_Pack button below is
        // shown only when both StartGame flags are true, and the title is relocalized on each
        // refresh.
        counter=0;

        //ocultar botón de free pack si no esta activado
        if (StartGame.A_pasado_revision_def_TRUE==true && StartGame.dejar_ver_videos==true)
            this.transform.Find("BackgroundBlack/Background/FREE_Pack").gameObject.SetActive(true);
        else
            this.transform.Find("BackgroundBlack/Background/FREE_Pack").gameObject.SetActive(false);


        //titulo ventana "Monedas"
        this.transform.Find("BackgroundBlack/Background/TextTitulo").GetComponent<Text>().text=IdiomaManager.IdiomaKey("Monedas");

		//ACTUALIZA CANTIDAD DE MONEDAS EN CADA PACK
		cantidadMiniPackMonedas.text = string.Format("{0:n0}", InAppManager._cantidadMiniPackMonedas);
		// The n0 format adds group separators and drops decimals, so 12500 shows as 12,500 under
		// an English culture. The Mini amount above uses the same format.
		cantidadFavouritePackMonedas.text = string.Format("{0:n0}", InAppManager._cantidadFavouritePackMonedas);
		cantidadLargePackMonedas.text = string.Format("{0:n0}", InAppManager._cantidadLargePackMonedas);
		cantidadDeluxePackMonedas.text = string.Format("{0:n0}", InAppManager._cantidadDeluxePackMonedas);
		cantidadPremiumPackMonedas.text = string.Format("{0:n0}", InAppManager._cantidadPremiumPackMonedas);
		cantidadFreePackMonedas.text = string.Format("{0:n0}", InAppManager._cantidadFreePackMonedas);

		//ACTUALIZA PRECIO DE CADA UNO DE LOS PACKS
		precioMiniPackMonedas.text = (InAppManager.Products_cargados && InAppManager.mdcoinpack1 > 0) ? InAppManager.mdcoinpack1.ToString() : (StartGame.A_pasado_revision_def_FALSE==true) ? "$0.99":"BUY";
		// As for Mini above, a label shows the store value only when products are loaded and that
		// value is above zero. Otherwise it shows a fixed dollar string when
		// StartGame.A_pasado_revision_def_FALSE is true, or BUY when it is not.
		precioFavouritePackMonedas.text = (InAppManager.Products_cargados && InAppManager.mdcoinpack2 > 0) ? InAppManager.mdcoinpack2.ToString() : (StartGame.A_pasado_revision_def_FALSE==true) ? "$2.99":"BUY";
		precioLargePackMonedas.text = (InAppManager.Products_cargados && InAppManager.mdcoinpack3 > 0) ? InAppManager.mdcoinpack3.ToString() : (StartGame.A_pasado_revision_def_FALSE==true) ? "$9.99":"BUY";
		precioDeluxePackMonedas.text = (InAppManager.Products_cargados && InAppManager.mdcoinpack4 > 0) ? InAppManager.mdcoinpack4.ToString() : (StartGame.A_pasado_revision_def_FALSE==true) ? "$29.99":"BUY";
		precioPremiumPackMonedas.text = (InAppManager.Products_cargados && InAppManager.mdcoinpack5 > 0) ? InAppManager.mdcoinpack5.ToString() : (StartGame.A_pasado_revision_def_FALSE==true) ? "$79.99":"BUY";

		//Controla el PORCENTAJE YEN PALABRAS QUE SE ESCRIBE EN EL BOTON

		//FAVOURITE
		if(Porcentaje (InAppManager._cantidadMiniPackMonedas, InAppManager.mdcoinpack1, InAppManager._cantidadFavouritePackMonedas, InAppManager.mdcoinpack2)>0){
			// Each badge compares its pack's coins per price unit with the Mini pack's. It is
			// shown only for a positive result, and the value is computed a second time for the
			// text.
			favouritePercent.SetActive(true);
			favouritePercent.transform.Find("Text").GetComponent<Text>().text = "-"+Porcentaje (InAppManager._cantidadMiniPackMonedas, InAppManager.mdcoinpack1, InAppManager._cantidadFavouritePackMonedas, InAppManager.mdcoinpack2).ToString()+"%";
		}else{
			favouritePercent.SetActive(false);
		}
		//LARGE
		if(Porcentaje (InAppManager._cantidadMiniPackMonedas, InAppManager.mdcoinpack1, InAppManager._cantidadLargePackMonedas, InAppManager.mdcoinpack3)>0){
			largePercent.SetActive(true);
			largePercent.transform.Find("Text").GetComponent<Text>().text = "-"+Porcentaje (InAppManager._cantidadMiniPackMonedas, InAppManager.mdcoinpack1, InAppManager._cantidadLargePackMonedas, InAppManager.mdcoinpack3).ToString()+"%";
		}else{
			largePercent.SetActive(false);
		}
		//DELUXE
		if(Porcentaje (InAppManager._cantidadMiniPackMonedas, InAppManager.mdcoinpack1, InAppManager._cantidadDeluxePackMonedas, InAppManager.mdcoinpack4)>0){
			deluxePercent.SetActive(true);
			deluxePercent.transform.Find("Text").GetComponent<Text>().text = "-"+Porcentaje (InAppManager._cantidadMiniPackMonedas,InAppManager.mdcoinpack1,InAppManager._cantidadDeluxePackMonedas,InAppManager.mdcoinpack4).ToString()+"%";
		}else{
			deluxePercent.SetActive(false);
		}
		//PREMIUM
		if( Porcentaje (InAppManager._cantidadMiniPackMonedas,InAppManager.mdcoinpack1,InAppManager._cantidadPremiumPackMonedas,InAppManager.mdcoinpack5)>0){
			premiumPercent.SetActive(true);
			premiumPercent.transform.Find("Text").GetComponent<Text>().text = "-"+Porcentaje (InAppManager._cantidadMiniPackMonedas,InAppManager.mdcoinpack1,InAppManager._cantidadPremiumPackMonedas,InAppManager.mdcoinpack5).ToString()+"%";
		}else{
			premiumPercent.SetActive(false);
		}

			} //FIN void ActualizarDatosMonedas()
	//*****************************************************************
	int Porcentaje(int cantidad1, float precio1, int cantidad2, float precio2){
			// Mixed int and float operands make these float divisions. Example: Mini 100 coins at
			// 1.0 gives 100 per unit; a pack of 500 at 4.0 gives 125 per unit. 100*100/125 is 80,
			// so the result is 20 and the badge reads -20%. A pack no better than Mini gives 0 or
			// less, and its badge is hidden.
			return Mathf.RoundToInt(100-100*(cantidad1/precio1)/(cantidad2/precio2));
	}

} //FIN public Class CompraMonedas : MonoBehaviour

/*
 * Drives one shared modal alert panel and dispatches what happens when it is closed. The static
 * Alerta method fills in the panel's title, body and button labels. It picks a one-button or
 * two-button layout and stores an event key in Alert_event. When a button is pressed, Alerta_event
 * plays a sound, hides the panel and switches on that stored key to run the matching game action.
 * Actions include buying, sponsorship ads, season resets, sharing or quitting. Awake must run
 * before any Alerta call, because the static methods reach the panel only through _alert.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.MiniJSON;
using System.Collections.Generic;
using Facebook;

public class AlertEventos : MonoBehaviour {

	/// <summary>
	/// Base of the web tweet intent; ShareToTwitter appends the escaped text and language as query
	/// parameters.
	/// </summary>
	const string TWITTER_ADDRESS="http://twitter.com/intent/tweet";

	const string FACEBOOK_APP_ID="YOUR_FACEBOOK_APP_ID";
	const string FACEBOOK_APP_ID_MB="YOUR_FACEBOOK_APP_ID";
	/// <summary>
	/// Base of the feed dialog; ShareToFacebook appends the app_id query parameter to it.
	/// </summary>
	const string FACEBOOK_URL="http://www.facebook.com/dialog/feed";

	/// <summary>
	/// Alert panel assigned in the inspector; Awake copies it into the static _alert so static code
	/// can reach it.
	/// </summary>
	public GameObject alert;

	/// <summary>
	/// Settings canvas that the share, close and reset flows re-enable once the alert is dismissed.
	/// </summary>
	public Canvas configuracion;
	/// <summary>
	/// Event key stored by Alerta and read by Alerta_event to choose the action; each new Alerta
	/// call overwrites it.
	/// </summary>
	public static string Alert_event;
	private TwitterSharing Txpost=new TwitterSharing();

	/// <summary>
	/// Last instance to run Awake, giving other scripts a static way to reach this component.
	/// </summary>
	public static AlertEventos AlertEventosScript;

	private string TWEET_LANGUAGE;

    /// <summary>
    /// Stays null until Awake runs; Alerta checks it and bails out if the panel is not yet
    /// available.
    /// </summary>
    public static GameObject _alert = null;

	/// <summary>
	/// Registers this instance and publishes the panel before any Start method, so alerts raised
	/// from other scripts' Start calls can find it.
	/// </summary>
	void Awake () {

		AlertEventosScript=this;
		_alert = alert;

	}
	
	// Use this for initialization
	void Start () {
		
	
	}

	/// <summary>
	/// Layout flag set by Alerta: 0 for the single-button layout and 1 for the two-button layout;
	/// Alerta_event uses it to pick the close sound.
	/// </summary>
	public static int btnums;

	/// <summary>
	/// Text for the title and each button is looked up as a localisation key and falls back to the
	/// raw string. q controls whether the Quit button shows, and an empty btn1 selects the
	/// single-button layout. The even argument becomes the event key that Alerta_event dispatches
	/// on.
	/// </summary>
	public static void Alerta(string titulo, string cuerpo, bool q, string btn1, string btn2, string even){

        // With no panel there is nothing to show, so the "an alert is being viewed" flag is
        // cleared to keep it from staying stuck on.
        if (_alert==null)
		{
			StartGame.EstoyViendoUnaAlerta = false;
			return;
		}

		Debug.Log("Entro 1");
        _alert.SetActive(true);
		Debug.Log("Entro 2");
        // The panel is reused between alerts and a previous call may have hidden these buttons, so
        // both are switched back on before the conditional hides below.
        _alert.transform.Find("Ventana/Si").gameObject.SetActive(true);
		Debug.Log("Entro 3");
        _alert.transform.Find("Ventana/Quit").gameObject.SetActive(true);
		Debug.Log("Entro 4");

        // Unknown keys are not an error: the raw title is shown instead and a log line records the
        // miss.
        if (IdiomaManager.Idioma.ContainsKey(titulo))
        {
            _alert.transform.Find("Ventana/Titulo").GetComponent<Text>().text = IdiomaManager.Idioma[titulo];
        }
        else
        {
            Debug.Log("Idioma Key no existe en titulo");
            _alert.transform.Find("Ventana/Titulo").GetComponent<Text>().text = titulo;
        }

		// Unlike the title and buttons, the body is shown verbatim, so callers pass
		// already-localised text, as with the IdiomaKey calls further down.
		_alert.transform.Find("Ventana/Cuerpo").GetComponent<Text>().text = cuerpo;
		Debug.Log("Entro 5");

        if (!q)
		{
			_alert.transform.Find("Ventana/Quit").gameObject.SetActive(false);
        }


		// Single-button layout: Si is hidden and No is moved to x = 0 so it sits centred instead
		// of in its paired position.
		if(btn1 == string.Empty){

			_alert.transform.Find("Ventana/Si").gameObject.SetActive(false);
            
            Vector2 ps = _alert.transform.Find("Ventana/No").GetComponent<RectTransform>().anchoredPosition;
			ps.x = 0;
			_alert.transform.Find("Ventana/No").GetComponent<RectTransform>().anchoredPosition = ps;

            if (IdiomaManager.Idioma.ContainsKey(btn2))
            {
                _alert.transform.Find("Ventana/No/Text").GetComponent<Text>().text = IdiomaManager.Idioma[btn2];
            }
            else
            {
                Debug.Log("Idioma Key no existe en Boton No (Sin btn1) ");
                _alert.transform.Find("Ventana/No/Text").GetComponent<Text>().text = btn2;
            }

			btnums = 0;
		}
		else{
            // Two-button layout: No goes back to x = 200 in case an earlier single-button alert
            // had centred it.
            Vector2 ps = _alert.transform.Find("Ventana/No").GetComponent<RectTransform>().anchoredPosition;
			ps.x = 200;
			_alert.transform.Find("Ventana/No").GetComponent<RectTransform>().anchoredPosition = ps;

            if (IdiomaManager.Idioma.ContainsKey(btn1))
            {
                _alert.transform.Find("Ventana/Si/Text").GetComponent<Text>().text = IdiomaManager.Idioma[btn1];
            }
            else
            {
                Debug.Log("Idioma Key no existe en Boton SI");
                _alert.transform.Find("Ventana/Si/Text").GetComponent<Text>().text = btn1;
            }

            if (IdiomaManager.Idioma.ContainsKey(btn2))
            {
                _alert.transform.Find("Ventana/No/Text").GetComponent<Text>().text = IdiomaManager.Idioma[btn2];
            }
            else
            {
                Debug.Log("Idioma Key no existe en boton NO");
                _alert.transform.Find("Ventana/No/Text").GetComponent<Text>().text = btn2;
            }

			btnums = 1;
		}

		// Stored last, so the pressed button is dispatched against this alert's key even if
		// several alerts were queued earlier.
		Alert_event = even;
    }
    
	/// <summary>
	/// Button callback for the panel, where e is the code of the pressed button. In most cases 1
	/// confirms and 2 declines, while the social cases also treat 0 as backing out. A key with no
	/// matching case only hides the panel.
	/// </summary>
	public void Alerta_event(int e){

        // The sound depends on the layout of the alert being closed: Back for a single-button
        // alert, Click for a two-button one. Some cases below play a second sound of their own.
        if (GameManager.Sonido_Status)
        {
            if (btnums == 0)
            {
                AudioManager.AudioM.PlayAudio("Back", 1, 1);
                
            }
            else
            {
                AudioManager.AudioM.PlayAudio("Click", 1, 1);
            }
        }
        // The panel is hidden before dispatch on purpose. Cases that chain into another alert,
        // such as FaceBook with e == 2, call Alerta again. That call would otherwise be hidden
        // straight away.
        _alert.SetActive(false);


		// The switch value is read once here, so a nested Alerta call that overwrites Alert_event
		// does not change which case runs.
		switch(Alert_event){

			// The camera component is checked first because these keys are raised from scenes
			// whose main camera may not carry DragCamera; without it the event is dropped
			// silently.
			case "No_permitido":
                if (UnityEngine.Camera.main.GetComponent<DragCamera>() != null)
                {
                    UnityEngine.Camera.main.GetComponent<DragCamera>().Aler_ev(Alert_event, e);
                }
				break;

			case "Online_no_hay_video":
                if (UnityEngine.Camera.main.GetComponent<DragCamera>() != null)
                {
                    UnityEngine.Camera.main.GetComponent<DragCamera>().Aler_ev(Alert_event, e);
                }
                break;
             
            case "Coche_Sin_Dinero":
                if (UnityEngine.Camera.main.GetComponent<DragCamera>() != null)
                {
                    UnityEngine.Camera.main.GetComponent<DragCamera>().Aler_ev(Alert_event, e);
                }
				break;

			// Skin purchases are answered by the SkinCamera component instead of DragCamera.
			case "Skin_Sin_Dinero":
                if (UnityEngine.Camera.main.GetComponent<SkinCamera>() != null)
                {
                    UnityEngine.Camera.main.GetComponent<SkinCamera>().Aler_ev(Alert_event, e);
                }
				break;

			case "Porcentaje_recomentado":

                if (UnityEngine.Camera.main.GetComponent<DragCamera>() != null)
                {
                    UnityEngine.Camera.main.GetComponent<DragCamera>().Aler_ev(Alert_event, e);
                }
				break;
				
			case "VerVideoPatrocinador":

                LoadParameters.LoadParametersScript.ViewVideo(3);
				break;
				
			// e == 0 backs out, e == 1 enables the settings canvas again, and e == 2 opens a
			// follow-up alert whose key, FaceBook2, is handled below.
			case "FaceBook":

				if(e == 0){
					AudioManager.AudioM.PlayAudio("Back",1,1);
					CloseFacebook();
                }

				if(e == 1){
					AudioManager.AudioM.PlayAudio("Click",1,1);
				
				string s = string.Empty;
				string u = string.Empty;
				if(!StartGame.MiniBikers){
					s = string.Format(IdiomaManager.IdiomaKey("Text_Share"),"https://play.google.com/store/apps/details?id=com.minidrivers.formula1.com");
					u = "https://play.google.com/store/apps/details?id=com.minidrivers.formula1.com";
				} else {
					s = string.Format(IdiomaManager.IdiomaKey("Text_Share_MB"),"https://play.google.com/store/apps/details?id=com.miniBikers.bikes");
					u = "https://play.google.com/store/apps/details?id=com.miniBikers.bikes";
				}

					string path = Application.persistentDataPath+"/Logo.png";

					configuracion.enabled = true;
					
				}else if(e == 2){
					AudioManager.AudioM.PlayAudio("Click",1,1);
					GameManager.buttonBackState = 110;
					// Re-raises the shared panel with a new event key; this works only because the
					// panel was hidden above before the switch.
					Alerta("FACEBOOK",IdiomaManager.IdiomaKey("Ayudanos_Desc_Siguenos"),true,"Welrilor Games", "MiniDrivers", "FaceBook2");
				}
				break;
				
				
		
			// Same flow as FaceBook, except that e == 1 hands the text, store link and a logo path
			// under persistentDataPath to the native Android share.
			case "Twitter":

				if(e == 0){
					AudioManager.AudioM.PlayAudio("Back",1,1);
					CloseTwitter();
                }

				if(e == 1){
					AudioManager.AudioM.PlayAudio("Click",1,1);
			
				string s = string.Empty;
				string u = string.Empty;
				if(!StartGame.MiniBikers){
					s = string.Format(IdiomaManager.IdiomaKey("Text_Share"),string.Empty);
					u = "https://play.google.com/store/apps/details?id=com.minidrivers.formula1.com";
				} else {
					s = string.Format(IdiomaManager.IdiomaKey("Text_Share_MB"),string.Empty);
					u = "https://play.google.com/store/apps/details?id=com.miniBikers.bikes";
				}

					string path = Application.persistentDataPath+"/Logo.png";

					AndroidShareNativo.twitterMessage(s,u,path);

					configuracion.enabled = true;

				}else if(e == 2){

					AudioManager.AudioM.PlayAudio("Click",1,1);
					GameManager.buttonBackState = 112;
					Alerta("TWITTER",IdiomaManager.IdiomaKey("Ayudanos_Desc_Siguenos"),true,"Welrilor Games", "MiniDrivers", "Twitter2");
				}
				break;
			
			// Second step of the Facebook flow: 0 returns to the options screen through Opciones,
			// 1 opens the studio page, and 2 opens the game page chosen by the
			// StartGame.MiniBikers flag.
			case "FaceBook2":
				if(e == 0){
					AudioManager.AudioM.PlayAudio("Back",1,1);
					Opciones.OpcionesScript.FB();
				}
				if(e == 1){
					AudioManager.AudioM.PlayAudio("Click",1,1);
				 	Application.OpenURL("https://www.facebook.com/WelrilorGames");
					CloseFacebook();	
				}
				if(e == 2){
					AudioManager.AudioM.PlayAudio("Click",1,1);
					
					if(!StartGame.MiniBikers){
						Application.OpenURL("https://www.facebook.com/miniDriversGame");
					} else {
						Application.OpenURL("https://www.facebook.com/miniBikersGame");
					}
					CloseFacebook();
				}
				break;
				
			case "Twitter2":
				if(e == 0){
					AudioManager.AudioM.PlayAudio("Back",1,1);
					Opciones.OpcionesScript.Tw();
				}
				if(e == 1){
					AudioManager.AudioM.PlayAudio("Click",1,1);
				 	Application.OpenURL("https://twitter.com/welrilorgames");
					CloseTwitter();	
				}
				if(e == 2){
					AudioManager.AudioM.PlayAudio("Click",1,1);
					
					// SystemLanguage enum names are compared as strings, so only a device set to
					// Spanish gets the Spanish-language account.
					string lang = Application.systemLanguage.ToString();
					if(lang == "Spanish"){
						Application.OpenURL("https://twitter.com/OfficialMinisES");
					} else {
						Application.OpenURL("https://twitter.com/OfficialMinis");
					}
					CloseTwitter();
				}
				break;	
				
			// Both promo keys only open the page on 1 and release the alert-viewing flag on 2;
			// with e == 0 the flag stays as it was.
			case "AlertaPromoFBRecordar":
				if(e == 1){
					Application.OpenURL("https://www.facebook.com/miniDriversGame");
				}else if(e == 2){
					StartGame.EstoyViendoUnaAlerta = false;
				}
			break;			
				
			case "AlertaPromoFB":
				if(e == 1){
					Application.OpenURL("https://www.facebook.com/miniDriversGame");
				}else if(e == 2){
					StartGame.EstoyViendoUnaAlerta = false;
				}
				break;
							
			// Any answer other than 2 ends the tutorial: game state is reset, the tutorial is
			// stored as finished with value 4, and the ENTRADA scene fades in.
			case "ExitTutorial":
				if(e == 2){
					AudioManager.AudioM.PlayAudio("Back",1,1);
					CloseGenericWindow(402);
				}else{
					AudioManager.AudioM.PlayAudio("Click",1,1);
					GameManager.Resetear();
					GameManager.tutorialAcabado = true;
					GetSetPlayerPrefs.SetGenericPlayerPref("Tutorial",4);
					FadeScenes.FadeScenesscript.fadein("ENTRADA");
				}
				break;	
				
			// The settings canvas is re-enabled whatever the answer, so the player returns to
			// settings after confirming or cancelling.
			case "ResetValues":
				if(e == 1){
					AudioManager.AudioM.PlayAudio("Click",1,1);
					GetSetPlayerPrefs.ResetSettings();
					MenuEntrada.MenuEntradaScript.WriteNumberOfStars();
				}else if (e == 2){
					Debug.Log("Cierra Ventana Reset");
				}
				configuracion.enabled = true;
				break;				
				
			// On 0 the scene decides how control is released: car selection unlocks its button,
			// and other scenes release the camera.
			case "IrTiendaPatrocinios":
				if(e == 0){
					if(Application.loadedLevelName == "SeleccionCoches"){
                        DragCamera.DragCameraScript.DesbloquearBoton();
                    }else{
						LoadParameters.LoadParametersScript.ReleaseCamera();
					}
				}
				else if(e == 2)
				{
					LoadParameters.LoadParametersScript.ViewVideo(3);
				}
				break;

			case "VersionNueva":
				if(e == 1){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.minidrivers.formula1.com");
					StartGame.EstoyViendoUnaAlerta = false;
				}else if (e == 2){
					StartGame.EstoyViendoUnaAlerta = false;
				}
				break;
				
			// Declining here plays without sponsorship and reloads parameters. The
			// NoHayPatrociniosYEstasObligado variant below only releases the camera and leaves the
			// sponsorship flag unchanged.
			case "NoHayPatrocinios":
				if(e == 1){
					ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Btn_patrocinios();
				}else if (e == 2){
					GameManager.juegoConPatrocinio = false;
					LoadParameters.LoadParametersScript.ReleaseCamera();
					LoadParameters.LoadParametersScript.SetParameters();
				}
				break;
				
			case "NoHayPatrociniosYEstasObligado":
				if(e == 1){
					ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Btn_patrocinios();
				}else if (e == 2){
					LoadParameters.LoadParametersScript.ReleaseCamera();
				}
				break;			
				
			// The pending-validation flag is set before the interstitial starts so the ad result
			// can be credited to the sponsorship. The camera is released before SetParameters in
			// both branches.
			case "CB_inertitial_patrocinios":
				if(e == 1){
					GameManager.patrocinios ++;
					if (DragCamera.DragCameraScript != null)
                    {
                        DragCamera.DragCameraScript.DesbloquearBoton();
					}
					AdsManager.tengoAnuncioPendienteDeValidarPorPatrocinio = true;
					AdsManager.AdsManagerScript.PlayAIntertitial();
					LoadParameters.LoadParametersScript.ReleaseCamera();
                    LoadParameters.LoadParametersScript.SetParameters();
                    GameManager.juegoConPatrocinio = true;
                }
				else if (e == 2){
					GameManager.juegoConPatrocinio = false;
					LoadParameters.LoadParametersScript.ReleaseCamera();
					LoadParameters.LoadParametersScript.SetParameters();
				}
				break;
				
			case "CB_inertitial_patrocinios_Dismiss":
				LoadParameters.LoadParametersScript.ReleaseCamera();
				LoadParameters.LoadParametersScript.SetParameters();
				break;	
				
			
            // The alert-viewing flag is cleared for any answer, including 0 and 2, and not only
            // after the link is opened.
            case "Ads_Interno":
                if (e == 1)
                {
                    Application.OpenURL(StartGame.Url_anuncio_interno);
                }
                else if (e == 2)
                {
                }
                StartGame.EstoyViendoUnaAlerta = false;
                break;
                
			case "NoHayPatrociniosReintentos":
				if(e == 1){
					ActualizaMenuSuperior.ActualizaMenuSuperiorScript.Btn_patrocinios();
				}else if (e == 2){
					GameManager.juegoConPatrocinio = false;
				}
				break;		
				
			// Only 1 abandons the race; every other code just plays the back sound, since the
			// panel is already hidden.
			case "Abandonar":
				if(e == 1){
					RaceManager.RaceManagerScript.Abandonar();
				}else{
					AudioManager.AudioM.PlayAudio("Back",1,1);
				}
				break;
				
			case "User_Exist_Online":
				if(e == 1){
				}else if(e == 2){
					UsuarioOnline.UsuarioOnlineScript.CerrarVentana();
				}
				break;
				
			case "User_error_settings_Online":
				if(e == 1){
				}else if(e == 2){
				}
				break;
				
			case "exit_default":
				break;	
				
			case "exit_tiendaSeleccionCoches":
				DragCamera.Mostrando_alerta = false;
				break;
				
			case "errorSkins":
                Debug.Log("Error Conexion... aceptado");
				DragCamera.ErrorConexion();
				break;
				
			// The fade to TORNEO happens for any answer. Only 1 opens the store review page and
			// adds 5000 coins, saved straight away, so 1200 coins become 6200.
			case "AlertaRating":

				FadeScenes.FadeScenesscript.fadein("TORNEO");
				if(e == 1){
					EtceteraAndroid.openReviewPageInPlayStore(false);
					GameManager.monedas+=5000;
					GetSetPlayerPrefs.SetGenericPlayerPref("Monedas",GameManager.monedas);
				}
				break;
				
			// Accepting continues the season with rewards and difficulty taken from the selected
			// level; declining wipes all stored season progress before showing the difficulty
			// selector again.
			case "Temporada":
				if(e == 1){
					if(GameManager.Sonido_Status){
						AudioManager.AudioM.PlayAudio("Click",1,1);
					}
					GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
					// The selection is clamped into indexes 0 to 2: a value of 0 or below uses 0,
					// exactly 1 uses 1, and anything higher uses 2, so a diffSeleccionada of 5
					// uses index 2.
					if(GameManager.diffSeleccionada <= 0){
						GameManager.monedasAGanar = GameManager.monedasDificultades[0];
						GameManager.dificultadTempo = GameManager.dificultadesTemporada[0];
					}else if(GameManager.diffSeleccionada == 1){
						GameManager.monedasAGanar = GameManager.monedasDificultades[1];
						GameManager.dificultadTempo = GameManager.dificultadesTemporada[1];
					}else{
						GameManager.monedasAGanar = GameManager.monedasDificultades[2];
						GameManager.dificultadTempo = GameManager.dificultadesTemporada[2];
					}

						FadeScenes.FadeScenesscript.fadein("TORNEO");
				}else if (e == 2){
					// The reset is made both in memory and in player prefs so that a restart does
					// not reload the old season. The points string holds eight zeros, matching the
					// eight-slot arrays below.
					GameManager.temporadaAcabada = false;
					GameManager.nivelTemporada = 0;
					GameManager.puntosTotales = 0;
					GameManager.cochesTemporada.Clear();
					GetSetPlayerPrefs.SetGenericPlayerPref("TemporadaAcabada",0);
					GetSetPlayerPrefs.SetGenericPlayerPref("NivelTemporada",0);
					GetSetPlayerPrefs.SetGenericPlayerPrefString("Coche_Temporada",string.Empty);
					GetSetPlayerPrefs.SetGenericPlayerPrefString("PuntosTemporada","0,0,0,0,0,0,0,0");
					GetSetPlayerPrefs.SetGenericPlayerPrefString("CocheTemporadaClase",string.Empty);
					GameManager.puntosCorredores = new int[8];
					GameManager.nombresCorredores = new string[8];
					
					// Only the Entrada and MainMenu_Torneos scenes show a difficulty selector; in
					// any other scene the reset happens without showing one.
					if(Application.loadedLevelName == "Entrada"){
						MenuEntrada.MenuEntradaScript.ShowSeleccionDificultad();
					}else if(Application.loadedLevelName == "MainMenu_Torneos"){
						 LoadParameters.LoadParametersScript.ShowSeleccionDificultadTorneo();
					}
				}
				break;
				
			// Runs for any button: it clears the finished-season flag, selects season mode and
			// moves on to car selection.
			case "ObjetivoTemp":
				GameManager.temporadaAcabada = false;
				GetSetPlayerPrefs.SetGenericPlayerPref("TemporadaAcabada",0);
				GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Temporada;
				FadeScenes.FadeScenesscript.fadein("SELECCION_COCHES");
				
				break;
				
			case "CarreraBloqueada":
				CameraMainMenu.resituateCam = true;
				
				break;
				
			case "IrAEntrada":
				FadeScenes.FadeScenesscript.fadein("ENTRADA");				
				break;

			
			case "IrAEntradaDespuesDeError":
				GameManager.Resetear();
				FadeScenes.FadeScenesscript.fadein("ENTRADA");				
				break;

			case "DesbloquearCoches":
                DragCamera.DragCameraScript.DesbloquearBoton();		
				break;

			// Logging out clears the stored user ID, name and email in both player prefs and the
			// static fields. It also resets the last tournament played to 0 before closing the
			// online settings.
			case "DesconectarUsuario":
				if(e == 1){
					PlayerPrefs.DeleteKey("ID_Usuario");
					PlayerPrefs.DeleteKey("Name_Usuario");
					PlayerPrefs.DeleteKey("Email_Usuario");
					UsuarioOnline.User_id = string.Empty;
					UsuarioOnline.User_name = string.Empty;
					UsuarioOnline.User_email = string.Empty;
					MenuEntrada.UltimoTorneoJugado = 0;
					GetSetPlayerPrefs.SetGenericPlayerPref("UltimoTorneoJugado",0);
					OnlineSettings.OnlineSettingsScript.CloseOnlineSettings();
				}else if(e == 2){
					CloseGenericWindow(304);
				}
				break;	
				
			case "Top8":
				if(e == 1){
					AudioManager.AudioM.PlayAudio("Back",1,1);
					//Que se cierre sola, no hay que pasarla.
					CloseGenericWindow(100);
				}else if (e == 2){
					AudioManager.AudioM.PlayAudio("Click",1,1);
					MenuEntrada.MenuEntradaScript.LlamarACorutinaRanking8();
				}
				break;	
				
			case "finalTorneo":
				if(e == 1 || e == 2){
					CloseGenericWindow(100);
				}
				break;
				
			case "ErrorConnection":
				if(e == 1 || e == 2){
					CloseErrorConnection();
				}
				break;

			// Only 1 quits the application; 2 closes the panel and restores the given back-button
			// state.
			case "Salir":
				if(e == 1){
					Application.Quit();
				}else if(e == 2){
					CloseGenericWindow(100);
				}
				break;

			// Any answer other than 1 cancels the purchase, restoring the back-button state and
			// unlocking the car-selection button again.
			case "Confirm_Coche":
				if(e == 1){
					DragCamera.DragCameraScript.CompraConfirmadaCoche();
				}else{
					CloseGenericWindow(300);
                    DragCamera.DragCameraScript.DesbloquearBoton();
				}
				break;
				
			case "Confirm_Skin":
				if(e == 1){
				}else{
					CloseGenericWindow(308);
				}
				break;
				
				
			case "Confirmacion_Skin":
				if(e == 1){
				}else{
					
					CloseGenericWindow(308);
				}
				break;
				
			//Funciones para cerrar ventana emergente concreta.
			case "CerrarVentanaAlert_SinSkins":
				CloseGenericWindow(300);
                DragCamera.DragCameraScript.DesbloquearBoton();		
				break;

			case "CerrarVentanaAlert_SknCocheNoComprado":
				CloseGenericWindow(308);
				break;
		}
	}


	/// <summary>
	/// Besides hiding the panel, restores the back-button state and re-enables the settings canvas
	/// the share flow came from; CloseTwitter below does the same.
	/// </summary>
	public void CloseFacebook(){
		GameManager.buttonBackState = 101;
		configuracion.enabled = true;
		_alert.SetActive(false);
		
	}

	public void CloseTwitter(){
		GameManager.buttonBackState = 101;
		configuracion.enabled = true;
		_alert.SetActive(false);
		
	}
	
	/// <summary>
	/// Hides the panel and returns control to the options screen instead of settings; CloseTwitter2
	/// does the same for Twitter.
	/// </summary>
	public void CloseFacebook2(){
		
		_alert.SetActive(false);
		Opciones.OpcionesScript.FB();
				
	}

	public void CloseTwitter2(){

		_alert.SetActive(false);
		Opciones.OpcionesScript.Tw();
		
	}
	
	
	/// <summary>
	/// Shared close used by many cases: it hides the panel and sets the back-button state to the
	/// code the caller passes, which depends on the screen being returned to.
	/// </summary>
	public void CloseGenericWindow(int buttonBack){
		_alert.SetActive(false);
		GameManager.buttonBackState = buttonBack;
	}
	
	/// <summary>
	/// Hides the panel, sets back-button state 203 and releases the camera held while the mandatory
	/// sponsorship alert was up.
	/// </summary>
	public void ClosePatrocinioObligatorio(){
		_alert.SetActive(false);
		GameManager.buttonBackState = 203;
		LoadParameters.LoadParametersScript.ReleaseCamera();
	}
	
	/// <summary>
	/// The back-button state is chosen by the active scene: Entrada and SeleccionCoches set their
	/// own codes, while MainMenu_Torneos and any other scene leave it as it was.
	/// </summary>
	public void CloseErrorConnection(){
		_alert.SetActive(false);
		
		switch(Application.loadedLevelName){
			case "Entrada":
				GameManager.buttonBackState = 100;
				break;
				
			case "MainMenu_Torneos":
				break;
				
			case "SeleccionCoches":
				GameManager.buttonBackState = 303;
				break;
		}

	}

	private void ShareToTwitter( string textToDisplay )
	{
		Application.OpenURL( TWITTER_ADDRESS + "?text=" + WWW.EscapeURL( textToDisplay ) + "&lang=" + WWW.EscapeURL( TWEET_LANGUAGE ) );
	}
	
	/// <summary>
	/// Opens the feed dialog in the browser or app with the app_id query parameter, taken from the
	/// StartGame.MiniBikers flag check.
	/// </summary>
	private void ShareToFacebook()
	{
		if(StartGame.MiniBikers){
			Application.OpenURL(FACEBOOK_URL + "?app_id=" + FACEBOOK_APP_ID);}
		else{
			Application.OpenURL(FACEBOOK_URL + "?app_id=" + FACEBOOK_APP_ID);
		}
	}
}

/*
 * Drives the top menu bar. Every half second it refreshes the star/points, sponsor and coin texts
 * from GameManager, and after the last season stage it stores a best score for each difficulty in
 * PlayerPrefs. Top buttons pass through buttonAction behind a static click latch. BackWindow
 * chooses where "back" goes from the scene name and GameManager.buttonBackState.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ActualizaMenuSuperior : MonoBehaviour 
{
	public GameObject p_masButton; //Referencia al boton de + patrocinios
	public GameObject m_masButton; //Referencia al boton de + monedas
	public GameObject monedas;
	public GameObject monedasSteam;
	/// <summary>
	/// Refresh timer; Actualiza_Datos runs once Tm reaches MaxTm seconds.
	/// </summary>
	float Tm=0f;
	float MaxTm=0.5f;
	
	public Text Estrellas;
	public Text Patrocinios;
	public Text Monedas;
	
	/// <summary>
	/// Assigned in Awake, so the last instance to wake is the one reachable here.
	/// </summary>
	public static ActualizaMenuSuperior ActualizaMenuSuperiorScript=null;
	
	public GameObject canvasMonedas;
	public GameObject canvasPatrocinios;
	
	public GameObject menuCampeonatos;
	
	/// <summary>
	/// Latch set by buttonAction; within this class only Btn_estrellas resets it to false.
	/// </summary>
	public static bool estoyClicando=false;
	
	void  Awake()
	{
		ActualizaMenuSuperiorScript=this;

	}
	
	void Start()
	{
		Actualiza_Datos ();
	}
	
	
	void  Update () 
	{
		Tm+=Time.deltaTime;
		
		if(Tm>=MaxTm)
		{
			// Reset to 0 rather than reduced, so any overshoot is dropped: at 0.016 s frames the
			// refresh lands after 32 frames, at 0.512 s.
			Tm=0;
			
			Actualiza_Datos();
			
		}	
	}
	
	public void Actualiza_Datos()
	{
		
		// Championship mode shows collected stars; every other mode shows total points.
		if(GameManager.Tipo_carrera_actual==GameManager.Tipos_Carrera.Campeonato)
		{
			Estrellas.text="} "+GameManager.estrellas;
		}
		else
		{
			Estrellas.text="} "+GameManager.puntosTotales;
			
			//Guardar la RECORD... si viene del ModoTemporada
			if(GameManager.Tipo_carrera_actual==GameManager.Tipos_Carrera.Temporada && GameManager.nivelTemporada>LoadParameters.numStages)
			{
				// Difficulty 0, 1 and 2 map to the Normal, Alta and Extrema record keys; any other
				// value saves nothing.
				int i=PlayerPrefs.GetInt("DificultadTemporada");
				switch(i)
				{	
					case 0:
						// With no key yet, the current points are stored as is; otherwise only a
						// strictly higher score replaces it (stored 1200: 1200 keeps it, 1250
						// overwrites it).
						if(PlayerPrefs.HasKey("RecordTemporada_Normal"))
						{
							if(GameManager.puntosTotales>PlayerPrefs.GetInt("RecordTemporada_Normal"))
							{
								PlayerPrefs.SetInt("RecordTemporada_Normal",GameManager.puntosTotales);
							}
						}
						else
						{
							PlayerPrefs.SetInt("RecordTemporada_Normal",GameManager.puntosTotales);
						}
					break;
					
					case 1:
						if(PlayerPrefs.HasKey("RecordTemporada_Alta"))
						{
							if(GameManager.puntosTotales>PlayerPrefs.GetInt("RecordTemporada_Alta"))
							{
								PlayerPrefs.SetInt("RecordTemporada_Alta",GameManager.puntosTotales);
							}
						}
						else
						{
							PlayerPrefs.SetInt("RecordTemporada_Alta",GameManager.puntosTotales);
						}
					break;
					
					case 2:
						if(PlayerPrefs.HasKey("RecordTemporada_Extrema"))
						{
							if(GameManager.puntosTotales>PlayerPrefs.GetInt("RecordTemporada_Extrema"))
							{
								PlayerPrefs.SetInt("RecordTemporada_Extrema",GameManager.puntosTotales);
							}
						}
						else
						{
							PlayerPrefs.SetInt("RecordTemporada_Extrema",GameManager.puntosTotales);
						}
					break;
				}
				
			}
			
		}

		// Values of 1,000,000 or more show the localized "Infinito" text instead of the number.
		if(GameManager.patrocinios<1000000)
		{
			Patrocinios.text="{ "+GameManager.patrocinios;
		}
		else
		{
			Patrocinios.text="{ "+IdiomaManager.IdiomaKey("Infinito");
		}
			
		Monedas.text="$ "+GameManager.monedas;	
	}
	
	public void buttonAction(string action)
	{
		// Calls are ignored while the latch is set; an unknown action still sets it without
		// running a handler.
		if(!estoyClicando)
		{
		estoyClicando=true;
		switch(action)
		{
		case "ESTRELLAS":
			Btn_estrellas();
			break;
		case "PATROCINIOS":
			Btn_patrocinios();	
			break;
		case "MONEDAS":
			Btn_monedas();
			break;
		}
		}
	}
	
	//Botones Top
		
	public void Btn_estrellas()
	{
		AudioManager.AudioM.PlayAudio("Click",1f,1f);
		GameCenter.GameCenterScript.Ver_leaderBoard();
		estoyClicando=false;
	}
	
	
	public void Btn_patrocinios()
	{
		
	// menuCampeonatos is optional and only hidden when assigned.
	if(menuCampeonatos!=null)
		menuCampeonatos.SetActive(false);
		
		AudioManager.AudioM.PlayAudio("Click",1f,1f);
		
		canvasPatrocinios.SetActive(true);
		
		// Btn_monedas uses 107; BackWindow reads this state only for codes 300 to 302.
		GameManager.buttonBackState=108;
		
		
	}
	
	public void Btn_monedas()
	{
		if(menuCampeonatos!=null)
		menuCampeonatos.SetActive(false);
		
		AudioManager.AudioM.PlayAudio("Click",1f,1f);
		
		canvasMonedas.SetActive(true);
		
		GameManager.buttonBackState=107;
		
	}
	
	public void BackWindow()
	{
		// The back sound depends on the sound setting, while the button clicks above play it
		// unconditionally.
		if(GameManager.Sonido_Status)
		{
			AudioManager.AudioM.PlayAudio("Back",1f,1f);
		}
		
		// Scenes not listed here do nothing beyond the sound.
		switch(Application.loadedLevelName)
		{
				
			case "MainMenu_Campeonatos":
				FadeScenes.FadeScenesscript.fadein("ENTRADA");
				break;
				
			case "MainMenu_Torneos":
				
				// Season races go back to ENTRADA; other race types go back to CAMPEONATO.
				Configuracion.startGame=true;
				
				if(GameManager.Tipo_carrera_actual==GameManager.Tipos_Carrera.Temporada)
					FadeScenes.FadeScenesscript.fadein("ENTRADA");
				else
					FadeScenes.FadeScenesscript.fadein("CAMPEONATO");
				
				break;
				
			case "SeleccionCoches":
				
				// Code 300 closes the car list unless an upgrade is in progress, where the method
				// returns at once; codes 301 and 302 press the upgrade buttons; other codes do
				// nothing.
				switch(GameManager.buttonBackState)
				{
					case 300:
						if(DragCamera.estoyMejorando)
						{
							return;
						}
						else
						{
						DragCamera.DragCameraScript.CloseCoches();
						}
					break;
					case 301:
						DragCamera.DragCameraScript.Boton_UPCar();
					break;
					case 302:
						DragCamera.DragCameraScript.Boton_UPPowers();
					break;
				}
				
				
				break;
				
			case "SeleccionSkins":
				FadeScenes.FadeScenesscript.fadein("SELECCION_COCHES");
				break;
		}
		
		
		
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Camera of the car selection screen: picks the car a button names, buys it, and opens the two
/// upgrade panels.
/// </summary>
public class DragCamera : MonoBehaviour
{
	public static DragCamera DragCameraScript;
	public static bool estoyMejorando;
	public static bool Mostrando_alerta;

	public List<Coche> coches = new List<Coche>(); // filled by the scene
	public Coche cocheSeleccionado;
	public GameObject botonComprar;
	public GameObject panelUPCar;
	public GameObject panelUPPowers;
	public GameObject canvasMonedas;
	public bool pulsadoEnBoton;

	void Awake()
	{
		DragCameraScript = this;
	}

	public static void ErrorConexion()
	{
		Mostrando_alerta = false;
		if (DragCameraScript != null)
			DragCameraScript.DesbloquearBoton();
	}

	// A shop window over the screen stops the camera until it closes.
	public void CompraActivada()
	{
		enabled = false;
	}

	public void CompraDesactivada()
	{
		enabled = true;
	}

	public void DesbloquearBoton()
	{
		botonComprar.SetActive(true);
	}

	public void CloseCoches()
	{
		FadeScenes.FadeScenesscript.fadein("TORNEO");
	}

	public void Boton_UPCar()
	{
		bool abrir = !panelUPCar.activeSelf;
		panelUPCar.SetActive(abrir);
		GameManager.buttonBackState = abrir ? 301 : 300;
	}

	public void Boton_UPPowers()
	{
		bool abrir = !panelUPPowers.activeSelf;
		panelUPPowers.SetActive(abrir);
		GameManager.buttonBackState = abrir ? 302 : 300;
	}

	/// <summary>
	/// Sent by Boton on release with the name of the button's root object.
	/// </summary>
	public void Seleccionado(string nombre)
	{
		pulsadoEnBoton = false;
		foreach (Coche coche in coches)
		{
			if (coche.nombre == nombre)
			{
				cocheSeleccionado = coche;
				return;
			}
		}
	}

	/// <summary>
	/// Sent by Boton on press: the press began on a button.
	/// </summary>
	public void Estoy_EnBoton()
	{
		pulsadoEnBoton = true;
	}

	public void CompraConfirmadaCoche()
	{
		GameManager.monedas -= cocheSeleccionado.precio;
		PlayerPrefs.SetInt("Coche_" + cocheSeleccionado.nombre, 1);
		GetSetPlayerPrefs.SetDatosPrincipales(GameManager.estrellas, GameManager.patrocinios, GameManager.monedas);
		GameManager.buttonBackState = 300;
	}

	/// <summary>
	/// Buttons of the alerts AlertEventos forwards here.
	/// </summary>
	public void Aler_ev(string evento, int e)
	{
		if (evento == "Coche_Sin_Dinero" && e == 1)
		{
			canvasMonedas.SetActive(true);
			GameManager.buttonBackState = 107;
		}
		else if (evento == "Porcentaje_recomentado" && e == 1)
		{
			FadeScenes.FadeScenesscript.fadein("GAME_MANAGER");
		}
		else
		{
			DesbloquearBoton();
		}
	}
}

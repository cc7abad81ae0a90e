using UnityEngine;

/// <summary>
/// Camera of the skin selection screen; handles the alert buttons AlertEventos forwards.
/// </summary>
public class SkinCamera : MonoBehaviour
{
	public GameObject canvasMonedas;

	public void Aler_ev(string evento, int e)
	{
		if (evento == "Skin_Sin_Dinero" && e == 1)
		{
			canvasMonedas.SetActive(true);
			GameManager.buttonBackState = 107;
		}
		else
		{
			GameManager.buttonBackState = 308;
		}
	}
}

/*
 * Each frame, shows the power-up button and the icon of the power-up held by CarManager; with none
 * held, it asks the BotonesControlCoche singleton to hide the inner images. MiniBikers mode takes
 * icons from the _MB array.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivoPowerUpBoton:MonoBehaviour 
{
	BotonesControlCoche powerUpImages;  

	// Use this for initialization
	void  Start () 
	{
		// Needs a BotonesControlCoche on the same GameObject.
		powerUpImages=gameObject.GetComponent<BotonesControlCoche> ();    
	}

	void  Update () 
	{
		if(CarManager.CarManagerScript.powerUpCogido)
		{
			powerUpImages.bttnOff.GetComponent<Image>().enabled=true;
			
			// numeroPowerUp is used directly as the index into the chosen image array.
			if(!StartGame.MiniBikers)
				powerUpImages.powerUpsImg [CarManager.CarManagerScript.numeroPowerUp].GetComponent<Image>().enabled=true;
			else
				powerUpImages.powerUpsImg_MB [CarManager.CarManagerScript.numeroPowerUp].GetComponent<Image>().enabled=true;
		}
		else
		{
			BotonesControlCoche.BotonesControlCocheScript.DesactivaInnerImages();
		}
	}
}

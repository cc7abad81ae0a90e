/*
 * Thrown tire projectile. It is destroyed on hitting a Limites-tagged object, on hitting a layer
 * 31 collider after sending it tireHit, or once its non-player bounces pass rebotesMax. Setup
 * methods scale it, set the bounce limit and record the thrower when that is the current car.
 */
using UnityEngine;

public class tire : MonoBehaviour {
	public  int 		rebotesMax;
	public GameObject	neumatico;
	
	private int 	   rebotes;
	private float	   anguloRebote;
	private ContactPoint punto;
	
	private Vector3 	pointNormal;
	private float   	angle;
	private Ray 	  	downRay;
	private RaycastHit 	Hit;

	private string lanzadoPor; 
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.transform.tag == "Limites"){
			Destroy(neumatico);
		}

		if(other.gameObject.layer == 31){ //Jugador 1
			//Ongeniero logro
			if(lanzadoPor != null 
			   && other.gameObject.name == lanzadoPor 
			   && other.gameObject.tag == "Player"){

				// Reached only when the tire hits the same Player-tagged object that threw it.
				// Progress for achievement 32, or 30 in MiniBikers mode, is saved with 1 while it
				// is below its objective.
				int actual;
				
				//ONGENIERO logro de todos los niveles
				if (!StartGame.MiniBikers)
					actual = StartGame.leeProgresoDelLogro(32);
				else
					actual = StartGame.leeProgresoDelLogro(30);
				
				if (!StartGame.MiniBikers) {
					if (actual < GameManager.listaLogros [32].objetivoProgression) 
						StartGame.guardaProgresoDelLogro(32, 1);
				} else {
					if (actual < GameManager.listaLogros [30].objetivoProgression) 
						StartGame.guardaProgresoDelLogro(30, 1);
				}
			}
		
			other.gameObject.SendMessage("tireHit", SendMessageOptions.DontRequireReceiver);
			Destroy(neumatico);
		}else{
			rebotes += 1;
			// With rebotesMax 2, the third non-player collision destroys the tire.
			if(rebotes>rebotesMax){
				Destroy(neumatico);
			}
		}
	}

	public void tamanyo_Nivel(float tamanyo)
	{
		gameObject.transform.localScale += new Vector3(1 * tamanyo, 1 * tamanyo, 1 * tamanyo);
	}

	public void rebotes_Nivel(int bounces)
	{
		rebotesMax = bounces;
	}

	public void heSidoLanzadoPor(string lanzador)
	{
		GameObject go = IRDSStatistics.GetCurrentCar().gameObject;
		// lanzadoPor stays null unless the thrower is the current car, so only that car's
		// self-hits count.
		if(lanzador == go.name){ 
			lanzadoPor = lanzador;
		}
	}
}

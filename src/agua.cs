/*
 * When a collision ends, counts it in RaceManager.logroAqua if the colliding root is the current
 * car. It then resets that root's Y scale to 1, clears its carComponent flags and resets drag as
 * oil does.
 */
using UnityEngine;

public class agua : MonoBehaviour {

	private RaceManager raceMan;

	// Use this for initialization
	void Start () {
		// Found by hierarchy path; if the object is absent, Find returns null and this line
		// throws.
		raceMan = GameObject.Find ("Logica_Juego/RaceManager").GetComponent<RaceManager> ();
	}
	
	void OnCollisionEnter(Collision other)
	{

	}

	void OnCollisionExit(Collision other)
	{
		if(other.transform.root.name == IRDSStatistics.GetCurrentCar().name )
		{
			raceMan.logroAqua++;
		}

		// Vector3 is a struct, so the edited copy must be assigned back to take effect.
		Vector3 localSc=other.transform.root.gameObject.transform.localScale;
		localSc.y=1.0f;
		other.transform.root.gameObject.transform.localScale=localSc;
		if(other.transform.root.gameObject.GetComponent<carComponent>())
		{
			other.transform.root.gameObject.GetComponent<carComponent>().Estoy_chafado=false;	
			other.transform.root.gameObject.GetComponent<carComponent>().sonidoApiDone=false;
		}

		if(!StartGame.MiniBikers)
		{
			other.transform.root.gameObject.rigidbody.drag = 0;
		}else
		{
			other.transform.root.gameObject.rigidbody.drag = 0.3f;
		}

	}

	void OnCollisionStay(Collision other)
	{
		if(other.gameObject.layer==31)
		{
		}
	}

}

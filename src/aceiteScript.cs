/*
 * Reacts to bodies crossing an oil patch trigger. On entry it plays a sound if sound is on and
 * flags the car as on butter (MiniBikers mode) or oil, resetting that timer. On exit it restores
 * drag to 0, or 0.3 in MiniBikers mode.
 */
using UnityEngine;

public class aceiteScript : MonoBehaviour {

	public AudioSource pilotoEnAceite;
	public ParticleSystem aceiteParticles;
	private float tiempoNivel;
	private float tamanyoNivel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.rigidbody != null)
		{
			if (GameManager.Sonido_Status)
				pilotoEnAceite.Play();

			if(other.GetComponent<carComponent>())
			{
				if(StartGame.MiniBikers)
				{
					other.GetComponent<carComponent>().hePisadoMantequilla = true;
					other.GetComponent<carComponent>().Tm_mantequilla = 0;
				}else{
					other.GetComponent<carComponent>().hePisadoAceite = true;
					other.GetComponent<carComponent>().Tm_aceite = 0;
				}
			}

			// Spins any entering rigidbody, whether or not it has a carComponent.
			other.gameObject.rigidbody.AddTorque(Vector3.up * 40000, ForceMode.Force);
		}
	}

	void OnTriggerStay(Collider other)
	{

	}

	void OnTriggerExit(Collider other)
	{
		if (other.rigidbody != null)
		{
			if(!StartGame.MiniBikers)
			{
				other.gameObject.rigidbody.drag = 0;
			}else{
				other.gameObject.rigidbody.drag = 0.3f;
			}

		}
	}

	public void nivelAceite_Size(float tamanyo)
	{
		// Adds to the current scale on X and Z, so repeated calls accumulate; scale 1 with tamanyo
		// 0.5 becomes 1.5.
		transform.localScale += new Vector3(1f*tamanyo, 0, 1f*tamanyo);
	}

	public void nivelAceite_Time(float tiempo)
	{
		aceiteParticles.startLifetime = tiempo;
	}
}

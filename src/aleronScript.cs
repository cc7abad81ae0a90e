using UnityEngine;

public class aleronScript : MonoBehaviour {

	GameObject instancia;

	void Start () {
	Debug.Log("START DEL SCRIPT DEL ALERON");
	}

	void OnCollisionEnter(Collision other)
	{
		Debug.Log("ENTRO");
		if (other.gameObject.layer == 31 || other.gameObject.tag == "scenario"){
			Debug.Log("DESACOPLO");
			desacoplar ();
		}else{
			Debug.Log("HOLA");
		}
	}

	/// <summary>
	/// Hides this part and leaves an unparented copy at the same pose, with its own Rigidbody and
	/// DestroyThisTimed, and without this script, so the copy does not detach again.
	/// </summary>
	void desacoplar(){
		instancia = (GameObject)Instantiate (gameObject, gameObject.transform.position, gameObject.transform.rotation);
		gameObject.SetActive (false);
		Destroy (instancia.GetComponent<aleronScript>());
		instancia.gameObject.AddComponent <DestroyThisTimed>();
		instancia.gameObject.AddComponent <Rigidbody>();
		instancia.transform.parent=null;

	}
}

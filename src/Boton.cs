using UnityEngine;

public class Boton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a collider. SendMessage logs an error if the main camera has no Seleccionado receiver.
	/// </summary>
	void OnMouseUp() {
		Camera.main.SendMessage("Seleccionado", transform.root.name);
	}

	void OnMouseDown() {
		if(Application.loadedLevelName == "SeleccionCoches")
			Camera.main.SendMessage("Estoy_EnBoton");
	}
		
}

/*
 * Swaps the ice block's mesh each frame, using the two-sided mesh only when the saved camera is 3
 * and the block sits on the player's car.
 */
using UnityEngine;


public class iceBlock_Faces : MonoBehaviour {
    
    public GameObject bloqueHielo;
    public Mesh meshNormal, mesh2Sided;
    string cocheJugador;
	
	// Use this for initialization
	void Start () {
        
        // Unity appends "(Clone)" to instantiated objects, so this name matches the parent of the
        // spawned player car.
        cocheJugador = IRDSStatistics.GetCurrentCar().GetCarName() + "(Clone)";
	}
	
	// Update is called once per frame
	void Update () {
        if(GameManager.camaraGuardada == 3)//esta en C2
        {
            if(this.transform.parent.name == cocheJugador)
            {
                bloqueHielo.GetComponent<MeshFilter>().mesh = mesh2Sided;
            }
            else
            {
                bloqueHielo.GetComponent<MeshFilter>().mesh = meshNormal;
            }
        }
        else
        {
            bloqueHielo.GetComponent<MeshFilter>().mesh = meshNormal;
        }
        
	}
}

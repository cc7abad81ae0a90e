/*
 * Moves an ice projectile and, when it hits an object on layer 31, notifies that object and its
 * parents, may attach an ice block to it, and then destroys the cubito object. The thrower name
 * and vengeance target come from heSidolanzadoPor and hayVenganzaHacia and are passed on in those
 * messages.
 */
using UnityEngine;

public class ice : MonoBehaviour {

    public GameObject cubito, cubohielo;
    private string lanzadoPor = string.Empty;
    private string venganzaHacia = string.Empty;

    private Ray downRay;
    private Ray upRay;
    private RaycastHit Hit;
    public bool esUnaBala;

	// Use this for initialization
	void Start () {
            
	}
	
    void FixedUpdate(){
        if (esUnaBala) {
            // Moves 2 units along local forward on each physics tick.
            transform.Translate(Vector3.forward * 2f);
        }
    }


    void OnCollisionEnter(Collision other) {
        
        if (other.gameObject.layer == 31) {

            // DontRequireReceiver lets the message go unheard without logging an error.
            other.gameObject.SendMessageUpwards("reciboHieloDeOponente", lanzadoPor, SendMessageOptions.DontRequireReceiver);

            if (venganzaHacia != string.Empty)
            {
                other.gameObject.SendMessageUpwards("reciboVenganza", venganzaHacia, SendMessageOptions.DontRequireReceiver);
            }
            if (!StartGame.MiniBikers)
            {
                GameObject bloque_hielo = (GameObject)Instantiate(cubohielo, other.gameObject.transform.position, other.gameObject.transform.rotation);
                // Parenting makes the block follow the hit object.
                bloque_hielo.transform.parent = other.gameObject.transform;
            }
            
            other.gameObject.SendMessage("iceHit",SendMessageOptions.DontRequireReceiver);
            Destroy(cubito);
        }
        if (other.gameObject.tag == "scenario")
        {
            Destroy(cubito);
        }
    }

    void OnCollisionStay(Collision other) {

        // Any ongoing or ending contact with something outside layer 31 removes the projectile.
        if (other.gameObject.layer != 31) {
            Destroy(cubito);
        }
    }

    void OnCollisionExit(Collision other) {

        if (other.gameObject.layer != 31) {
            Destroy(cubito);			
        }
    }

    public void heSidolanzadoPor(string lanzPor)
    {
        lanzadoPor = lanzPor;
    }
    public void hayVenganzaHacia(string vengHacia)
    {
        venganzaHacia = vengHacia;
    }
}

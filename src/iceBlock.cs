/*
 * Plays an ice-block animation for GameManager.tiempoHieloMax seconds, then clears it and destroys
 * the parent object 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class iceBlock : MonoBehaviour
{
    public Animator blockAnim;
    
    public float tiempo;
    
	// Use this for initialization
	void Start ()
    {
        tiempo = GameManager.tiempoHieloMax;
        Debug.Log("tiempo: " + tiempo);
        blockAnim = GetComponent<Animator>();
        blockAnim.SetBool("hit", true);
        StartCoroutine(despawnBlock());
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    IEnumerator despawnBlock()
    {
        yield return new WaitForSeconds(tiempo);
        blockAnim.SetBool("hit", false);
        // This needs a parent, and destroying the parent also removes this object.
        Destroy(this.transform.parent.gameObject, 0.3f);
    }

}

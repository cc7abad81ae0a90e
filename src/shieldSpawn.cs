/*
 * Grows or shrinks the object's scale by incrementaScale per second, with animShield choosing the
 * direction each frame.
 */
using UnityEngine;

public class shieldSpawn : MonoBehaviour {
	public Vector3 targetScale;
	public Vector3 incrementaScale;
	public bool animShield;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if(animShield){
			spawnShield();
		}else{
			despawnShield();
		}
	}

	void spawnShield() {
		transform.localScale += incrementaScale*Time.deltaTime;
		// Only x is checked: with increment (2,2,2) and target (1,1,1) starting from zero, the
		// scale snaps to the target after about half a second.
		if(transform.localScale.x > targetScale.x){
			transform.localScale = targetScale;
		}
	}
	void despawnShield() {
		transform.localScale -= incrementaScale*Time.deltaTime;
		if(transform.localScale.x < 0){
			transform.localScale = new Vector3(0, 0, 0);
		}
	}
}

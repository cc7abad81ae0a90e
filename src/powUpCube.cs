/*
 * Power-up pickup box. When a collider on layer 31 or 8 enters its trigger, it plays the pickup
 * sound, hides its visuals, collider and glow, and shows them again three seconds later. SonidoPw
 * plays a chosen clip from PwSounds through the object's AudioSource.
 */
using UnityEngine;
using System.Collections;

public class powUpCube : MonoBehaviour {

	private RaceManager raceMan;
	public Transform frame, questionMark, shadow;
	public ParticleSystem glowFx;
	public Collider powUpCollider;
	public AudioSource powCogido;
	public Transform esferaPow;
	public AudioClip impactosMuro;
	public AudioClip[] PwSounds;

	// Use this for initialization
	void Start () {
		raceMan = GameObject.Find("Logica_Juego/RaceManager").GetComponent<RaceManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.Sonido_Status){
			powCogido.enabled = true;
		}else{
			powCogido.enabled = false;
		}
	}
		
	void OnTriggerEnter(Collider other){
		if(other.gameObject.layer == 31 //P1
		|| other.gameObject.layer == 8){ //IA
			powCogido.Play();
			switchPowUp(false);

			// The collider is already off, so no second pickup or extra respawn coroutine can
			// start during the wait.
			StartCoroutine(RespawnPowUp());
		}
	}

	void switchPowUp(bool estado) {
		frame.renderer.enabled = estado;
		questionMark.renderer.enabled = estado;
		powUpCollider.enabled = estado;
		shadow.renderer.enabled = estado;
		esferaPow.gameObject.SetActive(estado);

		if(!estado){
			glowFx.Stop();
		}else{
			glowFx.Play();
		}
	}

	IEnumerator RespawnPowUp() {
		yield return new WaitForSeconds(3f);

		switchPowUp(true);
	}

	public void SonidoPw(int pwi)
	{
		if (GameManager.Sonido_Status) {
			audio.clip = PwSounds[pwi];
			audio.Play();
		}
	}
}

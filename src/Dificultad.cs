/*
 * Holds a car number, which defaults to 1 and can be set through the constructor.
 */
using UnityEngine;

public class Dificultad : MonoBehaviour {
	
	public int coche = 1;

	public Dificultad(int newCoche){
		coche = newCoche;
	}

}

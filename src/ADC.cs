/*
 * Keeps a static handle to Android's AsyncTask Java class, created on Start.
 */
using UnityEngine;

public class ADC : MonoBehaviour {

	private static AndroidJavaClass detectAndroidJNI;

	void Start() {
		detectAndroidJNI= new AndroidJavaClass("android.os.AsyncTask");
	}
	
	void Update(){}
}

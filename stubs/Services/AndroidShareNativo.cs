// Stands in for the game's native share bridge: no device here, it prints the post it would share.
using UnityEngine;

public static class AndroidShareNativo
{
	public static void twitterMessage(string mensaje, string url, string imagen)
	{
		Debug.Log("Share: would post '" + mensaje + "' " + url + " with the image " + imagen);
	}
}

using UnityEngine;

/// <summary>
/// Shared flag set while a car touches grass.
/// </summary>
public class CarMain : MonoBehaviour
{
	public static bool enCesped;
}

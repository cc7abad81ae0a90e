using UnityEngine;

/// <summary>
/// Driving inputs of a vehicle: signed speed and steering.
/// </summary>
public class CarControl : MonoBehaviour
{
	public float velocidad;
	public float steerInput;

	/// <summary>
	/// "D" moving forward, "R" moving backward, "N" stopped.
	/// </summary>
	public string getGear()
	{
		if (velocidad > 0)
			return "D";
		if (velocidad < 0)
			return "R";
		return "N";
	}
}

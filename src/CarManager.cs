using UnityEngine;

/// <summary>
/// The player's power-up: whether one is held and which.
/// </summary>
public class CarManager : MonoBehaviour
{
	public static CarManager CarManagerScript;

	public bool powerUpCogido;
	public int numeroPowerUp;

	void Awake()
	{
		CarManagerScript = this;
	}
}

using UnityEngine;

/// <summary>
/// Keyboard menu keys: each returns 1 on the frame its key goes down, else 0.
/// </summary>
public class InputManager
{
	public static int Izquierda_Menu()
	{
		return Input.GetKeyDown(KeyCode.LeftArrow) ? 1 : 0;
	}

	public static int Derecha_Menu()
	{
		return Input.GetKeyDown(KeyCode.RightArrow) ? 1 : 0;
	}

	public static int Aceptar()
	{
		return Input.GetKeyDown(KeyCode.Return) ? 1 : 0;
	}
}

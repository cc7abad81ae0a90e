using UnityEngine;

/// <summary>
/// The signed-in online user and its window.
/// </summary>
public class UsuarioOnline : MonoBehaviour
{
	public static string User_name = string.Empty;
	public static string User_id = string.Empty;
	public static string User_email = string.Empty;
	public static UsuarioOnline UsuarioOnlineScript;

	void Awake()
	{
		UsuarioOnlineScript = this;
	}

	public void CerrarVentana()
	{
		gameObject.SetActive(false);
	}
}

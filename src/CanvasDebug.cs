using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On-screen log. With no instance in the scene the lines go to Debug.Log.
/// </summary>
public class CanvasDebug : MonoBehaviour
{
	static CanvasDebug CanvasDebugScript;

	public Text texto;

	void Awake()
	{
		CanvasDebugScript = this;
		if (texto == null)
			texto = GetComponent<Text>();
	}

	public static void Write(string linea)
	{
		if (CanvasDebugScript != null)
			CanvasDebugScript.texto.text += linea + "\n";
		else
			Debug.Log(linea);
	}

	public static void Clear()
	{
		if (CanvasDebugScript != null)
			CanvasDebugScript.texto.text = string.Empty;
	}
}

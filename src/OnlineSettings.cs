/*
 * Closing hides the window's object and sets GameManager.buttonBackState to 100. Awake stores the
 * instance in OnlineSettingsScript.
 */
using UnityEngine;

/// <summary>
/// Online account settings window.
/// </summary>
public class OnlineSettings : MonoBehaviour
{
	public static OnlineSettings OnlineSettingsScript;

	void Awake()
	{
		OnlineSettingsScript = this;
	}

	public void CloseOnlineSettings()
	{
		gameObject.SetActive(false);
		GameManager.buttonBackState = 100;
	}
}

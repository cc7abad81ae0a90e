// Stands in for the game's cloud-save service: no server here, the data stays in PlayerPrefs and it prints the upload it would make.
using UnityEngine;

public class CloudManager : MonoBehaviour
{
	private static CloudManager script;

	// Never null: static code calls it before any scene object may exist, so it is made (and kept across scenes) when missing.
	public static CloudManager CloudManagerScript
	{
		get
		{
			if (script == null)
			{
				GameObject go = new GameObject("CloudManager");
				script = go.AddComponent<CloudManager>();
				DontDestroyOnLoad(go);
			}
			return script;
		}
	}

	void Awake()
	{
		script = this;
	}

	public void SendToCloud()
	{
		Debug.Log("Cloud: no server here, would upload the saved progress");
	}
}

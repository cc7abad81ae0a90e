// Stands in for the game's ads service: no ad network here, so no video or interstitial is available unless a test makes one.
using System.Collections;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static bool hemosVistoVideo;
	public static bool tengoAnuncioPendienteDeValidarPorPatrocinio;

	private static AdsManager script;
	private static bool hayVideos;
	private static bool hayIntertitials;

	// Called from screens that do not own one, so it is made (and kept across scenes) when missing.
	public static AdsManager AdsManagerScript
	{
		get
		{
			if (script == null)
			{
				GameObject go = new GameObject("AdsManager");
				script = go.AddComponent<AdsManager>();
				DontDestroyOnLoad(go);
			}
			return script;
		}
	}

	void Awake()
	{
		script = this;
	}

	public bool Hay_videos()
	{
		return hayVideos;
	}

	public bool Hay_Intertitials()
	{
		return hayIntertitials;
	}

	// One frame for the video, then the callback learns whether it was watched.
	public IEnumerator PlayAVideo(string zone, System.Action<bool> callback)
	{
		Debug.Log("Ads: video in zone " + zone + (hayVideos ? "" : ": none available"));
		yield return null;
		hemosVistoVideo = hayVideos;
		callback(hayVideos);
	}

	public void PlayAIntertitial()
	{
		Debug.Log("Ads: would show an interstitial" + (hayIntertitials ? "" : ": none available"));
	}

	// Test hooks: only a test's own call makes ads available.
	internal static void SetVideosForTest(bool hay)
	{
		hayVideos = hay;
	}

	internal static void SetIntertitialsForTest(bool hay)
	{
		hayIntertitials = hay;
	}
}

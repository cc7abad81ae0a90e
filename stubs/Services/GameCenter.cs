// Stands in for the game's leaderboard service: no server here, it prints what it would open.
using UnityEngine;

public class GameCenter : MonoBehaviour
{
	private static GameCenter script;

	// Called from screens that do not own one, so it is made (and kept across scenes) when missing.
	public static GameCenter GameCenterScript
	{
		get
		{
			if (script == null)
			{
				GameObject go = new GameObject("GameCenter");
				script = go.AddComponent<GameCenter>();
				DontDestroyOnLoad(go);
			}
			return script;
		}
	}

	void Awake()
	{
		script = this;
	}

	public void Ver_leaderBoard()
	{
		Debug.Log("Leaderboard: no server here, would open the leaderboard");
	}
}

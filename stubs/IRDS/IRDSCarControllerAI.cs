// Stands in for the racing-AI asset's driver component: its name, grid place and race position (both from 1).
using UnityEngine;

public class IRDSCarControllerAI : MonoBehaviour
{
	public int myGridPosition;
	public int racePosition;

	public string GetCarName()
	{
		return gameObject.name.Replace("(Clone)", string.Empty);
	}
}

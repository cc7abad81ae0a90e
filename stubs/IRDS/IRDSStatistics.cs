// Stands in for the racing-AI asset's race statistics: the drivers in the scene and their positions.
using System.Collections.Generic;
using UnityEngine;

public class IRDSStatistics
{
	public static readonly IRDSStatistics mainInstance = new IRDSStatistics();

	public List<IRDSCarControllerAI> GetAllDriversList()
	{
		List<IRDSCarControllerAI> lista = new List<IRDSCarControllerAI>();
		foreach (Object car in Object.FindSceneObjectsOfType(typeof(IRDSCarControllerAI)))
		{
			lista.Add((IRDSCarControllerAI)car);
		}
		return lista;
	}

	// The driver whose object is tagged "Player"; null when there is none.
	public static IRDSCarControllerAI GetCurrentCar()
	{
		foreach (IRDSCarControllerAI car in mainInstance.GetAllDriversList())
		{
			if (car.gameObject.tag == "Player")
			{
				return car;
			}
		}
		return null;
	}

	// Every driver starts again from its grid place.
	public static void RestartRaceWithoutDestroyingCars()
	{
		foreach (IRDSCarControllerAI car in mainInstance.GetAllDriversList())
		{
			car.racePosition = car.myGridPosition;
		}
	}
}

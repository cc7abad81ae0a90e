// Stands in for the racing-AI asset's grid placer: the grid object, whose children are the grid places in order.
using UnityEngine;

public class IRDSPlaceCars : MonoBehaviour
{
	public GameObject gridPositions;

	public GameObject GetGridPositions()
	{
		return gridPositions;
	}

	// Each driver goes to its grid place (child myGridPosition - 1) and stands still there.
	public void RestartRaceAutoPositionCarsOnGrid()
	{
		foreach (IRDSCarControllerAI car in IRDSStatistics.mainInstance.GetAllDriversList())
		{
			Transform sitio = gridPositions.transform.GetChild(car.myGridPosition - 1);
			car.transform.position = sitio.position;
			car.transform.rotation = sitio.rotation;
			Rigidbody rb = car.GetComponent<Rigidbody>();
			if (rb != null)
			{
				rb.velocity = Vector3.zero;
				rb.angularVelocity = Vector3.zero;
			}
		}
	}
}

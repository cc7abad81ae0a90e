// Stands in for the racing-AI asset's level settings: the name of the car chosen for the race.
using UnityEngine;

public class IRDSLevelLoadVariables : MonoBehaviour
{
	public string selectedCar;
}

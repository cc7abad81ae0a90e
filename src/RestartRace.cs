/*
 * Keyboard shortcuts for the race scene. R re-grids cars through the IRDSPlaceCars found in Start
 * and resets the camera view. Space logs each driver's name, grid position and race position. Y
 * moves every car controller onto the grid transforms in turn, zeroes its velocities, then
 * restarts statistics without destroying cars.
 */
using UnityEngine;

public class RestartRace : MonoBehaviour
{
		IRDSPlaceCars placeCars;


		// Use this for initialization
		void Start ()
		{
		placeCars = Object.FindObjectOfType (typeof(IRDSPlaceCars)) as IRDSPlaceCars;
		}
	
		// Update is called once per frame
		void Update ()
		{
			if (Input.GetKeyUp (KeyCode.R)) {
				
		placeCars.RestartRaceAutoPositionCarsOnGrid ();
				
				IRDSCarCamera.SetInitialView (true);
			}
			
						if (Input.GetKeyUp (KeyCode.Space)) {
								foreach (IRDSCarControllerAI car  in IRDSStatistics.mainInstance.GetAllDriversList()) {
									Debug.Log(car.GetCarName() + "  " + car.myGridPosition + " " + car.racePosition);
								}
						}
						
						if (Input.GetKeyUp (KeyCode.Y)) {
								IRDSCarControllerAI[] cars = Object.FindSceneObjectsOfType (typeof(IRDSCarControllerAI)) as IRDSCarControllerAI[]; 
								Transform[] gridPositions = placeCars.GetGridPositions ().GetComponentsInChildren<Transform> ();
								
								// GetComponentsInChildren returns the grid object's own Transform
								// first, so placement starts at index 1.
								int i = 1; // gridPosition 0 is the parent
								foreach (IRDSCarControllerAI c in cars) {
										c.transform.position = gridPositions [i].position;
										c.transform.rotation = gridPositions [i].rotation;
										c.rigidbody.velocity = Vector3.zero;
										c.rigidbody.angularVelocity = Vector3.zero;
					
										i++;
								}
				
								IRDSStatistics.RestartRaceWithoutDestroyingCars ();
						}
		}
}

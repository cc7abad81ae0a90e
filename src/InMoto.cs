/*
 * Turns the player car's speed and revolutions into dashboard needle angles every frame. Start
 * finds the spawned car once, and Update then rotates the vel and rpm objects about z, or parks
 * both at -30 degrees.
 */
using UnityEngine;

public class InMoto : MonoBehaviour
{

    IRDSLevelLoadVariables loadedSettings;

    GameObject playerCar;
    public GameObject rpm;
    public GameObject vel;
    public GameObject PwrUp;

    carComponent carComp;

    void Start()
    {
        Inicializar_Car();
    }

	void Update()
    {
        // The needles follow the car only while it is moving and in gear "D".
        if (carComp.velocitat > 0 && playerCar.GetComponent<CarControl>().getGear() == "D")
        {
            Vector3 actualZ = vel.transform.localEulerAngles;

            // Six degrees per speed unit from a -30 start; speed 20 gives 90, and speeds from 40
            // up pin at 210.
            actualZ.z = (carComp.velocitat * 6) - 30;

            if (actualZ.z > 210)
            {
                actualZ.z = 210;
            }
            vel.transform.localEulerAngles = actualZ;


            Vector3 actualZ2 = rpm.transform.localEulerAngles;

            // Revolutions 1200 give 90; from 2400 up the needle holds at 210.
            actualZ2.z = carComp.revolutions / 10 - 30;

            if (actualZ2.z > 210)
            {
                actualZ2.z = 210;
            }
            rpm.transform.localEulerAngles = actualZ2;
        }
        else
        {
            Vector3 actualZ = vel.transform.localEulerAngles;

            actualZ.z = -30;

            vel.transform.localEulerAngles = actualZ;


            Vector3 actualZ2 = rpm.transform.localEulerAngles;

            actualZ2.z = -30;

            rpm.transform.localEulerAngles = actualZ2;
        }
    }

    void Inicializar_Car()
    {
        loadedSettings = FindObjectOfType(typeof(IRDSLevelLoadVariables)) as IRDSLevelLoadVariables;

        // The spawned car is looked up by selectedCar plus Unity's "(Clone)" suffix.
        playerCar = GameObject.Find(loadedSettings.selectedCar + "(Clone)");
        carComp = playerCar.GetComponent<carComponent>();
    }
}

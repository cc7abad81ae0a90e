// Stands in for the racing-AI asset's car input: it keeps the throttle, brake and handbrake it was given.
using UnityEngine;

public class IRDSCarControllInput : MonoBehaviour
{
	private float throttle;
	private float brake;
	private float handBrake;

	public void setThrottleInput(float value)
	{
		throttle = value;
	}

	public void setBrakeInput(float value)
	{
		brake = value;
	}

	public void setHandBrakeInput(float value)
	{
		handBrake = value;
	}

	public float getThrottleInput()
	{
		return throttle;
	}

	public float getBrakeInput()
	{
		return brake;
	}

	public float getHandBrakeInput()
	{
		return handBrake;
	}
}

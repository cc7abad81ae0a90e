// Stands in for the racing-AI asset's race camera: it records the last initial-view request.
using UnityEngine;

public class IRDSCarCamera : MonoBehaviour
{
	public static bool initialViewRequested;

	public static void SetInitialView(bool initialView)
	{
		initialViewRequested = initialView;
	}
}

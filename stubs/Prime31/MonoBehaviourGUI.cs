// Stands in for the plug-in's MonoBehaviourGUI, the base of its on-screen test panels; the game uses none of its members.
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}

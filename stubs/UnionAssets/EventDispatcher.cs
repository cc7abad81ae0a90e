// Stands in for the native-services plug-in's EventDispatcher base: a MonoBehaviour whose OnDestroy subclasses extend.
using UnityEngine;

namespace UnionAssets.FLE
{
	public class EventDispatcher : MonoBehaviour
	{
		// The plug-in dropped its event listeners here; this stand-in keeps none, so there is nothing to drop.
		protected virtual void OnDestroy()
		{
		}
	}
}

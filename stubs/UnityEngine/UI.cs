// Stand-in for the game engine's UI parts (UnityEngine.UI, UnityEngine.EventSystems): plain state, nothing drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public TextAnchor alignment;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
	/// <summary>Only here so that the namespace the scripts import exists.</summary>
	internal static class Placeholder { }
}

// Stand-in for the Unity engine's UI (not Unity itself): the widgets hold their state only.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class ScrollRect : Behaviour
	{
		public float horizontalNormalizedPosition;
	}

	public class Button : Behaviour
	{
	}
}

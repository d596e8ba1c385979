// Part of the plain stand-in for the game engine: the UI components that the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class ScrollRect : Behaviour
	{
		public bool horizontal = true;
	}
}

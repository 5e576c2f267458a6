// Stand-in for Unity's UI package (not rebuilt here): the text, image and button members that the
// game's scripts set. Nothing is drawn.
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
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

// Stand-in for the Unity engine's UI module (not Unity's code): the slider and text components the
// scripts read and write; nothing is drawn.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour { }
	public class MaskableGraphic : MonoBehaviour { }

	public class Slider : Selectable
	{
		float current;
		public float value { get { return current; } set { current = value; } }
	}

	public class Text : MaskableGraphic
	{
		string shown = string.Empty;
		public string text { get { return shown; } set { shown = value; } }
	}
}

// A stand-in for Unity's UI: each change that a player would see is printed as one line.
using static System.FormattableString;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown = "";

		public string text { get => shown; set => Change(ref shown, value, "text \"" + value + "\""); }
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		float current;

		public float value { get => current; set => Change(ref current, value, Invariant($"value {value}")); }
	}

	public class Button : Behaviour
	{
		bool on = true;

		public bool interactable { get => on; set => Change(ref on, value, value ? "interactable" : "not interactable"); }
	}

	public class Image : Behaviour
	{
	}
}

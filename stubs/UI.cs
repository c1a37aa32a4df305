// Stand-in for Unity's UI (namespace UnityEngine.UI): the fields that the scripts set; nothing is drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
	}
}

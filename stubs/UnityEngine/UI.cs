// Stand-in for Unity's UI (UnityEngine.UI) and its events: images, texts and buttons hold their
// values and `look` prints them; nothing is drawn. It is not Unity; see README.md.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (var call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal override string Look() => enabled ? "[" + (sprite ? sprite.name : "image") + "]" : "[hidden]";
	}

	public class Text : Behaviour
	{
		public string text = "";
		internal override string Look() => "\"" + text + "\"";
	}

	public class Button : Behaviour
	{
		public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
		internal override string Look() => "(button)";
	}
}

namespace UnityEngine.SceneManagement
{
	// Named by the scripts' using lines; the game has one scene and loads none.
	public static class SceneManager { }
}

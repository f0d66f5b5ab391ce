// Stand-in for Unity's UI, event system and scene management namespaces: not Unity. Plain values, and
// a button click that the example host wires and fires.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
	}

	public class Slider : Behaviour
	{
		public float value { get; set; }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) { listeners.Add (call); }
			public void Invoke () { listeners.ForEach (l => l ()); }
		}

		public bool interactable { get; set; } = true;
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent ();
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
}

namespace UnityEngine.SceneManagement
{
	// the build's scene list, in build order: each scene's name and the code that builds it
	public static class SceneList
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();

		public static void Add (string name, Action build)
		{
			scenes.Add ((name, build));
		}
	}
}

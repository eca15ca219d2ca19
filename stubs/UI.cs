// Stand-in for the engine's UI (UnityEngine.UI): a label's text, an image's sprite and a button's
// click listeners, which the start presses with onClick.Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
	public class Image : Component { public Sprite sprite; }

	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) { listeners.Add (call); }
			public void Invoke () { listeners.ForEach (l => l ()); }
		}
	}
}

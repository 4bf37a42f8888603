// Stand-in for Unity's UI (UnityEngine.UI): Text, Image and Button, with no drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>
		/// What a click on the button runs.
		/// </summary>
		public class ButtonClickedEvent {
			List<Action> listeners = new List<Action>();

			public void AddListener(Action call){
				listeners.Add(call);
			}

			public void Invoke(){
				foreach(Action call in listeners.ToArray()) call();
			}
		}
	}
}

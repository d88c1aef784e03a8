// Stand-in for Unity's UI components: texts, images and buttons hold their values and draw nothing;
// a button's click is invoked by the host.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			Action listeners;

			public void AddListener(Action call) => listeners += call;

			public void Invoke() => listeners?.Invoke();
		}
	}
}

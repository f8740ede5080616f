// Stand-in for the Unity engine's UI module (UnityEngine.UI): a Text's text and a Button's click.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> _listeners = new List<Action>();

            public void AddListener(Action listener)
            {
                _listeners.Add(listener);
            }

            public void Invoke()
            {
                // Adding a listener during Invoke throws here; Unity invokes a snapshot.
                foreach (var listener in _listeners)
                {
                    listener();
                }
            }
        }
    }
}

// Stands in for the Unity engine's animation, sprites and UI, which draw nothing; Unity itself is not rebuilt.
using System;
using System.Collections.Immutable;

namespace UnityEngine
{
    /// <summary>
    /// Only integer parameters are recorded, whereas Unity's Animator also runs a state machine
    /// that animates the object.
    /// </summary>
    public class Animator : Component
    {
        public ImmutableSortedDictionary<string, int> integers = ImmutableSortedDictionary<string, int>.Empty;

        public void SetInteger(string name, int value)
        {
            integers = integers.SetItem(name, value);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                listeners?.Invoke();
            }
        }
    }
}

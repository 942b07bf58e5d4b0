// A plain stand-in for the Unity engine's UI components (UnityEngine.UI) that the scripts call.
// Nothing is drawn: each component only keeps the values that the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        // Nothing is drawn, so there is nothing to fade.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) { listeners.Add(call); }
            public void RemoveAllListeners() { listeners.Clear(); }

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray()) call();
            }
        }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
        public float maxValue { get; set; }
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}

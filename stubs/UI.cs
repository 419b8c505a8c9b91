// Stand-in for the Unity engine (not Unity's code): UI components and events. Nothing is drawn;
// the host presses buttons and moves sliders through their events.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        Image imageValue;

        public bool interactable = true;

        // The Image that the selectable draws with: by default the one on its own object.
        public Image image { get => imageValue ?? GetComponent<Image>(); set => imageValue = value; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float valueField;

        [NonSerialized] public SliderEvent onValueChanged = new SliderEvent();

        // As in Unity, a change of value calls the slider's listeners.
        public float value
        {
            get => valueField;
            set
            {
                if (valueField == value)
                    return;
                valueField = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

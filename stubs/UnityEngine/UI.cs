// Stand-in of the Unity engine, not the engine: the UI components and events the game wires.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
        public SpriteState spriteState;
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        private float _value;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// onValueChanged fires only when the value changes.
        /// </summary>
        public float value
        {
            get { return _value; }
            set
            {
                // Unlike Unity's Slider, this one has no min or max and never clamps the value.
                if (_value != value)
                {
                    _value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);

        public void RemoveListener(UnityAction call) => _listeners.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in _listeners.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => _listeners.Add(call);

        public void RemoveListener(UnityAction<T0> call) => _listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in _listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

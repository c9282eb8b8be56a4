// Stand-in for the Unity engine's UI and events (not Unity's code): plain values, no drawing.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        UnityAction calls;

        public void AddListener(UnityAction call) { calls += call; }

        public void Invoke() { calls?.Invoke(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) { calls += call; }

        public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Component
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value {
            get { return current; }
            // Stores any number without clamping, unlike Unity, which first clamps to the slider's
            // minimum and maximum, 0 and 1 by default.
            set {
                if (current != value) {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

// Only imported by the scripts.
namespace UnityEngine.SceneManagement { }

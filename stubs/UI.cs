// Stand-in for Unity's UI, events and audio: UnityEvent, Text, Image, Button, CanvasGroup, CanvasScaler, AudioSource, pointer clicks.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        internal List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                call(arg0);
            }
        }
    }

    public class UnityEvent<T0, T1>
    {
        readonly List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();

        public void AddListener(UnityAction<T0, T1> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> call in calls.ToArray())
            {
                call(arg0, arg1);
            }
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Holds no clip and no play method, unlike Unity's AudioSource.
    /// </summary>
    public class AudioSource : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        internal override Component Clone()
        {
            var copy = (Button)base.Clone();
            // Runtime listeners are copied to the clone here, where Unity's Instantiate keeps only
            // serialized listeners and drops those added by AddListener.
            copy.onClick = new ButtonClickedEvent { calls = new List<Events.UnityAction>(onClick.calls) };
            return copy;
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class CanvasScaler : Behaviour
    {
        float factor = 1;

        /// <summary>Also scales this object's transform, as the canvas does.</summary>
        public float scaleFactor
        {
            get { return factor; }
            set
            {
                factor = value;
                if (transform != null)
                {
                    transform.localScale = new Vector3(value, value, 1);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

// A plain stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.Events and
// UnityEngine.EventSystems): images, buttons, scrollbars and events that hold what the scripts
// set and call their listeners. Nothing is drawn; the host part sends the pointer's events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// The image that shows the button, on the same object.
        /// </summary>
        public Image image => this.GetComponent<Image>();
    }

    public class Scrollbar : Behaviour
    {
        float size;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// Held to 0..1; a change calls onValueChanged.
        /// </summary>
        public float value
        {
            get => this.size;
            set
            {
                float old = this.size;
                this.size = Mathf.Clamp(value, 0f, 1f);
                if (this.size != old)
                {
                    this.onValueChanged.Invoke(this.size);
                }
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected List<Delegate> listeners = new List<Delegate>();

        /// <summary>
        /// For Instantiate: a listener on an object inside the copied hierarchy calls its copy.
        /// </summary>
        internal UnityEventBase Copy(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)this.MemberwiseClone();
            copy.listeners = this.listeners.Select(l => l.Target is Object target && map.TryGetValue(target, out Object mapped) ? Delegate.CreateDelegate(l.GetType(), mapped, l.Method) : l).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => this.listeners.Add(call);

        public void Invoke() => this.listeners.Cast<UnityAction>().ToList().ForEach(l => l());
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => this.listeners.Add(call);

        public void Invoke(T0 arg0) => this.listeners.Cast<UnityAction<T0>>().ToList().ForEach(l => l(arg0));
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

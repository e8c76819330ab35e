// Stand-in for Unity's UI (plain, nothing drawn): buttons, texts, sliders and the event system's selection
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable()
        {
            current = this;
        }

        void OnDisable()
        {
            if (current == this)
                current = null;
        }

        /// <summary>
        /// This only stores the object. Unity's EventSystem also sends deselect and select events.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Selectable : MonoBehaviour
    {
        public void Select()
        {
            if (EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        [SerializeField]
        float sliderValue;

        public float minValue;
        public float maxValue = 1f;

        /// <summary>
        /// Setting this only stores the clamped number. Unity's Slider also rounds when
        /// wholeNumbers is set and raises onValueChanged, and neither exists here.
        /// </summary>
        public float value
        {
            get { return Mathf.Clamp(sliderValue, minValue, maxValue); }
            set { sliderValue = Mathf.Clamp(value, minValue, maxValue); }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

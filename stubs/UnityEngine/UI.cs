// Stand-in for the Unity engine (not rebuilt here): the UI components, their events, and the
// EventSystem whose current selection the host sets for the button it clicks.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray()) a();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public float horizontalNormalizedPosition;
        public float verticalNormalizedPosition;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable() => current = this;

        /// <summary>
        /// Only stores the object, unlike Unity, which also sends deselect and select events to the
        /// old and new selection.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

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

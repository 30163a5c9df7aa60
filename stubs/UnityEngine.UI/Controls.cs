// Stand-in for Unity's UI: text and images keep what scripts set; buttons, toggles, sliders and
// dropdowns raise their events as Unity's do (a value's setter raises onValueChanged when the value
// changes). Select makes the event system select the control. Not Unity itself.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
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
    }

    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight;
    }

    public struct Navigation
    {
        public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Navigation navigation;

        public void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool state = true;

        public bool isOn
        {
            get { return state; }
            set
            {
                if (state == value) return;
                state = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// minValue, maxValue and wholeNumbers are plain fields here, so setting them leaves value
        /// as it is; in Unity their setters clamp the current value again and may raise
        /// onValueChanged.
        /// </summary>
        public float minValue = 0;
        public float maxValue = 1;
        public bool wholeNumbers;
        float current;

        /// <summary>Kept between minValue and maxValue, and whole where wholeNumbers is set.</summary>
        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        int current;

        public int value
        {
            get { return current; }
            set
            {
                // Any int is accepted, because this stub has no options list to clamp it to;
                // Unity's Dropdown clamps value to the range of its options.
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

// Stand-in for UnityEngine.UI.Selectable and Button: a control a pointer can click.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>True when a pointer can use it: interactable, enabled and its object active.</summary>
        public bool IsInteractable()
        {
            return interactable && enabled && gameObject.activeInHierarchy;
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override Component CloneComponent()
        {
            var copy = (Button)base.CloneComponent();
            copy.onClick = (ButtonClickedEvent)onClick.Copy();
            return copy;
        }

        /// <summary>What a pointer click does (the host's "press"): runs onClick, unless the button cannot be used.</summary>
        public void Press()
        {
            if (IsInteractable()) onClick.Invoke();
        }
    }
}

// Stand-in for Unity's UI Button: a click invokes onClick while it is interactable.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Ignores eventData; Unity's Button reacts only to the left button.
            if (interactable && enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }

        internal override Component CloneTo(GameObject owner)
        {
            var clone = (Button) base.CloneTo(owner);
            clone.onClick = new UnityEvent();
            return clone;
        }
    }
}

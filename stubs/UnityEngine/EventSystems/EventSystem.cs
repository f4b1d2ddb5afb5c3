// Stand-in for Unity's EventSystem: whether the pointer is over the UI is state that the host sets.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public int pixelDragThreshold = 10;

        /// <summary>
        /// Set by the host while the pointer or a touch is over a UI element.
        /// </summary>
        public bool PointerOverUI;

        public static EventSystem current
        {
            get { return FindObjectOfType<EventSystem>(); }
        }

        public bool IsPointerOverGameObject()
        {
            return PointerOverUI;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return PointerOverUI;
        }
    }
}

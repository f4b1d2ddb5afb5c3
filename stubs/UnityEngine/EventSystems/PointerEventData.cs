// Stand-in for Unity's PointerEventData.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
            position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        public Vector2 position { get; set; }
    }
}

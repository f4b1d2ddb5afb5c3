// Stand-in for Unity's RectTransform: the transform of a UI element.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}

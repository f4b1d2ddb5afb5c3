// Stand-in for Unity's Touch: a finger on the screen, by the id it keeps while it is down.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId;
    }
}

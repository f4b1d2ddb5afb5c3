// Stand-in for Unity's Collider: a box of the given size at the transform, turned with it.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        public Bounds bounds
        {
            get { return Bounds.Around(transform, size); }
        }
    }
}

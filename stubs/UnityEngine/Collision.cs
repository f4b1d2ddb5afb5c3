// Stand-in for Unity's Collision: what OnCollisionEnter is told about the other side.
namespace UnityEngine
{
    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; private set; }
    }
}

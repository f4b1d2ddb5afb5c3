// Stand-in for Unity's Rigidbody: the physics step moves it by its velocity.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;
    }
}

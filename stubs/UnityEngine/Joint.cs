// Stand-in for Unity's Joint: a link to another body.
namespace UnityEngine
{
    public class Joint : Component
    {
        public Rigidbody connectedBody;
    }
}

// Stand-in for Unity's FixedJoint.
namespace UnityEngine
{
    public class FixedJoint : Joint
    {
    }
}

// Stand-in for Unity's ConfigurableJoint, with its angular motions.
namespace UnityEngine
{
    public enum ConfigurableJointMotion
    {
        Locked,
        Limited,
        Free
    }

    public class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion angularXMotion = ConfigurableJointMotion.Free;
        public ConfigurableJointMotion angularYMotion = ConfigurableJointMotion.Free;
        public ConfigurableJointMotion angularZMotion = ConfigurableJointMotion.Free;
    }
}

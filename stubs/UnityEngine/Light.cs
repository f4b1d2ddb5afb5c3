// Stand-in for Unity's Light.
namespace UnityEngine
{
    public enum LightShadows
    {
        None,
        Hard,
        Soft
    }

    public class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Soft;
    }
}

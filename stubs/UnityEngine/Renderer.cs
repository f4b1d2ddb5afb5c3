// Stand-in for Unity's Renderer: a box of the given size at the transform, visible while a
// camera sees its centre.
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Vector3 size = Vector3.one;
        public int lightmapIndex = -1;
        public Vector4 lightmapScaleOffset;
        public Material material;

        public Bounds bounds
        {
            get { return Bounds.Around(transform, size); }
        }

        public bool isVisible
        {
            get
            {
                return FindObjectsOfType<Camera>().Any(camera =>
                {
                    var point = camera.WorldToScreenPoint(transform.position);
                    return point.z > 0 && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
                });
            }
        }
    }
}

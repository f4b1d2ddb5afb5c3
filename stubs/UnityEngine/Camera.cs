// Stand-in for Unity's Camera: one plain orthographic projection and its inverse.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Half the height of the view in world units.
        /// </summary>
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(x => x.enabled); }
        }

        private float PixelsPerUnit
        {
            get { return Screen.height / (2f * orthographicSize); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var origin = transform.position
                         + transform.right * ((position.x - Screen.width / 2f) / PixelsPerUnit)
                         + transform.up * ((position.y - Screen.height / 2f) / PixelsPerUnit);
            return new Ray(origin, transform.forward);
        }

        /// <summary>
        /// x and y in pixels, z the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            return new Vector3(
                Vector3.Dot(offset, transform.right) * PixelsPerUnit + Screen.width / 2f,
                Vector3.Dot(offset, transform.up) * PixelsPerUnit + Screen.height / 2f,
                Vector3.Dot(offset, transform.forward));
        }
    }
}

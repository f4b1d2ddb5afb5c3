/*
 * Holds the world-space point and the transform struck by a camera ray.
 */
using UnityEngine;
#region

#endregion

public class CameraRayResult
{
        public Vector3 Point { get; set; }
        public Transform HitTransform { get; set; }
}

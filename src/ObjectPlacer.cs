/*
 * Casts a ray from the given camera through the mouse position and returns the first collider hit
 * within 1000 units. It returns null when nothing is hit.
 */
using UnityEngine;
#region

#endregion

public class ObjectPlacer : MonoBehaviour
{
    public static CameraRayResult GetPointOnMesh(Camera camera)
    {
        var ray = camera.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000f))
        {
            var rayResult = new CameraRayResult();
            rayResult.Point = hit.point;
            rayResult.HitTransform = hit.transform;

            return rayResult;
        }

        return null;
    }
}

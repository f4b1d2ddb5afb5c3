/*
 * Tags an area with a side number and tests whether a point falls within the world-space bounds of
 * this object's Renderer.
 */
using UnityEngine;
#region

#endregion

public class UnitDeploymentZone : MonoBehaviour
{
        public int Side;

        private Renderer _renderer;
        public Renderer Renderer
        {
            get { return _renderer ?? (_renderer = GetComponent<Renderer>()); }
        }

        public bool PointsIsInBounds(Vector3 position)
        {
            var bounds = Renderer.bounds;
            // Compares the point with the bounds' min and max corners through the Less and Greater
            // methods.
            return bounds.min.Less(position) && Renderer.bounds.max.Greater(position);
        }
}

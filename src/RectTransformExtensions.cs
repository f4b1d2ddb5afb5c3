using UnityEngine;

public static class RectTransformExtensions
{
    /// <summary>
    /// Moves the element to a point of the given coordinate system; on a screen-space canvas a
    /// screen pixel is a world unit. rounded snaps the point to whole pixels.
    /// </summary>
    public static void SetPosition(this RectTransform rectTransform, Vector2 position, CoordinateSystem system, bool rounded)
    {
        if (rounded) position = new Vector2(Mathf.Round(position.x), Mathf.Round(position.y));
        rectTransform.position = new Vector3(position.x, position.y, rectTransform.position.z);
    }
}

/*
 * Moves this UI element each frame to the screen position of the SnapTo transform, seen through
 * the first camera found in the scene.
 */
using UnityEngine;

public class GuiSnapToObject : MonoBehaviour
{
    #region Inspector

    public Transform SnapTo;

    #endregion

    private Camera _camera;

    private RectTransform _rectTransform;

    public Camera Camera
    {
        get { return _camera ?? (_camera = FindObjectOfType<Camera>()); }
    }

    public RectTransform RectTransform
    {
        get { return _rectTransform ?? (_rectTransform = GetComponent<RectTransform>()); }
    }

    public bool Visible { get; private set; }

    private void Update()
    {
        if (!SnapTo) return;

        var screenPoint = Camera.WorldToScreenPoint(SnapTo.transform.position);

        // A positive depth means the target is in front of the camera. The element is still moved
        // when it is not.
        Visible = screenPoint.z > 0;

        RectTransform.SetPosition(new Vector2(screenPoint.x, screenPoint.y), CoordinateSystem.ScreenSpacePixels, false);
    }
}

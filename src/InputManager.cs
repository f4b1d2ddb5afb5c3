/*
 * Turns held Fire1 input into deployment commands, at most once per 300 ms. Presses over UI are
 * ignored. Otherwise the point on a mesh under the main camera is passed, with its hit transform,
 * to the UnitDeploymentManager.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputManager : MonoBehaviour
{
    private UnitDeploymentManager _unitDeploymentManager;
    private DateTime _lastClickDt = new DateTime();
    private readonly TimeSpan _placeMinInterval = TimeSpan.FromMilliseconds(300);

    public UnitDeploymentManager UnitDeploymentManager
    {
        get { return _unitDeploymentManager ?? (_unitDeploymentManager = FindObjectOfType<UnitDeploymentManager>()); }
    }

    #region private methods

    private void Update()
    {
        if (Input.GetButton("Fire1") && DateTime.Now - _lastClickDt > _placeMinInterval)
        {
            // Returning before the timestamp is set means a press over UI does not start the 300
            // ms wait.
            if (IsTouchOverGui())
                return;

            var point = ObjectPlacer.GetPointOnMesh(Camera.main);

            // The timestamp is set even when nothing is hit, so a miss also starts the wait.
            _lastClickDt = DateTime.Now;

            if (point == null) return;

            UnitDeploymentManager.TryExecuteCommand(point.Point, point.HitTransform);
        }
    }

    #endregion

   public static bool IsTouchOverGui()
    {
        if (EventSystem.current.IsPointerOverGameObject())
            return true;

        bool isTouch = false;

        // A pointer over UI, or any single touch over UI, is enough to report true.
        for (int i = 0; i < Input.touchCount; i++)
        {
            bool current = EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId);

            if (current)
            {
                isTouch = true;
            }
        }

        return isTouch;
    }
}

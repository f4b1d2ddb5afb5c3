/*
 * While Fire1 is held and not over the GUI, raycasts from the main camera every frame and raises
 * ElementClicked with each hit.
 */
using System;
using UnityEngine;

public class Clicker : MonoBehaviour
{
    public event Action<CameraRayResult> ElementClicked;

    private void Update()
    {
        if (!Input.GetButton("Fire1")) return;

        // Checked before the raycast so taps on UI panels never reach the scene.
        if (InputManager.IsTouchOverGui() )return;

        CameraRayResult result = ObjectPlacer.GetPointOnMesh(Camera.main);

        if (result != null && ElementClicked != null)
        {
            ElementClicked(result);
        }
    }
}

/*
 * On start, applies TargetFps as the target frame rate when it is positive.
 */
using UnityEngine;

public class SetTargetFps : MonoBehaviour
{
    public int TargetFps = 60;

    private void Start()
    {
        if (TargetFps > 0)
            Application.targetFrameRate = TargetFps;
    }
}

/*
 * Forces Time.timeScale to TimeScale every frame and scales the physics step to match.
 */
using UnityEngine;

public class ConstTimeScale : MonoBehaviour
{
    public float TimeScale = 1f;

    private void Start()
    {
        Time.timeScale = TimeScale;
    }

    private void Update()
    {
        Time.timeScale = TimeScale;
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
    }
}

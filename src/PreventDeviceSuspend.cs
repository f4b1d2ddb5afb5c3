/*
 * On start, keeps the device screen from sleeping while the app runs.
 */
using UnityEngine;

public class PreventDeviceSuspend : MonoBehaviour
{
    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}

/*
 * Scales the EventSystem's drag threshold with screen density, so a drag must travel about the
 * same physical distance on any display.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemDragScaller : MonoBehaviour
{
    int referenceDPI = 100;
    float referencePixelDrag = 8f;

    void Start()
    {
        SetDragThreshold();
    }

    void SetDragThreshold()
    {
        int temp = EventSystem.current.pixelDragThreshold;
        // The rate is 8 pixels per 100 dpi, so 300 dpi gives a threshold of 24 and a reported dpi
        // of 0 gives 0.
        EventSystem.current.pixelDragThreshold = (int) Mathf.Round(Screen.dpi/
                                                                   referenceDPI*referencePixelDrag);
    }
}

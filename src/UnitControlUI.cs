/*
 * MonoBehaviour with an empty body, usable as a component on scene objects.
 */
using UnityEngine;
#region

#endregion

public class UnitControlUI : MonoBehaviour
{
    
}

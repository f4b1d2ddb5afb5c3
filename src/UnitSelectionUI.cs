/*
 * Provides public BeginSelect and Abort methods, both with empty bodies.
 */
using UnityEngine;
#region

#endregion

public class UnitSelectionUI : MonoBehaviour
{
    public void BeginSelect()
    {

    }

    public void Abort()
    {

    }
}

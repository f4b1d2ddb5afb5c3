/*
 * Identifies a placed unit and records its instantiated root and the UI entry that placed it.
 * UnitCore is looked up on the root first, then in the root's children, and cached.
 */
using UnityEngine;
#region

#endregion

public class UnitDeploymentMark : MonoBehaviour
{

    public Transform RootTransform { get; set; }

    public UnitEntryUI UnitEntryUI { get; set; }

    private UnitCore _unitCore;

    public UnitCore UnitCore
    {
        get
        {
            return _unitCore ?? (_unitCore = transform.root.GetComponent<UnitCore>() ?? transform.root.GetComponentInChildren<UnitCore>());
        }
    }
}

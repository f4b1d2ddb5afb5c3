/*
 * Tags a unit with its Side number and lazily caches the UnitCore on the same GameObject.
 */
using UnityEngine;

public class UnitMark : MonoBehaviour
{
    public int Side;
    private UnitCore _unitCore;

    public UnitCore UnitCore
    {
        get { return _unitCore ?? (_unitCore = GetComponent<UnitCore>()); }
    }
}

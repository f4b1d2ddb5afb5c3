/*
 * Holds per-level settings, such as whether both sides may place units.
 */
using UnityEngine;

public class LevelConfiguration : MonoBehaviour
{
    public bool AllowPlaceUnitsBothSides;

    public int LevelCash = 100;
    public int MaxUnitCount = 15;
}

/*
 * Asset holding the unit entries; CreateAssetMenu adds a "UnitConfiguration/Config Model" menu
 * item that creates files named UnitConfig.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "UnitConfig", menuName = "UnitConfiguration/Config Model", order = 1)]
public class UnitConfigurationListSO : ScriptableObject
{
    public List<UnitConfigurationEntrySO> UnitsConfigurations = new List<UnitConfigurationEntrySO>();
}

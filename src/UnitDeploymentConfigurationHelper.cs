/*
 * Fills each unit UI entry from the configuration with the same UnitType, setting its unlock
 * level, price, configuration and whether it may be placed, then refreshes it. An entry with no
 * match only logs a warning.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UnitDeploymentConfigurationHelper
{
    public static void Configure(List<UnitEntryUI> entryUis, LevelConfiguration configuration,
        UnitConfigurationListSO configurationListSo, int level, int maxUnlockedLevel, bool forceUnitAvailiable)
    {
        entryUis.ForEach(x =>
        {
            var configuration2 =
                configurationListSo.UnitsConfigurations.FirstOrDefault(
                    a => a.UnitType == x.UnitType);

            if (configuration2 != null)
            {
                var avialiableFrom = level >= configuration2.AvailableFromLevel;

                x.AvialiableFrom = configuration2.AvailableFromLevel;
                // Because && binds before ||, placement is allowed in any of three cases. First,
                // on a both-sides level, when the unit unlocks by the level after the highest
                // unlocked one (for example, maxUnlockedLevel 4 allows units from level 5).
                // Second, when level has reached the unit's unlock level. Third, when placement is
                // forced.
                x.AllowPlacement = configuration.AllowPlaceUnitsBothSides &&
                                   maxUnlockedLevel + 1 >= configuration2.AvailableFromLevel
                                   || avialiableFrom || forceUnitAvailiable;
                x.Price = configuration2.Price;
                x.UnitConfigurationSo = configuration2;
                x.Refresh();
            }
            else
            {
                Debug.LogWarningFormat("No UnitConfigurationListSO for {0}", x.UnitType);
            }
        });
    }
}

using UnityEngine;

/// <summary>
/// In battle it points the unit's TabsAIMelee at the closest enemy while the unit lives, and
/// stops it once the unit is dead.
/// </summary>
public class UnitControllerBase : MonoBehaviour
{
    public UnitConfigurationEntrySO Configuration { get; private set; }

    private UnitCore _unitCore;

    public UnitCore UnitCore
    {
        get { return _unitCore ?? (_unitCore = GetComponent<UnitCore>()); }
    }

    private TabsAIMelee _tabsAiMelee;

    public TabsAIMelee TabsAIMelee
    {
        get { return _tabsAiMelee ?? (_tabsAiMelee = GetComponent<TabsAIMelee>()); }
    }

    public void Configure(UnitConfigurationEntrySO configuration)
    {
        Configuration = configuration;
    }

    private void Update()
    {
        if (TabsAIMelee == null || UnitCore.GameManager.GameState != GameStateEnum.Battle) return;

        if (!UnitCore.IsAlive)
        {
            TabsAIMelee.enabled = false;
            return;
        }

        var enemy = UnitCore.GetClosestEnemy();
        if (enemy != null)
        {
            TabsAIMelee.MoveTarget = enemy.transform;
        }
    }
}

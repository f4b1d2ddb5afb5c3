using System.Linq;
using UnityEngine;

/// <summary>
/// Hides the unit buttons whose unit type has no configuration.
/// </summary>
public class UnitDeploymentFilter : MonoBehaviour
{
    private UnitDeploymentManager _unitDeploymentManager;

    public UnitDeploymentManager UnitDeploymentManager
    {
        get { return _unitDeploymentManager ?? (_unitDeploymentManager = FindObjectOfType<UnitDeploymentManager>()); }
    }

    public void Filter()
    {
        var configurations = UnitDeploymentManager.UnitConfigurationListSo.UnitsConfigurations;
        GetComponentsInChildren<UnitEntryUI>(true).ToList().ForEach(x =>
        {
            if (configurations.Any(c => c.UnitType == x.UnitType)) return;

            x.Disabled = true;
            x.gameObject.SetActive(false);
        });
    }
}

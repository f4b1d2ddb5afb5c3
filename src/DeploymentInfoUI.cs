/*
 * Keeps a side's cash and units-left labels current. On Start it subscribes Refresh to the side's
 * cash manager events and fills both labels once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one side's cash and units left.
/// </summary>
public class DeploymentInfoUI : MonoBehaviour
{
    public int Side = 1;
    public Text CashText;
    public Text UnitsText;

    private CashManager _cashManager;

    public CashManager CashManager
    {
        // The first read gets the cash manager for Side from the scene's UnitDeploymentManager.
        get { return _cashManager ?? (_cashManager = FindObjectOfType<UnitDeploymentManager>().GetCashManager(Side)); }
    }

    private void Start()
    {
        CashManager.CashLevelChanged += Refresh;
        CashManager.UnitCountChanged += Refresh;
        Refresh();
    }

    private void Refresh()
    {
        CashText.text = string.Format("Cash: {0}", CashManager.CashLeft);
        UnitsText.text = string.Format("Units left: {0}", CashManager.UnitsLeft);
    }
}

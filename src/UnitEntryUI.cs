using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One unit button of the deployment panel.
/// </summary>
public class UnitEntryUI : MonoBehaviour, IPointerClickHandler
{
    public UnitTypeEnum UnitType;
    public Transform Prefab;
    public int Price;
    public int AvialiableFrom;
    public bool AllowPlacement;
    public UnitConfigurationEntrySO UnitConfigurationSo;
    public bool Disabled;

    public Text NameText;
    public Text PriceText;
    public Image BackgroundImage;
    public Transform LockedMark;
    public Color InactiveColor = Color.white;

    public event Action<UnitEntryUI> Click;

    private UnitDeploymentManager _unitDeploymentManager;

    public UnitDeploymentManager UnitDeploymentManager
    {
        get { return _unitDeploymentManager ?? (_unitDeploymentManager = FindObjectOfType<UnitDeploymentManager>()); }
    }

    /// <summary>
    /// A locked entry warns instead of raising Click.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!AllowPlacement)
        {
            MessageBoxUI.ShowMessage(string.Format("Unit available from level {0}", AvialiableFrom), MessageTypeEnum.Warning);
            return;
        }

        if (Click != null) Click(this);
    }

    public void MarkActive()
    {
        BackgroundImage.color = UnitDeploymentManager.ActiveEntryColorMark;
    }

    public void MarkInactive()
    {
        BackgroundImage.color = InactiveColor;
    }

    public void Refresh()
    {
        NameText.text = UnitConfigurationSo.Name;
        PriceText.text = Price.ToString();
        LockedMark.gameObject.SetActive(!AllowPlacement);
    }
}

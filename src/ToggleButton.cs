/*
 * A button that flips IsOn on each click, raises StatusChanged with the new state and swaps
 * ToggleImage between OnSprite and OffSprite. Start applies the sprite for the initial IsOn set in
 * the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ToggleButton : MonoBehaviour
{
    public bool IsOn;
    public Sprite OnSprite;
    public Sprite OffSprite;

    public Image ToggleImage;


    private Button _button;

    public event Action<ToggleButton, bool> StatusChanged;

    public Button Button
    {
        get { return _button ?? (_button = GetComponent<Button>()); }
    }

    private void Start()
    {
        Button.onClick.AddListener(ToggleClick);
        Refresh();
    }

    private void ToggleClick()
    {
        // Flipped before the event, so handlers receive the new value.
        IsOn = !IsOn;
        if (StatusChanged != null)
        {
            StatusChanged(this, IsOn);
        }
        Refresh();
    }

    private void Refresh()
    {
        // The sprite is left unchanged unless the image and both sprites are assigned.
        if (ToggleImage && OnSprite && OffSprite)
        {
            ToggleImage.sprite = IsOn ? OnSprite : OffSprite;
        }
    }

    public void Enable()
    {
        Button.interactable = true;
    }

    public void Disable()
    {
        Button.interactable = false;
    }
}

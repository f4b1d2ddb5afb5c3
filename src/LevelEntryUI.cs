/*
 * A tile in a level list. Configure stores the level and whether it can be played, then shows the
 * locked or unlocked sprite and the level number. A pointer click raises Clicked with the tile.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelEntryUI : MonoBehaviour, IPointerClickHandler
{
    private Text _numberText;
    public event Action<LevelEntryUI> Clicked;

    public Sprite LockedSprite;
    public Sprite UnlockedSprite;

    public Image LockedImage;
    public LevelModel Model { get; private set; }

    public bool CanPlay { get; private set; }

    public Text NumberText
    {
        get { return _numberText ?? (_numberText = GetComponentInChildren<Text>()); }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks raise the event even when CanPlay is false, so listeners decide what a locked
        // tile does.
        if (Clicked != null)
        {
            Clicked(this);
        }
    }

    public void Configure(LevelModel model, bool canPlay)
    {
        Model = model;
        CanPlay = canPlay;
        Refresh();
    }

    private void Refresh()
    {
        LockedImage.sprite = CanPlay ? UnlockedSprite : LockedSprite;
        // Number is shown plus one, so Number 0 reads "1".
        NumberText.text = (Model.Number + 1).ToString();
    }
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main scene's level select: one entry a level, paged by the grid. A level can be played
/// when it is the first, is unlocked, or follows an unlocked level.
/// </summary>
public class LevelSelectUI : MonoBehaviour
{
    public Transform Panel;
    public ScrollableGrid Grid;
    public LevelEntryUI EntryPrefab;

    private List<LevelEntryUI> _entries;

    /// <summary>
    /// Opens by itself when a level's Continue asked for it.
    /// </summary>
    private void Start()
    {
        if (LevelPersistent.OpenLevelSelect)
        {
            LevelPersistent.OpenLevelSelect = false;
            Show();
        }
    }

    /// <summary>
    /// Reads the levels from storage again, so an unlock made elsewhere shows.
    /// </summary>
    public void Show()
    {
        Panel.gameObject.SetActive(true);
        var models = GameStorageManager.AllLevelsModels;

        if (_entries == null)
        {
            _entries = models.Select(x => CreateEntry()).ToList();
        }

        for (var i = 0; i < models.Count; i++)
        {
            var canPlay = i == 0 || models[i].IsUnlocked || models[i - 1].IsUnlocked;
            _entries[i].Configure(models[i], canPlay);
        }

        Grid.AssignElements(_entries.Select(x => x.transform).ToList());
    }

    public void Hide()
    {
        Panel.gameObject.SetActive(false);
    }

    private LevelEntryUI CreateEntry()
    {
        var entry = Instantiate(EntryPrefab);
        entry.transform.SetParent(Grid.transform, false);
        entry.Clicked += Entry_Clicked;
        return entry;
    }

    private void Entry_Clicked(LevelEntryUI entry)
    {
        if (!entry.CanPlay)
        {
            MessageBoxUI.ShowMessage("Level is locked !", MessageTypeEnum.Warning);
            return;
        }

        var sceneName = "Level" + entry.Model.Number;
        LevelPersistent.SaveLevel(sceneName, entry.Model.Number);
        SceneManager.LoadScene(sceneName);
    }
}

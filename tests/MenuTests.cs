/*
 * Walks the main menu: the paged level list, level unlocks stored in PlayerPrefs under LevelsKey,
 * and the hidden god mode panel. Entry finds a level entry by the number it shows. That number is
 * one more than the zero-based level, so entry 1 loads Level0 and entry 2 loads Level1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    private static LevelEntryUI Entry(int shown)
    {
        return Object.FindObjectsOfType<LevelEntryUI>().Single(x => x.NumberText.text == shown.ToString());
    }

    [Fact]
    public void Job7_LevelSelect()
    {
        Host.Start();
        Host.Click("Play");
        var entries = Object.FindObjectsOfType<LevelEntryUI>();
        Assert.Equal(Enumerable.Range(1, 10).Select(x => x.ToString()), entries.Select(x => x.NumberText.text));
        Assert.Equal("playable", Entry(1).LockedImage.sprite.name);
        Assert.Equal("locked", Entry(2).LockedImage.sprite.name);

        // Two Next clicks reach the third and last page, which starts at 21 and has Next disabled.
        // That matches 30 levels in pages of 10.
        Host.Click("Next");
        Host.Click("Next");
        Assert.Equal("21", Object.FindObjectsOfType<LevelEntryUI>().First().NumberText.text);
        Assert.False(GameObject.Find("Next").GetComponent<UnityEngine.UI.Button>().interactable);
        Host.Click("Prev");
        Host.Click("Prev");

        Host.Click("2");
        Assert.Equal("Level is locked !", Play.Message);
        Host.Click("1");
        Assert.Equal("Level0", SceneManager.GetActiveScene().name);
        Assert.Equal(0, LevelPersistent.LevelNumber);
    }

    [Fact]
    public void ContinueAfterAWinOpensTheLevelSelectWithTheNextLevelPlayable()
    {
        Play.Level(0);
        Play.Place("Spearman", 0, 5);
        Host.Click("StartBattle");
        Play.Find<UnitMark>().UnitCore.Health.DrainHp();
        // 1.6 seconds covers the end window's delay before Continue can be clicked.
        Host.Wait(1.6f);
        Host.Click("Continue");

        // Winning level 0 makes entry 2 playable and leaves entry 3 locked.
        Assert.True(Entry(1).CanPlay);
        Assert.True(Entry(2).CanPlay);
        Assert.False(Entry(3).CanPlay);
        Assert.False(LevelPersistent.OpenLevelSelect);
        Host.Click("3");
        Assert.Equal("Level is locked !", Play.Message);
        Host.Click("2");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Equal("Level1", LevelPersistent.LoadedLevel);
    }

    [Fact]
    public void Job8_LevelProgress()
    {
        PlayerPrefs.DeleteAll();
        // With nothing stored, all 30 levels start locked, level 0 included.
        Assert.Equal(30, GameStorageManager.AllLevelsModels.Count(x => !x.IsUnlocked));
        GameStorageManager.UnlockLevel(4);
        GameStorageManager.UnlockLevel(2);
        // Unlocking 4 then 2 leaves 3 locked, so each unlock affects only its own level. 99 lies
        // past the 30 levels and is not unlocked.
        GameStorageManager.UnlockLevel(99);

        Assert.Contains("\"IsUnlocked\":true", PlayerPrefs.GetString("LevelsKey"));
        Assert.Equal(4, GameStorageManager.MaxUnlockedLevel());
        Assert.True(GameStorageManager.IsLevelUnlocked(2));
        Assert.False(GameStorageManager.IsLevelUnlocked(3));
        Assert.False(GameStorageManager.IsLevelUnlocked(99));
    }

    [Theory]
    [InlineData("not json")]
    [InlineData("[{\"IsUnlocked\":true,\"Number\":0}]")]
    [InlineData("null")]
    public void UnreadableOrShortProgressResetsToAllLocked(string stored)
    {
        PlayerPrefs.SetString("LevelsKey", stored);

        // Garbage, a list shorter than 30 entries and a JSON null all end as 30 locked levels,
        // with MaxUnlockedLevel 0.
        Assert.Equal(0, GameStorageManager.MaxUnlockedLevel());
        Assert.False(GameStorageManager.IsLevelUnlocked(0));
        Assert.Equal(30, GameStorageManager.AllLevelsModels.Count);
    }

    [Fact]
    public void Job9_GodMode()
    {
        Host.Start();
        for (var i = 0; i < 10; i++) Host.Click("GodModeCaller");
        Assert.Null(GameObject.Find("GodModePanel"));
        // The panel opens on the eleventh click, not the tenth.
        Host.Click("GodModeCaller");
        Assert.NotNull(GameObject.Find("GodModePanel"));

        Host.Type("GodModePassword", "wrong");
        Host.Click("GodModeAccept");
        Assert.NotNull(GameObject.Find("GodModePanel"));
        // A wrong password keeps the panel open and unlocks nothing.
        Assert.False(GameStorageManager.IsLevelUnlocked(29));

        Host.Type("GodModePassword", "dupa123");
        Host.Click("GodModeAccept");
        // The right password closes the panel and unlocks every level, so entry 10 is playable
        // too.
        Assert.Null(GameObject.Find("GodModePanel"));
        Host.Click("Play");
        Assert.All(GameStorageManager.AllLevelsModels, x => Assert.True(x.IsUnlocked));
        Assert.True(Entry(10).CanPlay);
    }

    [Fact]
    public void GodModeClicksResetEveryFiveSeconds()
    {
        Host.Start();
        Host.Wait(4.9f);
        // Starting at 4.9 seconds puts the five-second reset inside this run of clicks, so the
        // eleventh click does not open the panel.
        for (var i = 0; i < 10; i++) Host.Click("GodModeCaller");
        Host.Click("GodModeCaller");
        Assert.Null(GameObject.Find("GodModePanel"));
    }
}

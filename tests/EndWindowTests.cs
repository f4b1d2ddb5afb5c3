/*
 * Plays each way a battle can end and checks the end window. It covers the window's title, which
 * buttons it shows, and what Restart, Continue and the ad button do. Fall builds the battle,
 * drains the listed sides and waits in two steps, so every test reaches the panel only after it
 * appears. A button counts as shown when GameObject.Find can find it by name.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndWindowTests
{
    private static string Title
    {
        get { return Play.Find<EndWndUI>().TitleText.text; }
    }

    private static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>
    /// Level n with one spearman placed and the battle started; then the named sides fall.
    /// </summary>
    private static void Fall(int level, bool bothSides, params int[] sides)
    {
        // Play.BothSides is passed as the setup callback only when a two-sided level is wanted.
        Play.Level(level, bothSides ? (System.Action) Play.BothSides : null);
        Play.Place("Spearman", 0, 5);
        Host.Click("StartBattle");
        foreach (var unit in Object.FindObjectsOfType<UnitCore>())
        {
            // Only units whose side is listed are drained. Listing 2 and 1 drains every unit,
            // which gives a stalemate.
            if (System.Array.IndexOf(sides, unit.UnitMark.Side) >= 0) unit.Health.DrainHp();
        }
        Host.Wait(1.4f);
        // The panel must still be hidden at 1.4 seconds and shown by 1.6, so its delay lies
        // between the two.
        Assert.False(Shown("EndPanel"));
        Host.Wait(0.2f);
    }

    [Fact]
    public void Job6_EndWindow()
    {
        Fall(0, false, 2);
        Assert.Equal("VICTORY !", Title);
        Assert.True(GameStorageManager.IsLevelUnlocked(0));

        Host.Click("Restart");
        // Restart reloads Level0 with the panel gone.
        Assert.Equal("Level0", SceneManager.GetActiveScene().name);
        Assert.False(Shown("EndPanel"));

        Fall(0, false, 2);
        Host.Click("Continue");
        // Continue after a win goes to MainScene with the level select open.
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
        Assert.True(Shown("LevelSelectPanel"));
    }

    [Theory]
    [InlineData(0, false, new[] { 1 }, "DEFEAT !", false)]
    [InlineData(1, false, new[] { 1 }, "DEFEAT !", true)]
    [InlineData(1, true, new[] { 2 }, "TEAM BLUE WINS !", false)]
    [InlineData(1, true, new[] { 1 }, "TEAM RED WINS !", false)]
    [InlineData(1, false, new[] { 2, 1 }, "STALEMATE", false)]
    public void ResultBranches(int level, bool bothSides, int[] sides, string title, bool adButton)
    {
        Fall(level, bothSides, sides);

        Assert.Equal(title, Title);
        // The rows expect the ad button only for a one-sided defeat on level 1, not on level 0.
        Assert.Equal(adButton, Shown("UnlockForAd"));
        // Continue is shown only for a win.
        Assert.Equal(title == "VICTORY !", Shown("Continue"));
    }

    [Theory]
    [InlineData(null, "Ads is not loaded!. Try again in a moment")]
    [InlineData(ShowResult.Finished, "The ad was successfully shown. Level Unlocked !")]
    [InlineData(ShowResult.Skipped, "Ad skipped. Level is still locked")]
    [InlineData(ShowResult.Failed, "There is and error during ad playback. Try again in a moment")]
    public void AdButton(ShowResult? result, string message)
    {
        Fall(1, false, 1);
        // The null row leaves the ad unprepared. Only a Finished result unlocks level 1 and swaps
        // the ad button for Continue.
        if (result.HasValue) Advertisement.ReadyForTest(result.Value);
        Host.Click("UnlockForAd");

        var finished = result == ShowResult.Finished;
        Assert.Equal(message, Play.Message);
        Assert.Equal(finished, GameStorageManager.IsLevelUnlocked(1));
        Assert.Equal(finished, Shown("Continue"));
        Assert.Equal(!finished, Shown("UnlockForAd"));
    }
}

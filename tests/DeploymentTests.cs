/*
 * Checks unit placement and deletion during deployment, using Play taps and Host button clicks.
 * Cash and unit counts are read per side through Play.Cash and Play.Units. The asserted numbers
 * fix level 0's economy for side 1: 150 cash and 5 unit slots, with a spearman costing 30 cash and
 * one slot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class DeploymentTests
{
    [Fact]
    public void Job1_DeployUnits()
    {
        Play.Level(0);
        Play.Place("Spearman", 0, 5);

        Assert.Equal(1, Play.Units(1));
        Assert.Equal(120, Play.Cash(1).CashLeft);
        Assert.Equal(4, Play.Cash(1).UnitsLeft);
        // The Cash and Units labels must show the same values as the side's cash state.
        Assert.Equal("Cash: 120", GameObject.Find("Cash").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("Units left: 4", GameObject.Find("Units").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void TapsOutsideZonesOrOverTheUIPlaceNothing()
    {
        Play.Level(0);
        // (0, 0) lies outside every deployment zone, so nothing is placed.
        Play.Place("Spearman", 0, 0);
        Play.Find<EventSystem>().PointerOverUI = true;
        // With the pointer over UI, a tap inside a zone is ignored as well, so cash stays at the
        // full 150.
        Play.Tap(0, 5);

        Assert.Equal(0, Play.Units(1));
        Assert.Equal(150, Play.Cash(1).CashLeft);
    }

    [Fact]
    public void CashUnitLimitAndLockedEntriesWarn()
    {
        Play.Level(0, () => { Play.Find<LevelConfiguration>().LevelCash = 60; });
        Play.Place("Catapult", -2, 5);
        // With 60 cash, one catapult fits but a second is refused.
        Play.Tap(2, 5);
        Assert.Equal("Not enought cash !", Play.Message);
        Assert.Equal(1, Play.Units(1));

        // A second Play.Level call starts from a fresh level, since the count below is 1 again
        // rather than 2.
        Play.Level(0, () => { Play.Find<LevelConfiguration>().MaxUnitCount = 1; });
        Play.Place("Spearman", -2, 5);
        // MaxUnitCount 1 admits only the first spearman.
        Play.Tap(2, 5);
        Assert.Equal("Unit limit exceded !", Play.Message);
        Assert.Equal(1, Play.Units(1));

        Host.Click("Archer");
        Assert.Equal("Unit available from level 2", Play.Message);
        // A locked entry only warns and leaves the spearman tool selected.
        Assert.Equal(UnitTypeEnum.Spearman, Play.Find<UnitDeploymentManager>().SelectedTool.UnitType);
    }

    [Fact]
    public void SideFollowsZoneOnlyOnTwoSidedLevels()
    {
        Play.Level(0);
        Play.Place("Spearman", 0, -4);
        // On a one-sided level, a tap at (0, -4) still places for side 1 and charges side 1.
        Assert.Equal(1, Play.Units(1));
        Assert.Equal(120, Play.Cash(1).CashLeft);

        Play.Level(0, Play.BothSides);
        Play.Place("Spearman", 0, -4);
        // On a two-sided level, the same tap places for side 2 and leaves side 1 at 150. Units(2)
        // is 2 because side 2 already holds the level's own unit.
        Assert.Equal(2, Play.Units(2));
        Assert.Equal(120, Play.Cash(2).CashLeft);
        Assert.Equal(150, Play.Cash(1).CashLeft);
    }

    [Fact]
    public void Job2_DeleteUnits()
    {
        Play.Level(0);
        var manager = Play.Find<UnitDeploymentManager>();
        Play.Place("Spearman", -2, 5);
        // Two spearmen now stand at (-2, 5) and (2, 5), leaving 90 cash and 3 slots.
        Play.Tap(2, 5);

        Host.Click("DeleteTool");
        // Deleting one refunds a spearman: cash goes from 90 to 120 and slots from 3 to 4.
        Play.Tap(2, 5);
        Assert.Equal(1, Play.Units(1));
        Assert.Equal(120, Play.Cash(1).CashLeft);
        Assert.Equal(4, Play.Cash(1).UnitsLeft);

        // A delete tap here leaves side 2's unit count unchanged.
        Play.Tap(0, -5);
        Assert.Equal(1, Play.Units(2));

        Host.Click("DeleteAll");
        // DeleteAll restores side 1's full 150 cash and 5 slots and drops the delete tool.
        Assert.Equal(0, Play.Units(1));
        Assert.Equal(150, Play.Cash(1).CashLeft);
        Assert.Equal(5, Play.Cash(1).UnitsLeft);
        Assert.False(manager.IsDeleteToolSelected);

        Host.Click("Spearman");
        Host.Click("Deselect");
        // Deselect clears the tool and returns the entry's tint to white. The one UnitMark left is
        // the level's own unit.
        Assert.Null(manager.SelectedTool);
        Assert.Equal(Color.white, GameObject.Find("SpearmanEntry").GetComponent<UnityEngine.UI.Image>().color);
        Assert.Single(Object.FindObjectsOfType<UnitMark>());
    }
}

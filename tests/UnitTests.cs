/*
 * Plays level 0 through the Play helpers and checks that taps select and deselect units, and that
 * a unit's queries pick the nearest enemy, the nearest friend and damaged units by distance and
 * health.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UnitTests
{
    [Fact]
    public void Job10_UnitSelection()
    {
        Play.Level(0);
        var manager = Play.Find<UnitManager>();
        UnitMark selected = null;
        var deselected = 0;
        manager.UnitSelected += x => { selected = x; };
        manager.UnitDeseleted += () => { deselected++; };

        // The unit at ground point 0, -5 is on side 2; tapping empty ground at the origin then
        // raises one deselect.
        Play.Tap(0, -5);
        Assert.Equal(2, selected.Side);
        Play.Tap(0, 0);
        Assert.Equal(1, deselected);
    }

    [Fact]
    public void Job11_UnitQueries()
    {
        Play.Level(0);
        Play.Place("Spearman", 0, 5);
        // The test later finds friendly units at x 3 and 5, which are 3 and 5 away from the first.
        Play.Tap(3, 5);
        Play.Tap(5, 5);
        EngineLoop.Frame();
        var units = Object.FindObjectsOfType<UnitCore>().ToList();
        var enemy = units.Single(x => x.UnitMark.Side == 2);
        var first = units.Single(x => x.transform.position.x == 0 && x.UnitMark.Side == 1);
        var near = units.Single(x => x.transform.position.x == 3);
        var far = units.Single(x => x.transform.position.x == 5);

        Assert.Equal(enemy.UnitMark, first.GetClosestEnemy());
        Assert.Equal(near.UnitMark, first.GetClosesdFriendly());
        Assert.Null(first.GetClosesdDamagedFriendly());

        far.Health.Hp = 500;
        first.Health.Hp = 500;
        Assert.Equal(far.UnitMark, first.GetClosesdDamagedFriendly());
        // The radius counts from first: at 4 only first qualifies, and at 6 far, 5 away, joins it.
        Assert.Equal(new[] { first.UnitMark }, first.GetDamagedUnits(4));
        Assert.Equal(2, first.GetDamagedUnits(6).Count());

        enemy.Health.DrainHp();
        Assert.Null(first.GetClosestEnemy());
    }
}

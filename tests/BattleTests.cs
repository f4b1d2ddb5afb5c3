/*
 * Runs battle scenarios on level 0 from end to end. Units are placed through Play and the battle
 * is started with the StartBattle button through Host. The test then advances time or drains
 * health and checks game state, events and unit components. Listeners for UnitManager's Victory
 * and StaleMate and for CannonScript.Fired are attached before the battle starts, because those
 * events are raised while it runs.
 */
using System.Linq;
using RootMotion.Dynamics;
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void Job3_StartBattle()
    {
        Play.Level(0);
        var gameManager = Play.Find<GameManager>();
        Host.Click("StartBattle");
        // Starting with nothing placed is refused with a message and leaves the game in
        // Deployment.
        Assert.Equal("You must place at least one unit !", Play.Message);
        Assert.Equal(GameStateEnum.Deployment, gameManager.GameState);

        Play.Place("Spearman", 0, 5);
        Host.Click("StartBattle");
        Assert.Equal(GameStateEnum.Battle, gameManager.GameState);
        Assert.Equal("BattleMusic", Play.Find<BattleMusic>().AudioSource.clip.name);
        var units = Object.FindObjectsOfType<UnitCore>();
        // Once the battle starts, the first found unit's weapon must not collide with the second
        // found unit's body collider.
        Assert.True(Physics.GetIgnoreCollision(units[0].GetComponentInChildren<WeaponScript>().WeaponColliders[0], units[1].Collider));
    }

    [Fact]
    public void TwoSidedStartNeedsBothSidesUnlessForced()
    {
        Play.Level(0, () =>
        {
            Play.BothSides();
            // The setup callback runs inside Play.Level. Deactivating the level's own unit leaves
            // both sides empty, so the first refusal names the blue team.
            Play.Find<UnitMark>().gameObject.SetActive(false);
        });
        var gameManager = Play.Find<GameManager>();
        Host.Click("StartBattle");
        Assert.Equal("Place at least one blue team unit to start battle !", Play.Message);

        Play.Place("Spearman", 0, 5);
        Host.Click("StartBattle");
        // A spearman at (0, 5) counts for blue, side 1, so the refusal moves on to red.
        Assert.Equal("Place at least one red team unit to start battle !", Play.Message);
        Assert.Equal(GameStateEnum.Deployment, gameManager.GameState);

        // Passing true skips the both-sides requirement.
        gameManager.TryStartBattle(true);
        Assert.Equal(GameStateEnum.Battle, gameManager.GameState);
    }

    [Fact]
    public void Job4_Battle()
    {
        Play.Level(0);
        var victories = 0;
        // Victory passes the winning side as an int. Side 1 is the side of the units this test
        // places.
        Play.Find<UnitManager>().Victory += side => { victories = side; };
        // Found before anything is placed, so this is the level's own unit.
        var enemy = Play.Find<UnitCore>();
        Play.Place("Spearman", -1, 5);
        // With the spearman tool still selected, each tap places another one, so three spearmen
        // fight here.
        Play.Tap(0, 5);
        Play.Tap(1, 5);
        Host.Click("StartBattle");
        // The test relies on ten seconds of game time being enough for three spearmen to kill the
        // single enemy.
        Host.Wait(10);

        Assert.False(enemy.IsAlive);
        Assert.True(enemy.PuppetMaster.IsFrozen);
        Assert.True(enemy.GetComponentInChildren<WeaponScript>().Disabled);
        Assert.Equal(1, victories);
        Assert.Contains(Object.FindObjectsOfType<UnitCore>(), x => x.UnitMark.Side == 1 && x.IsAlive);
    }

    [Fact]
    public void BothSidesFallingIsAStalemate()
    {
        Play.Level(0);
        var stalemate = false;
        Play.Find<UnitManager>().StaleMate += () => { stalemate = true; };
        Play.Place("Spearman", 0, 5);
        Host.Click("StartBattle");
        // Draining every unit, the placed one and the level's own, leaves no side standing.
        // StaleMate must fire during these calls, since no time passes before the assertion.
        foreach (var unit in Object.FindObjectsOfType<UnitCore>()) unit.Health.DrainHp();

        Assert.True(stalemate);
    }

    [Fact]
    public void OnlyVitalPartsDrainTheUnit()
    {
        Play.Level(0);
        // Nothing is placed, so StartBattle is refused, but the level's own unit is still there to
        // damage.
        Host.Click("StartBattle");
        var unit = Play.Find<UnitCore>();
        var parts = unit.RagdollManager.ElementHealths;

        parts.First(x => x.BodyPartTypeType == BodyPartTypeEnum.UpperArmL).TakeDamage(100);
        Assert.True(unit.IsAlive);
        // A 100-point upper-arm hit costs 100 hp, taking 1000 to 900, and does not kill.
        Assert.Equal(900, unit.Health.Hp);

        parts.First(x => x.BodyPartTypeType == BodyPartTypeEnum.CalfR).TakeDamage(0);
        // A zero-damage calf hit still takes one hp, 900 to 899.
        Assert.Equal(899, unit.Health.Hp);

        parts.First(x => x.BodyPartTypeType == BodyPartTypeEnum.Head).TakeDamage(100);
        // A 100-point head hit kills although 899 hp remain, and it also disables the weapon.
        Assert.False(unit.IsAlive);
        Assert.True(unit.GetComponentInChildren<WeaponScript>().Disabled);
    }

    [Fact]
    public void Job5_Catapult()
    {
        Play.Level(0);
        var enemy = Play.Find<UnitCore>();
        Play.Place("Catapult", 0, 5);
        // Single throws unless exactly one catapult exists, and that is the one just placed.
        var catapult = Object.FindObjectsOfType<CannonAnimator>().Single();
        var shots = 0;
        // Subscribed before the battle so that shots fired during the wait are counted.
        catapult.CannonScript.Fired += () => { shots++; };
        Host.Click("StartBattle");
        Host.Wait(8);

        Assert.True(shots > 0);
        Assert.Equal("Catapult_shot", catapult.WeaponAnimator.PlayedState);
        Assert.True(enemy.Health.Hp < 1000);
    }
}

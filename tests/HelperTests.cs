/*
 * Covers the shared helpers: collection and enum helpers, child lookups, the TimedAction timer,
 * and the coroutine helpers under scaled and unscaled time. It also covers ScriptManager's cached
 * component lookups and reading the level number from a scene name. Runner resets the engine loop
 * and returns a bare MonoBehaviour that hosts coroutines and components. Time then advances
 * through EngineLoop.Frame or Host.Wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Levels;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HelperTests
{
    private static MonoBehaviour Runner()
    {
        EngineLoop.Reset();
        return new GameObject("Runner").AddComponent<MonoBehaviour>();
    }

    [Fact]
    public void Job13_Helpers()
    {
        Assert.Null(Helper.GetRandRandElement<string>(null));
        // A one-item list gives its only item, whatever the random pick.
        Assert.Equal("only", Helper.GetRandRandElement(new List<string> { "only" }));
        Assert.Equal("Thigh Right", EnumHelper.RagdollPartEnumToStrName(BodyPartTypeEnum.ThighR));
        // A value outside the handled body parts throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => EnumHelper.RagdollPartEnumToStrName((BodyPartTypeEnum) 16));
        var args = new ValueChangedEventArgs<int>(2, 1);
        // The constructor takes the new value first, so OldValue is 1.
        Assert.Equal(1, args.OldValue);
        Assert.Null(((ValueChangedEventArgs) args).NewValue);

        var runner = Runner();
        var parent = runner.transform;
        parent.gameObject.AddComponent<Text>();
        var child = new GameObject("Child").AddComponent<Text>();
        child.transform.SetParent(parent);
        new GameObject("Grandchild").transform.SetParent(child.transform);
        var visited = 0;
        Helper.EnumerateChildren(parent, x => { visited++; });
        // A chain of parent, child and grandchild yields a single visit.
        Assert.Equal(1, visited);
        // The two Text components sit on the parent and on the child, and both calls find both.
        Assert.Equal(2, Helper.GetElementsFrom<Text>(true, true, parent).Count);
        Assert.Equal(2, Helper.GetElementsFrom<Text>(false, true, new List<Transform> { parent }).Count);
        LevelPersistent.SaveLevel("Menu");
        // A scene name with no level number stores -1.
        Assert.Equal(-1, LevelPersistent.LevelNumber);
    }

    [Fact]
    public void TimedActionFiresOnlyPastItsTimeAndDropsTheOvershoot()
    {
        var action = new TimedAction();
        action.Update(1f);
        // Update(1) reaches exactly 1, which is not past a time of 1.
        Assert.False(action.TryReset(1f));
        action.Update(0.3f);
        Assert.True(action.TryReset(1f));
        // After the reset at 1.3, the 0.3 overshoot is dropped. Had it been kept, TryReset(0)
        // would fire.
        Assert.False(action.TryReset(0f));
    }

    [Fact]
    public void CoroutineHelpersFollowScaledOrRealTime()
    {
        var runner = Runner();
        // All three coroutines below must finish within six frames although scaled time is
        // stopped.
        Time.timeScale = 0;
        var waited = false;
        var lerped = new List<float>();
        runner.StartCoroutine(Helper.Wait(0.1f, () => { waited = true; }));
        runner.StartCoroutine(Helper.LerpValueCor(0, 1, 10, lerped.Add, TimeScaleEnum.Unscaled));
        var group = runner.gameObject.AddComponent<CanvasGroup>();
        runner.StartCoroutine(Helper.FadeInOutCanvasGroup(group, 1, 0, 10));
        for (var i = 0; i < 6; i++) EngineLoop.Frame();

        Assert.True(waited);
        Assert.Equal(1f, lerped.Last());
        // The fade first reaches alpha 1, and it only ends at 0, checked below, once scaled time
        // runs again.
        Assert.Equal(1f, group.alpha);

        Time.timeScale = 1;
        var text = runner.gameObject.AddComponent<Text>();
        runner.StartCoroutine(Helper.CountTextAnimation(text, 0.1f, 250, "{0}"));
        Assert.Equal("0", text.text);
        Host.Wait(0.12f);
        // After 0.12 seconds the count reads between 2.5 and 10, so it rises gradually toward 250
        // instead of jumping.
        Assert.InRange(float.Parse(text.text, System.Globalization.CultureInfo.InvariantCulture), 2.5f, 10f);
        Host.Wait(3f);
        Assert.Equal("250", text.text);
        Assert.Equal(0f, group.alpha);
    }

    [Fact]
    public void ScriptManagerCachesByOwnerTransformAndType()
    {
        var runner = Runner();
        // With no ScriptManager present, the singleton lookup returns null.
        Assert.Null(ScriptManager.GetSingletonScript<Camera>());
        runner.gameObject.AddComponent<ScriptManager>();
        var camera = runner.gameObject.AddComponent<Camera>();
        var text = runner.gameObject.AddComponent<Text>();

        Assert.Equal(camera, ScriptManager.GetSingletonScript<Camera>());
        Assert.Equal(text, ScriptManager.GetComponentSelf<Text>(runner.transform));
        Assert.Equal(camera, ScriptManager.GetComponentSelf<Camera>(runner.transform));
        Assert.Single(ScriptManager.GetComponentsSelfChildren<Text>(runner.transform));
        // After this second Text, GetComponentsSelf sees two but GetComponentsSelfChildren still
        // sees one. The latter keeps what it cached for this transform and type.
        runner.gameObject.AddComponent<Text>();
        Assert.Single(ScriptManager.GetComponentsSelf<Camera>(runner.transform));
        Assert.Equal(2, ScriptManager.GetComponentsSelf<Text>(runner.transform).Count);
        Assert.Single(ScriptManager.GetComponentsSelfChildren<Text>(runner.transform));
        Assert.Equal(text, ScriptManager.GetComponentSelfChildren<Text>(runner.transform));
        Assert.Equal(camera, ScriptManager.GetComponentSelfChildren<Camera>(runner.transform));
    }

    [Theory]
    [InlineData("Level7", 7)]
    [InlineData("MainScene", -1)]
    public void LevelInfoReadsTheSceneName(string scene, int level)
    {
        EngineLoop.Reset();
        SceneManager.Register(scene, () => { });
        SceneManager.LoadScene(scene);
        // A frame runs after the load so the active scene changes. A trailing number gives the
        // level, and other names give -1.
        EngineLoop.Frame();

        Assert.Equal(level, LevelInfo.GetCurrentLevel());
    }
}

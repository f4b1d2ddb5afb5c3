using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the start's scenes on a clean engine and plays them as the player does.
/// </summary>
public static class Play
{
    /// <summary>
    /// Level n (zero-based) as the start builds it; change may alter the built scene before its
    /// first frame.
    /// </summary>
    public static void Level(int n, Action change = null)
    {
        EngineLoop.Reset();
        Scenes.Register();
        SceneManager.Register("Level" + n, () =>
        {
            Scenes.BuildLevel(n);
            if (change != null) change();
        });
        SceneManager.LoadScene("Level" + n);
        EngineLoop.Frame();
    }

    public static void BothSides()
    {
        Find<LevelConfiguration>().AllowPlaceUnitsBothSides = true;
    }

    /// <summary>
    /// Clicks the unit's entry, then taps the ground at x, z.
    /// </summary>
    public static void Place(string unit, float x, float z)
    {
        Host.Click(unit);
        Tap(x, z);
    }

    public static void Tap(float x, float z)
    {
        var point = Host.ScreenPoint(new Vector3(x, 0, z));
        Host.Tap(point.x, point.y);
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static string Message
    {
        get { return Find<MessageBoxUI>().MessageText.text; }
    }

    public static CashManager Cash(int side)
    {
        return Find<UnitDeploymentManager>().GetCashManager(side);
    }

    public static int Units(int side)
    {
        return Find<UnitManager>().GetUnitFromSide(side).Count;
    }
}

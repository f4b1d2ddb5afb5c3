using System;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the scripts: loads the scenes, plays frames and passes on the player's
/// clicks, taps and typing.
/// </summary>
public static class Host
{
    private static DateTime _lastTap;

    /// <summary>
    /// An empty engine with the game's scenes, and MainScene loaded.
    /// </summary>
    public static void Start()
    {
        Start("MainScene");
    }

    public static void Start(string sceneName)
    {
        EngineLoop.Reset();
        Scenes.Register();
        SceneManager.LoadScene(sceneName);
        EngineLoop.Frame();
    }

    /// <summary>
    /// A pointer click on the active clickable object of that name or, failing one, on the one
    /// that shows that text. False when there is none.
    /// </summary>
    public static bool Click(string name)
    {
        var clickable = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(x => x is IPointerClickHandler).ToList();
        var target = clickable.FirstOrDefault(x => x.name == name) ??
                     clickable.FirstOrDefault(x => x.GetComponentsInChildren<Text>().Any(t => t.text == name));
        if (target == null) return false;

        foreach (var handler in target.GetComponents<IPointerClickHandler>())
            handler.OnPointerClick(new PointerEventData(EventSystem.current));
        EngineLoop.Frame();
        return true;
    }

    /// <summary>
    /// The pointer at that screen point with Fire1 held for one frame, at least 300 ms of wall
    /// time after the previous tap, as InputManager measures.
    /// </summary>
    public static void Tap(float x, float y)
    {
        var wait = _lastTap.AddMilliseconds(320) - DateTime.Now;
        if (wait > TimeSpan.Zero) Thread.Sleep(wait);
        Input.mousePosition = new Vector3(x, y, 0);
        Input.SetButton("Fire1", true);
        EngineLoop.Frame();
        Input.SetButton("Fire1", false);
        _lastTap = DateTime.Now;
    }

    /// <summary>
    /// The screen point of a world point, as the main camera shows it.
    /// </summary>
    public static Vector3 ScreenPoint(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }

    public static bool Type(string name, string text)
    {
        var target = GameObject.Find(name);
        var field = target == null ? null : target.GetComponent<InputField>();
        if (field == null) return false;

        field.text = text;
        EngineLoop.Frame();
        return true;
    }

    public static void Wait(float seconds)
    {
        EngineLoop.Run(seconds);
    }

    /// <summary>
    /// The scene's name, then the text of every active Text and the sprite of every active Image.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder();
        screen.AppendLine(string.Format("== {0} ==", SceneManager.GetActiveScene().name));
        foreach (var script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            var text = script as Text;
            var image = script as Image;
            if (text != null && text.text != "") screen.AppendLine("  " + text.text);
            if (image != null && image.sprite != null) screen.AppendLine("  (" + image.sprite.name + ")");
        }
        return screen.ToString();
    }
}

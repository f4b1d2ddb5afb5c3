/*
 * Counts frames over about one second of unscaled time and shows the last finished count as "Fps
 * N" in a UI text every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FpsCounter : MonoBehaviour
{
    public Text DisplayText;

    private TimeSpan _frameCounter;

    private int _fpsCounter;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        _frameCounter = _frameCounter.Add(TimeSpan.FromSeconds(Time.unscaledDeltaTime));

        // Once more than a second has built up, the count is published and both counters restart,
        // and the time past the second is dropped.
        if (_frameCounter > TimeSpan.FromSeconds(1))
        {
            _frameCounter = new TimeSpan();
            LastFrameRate = _fpsCounter;
            _fpsCounter = 0;
        }

        _fpsCounter++;

        DisplayText.text = GetFpsText();
    }

    public int LastFrameRate { get; private set; }

    public int CalculatedFrameRate
    {
        // This is the instant rate from this frame alone, separate from the one-second count.
        get { return (int) (1f / Time.unscaledDeltaTime); }
    }

    public string GetFpsText()
    {
        return string.Format("Fps {0}", LastFrameRate);
    }
}

/*
 * Accumulates passed time; TryReset returns true and zeroes it once the total strictly exceeds
 * time.
 */
using UnityEngine;

public class TimedAction
{
    private float _timeCounter;

    public void Update(float deltaTime)
    {
        _timeCounter += deltaTime;
    }

    public bool TryReset(float time)
    {
        if (_timeCounter <= time) return false;

        _timeCounter = 0;
        return true;
    }
}

/*
 * A timer that ticks in Update on scaled game time, and skips frames whose delta is zero, for
 * example while the time scale is zero.
 */
using UnityEngine;

public class DummyTimer : Timer
{
    private void Update()
    {
        if (Time.deltaTime != 0)
        {
            UpdateTimer();
        }
    }

    protected override float CalculateDelta()
    {
        return Time.timeScale == 0 ? 0 : Time.deltaTime;
    }
}

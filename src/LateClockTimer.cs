/*
 * A real-time clock timer that ticks in LateUpdate instead of Update, and only on frames whose
 * scaled delta is non-zero.
 */
using UnityEngine;

public class LateClockTimer : ClockTimer
{
    private void Update()
    {
        // Hides ClockTimer.Update()
    }

    private void LateUpdate()
    {
        if (Time.deltaTime != 0)
        {
            UpdateTimer();
        }
    }
}

/*
 * A timer that ticks in FixedUpdate, using the fixed physics step as its delta.
 */
using UnityEngine;

public class FixedTimer : Timer
{
    private void FixedUpdate()
    {
        UpdateTimer();
    }

    protected override float CalculateDelta()
    {
        return Time.fixedDeltaTime;
    }
}

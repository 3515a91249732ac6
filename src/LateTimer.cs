/*
 * A timer that ticks in LateUpdate on scaled game time; its delta is zero while the time scale is
 * zero.
 */
using UnityEngine;

public class LateTimer : Timer
{
    private void LateUpdate()
    {
        UpdateTimer();
    }

    protected override float CalculateDelta()
    {
        return Time.timeScale == 0 ? 0 : Time.deltaTime;
    }
}

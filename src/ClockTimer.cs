/*
 * A timer that ticks every Update on real, unscaled time instead of game time.
 */
using UnityEngine;

public class ClockTimer : Timer
{
    private long frameCounter;
    private float deltaTime;
    private float lastTime;

    private void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        UpdateTimer();
    }

    protected override float CalculateDelta()
    {
        // Caches the delta for each frame, because UpdateTimer reads CalculateDelta several times
        // per tick. Without the frame check, later reads in the same tick would return the tiny
        // gap since the previous read.
        if (frameCounter != Time.frameCount)
        {
            float prevTime = lastTime;
            lastTime = Time.realtimeSinceStartup;
            deltaTime = lastTime - prevTime;
            frameCounter = Time.frameCount;
        }
        return deltaTime;
    }
}

/*
 * Base for countdown timers. Each subclass supplies the delta from its own Unity update callback.
 * Every tick with a non-zero delta raises OnTick. Once SetTime gives a period, a counter also
 * counts down, and OnTimeIsUp fires each time the counter reaches zero before it restarts. Timers
 * made with the parameterless Create share one static GameObject.
 */
using System;
using UnityEngine;

public abstract class Timer : MonoBehaviour
{
    public const string TimerName = "Timer";
    private static GameObject timer;
    private float time;
    private float timeCounter;
    

    public event Action<Timer, float> OnTick;
    public event Action<Timer> OnTimeIsUp;
    protected abstract float CalculateDelta();
    private float deltaTimeValue { get { return CalculateDelta(); } }
    public float timeValue { get { return time; } }
    /// <summary>
    /// The fraction of the period that has passed: 0 right after a reset and 1 at expiry. For
    /// example, period 2 with counter 0.5 gives 1 - 0.25 = 0.75.
    /// </summary>
    public float rate { get { return Mathf.Clamp(1 - timeCounter / time, 0, 1); } }

    public static T Create<T>() where T : Timer
    {
        if (timer == null)
        {
            timer = new GameObject(TimerName);
        }
        return timer.AddComponent<T>();
    }

    public static T Create<T>(GameObject go) where T : Timer
    {
        return go.AddComponent<T>();
    }

    public void SetTime(float time)
    {
        timeCounter = time;
        this.time = time;
    }

    public void Pause(bool pause)
    {
        enabled = !pause;
    }

    public void Stop()
    {
        if (timer != null && timer.GetInstanceID() == GetInstanceID())
        {
            Destroy(gameObject);
        }
        else
        {
            Destroy(this);
        }
    }

    protected void UpdateTimer()
    {
        if (deltaTimeValue == 0)
        {
            return;
        }

        if (OnTick != null)
        {
            OnTick(this, deltaTimeValue);
        }

        // A zero period means tick only: OnTick still fires, but no countdown runs.
        if (time == 0)
        {
            return;
        }

        timeCounter -= deltaTimeValue;
        if (timeCounter > 0)
        {
            return;
        }
        
        if (OnTimeIsUp != null)
        {
            OnTimeIsUp(this);
        }

        // The counter resets to the full period and does not carry over the overshoot. A frame
        // that passes zero by 0.1 s still starts the next period at full length.
        timeCounter = time;
    }
}

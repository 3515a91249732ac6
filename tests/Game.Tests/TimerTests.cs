/*
 * Checks each Timer kind against StandIn frame steps and Time.timeScale. Watch sets the period and
 * counts OnTick calls, their summed deltas and OnTimeIsUp calls in a Count object that the
 * delegates close over; Steps runs n frames of one length. The tests show which timers follow real
 * time, which follow scaled game time, which tick once per fixed step, and that Stop or an
 * inactive owner halts only the timer concerned.
 */
using UnityEngine;
using Xunit;

public class TimerTests
{
	public TimerTests()
	{
		StandIn.Reset();
	}

	class Count
	{
		public int ticks, ups;
		public float time;
	}

	static Count Watch(Timer t, float period)
	{
		Count c = new Count();
		t.SetTime(period);
		// The delegates write into the same Count that is returned, so the test always reads the
		// live totals.
		t.OnTick += delegate(Timer x, float delta) { c.ticks++; c.time += delta; };
		t.OnTimeIsUp += delegate { c.ups++; };
		return c;
	}

	static void Steps(int n, float seconds)
	{
		for (int i = 0; i < n; i++) StandIn.Step(seconds);
	}

	[Fact]
	public void Job21_ClockTimerCountsRealTimeAndRestartsEachPeriod()
	{
		ClockTimer t = Timer.Create<ClockTimer>();
		Count c = Watch(t, 1);
		Time.timeScale = 0;
		// The time scale is 0 throughout. The first frame gives no tick, four more quarter seconds
		// reach the 1 s period once, and after four more the totals are 8 ticks and 2 ups.
		Steps(1, 0.25f);
		Assert.Equal(0, c.ticks);
		Steps(4, 0.25f);
		Assert.Equal(1, c.ups);
		Assert.Equal(0f, t.rate);
		Steps(4, 0.25f);
		Assert.Equal(new[] { 8, 2 }, new[] { c.ticks, c.ups });
	}

	[Fact]
	public void ScaledTimersStopWhilePausedOrTimeScaleIsZeroAndDropTheOvershoot()
	{
		DummyTimer dummy = Timer.Create<DummyTimer>();
		Count d = Watch(dummy, 1), l = Watch(Timer.Create<LateTimer>(), 1);
		// After three 0.75 s frames, each timer has passed 1 s once: 3 ticks and 1 up each.
		Steps(3, 0.75f);
		Assert.Equal(new[] { 3, 1, 3, 1 }, new[] { d.ticks, d.ups, l.ticks, l.ups });
		Time.timeScale = 0;
		Steps(2, 0.75f);
		Time.timeScale = 0.5f;
		dummy.Pause(true);
		// With the time scale at 0.5, the paused dummy stays at 3 ticks while the late timer gets
		// a fourth. Its deltas sum to 3 * 0.75 + 0.5 = 2.75, so its delta is scaled and the frames
		// at scale 0 added nothing.
		Steps(1, 1f);
		Assert.Equal(new[] { 3, 4 }, new[] { d.ticks, l.ticks });
		Assert.Equal(2.75f, l.time);
		dummy.Pause(false);
		Steps(1, 1f);
		Assert.Equal(4, d.ticks);
	}

	[Fact]
	public void FixedTimerTicksOncePerFixedStepOfGameTime()
	{
		Count f = Watch(Timer.Create<FixedTimer>(), 0.05f);
		// One 0.1 s frame is expected to give five ticks and one up; at time scale 0 no more ticks
		// come.
		Steps(1, 0.1f);
		Assert.Equal(new[] { 5, 1 }, new[] { f.ticks, f.ups });
		Time.timeScale = 0;
		Steps(3, 0.1f);
		Assert.Equal(5, f.ticks);
	}

	[Fact]
	public void LateClockTimerTicksOnceAFrameOnRealTimeOnlyWhileGameTimeRuns()
	{
		Count c = Watch(Timer.Create<LateClockTimer>(), 0);
		// Period 0: three frames give two ticks, none on the first. The two frames at time scale 0
		// add none, and one frame at scale 1 adds the third. The sum is 1.25 s, not 0.75 s, so the
		// real time of the paused frames is counted into the next delta.
		Steps(3, 0.25f);
		Time.timeScale = 0;
		Steps(2, 0.25f);
		Assert.Equal(2, c.ticks);
		Time.timeScale = 1;
		Steps(1, 0.25f);
		Assert.Equal(new[] { 3, 0 }, new[] { c.ticks, c.ups });
		Assert.Equal(1.25f, c.time);
	}

	[Fact]
	public void StopRemovesOnlyTheTimerAndTimersOnAnInactiveObjectWait()
	{
		ClockTimer a = Timer.Create<ClockTimer>(), b = Timer.Create<ClockTimer>();
		Count cb = Watch(b, 0);
		// Stop removes only a, which is null after the frames, while b still ticks once over two
		// frames.
		a.Stop();
		Steps(2, 0.25f);
		Assert.True(a == null);
		Assert.Equal(1, cb.ticks);
		GameObject go = new GameObject("owner");
		Count cc = Watch(Timer.Create<DummyTimer>(go), 0);
		// A timer created on an owner object does not tick while that object is inactive.
		go.active = false;
		Steps(2, 0.25f);
		Assert.Equal(0, cc.ticks);
	}
}

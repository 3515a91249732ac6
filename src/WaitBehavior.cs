/*
 * Finishes after delay. OnActive starts a FixedTimer on the fish's GameObject and then runs the
 * pre action. Deactivation stops the timer, so leaving early cancels the wait.
 */
using UnityEngine;

public class WaitBehavior : FishBehavior {
	public float delay;
	
	Fish owner;

	Timer timer;
	
	protected override void OnActive(Fish source) {
		owner = source;	
		timer = Timer.Create<FixedTimer>(source.gameObject);
		timer.SetTime(delay);
		timer.OnTimeIsUp += OnTimerIsUp;
		
		if(preAction != null) preAction.Action(owner);
	}
	
	void OnTimerIsUp (Timer t) {
        Finish(owner);
    }

    protected override void OnDeactive() {
        timer.Stop();
        timer = null;
    }

    public override void OnPostAction() {
        if(postAction != null) postAction.Action(owner);
    }
}

/*
 * Runs a fish's behaviour as a chain of states. On Start, FirstBehavior gives the owner a
 * wandering move strategy and activates its starting behaviours. Each FishBehavior guards Active
 * and Deactive with isActive, so repeated calls do nothing. Finish deactivates this behaviour and
 * the listed ones, runs OnPostAction, and then activates the next behaviours with the same fish.
 */
using UnityEngine;

public class FirstBehavior : MonoBehaviour {
    public Fish owner;
    public FishBehavior[] behaviors;
    
    void Start()
    {
        owner.moveStrategy = new WalkAriundStrategy(owner.rallyPointObj);
        
        foreach (FishBehavior behavior in behaviors) {
            behavior.Active(owner);
        }

    }

}

public abstract class FishBehavior : MonoBehaviour {

	public FishBehavior[] nextBehaviors;
	public FishBehavior[] deactiveBihaviors;
	public TransitionBehaviorAction preAction;
	public TransitionBehaviorAction postAction;
	
	public bool isActive = false;
	
	protected abstract void OnActive(Fish source);
	protected abstract void OnDeactive();
    public abstract void OnPostAction();
	
	
	public void	Active(Fish source)
	{        
		// Если уже активированно, ничего не делать
		if(isActive) return;
		
		isActive = true;
        OnActive(source);
	}

	void	Deactive()
	{        		
		// Если еще не активированно, ничегго не делать
		if(!isActive) return;
		
		isActive = false;
        OnDeactive();
	}
	
    protected void Finish(Fish source)
	{
        // Не выполнять действий, если поведение не активированно
        if(!isActive) return;
	
		Deactive();

        foreach (FishBehavior behavior in deactiveBihaviors) {
            behavior.Deactive();
        }
		
		// The post action runs before the successors activate, so their own pre actions come after
		// it.
		OnPostAction();
		
		foreach (FishBehavior next in nextBehaviors) {
			next.Active(source);
		}
	}
}

using UnityEngine;

public abstract class MenuController : MonoBehaviour
{
	public UILayer uilCurrent;
	// Run when control arrives here, then when it leaves.
	public Decorator getDecorator;
	public Decorator delegateDecorator;
	
	bool hasControl;
	
	public MenuController mcParent { get; set; }
	public MenuController delegateController { get; private set; }
	
	protected abstract void RegisterButtons();
	protected abstract void UnRegisterButtons();
	
	public void GetDelegateControl(MenuController from)
	{
		if(hasControl)
			return;
		
		hasControl = true;
		mcParent = from;
		if(getDecorator != null)
			getDecorator.Run(this);
		// After the chain: showing the layer would show again what RegisterButtons hides.
		RegisterButtons();
	}
	
	protected void DelegateControl(MenuController to)
	{
		if(!hasControl)
			return;
		
		hasControl = false;
		UnRegisterButtons();
		delegateController = to;
		if(delegateDecorator != null)
			delegateDecorator.Run(this);
		
		// A moving or delaying decorator hands control on itself when it is done.
		for(Decorator d = delegateDecorator; d != null; d = d.decorator)
			if(d is MoveDecorator || d is DelayDelegateDecorator)
				return;
		
		to.GetDelegateControl(this);
	}
}

/*
 * Fires the speargun when it takes control, hiding the listed objects and disabling the player
 * until the spear resolves. A miss returns control to the parent at once. A hit first waits a
 * short delay for predators or a longer one for other targets. The return then reloads the gun,
 * re-enables the player and hands control back.
 */
using UnityEngine;

public class ShootController : MenuController 
{
	public static readonly float PREDATOR_DELAY = 0.2f;
	public static readonly float PREY_DELAY = 1.5f;
	
	public Player player;
	public GameObject[] hideOnShoot;
	
	protected override void RegisterButtons ()
	{
		player.speargun.spear.SpearMissed += OnSpearMissed;
		player.speargun.spear.SpearHit += OnSpearHit;
		foreach(var g in hideOnShoot)
			g.SetActiveRecursively(false);
		
		player.disable = true;
		
		player.speargun.shot();
	}
	
	protected override void UnRegisterButtons ()
	{
		player.speargun.spear.SpearMissed -= OnSpearMissed;
		player.speargun.spear.SpearHit -= OnSpearHit;
		
		foreach(var g in hideOnShoot)
			g.SetActiveRecursively(true);
	}
	
	void OnSpearHit(IDamageable obj)
	{
		var timer = Timer.Create<DummyTimer>();
		timer.SetTime(obj is IPredator ? PREDATOR_DELAY : PREY_DELAY);
		timer.OnTimeIsUp += (Timer t) => 
		{
			t.Stop();
			DelegateControlToParent();
		};
	}
	
	void OnSpearMissed()
	{
		DelegateControlToParent();
	}
	
	void DelegateControlToParent()
	{
		player.speargun.reload();
		player.disable = false;
		DelegateControl(mcParent);
	}
}

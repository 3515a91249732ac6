/*
 * A pickup that spins while visible and checks the player's distance on each fixed-timer tick.
 * When the player comes near, it plays the health sound, adds health, raises Used and destroys
 * itself. Unlike the equipment items, removing it does not take the health back.
 */
using UnityEngine;

public class MedKit : Item {
	
	private const string NAME = "MedKit";
	private const float HEALTH_RESTORE = 30f;
	
	public float alpha = 30f;
	private Renderer medKitRenderer;
	
	public event System.Action<MedKit> Used;
	
	private bool isVisible { get { return medKitRenderer.isVisible; } }
	
	private bool isPlayerNear
	{
		get 
		{ 
			Player player = Player.current; 
			// bound is compared with the squared distance, so it acts as a squared radius. With no
			// current player, the kit is never picked up.
			return player != null ? (player.position - position).sqrMagnitude < player.bound : false;
		}
	}
	
	private void Start()
	{
		medKitRenderer = gameObject.renderer;
		FixedTimer timer = Timer.Create<FixedTimer>(gameObject);
		timer.OnTick += OnTimerTick;
	}
	
	private void OnTimerTick(Timer t, float deltaTime)
	{
		// Rotate takes degrees, so the default alpha spins the kit 30 degrees per second.
		if (isVisible) goTransform.Rotate(Vector3.up * alpha * deltaTime);
		if (!isPlayerNear) return;
		SoundManager.playOnce(SoundManager.Clip.Health);
		// Register runs once, because the use flag stays set and the kit is destroyed right after.
		ConfirmProperties();
		destroy();
	}	
	
	public override string description
	{
		get { return "Add " + HEALTH_RESTORE + " health."; }
	}
	
	public override int price { get { return 200; } }
	
	public override string GetName()
	{
		return NAME;
	}

	protected override void Register()
	{		
		Player.current.healthValue += HEALTH_RESTORE;
	}
	
	protected override void Unregister()
	{		
	}

	public void destroy()
	{
		// Listeners are told about the kit before its object is destroyed.
		if (Used != null) Used(this);
		Destroy(gameObject);
	}
}

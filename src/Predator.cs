using UnityEngine;

public class Predator : Fish, IPredator
{
	public float damage = 20f;
	// The point of the mouth that must reach the target.
	public Transform jaw;

	IDamageable prey;

	public IDamageable target
	{
		// A killed target counts as none.
		get { return (prey as Object) != null ? prey : null; }
	}

	public void Attack(IDamageable prey)
	{
		this.prey = prey;
	}

	public void Bite()
	{
		target.Hit(this, damage);
	}

	public void LoseTarget()
	{
		prey = null;
	}
}

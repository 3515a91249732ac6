using System;
using UnityEngine;

// Flies straight on from the gun and hits the first fish it meets within range, with the
// player's damage, or misses. A fish it kills counts in the dive's statistic.
public class Spear : MonoBehaviour
{
	public event Action SpearMissed;
	public event Action<IDamageable> SpearHit;

	public float range = 40f;
	public float speed = 80f;
	public float hitRadius = 1f;

	bool flying;
	float flown;
	Vector3 home;

	void Awake()
	{
		home = transform.localPosition;
	}

	public void Fly()
	{
		flown = 0f;
		flying = true;
	}

	public void Return()
	{
		flying = false;
		transform.localPosition = home;
	}

	void Update()
	{
		if (!flying) return;

		Vector3 way = transform.forward;
		float step = Mathf.Min(speed * Time.deltaTime, range - flown);
		Fish fish = null;
		foreach (Fish f in Population.current.fishes)
		{
			Vector3 d = f.position - transform.position;
			float along = Vector3.Dot(d, way);
			if (along >= 0 && along <= step && (d - way * along).sqrMagnitude < hitRadius * hitRadius)
			{
				step = along;
				fish = f;
			}
		}
		transform.position += way * step;
		flown += step;

		if (fish != null)
		{
			flying = false;
			Player player = Player.current;
			if (fish.Hit(player, player.damageValue)) Statistic.current.Add(fish);
			if (SpearHit != null) SpearHit(fish);
		}
		else if (flown >= range)
		{
			flying = false;
			if (SpearMissed != null) SpearMissed();
		}
	}
}

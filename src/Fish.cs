using System;
using System.Collections.Generic;
using UnityEngine;

// A fish of the world: runs its behaviours' Job each fixed step and swims to its rally point.
public class Fish : AObject, IControllable, IDamageable, IWatcher
{
	public enum Type { Prey, Predator, Additional }

	public Type type;
	public float weight;
	public float healthValue = 100f;
	public float speed = 5f;
	public float boostFactor = 2f;
	public float boostTime = 3f;
	// Flee distance and sight range.
	public float distance = 20f;
	public float nearRadius = 1f;

	public event Action<Fish, IPredator> GetHit;

	List<IBehavior> behaviors = new List<IBehavior>();
	RallyPoint rallyPoint;
	bool boost;
	Timer boostTimer;

	public FishMovementStrategy moveStrategy { get; set; }
	public RallyPoint rallyPointObj { get { return rallyPoint; } }
	public bool isBoost { get { return boost; } }
	public GameObject go { get { return gameObject; } }

	protected override void onAwake()
	{
		rallyPoint = new RallyPoint(transform, nearRadius);
		Population.Join(this);
	}

	void OnDestroy()
	{
		Population.Leave(this);
	}

	void FixedUpdate()
	{
		// A behaviour's Job may finish it and start others: run over a copy and skip the removed.
		foreach (IBehavior behavior in behaviors.ToArray())
		{
			if (behaviors.Contains(behavior)) behavior.Job();
		}

		Vector3 way = rallyPoint.position - position;
		if (way == Vector3.zero) return;
		rotation = Quaternion.LookRotation(way);
		position = Vector3.MoveTowards(position, rallyPoint.position, (boost ? speed * boostFactor : speed) * Time.fixedDeltaTime);
	}

	public void AddBehavior(IBehavior behavior)
	{
		behaviors.Add(behavior);
	}

	public void RemoveBehavior(IBehavior behavior)
	{
		behaviors.Remove(behavior);
	}

	public bool CanSee(Transform target)
	{
		return (target.position - position).sqrMagnitude < distance * distance;
	}

	public bool Hit(IPredator predator, float damage)
	{
		// A dead fish stays until the end of the frame; it takes no more hits.
		if (healthValue <= 0) return false;

		healthValue -= damage;
		if (GetHit != null) GetHit(this, predator);
		if (healthValue > 0) return false;

		Population.Leave(this);
		Destroy(gameObject);
		return true;
	}

	public void Boost()
	{
		if (!boost)
		{
			boostTimer = Timer.Create<FixedTimer>(gameObject);
			boostTimer.OnTimeIsUp += OnBoostEnded;
		}
		boostTimer.SetTime(boostTime);
		boost = true;
	}

	void OnBoostEnded(Timer t)
	{
		t.Stop();
		boost = false;
	}
}

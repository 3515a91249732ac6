using UnityEngine;

public class Player : AObject, IPredator, Storage
{
	const float BORDER = 75f;

	static Player player;

	public float MAX_AIR = 120f;
	public float airValue;
	public float healthValue = 100f;
	public int ArmoreValue;
	public float damageValue = 50f;
	public float defaultSpeed = 1f;
	public float boostSpeed = 1.5f;
	public float radius = 3f;
	public bool disable;
	public Speargun speargun;
	// Written by the HUD's touch pad.
	public Vector2 joystick;

	public static Player current { get { return player; } }
	public GameObject go { get { return gameObject; } }
	// Squared pickup radius.
	public override float bound { get { return radius * radius; } }

	protected override void onAwake()
	{
		player = this;
		airValue = MAX_AIR;
		Population.Join(this);
		Timer timer = Timer.Create<FixedTimer>(gameObject);
		timer.SetTime(1f);
		timer.OnTimeIsUp += OnSecond;
	}

	void OnDestroy()
	{
		Population.Leave(this);
	}

	void Update()
	{
		if (disable) return;

		Vector3 input = joystick;
		if (Control.current.type == Control.Type.Accelerometer)
		{
			// Turning the device like a wheel yaws, tilting it pitches.
			Vector3 tilt = Input.acceleration - Accelerometer.defaultPosition;
			input = new Vector3(tilt.y, tilt.z);
		}
		rotation *= ChangeRotation(rotation.eulerAngles, input * Time.deltaTime, BORDER);
		position += forward * defaultSpeed * Constants.current.gameSpeedFactor * Time.deltaTime;
	}

	void OnSecond(Timer t)
	{
		airValue = Mathf.Max(0f, airValue - 1f);
	}

	// The rotation to append to one with the given angles: delta.x yaws, delta.y pitches (in
	// units of sensitivity times the game speed factor, in degrees), pitch kept within border.
	public static Quaternion ChangeRotation(Vector3 eulerAngles, Vector3 delta, float border)
	{
		float k = Control.current.sensitivity * Constants.current.gameSpeedFactor;
		float pitch = Mathf.Clamp(Mathf.DeltaAngle(0f, eulerAngles.x) - delta.y * k, -border, border);
		return Quaternion.Inverse(Quaternion.Euler(eulerAngles)) * Quaternion.Euler(pitch, eulerAngles.y + delta.x * k, 0f);
	}

	// Kept under the object's name, for a resumed dive.
	public void save()
	{
		PlayerPrefs.SetString(name, DataStorage.packingTransform(transform));
	}

	public void load()
	{
		DataStorage.unpackingTransform(transform, PlayerPrefs.GetString(name));
	}

	public bool Hit(IPredator predator, float damage)
	{
		healthValue -= Mathf.Max(0f, damage - ArmoreValue);
		return healthValue <= 0;
	}

	public bool CanSee(Transform target)
	{
		return Vector3.Dot(target.position - position, forward) > 0;
	}

	// The diver attacks with the speargun alone.
	public void Attack(IDamageable prey) {}

	public void Bite() {}
}

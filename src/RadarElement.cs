using System.Collections.Generic;
using UnityEngine;

// While on, shows a copy of mark for every fish within range of the player, laid out as seen from
// above the player (its right to the right, its front up).
public class RadarElement : MonoBehaviour
{
	public GameObject mark;
	public float range = 100f;
	public float scale = 0.01f;

	List<GameObject> marks = new List<GameObject>();

	public void ConfirmRadar(bool on)
	{
		gameObject.SetActiveRecursively(on);
	}

	void Update()
	{
		Player player = Player.current;
		int n = 0;
		if (player != null)
		{
			foreach (Fish fish in Population.current.fishes)
			{
				Vector3 d = player.transform.InverseTransformPoint(fish.position);
				if (d.sqrMagnitude > range * range) continue;
				if (n == marks.Count)
				{
					GameObject m = (GameObject)Instantiate(mark, transform.position, transform.rotation);
					m.transform.parent = transform;
					marks.Add(m);
				}
				marks[n].active = true;
				marks[n++].transform.localPosition = new Vector3(d.x, d.z, 0f) * scale;
			}
		}
		for (int i = n; i < marks.Count; i++) marks[i].active = false;
	}
}

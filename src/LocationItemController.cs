/*
 * Keeps a fixed number of slots per template. Each time the timer fires, it spawns at most one new
 * item per template into that template's first empty slot, using the spawner at the same index,
 * and parents it here. count, spawners and itemsTemplate are read with the same index.
 */
using UnityEngine;

public class LocationItemController : MonoBehaviour {

	public Item[] itemsTemplate;
	public int[] count;
	public SpawnerController[] spawners;
	public float deltaTime;
	private Item[][] itemsPool;

	private void Start()
	{
		itemsPool = new Item[count.Length][];
		for (int i=0; i<count.Length; i++)
		{
			itemsPool[i] = new Item[count[i]];
		}
		FixedTimer timer = Timer.Create<FixedTimer>(gameObject);
		timer.SetTime(deltaTime);
		timer.OnTimeIsUp += OnTimerIsUp;
	}

	private void OnTimerIsUp(Timer timer)
	{
		for (int i=0; i<itemsPool.Length; i++)
		{
			for (int j=0; j<itemsPool[i].Length; j++)
			{
				// Unity objects that have been destroyed compare equal to null, so a slot frees up
				// once its item is gone.
				if (itemsPool[i][j] == null)
				{
					itemsPool[i][j] = spawners[i].SpawnObject(itemsTemplate[i].gameObject).GetComponent<Item>();
					itemsPool[i][j].transform.parent = transform;
					break;
				}
			}
		}
	}
}

using UnityEngine;

// Makes copies of a template at random points within radius of itself.
public class SpawnerController : MonoBehaviour
{
	public float radius;

	public GameObject SpawnObject(GameObject template)
	{
		return (GameObject)Instantiate(template, transform.position + Random.insideUnitSphere * radius, transform.rotation);
	}
}

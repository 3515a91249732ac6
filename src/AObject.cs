/*
 * Wraps the GameObject's Transform behind properties for subclasses. Awake caches the transform
 * and then calls the onAwake hook, and most properties read or write through that cached
 * reference.
 */
using UnityEngine;


public class AObject : MonoBehaviour {
	
	protected Transform goTransform;
		
	public Vector3 position
	{
		get 
        {
            // Fills the cache itself if position is read before Awake has run.
            if(goTransform == null)goTransform = gameObject.transform;
            return goTransform.position;
        }

		set { goTransform.position = value; }
	}

	public Quaternion rotation
	{
		get { return goTransform.rotation; }
		
		set { goTransform.rotation = value; }
	}


	public Transform parent
	{
		get { return goTransform.parent; }
		
		set { goTransform.parent = value; }
	}
	
	public Vector3 forward
	{
		get { return goTransform.forward; }
	}
	
	
	public bool show
	{
		get { return gameObject.active; }
		
		set { gameObject.SetActiveRecursively(value); }
	}
	
	
	void Awake()
	{        
		goTransform = gameObject.transform;
        
        onAwake();
	}
    
    protected virtual void onAwake() {}
    
	public virtual bool isNear(Vector3 point) {
        // bound is compared with the squared distance, so it acts as a squared radius. With the
        // base bound of 0 this never holds.
        return (transform.position - point).sqrMagnitude < bound;
    }
    
    public virtual float bound {
        get { return 0.0f; }
    }

    protected Vector3 randomPoint(float radius)
    {
        return position + Random.insideUnitSphere * radius;
    }
}

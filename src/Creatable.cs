/*
 * Gets one instance of T per scene. Create<T> reuses an instance of T already in the scene or adds
 * one to a new GameObject, and the isInited flag makes OnCreate run only once per instance.
 */
using UnityEngine;

public abstract class Creatable : MonoBehaviour
{
    private bool isInited = false;

    protected abstract void OnCreate();

    public static T Create<T>() where T : Creatable
    {
        T instance = FindObjectOfType(typeof(T)) as T;
        // Not use ternary because Unity overload comparison operator.
        if (instance == null)
        {
            instance = new GameObject().AddComponent<T>();
        }
        if (instance != null && !instance.isInited)
        {
            instance.OnCreate();
            instance.isInited = true;
        }
    	return instance;
    }
}

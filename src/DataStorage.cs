/*
 * Saves and restores game state through Storage components on a listed set of GameObjects, and
 * packs Transforms into text. Awake stores this component in the static field and records the
 * current level type. save, which also runs on quit, writes that type as the level's resume level
 * and then calls save on every Storage component of each element. load calls load on the same
 * components. Both do nothing until an instance has woken.
 */
using UnityEngine;

public class DataStorage : MonoBehaviour 
{
    private static string separator = "&";
    
    public GameObject[] elements;
    public float saveTime = 15.0f;
    
    private static DataStorage dataStorage;
    
    private static Level.Type loadedLevel;

    void Awake()
    {
        dataStorage = this;
        loadedLevel = Level.current.type;
    }

    void OnApplicationQuit() {
        save ();
    }

    public static void save() {
        if(dataStorage != null) {
            // Writes the level type captured in Awake, not the one Level.current reports at save
            // time.
            Level.current.resumeLevel = loadedLevel;
            foreach(GameObject go in dataStorage.elements) {
                foreach(Storage save in go.GetComponents(typeof(Storage))) {
                    save.save();
                }
            }
        }
    }
    
    public static void load() 
    {
        if(dataStorage != null) {
            foreach(GameObject go in dataStorage.elements) {
                foreach(Storage save in go.GetComponents(typeof(Storage))) {
                    save.load();
                }
            }
        }
    }
    
    
    /// <summary>
    /// Writes seven separator-joined fields: position x, y, z, then rotation x, y, z, w. For
    /// example, position (1,2,3) with identity rotation gives
    /// "1&amp;2&amp;3&amp;0&amp;0&amp;0&amp;1".
    /// </summary>
    public static string packingTransform(Transform transform) {
        string result = string.Empty;
        result += transform.position.x + separator;
        result += transform.position.y + separator;
        result += transform.position.z + separator;
        result += transform.rotation.x + separator;
        result += transform.rotation.y + separator;
        result += transform.rotation.z + separator;
        result += transform.rotation.w;
        
        return result;
    }
    
    
    /// <summary>
    /// Returns false and leaves the transform unchanged unless the text splits into exactly seven
    /// fields. A field that float.Parse rejects throws instead.
    /// </summary>
    public static bool unpackingTransform(Transform transform, string arg) {
        string[] _args = arg.Split(separator[0]);
        
        if(_args.Length == 7) {
            int i = 0;
            transform.position = new Vector3(float.Parse(_args[i++]), float.Parse(_args[i++]), float.Parse(_args[i++]));
            transform.rotation = new Quaternion(float.Parse(_args[i++]), float.Parse(_args[i++]), float.Parse(_args[i++]), float.Parse(_args[i++]));
        
            return true;
        }
        
        return false;
    }
}

/*
 * Pools prefab instances through the ObjectCache entries in caches, with every public entry point
 * static and served by one shared instance. Awake registers that instance, initializes each cache
 * and sizes a Hashtable keyed by GameObject that marks cached objects true while in use and false
 * once released. Spawn and SpawnNextAvailable find the cache whose prefab matches, then place,
 * activate and mark its object; Destroy deactivates recorded objects instead of destroying them.
 * Spawn falls back to Instantiate when there is no instance or no matching cache.
 */
using System.Collections;
using UnityEngine;

/////////////////////////////////////////////////////////
/// Cache manager is used to instantiate objects based on
/// the cached objects available
/////////////////////////////////////////////////////////
public class CacheManager : MonoBehaviour {
    //---------------------------
    //	Public Variables
    //---------------------------
	public ObjectCache[] caches;

    //---------------------------
    //	Private Variables
    //---------------------------
    private Hashtable activeCachedObjects;
    private static CacheManager instance;

    //---------------------------
    //	Unity Events
    //---------------------------
	void Awake()
    {
        InitializeInstance();
        InitializeCache();
        useGUILayout = false;
    }

    //---------------------------
    //	Static Methods
    //---------------------------
    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        ObjectCache theCache = null;
        if (instance)
        {
            // The loop does not stop at a match, so if two caches share a prefab the last one is
            // used.
            for(int i = 0; i < instance.caches.Length; ++i)
            {
                if(instance.caches[i].prefab == prefab)
                {
                    theCache = instance.caches[i];
                }
            }
        }
        if(theCache == null)
        {
            return Instantiate(prefab, position, rotation) as GameObject;
        }

        GameObject obj = theCache.GetNextObjectInCache();
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.SetActive(true);

        instance.activeCachedObjects[obj] = true;

        return obj;
    }

    public static GameObject SpawnNextAvailable(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        ObjectCache theCache = null;
        if (instance)
        {
            for (int i = 0; i < instance.caches.Length; ++i)
            {
                if (instance.caches[i].prefab == prefab)
                {
                    theCache = instance.caches[i];
                }
            }
        }
        // Unlike Spawn there is no Instantiate fallback here; when the cache has no available
        // object, obj is null and is returned without being recorded.
        GameObject obj = theCache.GetNextAvailableInCache();
        if (obj != null)
        {
            obj.transform.position = position;
            obj.transform.rotation = rotation;
            obj.SetActive(true);
            instance.activeCachedObjects[obj] = true;
        }
        return obj;
    }

    public static bool bIsNextAvailable(GameObject prefab)
    {
        ObjectCache theCache = null;
        if (instance)
        {
            for (int i = 0; i < instance.caches.Length; ++i)
            {
                if (instance.caches[i].prefab == prefab)
                {
                    theCache = instance.caches[i];
                }
            }
        }

        return theCache.bIsNextAvailable();
    }

    public static void ResetCaches()
    {
        if(instance == null)
            return;
        for(int i = 0; i < instance.caches.Length; ++i)
        {
            instance.caches[i].Reset();
        }
    }

    public static void Destroy(GameObject objectToDestroy)
    {
        // Entries are only ever set to false, never removed, so an object once spawned from a
        // cache is deactivated on every later Destroy; anything else goes to Object.Destroy.
        if (instance && instance.activeCachedObjects.ContainsKey(objectToDestroy))
        {
            objectToDestroy.SetActive(false);
            instance.activeCachedObjects[objectToDestroy] = false;
            return;
        }
        Object.Destroy(objectToDestroy);
    }

    //---------------------------
    //	Private Methods
    //---------------------------
    private void InitializeInstance()
    {
        if(instance == null)
        {
            instance = this;
        }
        else
        {
            // Removes this extra component so that the static calls keep using the first instance.
            Destroy(this);
        }
    }

    private void InitializeCache()
    {
        int totalObjects = 0;
        for(int i = 0; i < caches.Length; ++i)
        {
            caches[i].Initialize();
            // Capacity is the sum of cacheSize values, e.g. caches of 10 and 5 give a table sized
            // for 15 objects.
            totalObjects += caches[i].cacheSize;
        }
        activeCachedObjects = new Hashtable(totalObjects);
    }

    void OnApplicationQuit()
    {
        // Clearing the static reference makes later Spawn and Destroy calls fall back to plain
        // Instantiate and Object.Destroy.
        instance = null;
    }
}

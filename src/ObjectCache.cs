using UnityEngine;

/////////////////////////////////////////////////////////
/// A pool of inactive copies of one prefab, handed out
/// in turn by CacheManager
/////////////////////////////////////////////////////////
[System.Serializable]
public class ObjectCache {
    //---------------------------
    //	Public Variables
    //---------------------------
    public GameObject prefab;
    public int cacheSize = 10;

    //---------------------------
    //	Private Variables
    //---------------------------
    private GameObject[] objects;
    private int cacheIndex = 0;

    //---------------------------
    //	Public Methods
    //---------------------------
    public void Initialize()
    {
        objects = new GameObject[cacheSize];
        for(int i = 0; i < cacheSize; ++i)
        {
            objects[i] = Object.Instantiate(prefab) as GameObject;
            objects[i].SetActive(false);
        }
    }

    public GameObject GetNextObjectInCache()
    {
        // A free copy where there is one; when all are in use, the oldest one is taken again.
        GameObject obj = GetNextAvailableInCache();
        if (obj == null)
        {
            obj = objects[cacheIndex];
            cacheIndex = (cacheIndex + 1) % cacheSize;
        }
        return obj;
    }

    public GameObject GetNextAvailableInCache()
    {
        for(int i = 0; i < cacheSize; ++i)
        {
            GameObject obj = objects[cacheIndex];
            cacheIndex = (cacheIndex + 1) % cacheSize;
            if (!obj.activeSelf)
            {
                return obj;
            }
        }
        return null;
    }

    public bool bIsNextAvailable()
    {
        for(int i = 0; i < cacheSize; ++i)
        {
            if (!objects[i].activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    public void Reset()
    {
        for(int i = 0; i < cacheSize; ++i)
        {
            objects[i].SetActive(false);
        }
    }
}

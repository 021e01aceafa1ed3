/*
 * Keeps a trail of wreckage objects from CacheManager along the camera's path. Start spawns two:
 * the first 10 units below the view's bottom centre, the next distanceBetweenObjects further on.
 * It then records every active Wreckage-tagged object and gives each a random spin direction.
 * During Play, Update spawns another whenever the cache has one free and spins the recorded
 * objects that are in view. Every interval seconds, a coroutine turns each recorded object on or
 * off by the same view test.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WreckageController : MonoBehaviour
{
    private const int MAX_SPAWNS = 2;
    private GameObject[] wreckages;
    private Vector3[] randomRotateDirs;
    private Vector3 lastSpawnPosition = Vector3.zero;
    private bool firstSpawn = true;

    public GameObject wreckage;
    public Vector2 distanceBetweenObjects = Vector2.zero;
    public float interval = 2.0f;
    public LayerMask layerMask;

    private void Start()
    {
        Initialize();
        // Started by name, so it can also be stopped by name.
        StartCoroutine("WreckageVisibleCheck");

        useGUILayout = false;
    }

    private void Update()
    {
        if (Game.GetGameState() == GameState.Play)
        {
            // Below this camera height, the chain restarts from the view and nothing spawns this
            // frame.
            if (Camera.main.transform.position.y < -99979.0f) // Reposition check
            {
                firstSpawn = true;
                lastSpawnPosition = Vector3.zero;
                return;
            }

            if(CacheManager.bIsNextAvailable(wreckage)) // Spawn
            {
                if (firstSpawn)
                {
                    lastSpawnPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, Camera.main.nearClipPlane));
                    lastSpawnPosition = new Vector3(lastSpawnPosition.x, lastSpawnPosition.y - 10.0f, wreckage.transform.position.z);
                    firstSpawn = false;
                }

                CacheManager.Spawn(wreckage, lastSpawnPosition, wreckage.transform.rotation);
                // With distanceBetweenObjects of (0, 20), the next spawn is 20 units above this
                // one.
                lastSpawnPosition = lastSpawnPosition + new Vector3(distanceBetweenObjects.x, distanceBetweenObjects.y, 0.0f);
            }

            // Rotation
            for (int i = 0; i < wreckages.Length; i++)
            {
                // Each index pairs an object with the spin direction made for it; a z of ±1 times
                // 5 gives 5 degrees a second.
                if(wreckages[i] != null && bIsVisible(wreckages[i].transform))
                {
                    wreckages[i].transform.Rotate(randomRotateDirs[i] * (5 * Time.deltaTime));
                }
            }
        }
    }

    public void OnReset()
    {
        // Each call flips the state. A pending first spawn is cancelled and spawning continues
        // from lastSpawnPosition; otherwise the next spawn restarts from the view.
        if(firstSpawn)
        {
            firstSpawn = false;
        }
        else
        {
            firstSpawn = true;
            lastSpawnPosition = Vector3.zero;
        }
    }

    private void Initialize()
    {
        // Spawn
        lastSpawnPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, Camera.main.nearClipPlane));
        lastSpawnPosition = new Vector3(lastSpawnPosition.x, lastSpawnPosition.y - 10.0f, wreckage.transform.position.z);
        for (int i=0;i<MAX_SPAWNS;i++)
        {
            CacheManager.Spawn(wreckage, lastSpawnPosition, wreckage.transform.rotation);
            lastSpawnPosition = lastSpawnPosition + new Vector3(distanceBetweenObjects.x, distanceBetweenObjects.y, 0.0f);
        }

        // Random rotation
        wreckages = GameObject.FindGameObjectsWithTag("Wreckage");
        randomRotateDirs = new Vector3[wreckages.Length];
        for (int i=0;i< randomRotateDirs.Length;i++)
        {
            // Yields -1 or 0 because the upper bound is excluded; 0 becomes 1.
            int z = Random.Range(-1, 1);
            if (z == 0) // Can't be zero
                z = 1;

            randomRotateDirs[i].z = z;
        }
    }

    private bool bIsInLayerMask(Transform obj, LayerMask mask)
    {
        int layermask = 1 << obj.gameObject.layer;
        if ((layerMask.value & layermask) > 0)  // Extra round brackets required!
            return true;

        return false;
    }

    private IEnumerator WreckageVisibleCheck()
    {
        while(true)
        {
            foreach (var obj in wreckages)
            {
                if (bIsVisible(obj.transform))
                    obj.SetActive(true);
                else
                    obj.SetActive(false);
            }

            yield return new WaitForSeconds(interval);
        }
    }

    private bool bIsVisible(Transform obj)
    {
        Vector3 topright = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1.0f, Camera.main.nearClipPlane));
        Vector3 bottomright = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, Camera.main.nearClipPlane));

        // Only y is tested: with the view's bottom at 0 and top at 10, a y from just above -10 to
        // just below 15 counts as visible.
        if (obj.position.y > bottomright.y - 10.0f && obj.position.y < topright.y + 5.0f)
        {
            return true;
        }

        return false;
    }
}

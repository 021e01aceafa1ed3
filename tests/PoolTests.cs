/*
 * Checks the two-copy object pool: Spawn hands out free copies and then recycles the oldest,
 * SpawnNextAvailable returns null when none is free, Destroy deactivates pooled copies but
 * destroys others, and ResetCaches frees every copy.
 */
using UnityEngine;
using Xunit;

// The game keeps static instances, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The object pool that the obstacle and wreckage spawners rest on, set up as CacheManager.Awake does.</summary>
public class PoolTests
{
    readonly GameObject prefab;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own engine and a freshly
    /// filled two-copy cache.
    /// </summary>
    public PoolTests()
    {
        Engine.Quit();
        prefab = new GameObject("Block");
        prefab.SetActive(false);
        // A cacheSize of 2 is why the third spawn in the first test reuses a copy.
        new GameObject("CacheManager").AddComponent<CacheManager>().caches = new[] { new ObjectCache { prefab = prefab, cacheSize = 2 } };
        Engine.Launch();
    }

    [Fact]
    public void SpawnHandsOutFreeCopiesThenTheOldestOnce()
    {
        GameObject first = CacheManager.Spawn(prefab, new Vector3(1, 2, 0), Quaternion.identity);
        GameObject second = CacheManager.Spawn(prefab, Vector3.zero, Quaternion.identity);

        Assert.NotSame(prefab, first);
        Assert.NotSame(first, second);
        Assert.True(first.activeSelf && second.activeSelf);
        Assert.Equal(2, first.transform.position.y);
        Assert.False(CacheManager.bIsNextAvailable(prefab));
        Assert.Null(CacheManager.SpawnNextAvailable(prefab, Vector3.zero, Quaternion.identity));
        // With both copies out, Spawn reuses first, the oldest one handed out, and moves it to y
        // 5.
        Assert.Same(first, CacheManager.Spawn(prefab, new Vector3(0, 5, 0), Quaternion.identity));
        Assert.Equal(5, first.transform.position.y);
    }

    [Fact]
    public void DestroyFreesAPooledCopyAndDestroysAnUnpooledObject()
    {
        GameObject pooled = CacheManager.Spawn(prefab, Vector3.zero, Quaternion.identity);
        CacheManager.Spawn(prefab, Vector3.zero, Quaternion.identity);
        CacheManager.Destroy(pooled);
        Assert.False(pooled.activeSelf);
        // Still alive, because pooled copies are only deactivated.
        Assert.True(pooled);
        Assert.Same(pooled, CacheManager.SpawnNextAvailable(prefab, Vector3.zero, Quaternion.identity));

        GameObject other = new GameObject("Other");
        // other has no cache, so Spawn clones it, which gives the "(Clone)" name.
        GameObject unpooled = CacheManager.Spawn(other, Vector3.zero, Quaternion.identity);
        Assert.Equal("Other(Clone)", unpooled.name);
        CacheManager.Destroy(unpooled);
        // Unity's overloaded == reports a destroyed object as null.
        Assert.True(unpooled == null);
    }

    [Fact]
    public void ResetCachesFreesEveryCopy()
    {
        GameObject first = CacheManager.Spawn(prefab, Vector3.zero, Quaternion.identity);
        GameObject second = CacheManager.Spawn(prefab, Vector3.zero, Quaternion.identity);
        CacheManager.ResetCaches();
        Assert.False(first.activeSelf || second.activeSelf);
        Assert.True(CacheManager.bIsNextAvailable(prefab));
    }
}

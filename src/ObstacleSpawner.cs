/*
 * While the game is in Play, spawns one obstacle from CacheManager on each frame it reports one
 * free, placing it offsetBetweenObjects.y above the last with a random x. The first spawn of a
 * chain starts from the bottom centre of the camera view; a camera y below -99979 or OnReset
 * restarts the chain. Each spawn's blocks are spread by a gap that shrinks as difficulty rises.
 */
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour
{
    private Camera maincamera;
    private bool firstSpawn = true;
    private Vector3 lastSpawnPosition;

    public GameObject obstacle;
    public Vector2 offsetBetweenObjects = Vector2.zero;
    public float maxDistance;
    public float minDistance;

    private void Awake()
    {
        maincamera = Camera.main;
        useGUILayout = false;
    }

    private void Update()
    {
        if (Game.GetGameState() == GameState.Play)
        {
            if (maincamera.transform.position.y < -99979.0f) // Reposition check
            {
                firstSpawn = true;
                lastSpawnPosition = Vector3.zero;
                return;
            }
            if(CacheManager.bIsNextAvailable(obstacle))
            {
                Vector3 spawnPosition = Vector3.zero;
                float randomposX = Random.Range(-7.65f, 7.65f);

                // The gap half-width falls by a third of the range per difficulty step: with
                // maxDistance 6 and minDistance 3, difficulty 1 gives 6, 2 gives 5 and 4 gives 3.
                int difficulty = ((int)Game.GetDifficulty() - 1);
                float difference = (maxDistance - minDistance) / 3;
                float maxX = maxDistance - (difficulty * difference);
                
                if (firstSpawn)
                { 
                    spawnPosition = maincamera.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, maincamera.nearClipPlane));
                    spawnPosition = new Vector3(spawnPosition.x + randomposX, spawnPosition.y + offsetBetweenObjects.y, obstacle.transform.position.z);
                    firstSpawn = false;
                }
                else
                {
                    // Later spawns use the random x as a world position, not as an offset from the
                    // camera.
                    spawnPosition = new Vector3(randomposX, lastSpawnPosition.y + offsetBetweenObjects.y, obstacle.transform.position.z);
                }

                GameObject spawnedObject = CacheManager.Spawn(obstacle, spawnPosition, Quaternion.identity);
                if(spawnedObject)
                {
                    Obstacle obstacleComponent = spawnedObject.GetComponent<Obstacle>();
                    if(obstacleComponent)
                    {
                        obstacleComponent.SetLeftBlockX(-maxX);
                        obstacleComponent.SetRightBlockX(maxX);
                    }
                }

                lastSpawnPosition = spawnPosition;
            }
        }
    }

    public void OnReset()
    {
        firstSpawn = true;
        lastSpawnPosition = Vector3.zero;
    }
}

/*
 * Sways the obstacle side to side each frame. The left and right blocks are placed at offsets from
 * the obstacle's current x, which the spawner sets after each spawn.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    private GameObject obstacle;

    public GameObject leftBlock;
    public GameObject rightBlock;
    public float speed = 1.0f;
    public float width = 1.0f;

    private void Awake()
    {
        obstacle = gameObject;
        useGUILayout = false;
    }

    private void Update()
    {
        // A per-frame step scaled by deltaTime, so the obstacle sways about where it spawned. The
        // peak speed is width/2 a second.
        float moveX = Mathf.Sin(Time.time * speed) * width / 2 * Time.deltaTime;
        obstacle.transform.position = new Vector3(obstacle.transform.position.x + moveX, obstacle.transform.position.y, obstacle.transform.position.z);
    }

    /// <summary>
    /// Puts the block at the obstacle's x plus x and keeps the block's own y and z; with no block
    /// assigned it does nothing.
    /// </summary>
    public void SetLeftBlockX(float x)
    {
        if (leftBlock)
        {
            leftBlock.transform.position = new Vector3(obstacle.transform.position.x + x, leftBlock.transform.position.y, leftBlock.transform.position.z);
        }
    }

    public void SetRightBlockX(float x)
    {
        if (rightBlock)
        {
            rightBlock.transform.position = new Vector3(obstacle.transform.position.x + x, rightBlock.transform.position.y, rightBlock.transform.position.z);
        }
    }
}

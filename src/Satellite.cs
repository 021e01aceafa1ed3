/*
 * Stays hidden until ActivateSatellite puts it 4 units below the bottom centre of the camera view,
 * picks a left or right drift and shows a sprite from numbers chosen by difficulty. Each frame it
 * moves by movementDirection times speed and turns itself off once it is fully above the view.
 */
using UnityEngine;

public class Satellite : MonoBehaviour
{
    private GameObject satellite;
    private new Renderer renderer;

    public float satelliteSpeed = 1.0f;
    public Vector2 movementDirection = Vector2.zero;
    public Sprite[] numbers;
    public SpriteRenderer numberVisual;

    private void Awake()
    {
        satellite = gameObject;
        renderer = satellite.GetComponentInChildren<Renderer>();
        satellite.SetActive(false);

        useGUILayout = false;
    }

    private void Update()
    {
        DisableSatellite();

        satellite.transform.Translate(movementDirection * (satelliteSpeed * Time.deltaTime));
    }

    public void ActivateSatellite()
    {
        Camera camera = Camera.main;
        Vector3 bottomMiddle = camera.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, camera.nearClipPlane));
        bottomMiddle = new Vector3(bottomMiddle.x, bottomMiddle.y - 4, satellite.transform.position.z);

        satellite.transform.position = bottomMiddle;
        satellite.SetActive(true);

        RandomizeXAxis();

        // Difficulty 2 selects numbers[0], so the difficulty must be at least 2 and below
        // numbers.Length + 2.
        numberVisual.sprite = numbers[((int)Game.GetDifficulty() - 2)];
    }

    public void DisableSatellite()
    {
        Camera camera = Camera.main;
        Vector3 topMiddle = camera.ViewportToWorldPoint(new Vector3(0.5f, 1.0f, camera.nearClipPlane));
        Bounds pickupBounds = renderer.bounds;
        // This is the object's y minus its renderer's half-height; once it passes the view's top
        // edge, the object is turned off.
        float center = (satellite.transform.position.y - pickupBounds.extents.y);

        if(center > topMiddle.y)
        {
            satellite.SetActive(false);
        }
    }

    private void RandomizeXAxis()
    {
        // The integer overload excludes the upper bound, so this yields -1 or 0, and 0 becomes 1.
        int x = Random.Range(-1, 1);
        if (x == 0) // Can't be zero
            x = 1;

        movementDirection.x = x;
    }
}

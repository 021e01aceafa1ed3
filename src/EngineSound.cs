/*
 * Turns the engine sound down as the Ship-tagged object rotates away from its starting rotation,
 * updating every frame except in GameOver or Pause.
 */
using UnityEngine;

public class EngineSound : MonoBehaviour
{
    private GameObject ship;
    private AudioSource engineSource;
    private Quaternion startRotation;
    private float engineVolume = 1.0f;

    public float maxVolume = 1.0f;
    public float minVolume = 0.25f;

    void Awake()
    {
        ship = GameObject.FindWithTag("Ship");
        engineSource = GetComponent<AudioSource>();
        engineVolume = engineSource.volume;
        startRotation = ship.transform.rotation;
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (Game.GetGameState() == GameState.GameOver || Game.GetGameState() == GameState.Pause)
            return;

        float angle = Quaternion.Angle(ship.transform.rotation, startRotation);
        // Volume falls linearly to minVolume at 70 degrees: with 1.0 and 0.25, max is 75/70, so 35
        // degrees gives 0.625.
        float diff = ((maxVolume - minVolume) * 100);
        float max = diff / 70;

        float vol = Mathf.Clamp(maxVolume - (((angle * max) / 100)), minVolume, maxVolume);
        engineSource.volume = vol;
    }
}

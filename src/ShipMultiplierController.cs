using UnityEngine;

public class ShipMultiplierController : MonoBehaviour {

	//Public variables
	public GameObject multiplierFX;
	public GameObject engineTrailFX;
	public GameObject[] engineFlameFX;

	public bool isActive;

	public AudioClip multiplierActivationSound;

	//Private variables
	// Nothing reads trailTime, engineTrailFX or engineFlameFX.
	float trailTime = 0.4f;
	float multiplierTime;

	AudioSource shipAudioSource;

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	void Awake(){
		shipAudioSource = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		multiplierFX.SetActive (false);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update(){
		// isActive works as a one-shot flag set by ShipWingCollision and is consumed in the same
		// frame.
		if (isActive) {
			EnableMultiplierFX ();
			PlayActivationSound();
			isActive = false;
		}

		if (multiplierFX.gameObject.activeSelf) {
			DefaultState ();
		}
	}

	/// <summary>
	/// Enables the multiplier effect and activates multiplier when colliding with multiplier objects.
	/// </summary>
	void EnableMultiplierFX(){
		// Each new hit extends the effect to 0.5 seconds after the latest activation.
		multiplierTime = Time.time + 0.5f;
		multiplierFX.SetActive (true);
	}

	/// <summary>
	/// Uses a timer to fade the multiplier effect.
	/// </summary>
	void DefaultState(){
		if (Time.time >= multiplierTime) {
			multiplierFX.SetActive (false);
		}
	}

	/// <summary>
	/// Play the multiplier activation sound.
	/// </summary>
	void PlayActivationSound(){
		if (shipAudioSource != null && multiplierActivationSound != null) {
			// The sound is skipped when anything is already playing on the shared source,
			// including the explosion.
			if(shipAudioSource.isPlaying){
				return;
			}
			shipAudioSource.clip = multiplierActivationSound;
			shipAudioSource.Play ();
		}
	}
}

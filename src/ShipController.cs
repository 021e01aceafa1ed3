/*
 * Moves and steers the player ship, ends the round on an obstacle hit and scores a point for each
 * gate. Control stays off until the ShipIntro coroutine started by OnReset has flown the ship
 * forward for a short moment. After that, each Update moves the ship along its own up axis, turns
 * it from tilt or touch input and lifts it back up if it passes a height limit. A crash hides the
 * ship, plays the explosion, asks Menu to show the result and sets GameOver; Menu later calls
 * OnReset to start the next round.
 */
using System.Collections;
using UnityEngine;

public class ShipController : MonoBehaviour {

	//Public references
	public SpriteRenderer[] shipVisualComponents;
	public GameObject explosionFx;

	public AudioClip explosionSound;
	public AudioSource engineSource;

	//Public variables
	public float shipMovementSpeed = 1;
	public float shipTurnSpeed = 1;

	/// <summary>
	/// Read by ShipWingCollision to ignore wing hits after a crash.
	/// </summary>
	public bool bIsCrashed {
		get {
			return crashed;
		}
	}

	//Private references
	ShipFxController shipFxController;
	private DifficultyController difficultyController;

	Boundary shipBoundary;
	GameObject ship;

	//Private variables
	bool crashed;
	AudioSource shipAudioSource;
	/// <summary>
	/// Lower height limit for ResetPlayerPosition; with the 180 degree reset rotation the ship's up
	/// axis points down, so it travels toward negative y.
	/// </summary>
	float maxY = -99999;

	#region OtherVariables
	float centreAngleOffset;
	/// <summary>
	/// Z rotation limits in degrees around the 180 degree heading; the range does not cross 0/360,
	/// so clamping localEulerAngles.z directly stays continuous.
	/// </summary>
	float maxRotation = 250;
	float minRotation = 110;
	Vector2 turnInput = Vector2.zero;
	bool canControl = true;
	#endregion

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	void Awake(){
		ship = gameObject;
		shipAudioSource = GetComponent<AudioSource> ();
		shipFxController = ship.GetComponent<ShipFxController> ();

		// Viewport x 0 and 1 give the screen's world-space left and right edges at the camera's
		// current position; only the x values of the boundary are used.
		Vector3 maxBoundary = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, Camera.main.nearClipPlane));
		Vector3 minBoundary = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, Camera.main.nearClipPlane));

		shipBoundary = new Boundary();
		shipBoundary.min = new Vector2(minBoundary.x, 0.0f);
		shipBoundary.max = new Vector2(maxBoundary.x, 1.0f);

		canControl = false;

		if (difficultyController == null) {
			difficultyController = FindObjectOfType<DifficultyController> ();
		}

		useGUILayout = false;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update(){
		if (!canControl) {
			return;
		}

		ShipMovement ();
		ShipRotation ();

		ResetPlayerPosition ();
	}

	/// <summary>
	/// Makes the ship move along the vertical axis.
	/// </summary>
	void ShipMovement(){
		ship.transform.Translate (ship.transform.up * (shipMovementSpeed * Time.deltaTime), Space.World);
		// Only x is clamped, keeping the ship between the screen edges measured in Awake.
		ship.transform.position = new Vector3 (Mathf.Clamp (ship.transform.position.x, shipBoundary.min.x, shipBoundary.max.x),
											   ship.transform.position.y,
											   ship.transform.position.z);
	}

	/// <summary>
	/// Makes the ship rotate on it's Z-axis.
	/// </summary>
	void ShipRotation(){
		turnInput = GetInputVector ();

		Vector3 rot = ship.transform.localEulerAngles;
		// Example: z 180, input 0.5, shipTurnSpeed 10 and deltaTime 0.02 give a target of 180.1,
		// inside 110..250; the Slerp then moves 0.2 of the way toward it.
		rot.z += turnInput.x * shipTurnSpeed * Time.deltaTime;
		rot.z = Mathf.Clamp (rot.z, minRotation, maxRotation);

		Quaternion qTo = Quaternion.Euler (rot);
		ship.transform.rotation = Quaternion.Slerp (ship.transform.rotation, qTo, shipTurnSpeed * Time.deltaTime);
	}

	Vector3 GetInputVector(){
		Vector2 resultInput = Vector2.zero;
		InputScheme inputScheme = Game.GetInputScheme ();

		if(inputScheme == InputScheme.Acceleration){
			resultInput = AccelerationInput ();
		}else if(inputScheme == InputScheme.TouchInput){
			resultInput = TouchInput ();
		}

		// Only x is ever non-zero, so this just limits x to the range -1..1.
		if( resultInput.sqrMagnitude > 1){
			resultInput.Normalize ();
		}

		return resultInput;
	}

	Vector2 AccelerationInput(){
		Vector3 accelerationResult = Vector3.zero; 
		float angle = 0;

		// The angle is the device tilt measured from upright, shifted by centreAngleOffset.
		angle = Mathf.Atan2 (Input.acceleration.x, -Input.acceleration.y) * Mathf.Rad2Deg + centreAngleOffset;
		// Maps -50..50 degrees onto -1..1, clamped by InverseLerp; an angle of 25 gives 0.75 * 2 -
		// 1 = 0.5.
		float result = Mathf.InverseLerp (-50, 50, angle) * 2 - 1;
		accelerationResult = new Vector2 (result, 0);

		return accelerationResult;
	}

	Vector2 TouchInput(){
		Vector2 touchInputResult = Vector2.zero;
		touchInputResult = new Vector2 (Mathf.Clamp(Input.GetAxis ("Mouse X"), -1, 1), 0);

		return touchInputResult;
	}

	/// <summary>
	/// Behaviour for when the ship crashes.
	/// </summary>
	void OnCrash(){
		// Setting crashed makes OnTriggerEnter2D ignore every later trigger until OnReset.
		crashed = true;
		canControl = false;

		HideShip ();
		shipFxController.Reset ();

		if (explosionFx != null) {
			explosionFx.SetActive (true);
		}

		if (shipAudioSource != null && explosionSound != null) {
			shipAudioSource.clip = explosionSound;
			shipAudioSource.Play ();
		}

		if(engineSource != null){
			engineSource.Stop ();
		}

		UIController.UICrashVisible (true);
		TheGPSController.IncrementAchievement ("Crash Test Dummy", 1);
		Menu menu = GameObject.FindWithTag ("Menu").GetComponent<Menu> ();

		if (menu) {
			menu.ShowResult ();
		}

		// GameOver is set after ShowResult; FxOnTrigger checks this state and stops emitting.
		Game.SetGameState (GameState.GameOver);
	}

	/// <summary>
	/// Hides the ship.
	/// </summary>
	void HideShip(){
		for (int i = 0; i < shipVisualComponents.Length; i++) {
			shipVisualComponents [i].enabled = false;
		}
	}

	/// <summary>
	/// Shows the ship.
	/// </summary>
	void ShowShip(){
		for (int i = 0; i < shipVisualComponents.Length; i++) {
			shipVisualComponents [i].enabled = true;
		}
	}

	/// <summary>
	/// Resets the ship.
	/// </summary>
	public void OnReset(){
		crashed = false;

		ship.transform.position = new Vector3 (0, 3010, 0);
		ship.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));

		ShowShip ();
		shipFxController.Reset ();
		UIController.UICrashVisible (false);

		if (explosionFx != null) {
			explosionFx.SetActive (false);
		}
		StartCoroutine ("ShipIntro");
	}

	/// <summary>
	/// Intro the ship's flight sequence.
	/// </summary>
	IEnumerator ShipIntro(){
		canControl = false;
		float t = 1;

		while (t >= 0) {
			// Dividing by 0.75 makes the intro last about 0.75 seconds at normal time scale; a time
			// scale of 0 would stall the loop.
			t -= Time.deltaTime / 0.75f;
			ShipMovement ();
			yield return null;
		}
		canControl = true;

		if (engineSource != null) {
			engineSource.Play ();
		}

		CameraController cameraController = Camera.main.GetComponent<CameraController> ();
		if (cameraController != null) {
			cameraController.StartFollowing ();
		}
	}

	/// <summary>
	/// Moves the ship back up if it falls below the height limit. Used to circumvent infinite flying bug.
	/// </summary>
	void ResetPlayerPosition(){
		// Past maxY, the ship keeps its x but moves to y 3007, with the camera placed at 3005;
		// trails and particles are cleared first, so they do not streak across the jump.
		if (ship.transform.position.y < maxY) {
			CameraController cameraController = Camera.main.GetComponent<CameraController> ();

			if (cameraController != null) {
				cameraController.StopFollowing ();
			}

			HideShip ();
			shipFxController.Reset ();

			ship.transform.position = new Vector3 (ship.transform.position.x, 3007, 0);
			ShowShip ();

			if (cameraController != null) {
				Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x, 3005, Camera.main.transform.position.z);
				cameraController.StartFollowing ();
			}

			CacheManager.ResetCaches ();
		}
	}

	void OnTriggerEnter2D(Collider2D colliderInfo){
		if (crashed) {
			return;
		}

		if (colliderInfo.CompareTag ("Obstacle")) {
			OnCrash ();
		}

		// Each gate trigger adds one point and tells the difficulty controller about it.
		if (colliderInfo.CompareTag ("GateTrigger")) {
			ScoreManager.AddPoints (1);

			if (difficultyController != null) {
				difficultyController.GatePassed ();
			}
		}
	}
}

/*
 * Drives the menu, tutorial and result screens through one Animator, and starts and resets each
 * round. Button handlers check the shared pressed and errorMessage flags and
 * TheGPSController.Checking, then start a coroutine by name. Each coroutine sets pressed for its
 * whole run, so further taps are ignored until it finishes. Screen swaps wait one frame, read the
 * Animator's next state and, when that state is the matching out-animation, wait for its length
 * before toggling canvases. Starting or retrying a round resets the ship, damage, score,
 * difficulty, spawner and wreckage controllers in a fixed order, and sets the game state to Play
 * partway through.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Menu : MonoBehaviour {

	//Public references
	public Animator menuAnim;
	public ResultUI resultUI;

	public GameObject menuCanvas;
	public GameObject tutorialCanvas;
	public GameObject resultCanvas;
	public GameObject eventSystem;
	public GameObject notification;
	public Text errorNotification;
	public GameObject logIn;
	public GameObject signOut;

	public AudioClip buttonClickSound;
	public AudioClip newHighscoreSound;

	/// <summary>
	/// Found once in Awake with FindObjectOfType; any of them may be null, and each use below
	/// checks for that.
	/// </summary>
	DifficultyController difficultyController;
	ObstacleSpawner spawnerController;
	ShipDamageController shipDamageController;
	WreckageController wreckageController;

	//Private variables
	bool pressed;
	/// <summary>
	/// True while the error notification is shown; most buttons do nothing until HideError clears
	/// it.
	/// </summary>
	bool errorMessage;

	/// <summary>
	/// Trigger parameter hashes, filled in Start; the Retry and Result triggers are set by their
	/// string names instead.
	/// </summary>
	int introHash;
	int startGameHash;
	int tutorialHash;
	int controlSelectedHash;
	int retryHash;

	/// <summary>
	/// Full-path state hashes compared with AnimatorStateInfo.fullPathHash, so they carry the "Base
	/// Layer." prefix that the trigger hashes lack.
	/// </summary>
	int menuAnimationOut;
	int tutorialAnimationOut;
	int resultAnimationOut;

	AudioSource menuAudioSource;

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	void Awake(){
		difficultyController = FindObjectOfType<DifficultyController> ();
		spawnerController = FindObjectOfType<ObstacleSpawner> ();
		shipDamageController = FindObjectOfType<ShipDamageController> ();
		wreckageController = FindObjectOfType<WreckageController> ();
		menuAudioSource = GetComponent<AudioSource> ();

		useGUILayout = false;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
		introHash = Animator.StringToHash ("Intro");
		startGameHash = Animator.StringToHash ("StartGame");
		tutorialHash = Animator.StringToHash ("Tutorial");
		controlSelectedHash = Animator.StringToHash ("ControlSelected");

		menuAnimationOut = Animator.StringToHash ("Base Layer.Menu-Animation-Out");
		tutorialAnimationOut = Animator.StringToHash ("Base Layer.Tutorial-Animation-Out");
		resultAnimationOut = Animator.StringToHash ("Base Layer.Menu-Result-Animation-Out");

		tutorialCanvas.SetActive (false);
		resultCanvas.SetActive (false);

		// When a session already exists at scene start, the sign out button is shown in place of
		// log in.
		if (TheGPSController.LoggedIn) {
			logIn.SetActive (false);
			signOut.SetActive (true);
		}
	}	

	#region EventListeners

	/// <summary>
	/// Menu Button behaviour.
	/// </summary>
	public void MainMenu(){
		// Ignored while a transition coroutine runs, an error is shown or the GPS controller is
		// busy checking.
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}
		PlayButtonClickSound ();

		// Retry leads into the result out-animation; ToMainMenu waits for it when it is the next
		// state, then fires Intro.
		menuAnim.SetTrigger ("Retry");
		resultUI.ShowInGameScore (false);

		CameraController cameraController = Camera.main.GetComponent<CameraController> ();
		if (cameraController != null) {
			cameraController.StopFollowing ();
			cameraController.ResetCameraPosition ();
		}

		CacheManager.ResetCaches ();
		resultCanvas.SetActive(false);
		menuCanvas.SetActive (true);

		StartCoroutine ("ToMainMenu");
	}

	/// <summary>
	/// StartGame Button behaviour.
	/// </summary>
	public void StartGame(){
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}
		menuAnim.SetTrigger (startGameHash);
		StartCoroutine ("ToTutorial");
		PlayButtonClickSound ();
	}

	/// <summary>
	/// Login Button behaviour.
	/// </summary>
	public void LogIn(){
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}

		PlayButtonClickSound ();
		StartCoroutine ("Login");
	}

	/// <summary>
	/// Sign out Button behaviour.
	/// </summary>
	public void SignOut(){
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}

		PlayButtonClickSound ();
		TheGPSController.SignOut ();
		logIn.SetActive (true);
		signOut.SetActive (false);
	}

	/// <summary>
	/// Show achievements.
	/// </summary>
	public void ShowAchievements(){
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}
		PlayButtonClickSound ();
		StartCoroutine ("OpenAchievementUI");
	}

	/// <summary>
	/// Show leadearboards.
	/// </summary>
	public void ShowLeadearboards(){
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}
		PlayButtonClickSound ();
		StartCoroutine ("OpenLeaderboardsUI");
	}

	/// <summary>
	/// Submits the score to leaderboards.
	/// </summary>
	public void SubmitScoreToLeaderboards(){
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}
		PlayButtonClickSound ();
		StartCoroutine ("Submit");
	}

	/// <summary>
	/// Exit Button behaviour.
	/// </summary>
	public void QuitGame(){
		// Unlike the other buttons, quitting does not check pressed, so it still works during a
		// transition.
		if (errorMessage || TheGPSController.Checking) {
			return;
		}
		PlayButtonClickSound ();
		Application.Quit ();
	}

	/// <summary>
	/// Behaviour for showing the ResultUI.
	/// </summary>
	public void ShowResult(){
		resultCanvas.SetActive (true);
		eventSystem.SetActive (true);
		menuAnim.SetTrigger ("Result");
		resultUI.ShowInGameScore (false);

		// The flag is read once and reused for the highscore image, the sound and the save.
		bool bIsNewHighscore = ScoreManager.bIsNewHighscore ();

		if (resultUI != null) {
			resultUI.UpdateUI ();
			resultUI.ShowHighscoreImg (bIsNewHighscore);
		}

		if (bIsNewHighscore) {
			PlayNewHighscoreSound ();
			ScoreManager.SetNewHighscore ();
			ScoreManager.Save ();
		}
	}

	/// <summary>
	/// Retry Button behaviour.
	/// </summary>
	public void Retry(){
		if (pressed || errorMessage || TheGPSController.Checking) {
			return;
		}

		StartCoroutine ("CloseResultUI");
		PlayButtonClickSound ();
	}

	/// <summary>
	/// Tilt Controls Button behaviour.
	/// </summary>
	public void TiltControls(){
		// The control buttons check only pressed, not the error flag or the GPS busy flag.
		if (pressed) {
			return;
		}
		Game.SetInputScheme (InputScheme.Acceleration);
		menuAnim.SetTrigger (controlSelectedHash);
		StartCoroutine ("OnGameBegin");
		PlayButtonClickSound ();
	}

	/// <summary>
	/// Touch Controls Button behaviour.
	/// </summary>
	public void TouchControls(){
		if (pressed) {
			return;
		}
		Game.SetInputScheme (InputScheme.TouchInput);
		menuAnim.SetTrigger (controlSelectedHash);
		StartCoroutine ("OnGameBegin");
		PlayButtonClickSound ();
	}
	#endregion

	#region GPS

	/// <summary>
	/// Shows the error with custom message.
	/// </summary>
	/// <param name="message">Error Message.</param>
	public void ShowError(string message){
		errorNotification.text = message;
		notification.SetActive (true);
		errorMessage = true;
	}

	/// <summary>
	/// Hides the error.
	/// </summary>
	public void HideError(){
		notification.SetActive (false);
		errorMessage = false;
		errorNotification.text = string.Empty;
		PlayButtonClickSound ();
	}
	#endregion

	/// <summary>
	/// Plays the button click sound.
	/// </summary>
	void PlayButtonClickSound(){
		// Both sounds share menuAudioSource, so starting one cuts off whatever that source was
		// playing.
		if (menuAudioSource != null && buttonClickSound != null) {
			menuAudioSource.clip = buttonClickSound;
			menuAudioSource.Play ();
		}
	}

	/// <summary>
	/// Plays the new highscore sound.
	/// </summary>
	void PlayNewHighscoreSound(){
		if (menuAudioSource != null && newHighscoreSound != null) {
			menuAudioSource.clip = newHighscoreSound;
			menuAudioSource.Play ();
		}
	}

	/// <summary>
	/// Transition to tutorial.
	/// </summary>
	IEnumerator ToTutorial(){
		pressed = true;
		// Waiting a frame lets the Animator begin the transition the trigger started, so
		// GetNextAnimatorStateInfo reports its target; if the target is not the out-animation, the
		// canvases swap at once.
		yield return new WaitForEndOfFrame ();

		AnimatorStateInfo stateInfo = menuAnim.GetNextAnimatorStateInfo (0);
		if (stateInfo.fullPathHash == menuAnimationOut) {
			yield return new WaitForSeconds (stateInfo.length);
		}
		menuCanvas.SetActive (false);
		tutorialCanvas.SetActive (true);
		menuAnim.SetTrigger (tutorialHash);
		pressed = false;
	}

	/// <summary>
	/// Behaviour for when the game begin.
	/// </summary>
	IEnumerator OnGameBegin(){
		pressed = true;
		yield return new WaitForEndOfFrame ();

		AnimatorStateInfo stateInfo = menuAnim.GetNextAnimatorStateInfo (0);
		if (stateInfo.fullPathHash == tutorialAnimationOut) {
			yield return new WaitForSeconds (stateInfo.length);
		}
		tutorialCanvas.SetActive (false);
		eventSystem.SetActive (false);
		// A further one-second pause with the event system off, so no UI input is taken before the
		// round is initialized.
		yield return new WaitForSeconds (1f);
		InitializeGame ();
		pressed = false;
	}

	/// <summary>
	/// Closes the result UI  and resets the game.
	/// </summary>
	IEnumerator CloseResultUI(){
		pressed = true;
		menuAnim.SetTrigger ("Retry");
		yield return new WaitForEndOfFrame ();

		AnimatorStateInfo stateInfo = menuAnim.GetNextAnimatorStateInfo (0);
		if (stateInfo.fullPathHash == resultAnimationOut) {
			yield return new WaitForSeconds (stateInfo.length);
		}

		CameraController cameraController = Camera.main.GetComponent<CameraController> ();
		ShipController ship = GameObject.FindWithTag ("Ship").GetComponent<ShipController> ();

		if (cameraController != null) {
			cameraController.StopFollowing ();
			// Puts the camera 10 units below the ship's reset height of 3010 set in
			// ShipController.OnReset.
			Camera.main.transform.position = new Vector3 (0, 3000, -10);
		}

		if (ship != null) {
			ship.OnReset ();
		}

		if (shipDamageController != null) {
			shipDamageController.OnReset ();
		}
		ScoreManager.instance.ResetScore ();

		CacheManager.ResetCaches ();

		if (difficultyController != null) {
			difficultyController.OnReset ();
		}

		// The state becomes Play before the spawner and wreckage reset, the same order
		// InitializeGame uses.
		Game.SetGameState (GameState.Play);

		if (spawnerController != null) {
			spawnerController.OnReset ();
		}

		if (wreckageController != null) {
			wreckageController.OnReset ();
		}
		resultCanvas.SetActive (false);
		resultUI.ShowInGameScore (true);
		pressed = false;
	}

	/// <summary>
	/// Transiton back to the MainMenu.
	/// </summary>
	IEnumerator ToMainMenu(){
		pressed = true;
		yield return new WaitForEndOfFrame ();

		AnimatorStateInfo stateInfo = menuAnim.GetNextAnimatorStateInfo (0);
		if (stateInfo.fullPathHash == resultAnimationOut) {
			yield return new WaitForSeconds (stateInfo.length);
		}

		menuAnim.SetTrigger (introHash);
		pressed = false;
	}

	/// <summary>
	/// Login routine.
	/// </summary>
	IEnumerator Login(){
		pressed = true;
		// Waits for the length of the click clip before handing over to the GPS login, so the
		// click finishes first.
		yield return new WaitForSeconds (buttonClickSound.length);

		TheGPSController.LogIn ();
		pressed = false;
	}

	/// <summary>
	/// Opens the achievement UI.
	/// </summary>
	IEnumerator OpenAchievementUI(){
		pressed = true;
		yield return new WaitForSeconds (buttonClickSound.length);

		TheGPSController.ShowAchievements ();
		pressed = false;
	}

	/// <summary>
	/// Opens the leaderboards UI.
	/// </summary>
	IEnumerator OpenLeaderboardsUI(){
		pressed = true;
		yield return new WaitForSeconds (buttonClickSound.length);

		TheGPSController.ShowLeaderboards ();
		pressed = false;
	}

	/// <summary>
	/// Submits score to leaderboards.
	/// </summary>
	IEnumerator Submit(){
		pressed = true;
		yield return new WaitForSeconds (buttonClickSound.length);

		int score = ScoreManager.Score;
		TheGPSController.SubmitScore (score);
		pressed = false;
	}

	/// <summary>
	/// Swaps the login button for the sign out button after a successful login.
	/// </summary>
	void LogInSuccessful(){
		logIn.SetActive (false);
		signOut.SetActive (true);
	}

	/// <summary>
	/// Initializes the game. Called when control scheme is selected.
	/// </summary>
	void InitializeGame(){
		// Same reset sequence as CloseResultUI without the camera move and cache reset; it runs
		// after a control scheme is picked and the one-second delay has passed.
		if (shipDamageController != null) {
			shipDamageController.OnReset ();
		}

		ShipController ship = GameObject.FindWithTag ("Ship").GetComponent<ShipController> ();
		if (ship != null) {
			ship.OnReset ();
		}

		if (difficultyController != null) {
			difficultyController.OnReset ();
		}
		ScoreManager.instance.ResetScore ();

		Game.SetGameState (GameState.Play);

		if (spawnerController != null) {
			spawnerController.OnReset ();
		}

		if (wreckageController != null) {
			wreckageController.OnReset ();
		}
		resultUI.ShowInGameScore (true);
	}
}

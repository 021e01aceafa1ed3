using UnityEngine;
using UnityEngine.UI;

public class ResultUI : MonoBehaviour {

	//Public references
	public Text resultScoreText;
	public Text resultHighscoreText;
	public Image newHighscoreImg;
	public Text inGameScoreText;

	//Medal references
	public Image medalImage;
	public Image[] stars;
	public Sprite[] medals;

	//Medal score levels
	int[] medalLevels = {5, 15, 30, 50};

	//Star score levels
	int[] starLevels = {5, 10, 15, 30, 50};

	//Medal Count
	int medalsAchieved;

	/// <summary>
	/// Updates the UI.
	/// </summary>
	public void UpdateUI(){

		UpdateScoreDisplay ();
		UpdateHighscoreDisplay ();
		UpdateMedalDisplay ();
		UpdateStarDisplay ();
		CheckAchievements ();
	}

	/// <summary>
	/// Shows the highscore image.
	/// </summary>
	/// <param name="visible">If set to <c>true</c> visible.</param>
	public void ShowHighscoreImg(bool visible){
		newHighscoreImg.gameObject.SetActive (visible);
	}

	/// <summary>
	/// Shows the in game score.
	/// </summary>
	/// <param name="visible">If set to <c>true</c> visible.</param>
	public void ShowInGameScore(bool visible){
		inGameScoreText.gameObject.SetActive (visible);
	}

	/// <summary>
	/// Updates the result score display.
	/// </summary>
	void UpdateScoreDisplay(){
		if (resultScoreText != null) {
			resultScoreText.text = ScoreManager.Score.ToString ();
		}
	}

	/// <summary>
	/// Updates the result highscore display.
	/// </summary>
	void UpdateHighscoreDisplay(){
		if (resultHighscoreText != null) {
			resultHighscoreText.text = ScoreManager.Highscore.ToString ();
		}
	}

	/// <summary>
	/// Updates the medal image.
	/// </summary>
	void UpdateMedalDisplay(){
		if (medalImage != null) {
			// Below 5 points, medals[0] is still shown, the same sprite as the first level.
			Sprite medal = medals [0];
			// Reset each time because CheckAchievements reads this count, so UpdateMedalDisplay
			// must run before it.
			medalsAchieved = 0;

			for(int i = 0; i < medalLevels.Length; i++){
				if (ScoreManager.Score >= medalLevels [i]) {
					medal = medals [i];
					medalsAchieved++;
					Debug.Log ("Medals Achieved: " + medalsAchieved + ", Score: " + ScoreManager.Score);
				}
			}
			medalImage.sprite = medal;
		}
	}

	/// <summary>
	/// Checks if new achievements are achieved.
	/// </summary>
	void CheckAchievements(){
		if (ScoreManager.Score >= ScoreManager.MAX_SCORE) {
			TheGPSController.UnlockAchievement ("99 Problems But This Game Aint One");
		}

		// Each tier also unlocks all the lower ones, so players who skip a tier in one run still
		// get it.
		switch (medalsAchieved) {
		case 0:
			Debug.Log ("No Medals Achieved");
			break;
		case 1:
			TheGPSController.UnlockAchievement ("Rookie");
			break;
		case 2:
			TheGPSController.UnlockAchievement ("Rookie");
			TheGPSController.UnlockAchievement ("Lieutenant");
			break;
		case 3:
			TheGPSController.UnlockAchievement ("Rookie");
			TheGPSController.UnlockAchievement ("Lieutenant");
			TheGPSController.UnlockAchievement ("Captain");
			break;
		case 4:
			TheGPSController.UnlockAchievement ("Rookie");
			TheGPSController.UnlockAchievement ("Lieutenant");
			TheGPSController.UnlockAchievement ("Captain");
			TheGPSController.UnlockAchievement ("Ace");
			// All four medals (50 or more points) also unlock an achievement for the control
			// scheme that was used.
			if (Game.GetInputScheme () == InputScheme.Acceleration) {
				TheGPSController.UnlockAchievement ("Tilting Aint Easy");
			} else if (Game.GetInputScheme () == InputScheme.TouchInput) {
				TheGPSController.UnlockAchievement ("Smooth Sailing");
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Updates the result star display.
	/// </summary>
	void UpdateStarDisplay(){
		// -1 means no star is lit. Otherwise the value is the index of the highest threshold met,
		// and stars 0 through that index are enabled.
		int starAmount = -1;

		for (int i = 0; i < starLevels.Length; i++) {
			if (ScoreManager.Score >= starLevels [i]) {
				starAmount = i;
			}
		}
		ClearStars ();

		// stars needs at least 5 entries, or a score of 50 or more goes out of bounds.
		for (int i = 0; i <= starAmount; i++) {
			if (stars [i] != null) {
				stars [i].enabled = true;
			}
		}
	}

	/// <summary>
	/// Clears the all star images from UI.
	/// </summary>
	void ClearStars(){
		for (int i = 0; i < stars.Length; i++) {
			// Unlike the enable loop, this one does not skip null entries.
			stars [i].enabled = false;
		}
	}
}

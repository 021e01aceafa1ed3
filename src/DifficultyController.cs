using UnityEngine;
public class DifficultyController : MonoBehaviour {
	//----------------------------------------
	//	Public Variables
	//----------------------------------------

	public Satellite satellite;
	//----------------------------------------
	//	Private Variables
	//----------------------------------------
	private int gatesPassed = 0; //Default amount of gates passed;
	private int[] gates_for_next_difficulty = { 6, 15, 25 }; //Number of Gates to pass before next difficulty starts
	private int currentDifficulty = 0; //Current difficulty
	//----------------------------------------
	//	Unity Methods
	//----------------------------------------
	void Start()
	{
		useGUILayout = false;
	}
	// Update is called once per frame
	void Update () {
		// At most one step per frame, so several thresholds crossed at once take several frames.
		CheckDifficulty();
	}
	//----------------------------------------
	//	Public Methods
	//----------------------------------------
	public void GatePassed()
	{
		gatesPassed++; //Add one to gates passed
	}

	public void OnReset()
	{
		gatesPassed = 0;
		currentDifficulty = 0;
		Game.SetDifficulty(Difficulty.Normal); //Reset game difficulty
	}
	//----------------------------------------
	//	Private Methods
	//----------------------------------------
	/// <summary>
	/// This method checks if the difficulty of the game needs to be increased.
	/// </summary>
	void CheckDifficulty()
	{
		if (Game.GetDifficulty() == Difficulty.Ultimate) //Is the game already in Ultimate Difficulty?
			return; //return since the game has already reached maximum difficulty
		// Only three thresholds exist, so this index stays in range only while the Ultimate check
		// above ends the steps.
		if (gatesPassed >= gates_for_next_difficulty[currentDifficulty]) { //Current gates passed bigger than required gates? -> Yes
			currentDifficulty++; //Advance to the next difficulty
			// The enum value is one past the step. For example, after 6 gates currentDifficulty
			// becomes 1 and the value set is 2.
			Game.SetDifficulty((Difficulty)(currentDifficulty + 1)); //Skip first enum (Highscore Mode)
			satellite.ActivateSatellite (); //Activate the satellite on the next gate as soon as this method has been called.
		}
	}
}

/*
 * Keeps the game state, difficulty and input scheme on one scene component, read and written
 * through static methods. Awake registers the first instance and destroys the component of any
 * later one. Before an instance exists, or after quit, the getters return GameOver, Normal and
 * Acceleration and the setters do nothing. Awake also keeps the screen from sleeping.
 */
using UnityEngine;


public enum Side  { None, Left, Right }

[System.Serializable]
public struct Fx {
	public ParticleSystem fx;
	public int emitAmount;
}

/// <summary>
/// Values start at 1, so a zeroed field names no member.
/// </summary>
public enum Difficulty { Normal = 1, Hard, VeryHard, Ultimate }
public enum GameState { GameOver = 1, Pause, Play };
public enum InputScheme { Acceleration = 1, TouchInput };

public class Game : MonoBehaviour {
    public GameState gameState = GameState.Play;
    public Difficulty gameDifficulty = Difficulty.Normal;
	public InputScheme gameInputScheme = InputScheme.Acceleration;
    private static Game instance = null;
    
    void  Awake (){
        InitializeInstance();
        SetSleepTimeout(false);
		useGUILayout = false;
	}

	public static GameState GetGameState(){
		if(instance == null) {
			return GameState.GameOver;
		}
		return instance.gameState;
	}

	public static void SetGameState(GameState state){
		if(instance == null) {
			return;
		}
		instance.gameState = state;
	}

	static void SetSleepTimeout(bool timeOut){
		if (timeOut == true) Screen.sleepTimeout = SleepTimeout.SystemSetting;
		else Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public static Difficulty GetDifficulty(){
		if(instance == null) {
			return Difficulty.Normal;
		}
		return instance.gameDifficulty;
	}
	
	public static void SetDifficulty(Difficulty newDifficulty){
		if(instance == null) {
			return;
		}
		instance.gameDifficulty = newDifficulty;
	}

	public static InputScheme GetInputScheme(){
		if(instance == null) {
			return InputScheme.Acceleration;
		}
		return instance.gameInputScheme;
	}
	
	public static void SetInputScheme(InputScheme inputScheme){
		if(instance == null) {
			return;
		}
		instance.gameInputScheme = inputScheme;
	}

	void InitializeInstance(){
		if (instance == null) {
			instance = this;
		} else {
			// Destroy(this) removes only this component, not its GameObject.
			Destroy(this);
		}
	}

	void OnApplicationQuit(){
		// Cleared so static calls after quit fall back to defaults.
		instance = null;
	}
}

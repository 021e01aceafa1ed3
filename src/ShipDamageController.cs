using UnityEngine;

/// <summary>
/// Tracks damage per side. Wing parts break at 2 and 4 hits, effects turn on at 5, and the whole
/// ship is wrecked at 6 on either side.
/// </summary>
public class ShipDamageController : MonoBehaviour {

	const int LEFT_WING_BREAK_AMOUNT = 2;
	const int LEFT_SIDE_BREAK_AMOUNT = 4;
	const int LEFT_WING_FX_BREAK_AMOUNT = 5;

	const int RIGHT_WING_BREAK_AMOUNT = 2;
	const int RIGHT_SIDE_BREAK_AMOUNT = 4;
	const int RIGHT_WING_FX_BREAK_AMOUNT = 5;

	const int SHIP_WRECKED_BREAK_AMOUNT = 6;

	//Public References
	public GameObject leftWing;
	public GameObject rightWing;
	public GameObject leftSide;
	public GameObject rightSide;
	public GameObject front;
	public GameObject top;
	public GameObject cockpit;
	public GameObject leftWingFX;
	public GameObject rightWingFX;
	public GameObject topFX;

	public Animator animator;

	int leftDmg;
	int rightDmg;

	bool shipWrecked;

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	void Awake(){
		useGUILayout = false;
	}

	/// <summary>
	/// Behaviour for when the ship gets damaged.
	/// </summary>
	/// <param name="amount">Amount.</param>
	/// <param name="damageSide">Damage side.</param>
	public void OnDamage(int amount, Side damageSide){
		if(damageSide == Side.Left){
			leftDmg += amount;
		}else if(damageSide == Side.Right){
			rightDmg += amount;
		}

		CheckLeftSide ();
		CheckRightSide ();

		// The ship is wrecked once a round, when a side first reaches 6.
		if (!shipWrecked) {
			if (leftDmg >= SHIP_WRECKED_BREAK_AMOUNT || rightDmg >= SHIP_WRECKED_BREAK_AMOUNT) {
				shipWrecked = true;
				top.SetActive (false);
				topFX.SetActive (true);
				cockpit.SetActive (false);
				front.SetActive (false);

				animator.SetBool ("IsWrecked", true);
				TheGPSController.UnlockAchievement ("I Think We Lost Something");
			}
		}
	}

	/// <summary>
	/// Checks the left side for break amount and breaks furthur if the break amount is met.
	/// </summary>
	void CheckLeftSide(){
		// Exact equality means each stage fires once. If damage jumps past a threshold, for
		// example with an amount above 1, that stage is skipped.
		if (leftDmg == LEFT_WING_BREAK_AMOUNT) {
			leftWing.SetActive (false);
		} else if (leftDmg == LEFT_SIDE_BREAK_AMOUNT) {
			leftSide.SetActive (false);
		} else if (leftDmg == LEFT_WING_FX_BREAK_AMOUNT) {
			leftWingFX.SetActive (true);
		}
	}

	/// <summary>
	/// Checks the right side for break amount and breaks furthur if the break amount is met.
	/// </summary>
	void CheckRightSide(){
		if (rightDmg == RIGHT_WING_BREAK_AMOUNT) {
			rightWing.SetActive (false);
		} else if (rightDmg == RIGHT_SIDE_BREAK_AMOUNT) {
			rightSide.SetActive (false);
		} else if (rightDmg == RIGHT_WING_FX_BREAK_AMOUNT) {
			rightWingFX.SetActive (true);
		}
	}

	/// <summary>
	/// Resets this instance.
	/// </summary>
	public void OnReset(){
		leftWing.SetActive (true);
		leftSide.SetActive (true);
		leftWingFX.SetActive (false);
		rightWing.SetActive (true);
		rightSide.SetActive (true);
		rightWingFX.SetActive (false);
		top.SetActive (true);
		topFX.SetActive (false);
		cockpit.SetActive (true);
		front.SetActive (true);

		shipWrecked = false;
		leftDmg = 0;
		rightDmg = 0;

		animator.SetBool ("IsWrecked", false);
	}
}

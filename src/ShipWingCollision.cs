using UnityEngine;

/// <summary>
/// Sits on a wing collider; windSide chooses which side's damage counter a scrape adds to.
/// </summary>
public class ShipWingCollision : MonoBehaviour {

	//Public References
	public ShipMultiplierController shipMultiplierController;
	public ShipDamageController damageController;

	//Wind Side/Ship Side
	public Side windSide;

	//Public variables
	public string triggerTag = string.Empty;

	ShipController shipController;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		shipController = GameObject.FindWithTag ("Ship").GetComponent<ShipController> ();
	}

	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="colliderInfo">Collider info.</param>
	void OnTriggerEnter2D(Collider2D colliderInfo){
		if (colliderInfo.CompareTag (triggerTag)) {
			// Scrapes after a crash give no multiplier or damage.
			if (shipController != null && shipController.bIsCrashed) {
				return;
			}

			ScoreManager.ActivateMultiplier ();

			if (shipMultiplierController != null) {
				shipMultiplierController.isActive = true;
			}

			if (damageController != null) {
				damageController.OnDamage (1, windSide);
			}
		}
	}
}

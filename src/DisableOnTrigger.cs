using UnityEngine;

/// <summary>
/// Deactivates the other object, not this one, when its tag matches.
/// </summary>
public class DisableOnTrigger : MonoBehaviour {

	//Public variables
	public string triggerTag = string.Empty;

	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="colliderInfo">Collider info.</param>
	void OnTriggerEnter2D(Collider2D colliderInfo){
		// triggerTag must be set to a defined tag for this comparison to work.
		if (colliderInfo.CompareTag (triggerTag)) {
			colliderInfo.gameObject.SetActive (false);
		}
	}
}

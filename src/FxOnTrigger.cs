using UnityEngine;

/// <summary>
/// Emits fixed particle bursts when a tagged collider enters, using Emit rather than Play.
/// </summary>
public class FxOnTrigger : MonoBehaviour {

	//Public variables
	public Fx[] effects;
	public string triggerTag = string.Empty;

	/// <summary>
	/// Emit this instance.
	/// </summary>
	public void Emit(){
		foreach (Fx fx in effects) {
			// Null entries in effects are skipped, so partly filled arrays are fine.
			if (fx.fx != null) {
				fx.fx.Emit (fx.emitAmount);
			}
		}
	}

	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="colliderInfo">Collider info.</param>
	void OnTriggerEnter2D(Collider2D colliderInfo){
		// Suppressed after game over so that debris hitting things does not keep spawning effects.
		if (Game.GetGameState () == GameState.GameOver) {
			return;
		}

		if (colliderInfo.CompareTag (triggerTag)) {
			Emit ();
		}
	}
}

using System.Collections;
using UnityEngine;

public class ShipFxController : MonoBehaviour {

	//Public variables
	public TrailRenderer[] trailRenderers;
	public ParticleSystem[] particleSystems;

	/// <summary>
	/// Resets Ship's particle and trail systems.
	/// </summary>
	public void Reset(){
		ResetTrailRenderers ();
		ResetParticleSystems ();
	}

	/// <summary>
	/// Resets the trail renderers.
	/// </summary>
	public void ResetTrailRenderers(){
		foreach (TrailRenderer trailRenderer in trailRenderers) {
			if (trailRenderer != null) {
				StartCoroutine(ResetTrail(trailRenderer));
			}
		}
	}

	/// <summary>
	/// Resets the particle systems.
	/// </summary>
	public void ResetParticleSystems(){
		foreach (ParticleSystem particleSystem in particleSystems) {
			if (particleSystem != null) {
				StartCoroutine(ResetParticleSystem(particleSystem));
			}
		}
	}

	/// <summary>
	/// Resets the trail.
	/// </summary>
	/// <param name="trailRenderer">Trail renderer.</param>
	IEnumerator ResetTrail(TrailRenderer trailRenderer){
		// Setting the trail time to 0 for one frame drops existing trail points; the saved time is
		// then restored. A second reset in the same frame would save 0 and restore 0.
		float trailTime = trailRenderer.time;
		trailRenderer.time = 0.0f;
		yield return new WaitForEndOfFrame ();
		trailRenderer.time = trailTime;
	}

	/// <summary>
	/// Resets the particle system.
	/// </summary>
	/// <param name="particleSystem">Particle system.</param>
	IEnumerator ResetParticleSystem(ParticleSystem particleSystem){
		// Clear after Stop removes particles that are still alive. Play waits until the end of the
		// frame so no particles are emitted at the old position.
		particleSystem.Stop ();
		particleSystem.Clear ();
		yield return new WaitForEndOfFrame ();
		particleSystem.Play ();
	}
}

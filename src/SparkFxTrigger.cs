/*
 * Emits emitAmount particles from the assigned particle system when a collider with a matching tag
 * enters the trigger; Emit and Stop may also be called directly.
 */
using System;
using UnityEngine;

[Serializable]
public class SparkFxTrigger : MonoBehaviour
{
	public ParticleSystem sparkFx;
	public int emitAmount = 10;
	public string triggerTag = string.Empty;

	public virtual void OnTriggerEnter2D(Collider2D colliderInfo)
	{
		if (colliderInfo.CompareTag(triggerTag))
			Emit();
	}

	public virtual void Emit()
	{
		if (sparkFx)
		{
			sparkFx.Emit(emitAmount);
		}
	}

	public virtual void Stop()
	{
		if (sparkFx)
		{
			sparkFx.Stop();
		}
	}
}

using System;
using UnityEngine;

[Serializable]
public struct Fx
{
	public ParticleSystem fx;
	public int emitAmount;
}

[Serializable]
public class FxOnTrigger : MonoBehaviour
{
	public Fx[] effects;
	public string triggerTag = string.Empty;

	public virtual void Emit()
	{
		int i = 0;
		// Throws if effects is null; entries without a particle system are skipped.
		int cnt = effects.Length;
		while (i < cnt)
		{
			if (effects[i].fx)
				effects[i].fx.Emit(effects[i].emitAmount);
			i++;
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D colliderInfo)
	{
		if (colliderInfo.CompareTag(triggerTag))
			Emit();
	}
}

/*
 * Deactivates the game object of any 2D collider entering this trigger whose tag matches
 * triggerTag.
 */
using System;
using UnityEngine;

[Serializable]
public class DisableOnTrigger2D : MonoBehaviour
{
	public string triggerTag = string.Empty;

	public virtual void OnTriggerEnter2D(Collider2D colliderInfo)
	{
		if (colliderInfo.CompareTag(triggerTag))
			colliderInfo.gameObject.SetActive(false);
	}
}

/*
 * Coroutine that waits delay seconds, then sends the action message to receiver if it still
 * exists, ignoring missing handlers.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ReceiverItem  {
	public GameObject receiver;
	public string action;
	public float delay;
	public IEnumerator SendWithDelay(MonoBehaviour sender){
		yield return new WaitForSeconds(delay);
		if(receiver)
			receiver.SendMessage (action, SendMessageOptions.DontRequireReceiver);
	}
}

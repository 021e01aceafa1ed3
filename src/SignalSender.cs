/*
 * Starts one delayed-message coroutine per receiver on the sender; with onlyOnce set, every call
 * after the first does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class SignalSender  {
	public ReceiverItem[] receivers;
	public bool onlyOnce; 
	private bool hasFired;

	public void SendSignal (MonoBehaviour sender){
		if (hasFired == true && onlyOnce == true) return;
		foreach (ReceiverItem receiver in receivers){
			sender.StartCoroutine(receiver.SendWithDelay(sender));
		}
		hasFired = true;
	}
}

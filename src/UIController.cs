/*
 * Keeps one static UIController so other code can show or hide the crash UI through a static call;
 * any later instance destroys its own game object.
 */
using System;
using UnityEngine;

[Serializable]
public class UIController : MonoBehaviour
{
	public GameObject uiCrash;
	public SpriteRenderer[] uiStars;
	public Sprite uiUnlockedStar;

	[NonSerialized]
	private static UIController instance;

	public virtual void Awake()
	{
		this.InitializeInstance();
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public static void UICrashVisible(bool visible)
	{
		if (instance == null)
			return;
		instance.uiCrash.SetActive(visible);
		// Stars switch to the unlocked sprite on every call, including when the crash UI is being
		// hidden.
		instance.UnlockStars();
	}

	private void InitializeInstance()
	{
		if (instance == null)
			instance = this;
		else
			UnityEngine.Object.Destroy(gameObject);
	}

	private void UnlockStars()
	{
		for (int i = 0; i < uiStars.Length; i++)
			uiStars[i].sprite = uiUnlockedStar;
	}

	public virtual void OnApplicationQuit()
	{
		instance = null;
	}
}

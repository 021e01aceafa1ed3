/*
 * Eases the main camera vertically toward the target's height plus an offset while following is
 * on, keeping x and z fixed; the target defaults to the object tagged Ship and the start position
 * is kept for ResetCameraPosition.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	//---------------------------
	//	Public Variables
	//---------------------------
	public GameObject target;
	public float height;

	//---------------------------
	//	Private Variables
	//---------------------------
	private Camera maincamera;
	private bool follow;
	private Vector3 startPosition = Vector3.zero;

	//---------------------------
	//	Unity Events
	//---------------------------
	void Awake()
	{
		maincamera = Camera.main;
		target = GameObject.FindWithTag("Ship"); //Get Default target
		startPosition = maincamera.transform.position;
		useGUILayout = false;
	}

	void LateUpdate()
	{
		// follow starts false, so the camera stays put until StartFollowing is called.
		if (!target || !follow)
			return;
        Vector3 newCameraPos = new Vector3(maincamera.transform.position.x, (target.transform.position.y + height), maincamera.transform.position.z);
		// Each frame closes a 2*deltaTime share of the gap, about 0.033 at 60 fps, so the camera
		// trails smoothly.
		maincamera.transform.position = Vector3.Lerp(maincamera.transform.position, newCameraPos, 2f * Time.deltaTime);
	}
	//---------------------------
	//	Public Methods
	//---------------------------

	public void StartFollowing()
	{
		follow = true;
	}

	public void StopFollowing()
	{
		follow = false;
	}

	public void ResetCameraPosition()
	{
		maincamera.transform.position = startPosition;
	}
}

/*
 * Spins its own game object every frame around a per-axis direction, scaled by rotationSpeed and
 * frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class SimpleAsteroidRotation : MonoBehaviour
{
	public Vector3 rotationDirection = Vector3.zero;
	public float rotationSpeed = 1f;

	private GameObject asteroid;

	public virtual void Awake()
	{
		asteroid = gameObject;
	}

	public virtual void Start()
	{
		// Each axis is clamped to -1..1 only once here, so values changed after Start are not
		// clamped.
		rotationDirection = new Vector3(Mathf.Clamp(rotationDirection.x, -1f, 1f), Mathf.Clamp(rotationDirection.y, -1f, 1f), Mathf.Clamp(rotationDirection.z, -1f, 1f));
	}

	public virtual void Update()
	{
		if (!asteroid)
			return;
		asteroid.transform.Rotate(rotationDirection * (rotationSpeed * Time.deltaTime));
	}
}

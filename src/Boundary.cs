/*
 * Pairs two 2D points, min and max, as one value.
 */
using UnityEngine;

public struct Boundary {
	public Vector2 min, max;
}

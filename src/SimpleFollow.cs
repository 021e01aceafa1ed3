/*
 * Snaps this object to the target's world position every frame, with no offset or smoothing;
 * target must be assigned.
 */
using UnityEngine;

public class SimpleFollow : MonoBehaviour
{
    private GameObject gameobj;

    public GameObject target;

    private void Awake()
    {
        gameobj = gameObject;
        useGUILayout = false;
    }

    private void Update()
    {
        gameobj.transform.position = target.transform.position;
    }
}

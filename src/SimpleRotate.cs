/*
 * Spins the object every frame by rotationDir times rotationSpeed, in degrees per second about its
 * local axes, while isActive follows the component's enabled state.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour
{
    private GameObject gameobj;
    private bool isActive;

    public Vector3 rotationDir = Vector3.zero;
    public float rotationSpeed = 1.0f;

    private void Awake()
    {
        gameobj = gameObject;
        useGUILayout = false;
    }

    private void Update()
    {
        if (!gameobj && !isActive)
            return;

        gameobj.transform.Rotate(rotationDir * (rotationSpeed * Time.deltaTime));
    }

    private void OnEnable()
    {
        isActive = true;
    }

    private void OnDisable()
    {
        isActive = false;
    }
}

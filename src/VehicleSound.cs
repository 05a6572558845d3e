/*
 * Maps the parent rigidbody's speed to the AudioSource pitch every frame. A speed of 0 gives 0.5,
 * 4 gives 0.75 and 8 gives 1, and faster speeds push the pitch above 1.
 */
using UnityEngine;

public class VehicleSound : MonoBehaviour
{
    private float currentSpeed;
    private float minPitch = 0.5f, maxPitch = 1f;
    private float maxSpeed = 8;
    private float pitchModifier;

    // Update is called once per frame
    void Update()
    {
        currentSpeed = GetComponentInParent<Rigidbody>().velocity.magnitude;
        pitchModifier = maxPitch - minPitch;
        GetComponent<AudioSource>().pitch = minPitch + (currentSpeed / maxSpeed) * pitchModifier;
    }
}

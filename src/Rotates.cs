/*
 * Spins the object every frame at speed degrees per second.
 */
using UnityEngine;

public class Rotates : MonoBehaviour {
    public Vector3 speed = Vector3.zero;

    void Update () {
        transform.Rotate(speed * Time.deltaTime);
    }
}

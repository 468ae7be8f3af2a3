/*
 * Sweeps the object's local yaw back and forth between its starting angle and 45 degrees beyond,
 * at 10 degrees per second.
 */
using UnityEngine;

public class SpotlightWave : MonoBehaviour {
    private float origY;
    private float offY;
    private float dir = 10.0f;

    void Start () {
        origY = transform.localRotation.eulerAngles.y;
    }
    
    void Update () {
        offY += dir * Time.deltaTime;

        // Clamping at each end before reversing keeps offY within 0 to 45.
        if (dir > 0 && offY > 45) {
            offY = 45;
            dir = -dir;
        } else if (offY < 0) {
            offY = 0;
            dir = -dir;
        }

        Vector3 target = transform.localRotation.eulerAngles;
        target.y = origY + offY;

        transform.localRotation = Quaternion.Euler(target);
    }
}

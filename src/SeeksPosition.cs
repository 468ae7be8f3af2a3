using UnityEngine;

public class SeeksPosition : MonoBehaviour {
    /// <summary>
    /// Shared by all zeppelins, in units a second.
    /// </summary>
    public static float speed = 40;

    public Vector3 target;

    void Update() {
        Vector3 toTarget = target - transform.position;
        float step = speed * Time.deltaTime;

        if (toTarget.magnitude <= step) {
            transform.position = target;
        } else {
            transform.position += toTarget.normalized * step;
        }
    }
}

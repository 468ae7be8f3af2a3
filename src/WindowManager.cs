/*
 * Holds the skydock and zeppelin info windows for other scripts to open.
 */
using UnityEngine;

public class WindowManager : MonoBehaviour {
    public Transform skydockInfoWindow;
    public Transform zeppelinInfoWindow;
}

/*
 * On a click, a set clickAction receives the clicked object instead. Otherwise this zeppelin
 * becomes the shared selection and its info window opens.
 */
using UnityEngine;
using System;

public class ZeppelinClickHandler : MonoBehaviour {
    public static ZeppelinClickHandler selectedZeppelin;
	
    public static Action<GameObject> clickAction = null;

    void OnMouseDown() {
        Debug.Log("Clicked!  Calling click action.");

        if (clickAction != null) {
            clickAction(this.gameObject);
            return;
        }

        selectedZeppelin = this;
        FindObjectOfType<WindowManager>().zeppelinInfoWindow.gameObject.SetActive(true);
    }
}

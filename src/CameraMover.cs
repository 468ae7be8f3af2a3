using UnityEngine;

// Controls for tactics-like perspective screen movement and zooming.
public class CameraMover : MonoBehaviour {

	Vector3 lastMousePos;

	float minX = -418.753f;
	float maxX = 386.4332f;
	float minZ = -447.0247f;
	float maxZ = 374.0614f;

	float cursorSpeed = 750;
	float zoomSpeed = 0.5f;
	float maxZoom = 1000;
	float minZoom = 100;

	void Update(){

		Vector3 k = new Vector3( Input.GetAxis("Horizontal") * cursorSpeed, 0, Input.GetAxis("Vertical") * cursorSpeed);

		// Rotate input by the camera's y rotation
		k = Quaternion.Euler( 0, transform.rotation.eulerAngles.y, 0 ) * k;

		// Scaling by frame time makes full-axis keyboard pan 750 units per second at any frame
		// rate.
		k *= Time.deltaTime;


		// Right and middle mouse movement
		Vector3 mousePos = Input.mousePosition;
		if( !Camera.main.orthographic ){
			mousePos.z = Camera.main.transform.position.y + 10;	// y Mouse position is height in WORLD SPACE
		}

		// Anchor the drag on the press frame so held frames move relative to where the press
		// began.
		if( Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2) ){
			lastMousePos = Camera.main.ScreenToWorldPoint( mousePos );
		}
		if( Input.GetMouseButton(1) || Input.GetMouseButton(2)){
			Vector3 delta = Camera.main.ScreenToWorldPoint( mousePos ) - lastMousePos;
			// The camera moves opposite the cursor's world delta so the ground follows the
			// pointer, and height stays fixed.
			transform.position += new Vector3( -delta.x, 0, -delta.z );

			// As we move, the mouse position projected into the world changes, meaning move is never 0 if we don't recompute it!!
			lastMousePos = Camera.main.ScreenToWorldPoint( mousePos );
		}

		transform.position += k;

		// Zoom
		if( Camera.main.orthographic ){
			// Zoom is multiplicative. A scroll of 0.1 scales the size by 1 + 0.1 * -0.5 = 0.95,
			// and the result is then kept between 100 and 1000.
			Camera.main.orthographicSize *= 1 + Input.GetAxis("Mouse ScrollWheel") * -zoomSpeed;
			Camera.main.orthographicSize = Mathf.Clamp( Camera.main.orthographicSize, minZoom, maxZoom );
		}else{
			Vector3 v = Camera.main.transform.position;
			// Perspective zoom moves along the view direction only while height is between 60 and
			// 1000. The check uses the height before the move, so one step can pass either limit.
			if(
				Input.GetAxis("Mouse ScrollWheel") < 0 && v.y < 1000 ||
				Input.GetAxis("Mouse ScrollWheel") > 0 && v.y > 60 ){
				v += (Camera.main.transform.forward * (Input.GetAxis("Mouse ScrollWheel") * 400));
				Camera.main.transform.position = v;
			}
		}
	}
}

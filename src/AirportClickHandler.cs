/*
 * A mouse press passes this object to the shared clickAction if it is set; otherwise this airport
 * becomes selectedAirport and the skydock info window opens.
 */
using UnityEngine;

public class AirportClickHandler : MonoBehaviour {

	public static AirportClickHandler selectedAirport;

	public static System.Action<GameObject> clickAction = null;

	void OnMouseDown(){
		Debug.Log( "Clicked!  Calling click action." );
		if( clickAction != null ){
			clickAction( gameObject );
		}else{
			selectedAirport = this;
			FindObjectOfType<WindowManager>().skydockInfoWindow.gameObject.SetActive( true );
		}
	}
}

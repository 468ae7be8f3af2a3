using UnityEngine;

// Warping Network Connections, swap resources from warping network A to warping network B
public class Connection : MonoBehaviour {

    public ResourceStorage input, output;

	public string goodName = "Ore";
	public float rate = 1;

	float cooldown;

	void Update(){

		cooldown -= Time.deltaTime;

		// Moves one unit every rate seconds, and only while input holds more than 1.
		if( 
			cooldown <= 0 && 
			input.GetResource(goodName) > 1 
		){
			cooldown = rate;
			input.ChangeResource( goodName, -1 );
			output.ChangeResource( goodName, 1 );
		}
	}

}

using UnityEngine;

// Randomly shows one of a set of lightning sprites for a moment in the background.
public class Lightning : MonoBehaviour {

	public Transform[] bolts;
	float fadeTime;
	float nextBolt = 1;

	void Start(){
		foreach( Transform t in bolts ){
			t.gameObject.SetActive( false );
		}
	}

	void Update(){
		nextBolt -= Time.deltaTime;
		if( nextBolt <= 0 ){
			nextBolt = Random.Range( 2f, 4f );
			fadeTime = 0.25f;

			// Select one (random)
			int selection = Random.Range( 0, bolts.Length );
			bolts[selection].gameObject.SetActive( true );
		}

		if( fadeTime > 0 ){
			fadeTime -= Time.deltaTime;
			// All bolts hide together once the quarter-second flash ends.
			if( fadeTime < 0 ){
				foreach( Transform t in bolts ){
					t.gameObject.SetActive( false );
				}
			}
		}
	}

}

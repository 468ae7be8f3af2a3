using UnityEngine;

public class AirportFlocker : MonoBehaviour {

	public SkyCity airport;

	float speed = 50f;
	float rangeToAirport = 50;
	float rangeToFlockers = 40;

	void Start(){
		airport.RegisterFlocker( this );
	}

	void FixedUpdate () {

		Vector3 motion = Vector3.zero;

		// Circling airport to keep city from getting too close
		Vector3 b = this.transform.position - airport.transform.position;
		b.y = 0;

		// The point on a ring of radius rangeToAirport around the airport, in this flocker's
		// current horizontal direction.
		Vector3 idealPosition = airport.transform.position + (b.normalized * rangeToAirport);

		b = transform.position - idealPosition;
		b.y = 0;
		float distance = b.magnitude;

		float amount = distance;
		// The pull back to the ring is capped at speed. For example, a flocker 80 units off the
		// ring moves back at 50 per second.
		if( amount > speed ) amount = speed;

		motion = b.normalized * -amount;

		// Flocking behaviour, stay away from other flockers
		foreach( AirportFlocker f in airport.flockers ){
			if ( f != this ){

				b = transform.position - f.transform.position;
				b.y = 0;

				distance = b.magnitude;
				// Two flockers at the same spot would give no direction, so push along a random
				// horizontal one instead.
				if( distance == 0 ){
					b = Random.insideUnitSphere;
					b.y = 0;
					distance = b.magnitude;
				}

				// Your flock signal is your radius in which you influence movement.
				if( distance < rangeToFlockers ){

					// Repulsion falls off with the square of distance. At 20 units it is 10000/400
					// = 25, and under about 14.1 units it hits the cap of 50.
					amount = (10000 / (distance * distance));
					if( amount > speed ) amount = speed;

					// Influence your vector by the flocking motions.
					motion += (b.normalized * amount);
				}
			}
		}

		transform.position = transform.position + (motion * Time.deltaTime);
	}
}

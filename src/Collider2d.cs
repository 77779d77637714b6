/*
 * Destroys its own object when it is hit in 2D by one tagged 2Darrow.
 */
using UnityEngine;

public class Collider2d : MonoBehaviour {

	void Start () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "2Darrow"){
			Destroy(gameObject);
		}
	}

	void Update () {
	
	}
}

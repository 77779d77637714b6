/*
 * Destroys any colliding 2D object tagged Link, logging a message first.
 */
using UnityEngine;

public class COll2dLitar : MonoBehaviour {

	void Start () {
		
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Link"){
			Debug.Log ("litari u kput");
			Destroy(coll.gameObject);
		}
	}
		
	void Update () {
		
	}
}

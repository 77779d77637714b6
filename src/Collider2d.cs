using UnityEngine;

public class Collider2d : MonoBehaviour {

	void Start () {
	
	}

	/// <summary>
	/// This is the 3D callback, so it never fires for 2D physics contacts.
	/// </summary>
	void OnCollisionEnter(Collision coll) {
		if (coll.gameObject.tag == "2Darrow"){
			Destroy(gameObject);
		}
	}

	void Update () {
	
	}
}

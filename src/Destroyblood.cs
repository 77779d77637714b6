using UnityEngine;

public class Destroyblood : MonoBehaviour {

	void Start () {
	
	}

	void Update () {		
		// Blood.blood stays 1 across frames, so Destroy is requested again each frame until the
		// object goes.
		if (Blood.blood == 1) {						
			Destroy (gameObject, 2.30f);//distrugge il sangue dopo 2.3 secondi se si verifica quella condizione
		}
	}
}

using UnityEngine;

public class DestroyP : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
		if (MenuAnim.DestroyAll == 1) { //distrugge il gameobject dopo .1 secondi se si verifica la condizione
			// Resetting the shared flag here means only the first DestroyP to see it is destroyed.
			MenuAnim.DestroyAll = 0;
			Destroy (gameObject, .1f);
		}
	}
}

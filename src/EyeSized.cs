using UnityEngine;

public class EyeSized : MonoBehaviour {
	public bool scaleS;
	float scale = 0.1f;
	float minScale = 0.1f;
	float maxScale = 0.18f;
	float scaleSpeed = 0.6f;
	float scaleSpeedSmall = 0.3f;

	/// <summary>
	/// The last tag touched wins; touching neither leaves the current direction unchanged.
	/// </summary>
	void  OnTriggerEnter2D(Collider2D other) {
		if (other.transform.tag == "eye") { //se l'oggetto toccato ha il tag che ingrandisce l'occhi
			Debug.Log("occhi grandi");
			scaleS = true;
		}
		if(other.transform.tag == "eye2"){ //se l'oggetto toccato ha il tag che rimpicciolisce l'occhi
			Debug.Log("occhi piccoli");
			scaleS = false;
		}
   	}
	void Update()
	{
		if (scaleS) { //se la variabile è true ingrandisce l'occhi in maniera graduale 
			// At 0.6 per second the eye grows from 0.1 to 0.18 in about 0.13 seconds; shrinking at
			// 0.3 takes about 0.27 seconds.
			scale += scaleSpeed * Time.deltaTime;
		}
		if (!scaleS) { //se la variabile è false rimpicciolisce l'occhi in maniera graduale 
			scale -= scaleSpeedSmall * Time.deltaTime;
		}

		// Clamping keeps the scale between 0.1 and 0.18 however long the eye keeps growing or
		// shrinking.
		if (scale > maxScale) 
		{
			scale = maxScale;
		}
		if (scale < minScale) 
		{
			scale = minScale;
		}
		transform.localScale = new Vector3(scale, scale, scale);
	}
}

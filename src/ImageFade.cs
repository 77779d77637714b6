using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageFade : MonoBehaviour {
	
	public Image img;
	public float speedOut;
	public float speedIn;
	public GameObject img2;
	/// <summary>
	/// Shared across instances: 1 fades in, 2 fades out, and it resets to 0 once handled.
	/// </summary>
	public static int FadeNow;
	// Use this for initialization
	public void Start () 
	{

		img2.SetActive(false);

	}
	IEnumerator FadeOut(bool fadeAway)
	{
		// The image is shown before either fade, and nothing here hides it again afterwards.
		img2.SetActive(true);
		if (fadeAway) //se la variabile è true diminuisci il canali alfa
		{
			// The loop stops at or below zero, so the last alpha set is a small positive value
			// rather than exactly 0.
			for (float i = 1; i >= 0; i -= speedOut*Time.deltaTime)
			{
				img.color = new Color (1, 1, 1, i);
				yield return null;
			}
		}
	}
	IEnumerator FadeIn(bool fade)
	{
		img2.SetActive(true);
		if (fade) //se la variabile è true aumenta il canali alfa
		{
			// Likewise the last alpha set is just under 1, never exactly 1.
			for (float i = 0; i <= 1; i += speedIn*Time.deltaTime)
			{
				img.color = new Color (1, 1, 1, i);
				yield return null;
			}
		}
	}
	public void FAdeOut()
	{
		StartCoroutine (FadeOut (true));
	}
	public void FAdeIn()
	{
		StartCoroutine (FadeIn (true));
	}
	// Update is called once per frame
	public void Update () 
	{
		if (FadeNow == 1) //se FadeNow vale 1 attiva la funzione FAdeIn e fai l'in
		{
			FadeNow = 0;
			FAdeIn ();
		}
		if (FadeNow == 2) //se FadeNow vale 2 attiva la funzione FAdeOut e fai l'out
		{
			FadeNow = 0;
			FAdeOut ();
		}
	}
}

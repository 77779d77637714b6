/*
 * Fades this object's UI Text in or out when another script sets the static Fade to 1 or 2, and
 * Update resets Fade to 0 so each request starts only one coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CompletedText : MonoBehaviour 
{
	public float speed;
	public float speedOut;
	public static int Fade;
	void Start () 
	{		

	}
	void Update() 
	{
		if (Fade == 1) 
		{
			Fade = 0;
			StartCoroutine(FadeTextToFullAlpha(1f, GetComponent<Text>()));
		}
		if (Fade == 2) 
		{
			Fade = 0;
			StartCoroutine(FadeTextToZeroAlpha(1f, GetComponent<Text>()));
		}
	}
	public IEnumerator FadeTextToFullAlpha(float t, Text i)
	{
		i.color = new Color(i.color.r, i.color.g, i.color.b, 0);
		while (i.color.a < 1.0f)
		{
			// Alpha rises by speed/t per second, so speed 2 with t 1 reaches full alpha in about
			// half a second.
			i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + (speed * Time.deltaTime) / t);
			yield return null;
		}
	}

	public IEnumerator FadeTextToZeroAlpha(float t, Text i)
	{
		i.color = new Color(i.color.r, i.color.g, i.color.b, 1);
		while (i.color.a > 0.0f)
		{
			i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (speedOut * Time.deltaTime) / t);
			yield return null;
		}
	}
}

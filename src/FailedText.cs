/*
 * Fades this object's UI Text when the static Fade is set: 1 fades to full alpha and 2 to zero,
 * and Update clears Fade so each request starts one coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FailedText : MonoBehaviour 
{
	public float speed;
	public float speedOut;
	/// <summary>
	/// A separate static from CompletedText.Fade, so the two texts are triggered independently.
	/// </summary>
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
			i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + (speed * Time.deltaTime) / t);
			yield return null;
		}
	}

	public IEnumerator FadeTextToZeroAlpha(float t, Text i)
	{
		i.color = new Color(i.color.r, i.color.g, i.color.b, 1);
		while (i.color.a > 0.0f)
		{
			// Alpha drops by speedOut/t per second, so speedOut 0.5 with t 1 empties it in about
			// two seconds.
			i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - (speedOut * Time.deltaTime) / t);
			yield return null;
		}
	}
}

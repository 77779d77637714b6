using UnityEngine;

public class Audiomanager : MonoBehaviour {

	public AudioClip ClickClip;
	public AudioClip CrackClip;
	public AudioClip LandingClip;
	public AudioClip CompletedClip;
	/// <summary>
	/// One-shot flags raised by other scripts: 1 plays the sound once, and Update sets it back to 0.
	/// </summary>
	public static int BtnKlik, Cracked, MaterassoAudio, AudioCompleted;
	private AudioSource audioSource;

	void Start ()
	{
		audioSource = GetComponent<AudioSource>();
	}

	void Update ()
	{
		if (BtnKlik == 1) //click di un bottone
		{
			BtnKlik = 0;
			audioSource.PlayOneShot(ClickClip);
		}
		if (Cracked == 1) //la testa si rompe sulla ruota
		{
			Cracked = 0;
			audioSource.PlayOneShot(CrackClip);
		}
		if (MaterassoAudio == 1) //atterraggio sulla spugna
		{
			MaterassoAudio = 0;
			audioSource.PlayOneShot(LandingClip);
		}
		if (AudioCompleted == 1) //livello completato
		{
			AudioCompleted = 0;
			audioSource.PlayOneShot(CompletedClip);
		}
	}
}

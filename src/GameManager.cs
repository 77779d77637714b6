/*
 * Drives the game's menus and level flow: it switches which canvas is active, pauses and resumes
 * through Time.timeScale, and opens outside pages and an Android share sheet. Other scripts talk
 * to it through static int flags (GameMode, ContattoMorto, GeneraTextCompleted, AddDeath) that
 * Update polls every frame and resets to 0 once handled. A completed mission shows the success
 * text for two seconds and saves a progress value under a key "m" plus the next mission number;
 * TurntoSelect then returns to level selection. A death shows the failure text, adds to a death
 * counter kept in PlayerPrefs under "dead", and takes the same return path. Quitfase decides what
 * Escape does: 1 opens the quit panel, 2 opens the pause menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects to sit on a GameObject that also carries an AudioSource, since Start fetches it with
/// GetComponent.
/// </summary>
public class GameManager : MonoBehaviour {

	public string subject;
	/// <summary>
	/// Attached as the text extra of the Android share intent built in ShareScreenshot.
	/// </summary>
	public string ShareMessage;
	public string url;
	
	
	/// <summary>
	/// Guards Share so only one ShareScreenshot coroutine runs at a time; it is set at the start of
	/// the coroutine and cleared at its end.
	/// </summary>
	private bool isProcessing = false; 

	public GameObject MenuCanvas,SelectLevelsCanvas,GameCanvas,PausaCanvas,GameOverCanvas,Info,MenuBtn;

	public Image image;
	/// <summary>
	/// Toggled by Mute; true means the Off sprite is showing.
	/// </summary>
	public bool isPress;
	/// <summary>
	/// isFailed and isCompleted are true while a result message is on screen; Update will not open
	/// the pause menu while either is set, and TurntoSelect clears both.
	/// </summary>
	public bool isFailed; 
	public bool isCompleted;
	public Button button;
	public Sprite Onsprite;
	public Sprite Offsprite;
	private AudioSource audioSource;
	public Text DeadText;
	/// <summary>
	/// Total deaths, mirrored in PlayerPrefs under "dead"; once that key exists, Update reloads
	/// this field from it every frame.
	/// </summary>
	public static int Deaths = 0;
	/// <summary>
	/// Cross-script signals set to 1 elsewhere and polled by Update, which resets each one to 0
	/// when it acts on it; Pausa is 1 while the pause menu is open.
	/// </summary>
	public static int AddDeath,Pausa, GameMode, ContattoMorto,GeneraTextCompleted,GeneraTextFailed;
	public int TextGenerated;
	public int Morto;
    /// <summary>
    /// Copied from MenuAnim.Mission at every Update and used there to pick which progress key to
    /// save.
    /// </summary>
    public int Missione;

    public GameObject Failed,Completed;

	public float speed;
	public Vector3 localScale;
	public  bool ZoomOn,ZoomOff;

	/// <summary>
	/// 1 at the menu or level selection, where Escape opens the quit panel; 2 inside a level, where
	/// Escape pauses. Start, BacktoMenu and SelectLevels set it to 1.
	/// </summary>
	public static int Quitfase;
	public GameObject QuitPanel;
	/// <summary>
	/// Filename only; ShareScreenshot prefixes Application.persistentDataPath to locate the saved
	/// image.
	/// </summary>
	public string ScreenshotName = "screenshot.png";


	/// <summary>
	/// metodo che si attiva all'avvio del gioco, setto le canvas
	/// /// </summary>
	private void Start() {
        // Starting at Quitfase 1 makes Escape open the quit panel rather than the pause menu. The
        // button field must be assigned in the inspector, since Mute swaps sprites on the Image
        // fetched here.
        Quitfase = 1;
        image = button.GetComponent<Image>();
		audioSource = GetComponent<AudioSource>();
		// Only the main menu is shown at launch; every other panel starts hidden.
		MenuCanvas.SetActive(true);
		SelectLevelsCanvas.SetActive(false);
		PausaCanvas.SetActive(false);
		GameOverCanvas.SetActive(false);
		GameCanvas.SetActive(false);
		Info.SetActive(false);
		}
	//Attiva o disattiva i suoni
	public void Mute() {
        Audiomanager.BtnKlik = 1;
        // Both branches flip audioSource.mute, so every call toggles the sound; the branch only
        // chooses which icon to show.
        isPress = !isPress;

		if(isPress ) {
			image.sprite = Offsprite;
			audioSource.mute = !audioSource.mute;
			Debug.Log("mute");
		}
			else{
			image.sprite = Onsprite;
			audioSource.mute = !audioSource.mute;
			Debug.Log("no mute");
		}		
		}
	//avvio play
	public void Play() {
        Audiomanager.BtnKlik = 1;
        MenuCanvas.SetActive(false);
		SelectLevelsCanvas.SetActive(true);
        MenuAnim.Cancella = 1;
	}
	//apro info
	public void Openinfo() {
        Audiomanager.BtnKlik = 1;
        Info.SetActive(true);
		}
	//chiudo info
	public void CloseInfo() {
        Audiomanager.BtnKlik = 1;
        Info.SetActive(false);
    }
	//link alla privacy policy
	public void PPolicy() {
        Audiomanager.BtnKlik = 1;
        Application.OpenURL("http://privacy.example/privacypolicy/");
    }
	// torna al menu dalla pausa
	public void BacktoMenu() {
        // Clears the pause state and puts Time.timeScale back to 1, so menu animations and
        // coroutines run again after leaving a paused level.
        Pausa = 0;
        Quitfase = 1;
		Time.timeScale = 1;
		Audiomanager.BtnKlik = 1;
        MenuCanvas.SetActive(true);
		SelectLevelsCanvas.SetActive(false);
		GameCanvas.SetActive(false);
		PausaCanvas.SetActive(false);
		GameOverCanvas.SetActive(false);
        MenuAnim.Cancella = 2;
        // FindWithTag returns a single object, so one level, one success object and one failure
        // object are removed. The Line clones below are all collected and destroyed one by one.
        Destroy(GameObject.FindWithTag("livello"));
        Destroy(GameObject.FindWithTag("Completed"));
        Destroy(GameObject.FindWithTag("Failed"));
        GameObject[] clones = GameObject.FindGameObjectsWithTag("Line");
		for (int i = 0; i < clones.Length; i++)
			{

                Destroy(clones[i]);
				
			}
	}
	// apro il menu di pausa
	public void OpenGameforPause() {
        Pausa = 1;
        Audiomanager.BtnKlik = 1;
        PausaCanvas.SetActive(true);
		// Stopping scaled time also freezes any WaitForSeconds coroutine, such as the
		// result-message timers, until ResumeGamefromPause sets it back to 1.
		Time.timeScale = 0f;
		
	}
	//torno alla fase di gioco da pausa
	public void ResumeGamefromPause() {
        Pausa = 0;
        Audiomanager.BtnKlik = 1;
        PausaCanvas.SetActive(false);
		Time.timeScale = 1;
		
	}
	//apro game dal menu
	public void Game() {
		// Called from Update when GameMode becomes 1; only the in-game canvas stays active.
		MenuCanvas.SetActive(false);
		SelectLevelsCanvas.SetActive(false);
		PausaCanvas.SetActive(false);
		GameOverCanvas.SetActive(false);
		GameCanvas.SetActive(true);
		Debug.Log("game On");
    }
	//se tocco il fantoccino compare e scompare il testo
	public void SpawnFailed() {
        // Starts the fade-in of the failure text; DestroyFailed fades it out two seconds later and
        // hands over to TurntoSelect. MenuBtn stays hidden until TurntoSelect shows it again.
        FailedText.Fade = 1;
        StartCoroutine(DestroyFailed());
        isFailed = true;
        MenuBtn.SetActive(false);
    }
    /// <summary>
    /// Waits on scaled time. After two seconds it fades the failure text out, starts ImageFade and
    /// hands over to TurntoSelect, which switches to level selection half a second later.
    /// </summary>
    IEnumerator DestroyFailed() {
        yield return new WaitForSeconds(2.0f);
        FailedText.Fade = 2;
        Debug.Log("Distrutto failed");
        StartCoroutine(TurntoSelect());
        ImageFade.FadeNow = 1;
    }
    // passo in cheks missione completata
    public void SpawnCompleted() {
        CompletedText.Fade = 1;
        StartCoroutine(DestroyCompleted());
        MenuBtn.SetActive(false);
        // This must follow StartCoroutine: DestroyCompleted sets isCompleted to false before its
        // first yield, so setting it earlier would be undone. While isCompleted is true, Escape
        // cannot open the pause menu over the success message.
        isCompleted = true;
    }

    /// <summary>
    /// Same timing as DestroyFailed: two seconds of success text, then the fade-out, ImageFade and
    /// TurntoSelect.
    /// </summary>
    IEnumerator DestroyCompleted() {
        isCompleted = false;
        yield return new WaitForSeconds(2.0f);
        CompletedText.Fade = 2;
        Debug.Log("Distrutto");
        StartCoroutine(TurntoSelect());
        ImageFade.FadeNow = 1;
        isFailed = false;
    }

	/// <summary>
	/// Clears both result flags before its half-second wait, so Update's Escape check no longer
	/// sees a result message. Afterwards it destroys only the first object tagged Line, unlike
	/// BacktoMenu, which removes all of them.
	/// </summary>
	IEnumerator TurntoSelect() {
		isFailed = false;
		isCompleted = false;
		yield return new WaitForSeconds(.5f);
		Destroy(GameObject.FindWithTag("Failed"));
		SelectLevels();
		Debug.Log("Seleziona il prossimo livello ora");
		MenuBtn.SetActive(true);
		if(GameObject.FindWithTag("Line"))
		{
			Destroy(GameObject.FindWithTag("Line"));
		}
	}

	/// <summary>
	/// Reached from TurntoSelect after every result. It shows only the selection canvas, puts
	/// Quitfase back to 1 and restores scaled time, so Escape and the animations behave as they do
	/// in the menus.
	/// </summary>
	public void SelectLevels() {
		//apri select
		Destroy(GameObject.FindWithTag("Completed"));
		Destroy(GameObject.FindWithTag("Failed"));
		MenuCanvas.SetActive(false);
		SelectLevelsCanvas.SetActive(true);
		PausaCanvas.SetActive(false);
		GameOverCanvas.SetActive(false);
		GameCanvas.SetActive(false);
		MenuAnim.Cancella = 1;
		ImageFade.FadeNow = 2;
		Quitfase = 1;
		Time.timeScale = 1;
        Pausa = 0;
		Audiomanager.BtnKlik = 1;
    }
	//link di fb
	public void FB() {
        Audiomanager.BtnKlik = 1;
        Application.OpenURL("fb://page/0000000000000000"); 
    }
	//link tt
	public void TT() {
        Audiomanager.BtnKlik = 1;
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
	//link ig
	public void IG() {
        Audiomanager.BtnKlik = 1;
        Application.OpenURL("https://www.instagram.com/examplestudio");
    }
	//link yutube
	public void Youtube() {
        Audiomanager.BtnKlik = 1;
        Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID?sub_confirmation=1");
    }
	//link Google for rate
	public void RateGame() {
        Audiomanager.BtnKlik = 1;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stickmanropeescape");
    }

	//cattura screenshot share
	public void Share() {
		// Ignored while a previous share is still in progress.
		if (!isProcessing)
			StartCoroutine(ShareScreenshot());
	}

	public IEnumerator ShareScreenshot() {
		isProcessing = true;
		// Waiting for the end of the frame lets rendering finish before the screen is captured.
		yield return new WaitForEndOfFrame();

		string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;

		// Only the filename is passed; on a device the image is written under persistentDataPath,
		// which matches screenShotPath above.
		ScreenCapture.CaptureScreenshot(ScreenshotName);

		// The one-second pause gives the capture time to reach disk before the file is offered to
		// another app.
		yield return new WaitForSeconds(1f);

		// Android intents exist only on a device build; in the editor the coroutine just captures
		// the screen and clears the flag.
		if (!Application.isEditor)
		{
			// Builds an ACTION_SEND intent that carries the PNG as a file URI stream and
			// ShareMessage as text. It wraps the intent in a chooser titled "Great!" and launches
			// it from the Unity player's current activity.
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + screenShotPath);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), ShareMessage);

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");         

			AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Great!");
			currentActivity.Call("startActivity", jChooser);

			
		}

		// Reopens Share for the next request.
		isProcessing = false;
	}

	//metodo Esci dal gioco
	public void Yes() {
		// Application.Quit has no effect in the editor; on a device it closes the app.
		Application.Quit();
    }
    // metodo per uscire dal pannello inizio esci dal gioco
    public void No() {
	
        // Undoes the timeScale of 0 that Update set when Escape opened the quit panel.
        QuitPanel.SetActive(false);
        Time.timeScale = 1;
    }
	private void Update() {
        //Qui inizio la gestione di dell'esci dal panel e dal gioco e riprendo dalla precedente stazione.
        if (Input.GetKeyDown(KeyCode.Escape) && Quitfase == 2 && isFailed == false && isCompleted == false) { // quitpase2 vuol dire che sta nel game
            OpenGameforPause();
            Time.timeScale = 0;
        }
        //se premo escape e sono nel select level

        else if (Input.GetKeyDown(KeyCode.Escape) && Quitfase == 1) { // quit1 vuol dire che sta nel select
            QuitPanel.SetActive(true);
            Time.timeScale = 0;
        }
        // A death raised in the ContattoMorto block below is counted on the next frame, not this
        // one. Example: with 4 stored, AddDeath 1 makes Deaths 5 and saves it, and the read just
        // below shows 5.
        if (AddDeath == 1) {
			AddDeath = 0;
			Deaths++;
			PlayerPrefs.SetInt("dead", Deaths);
			PlayerPrefs.Save();
		}
		// Reloading every frame keeps DeadText matching the saved total. Before the first death
		// the key is absent and the text is left as it is.
		if (PlayerPrefs.HasKey("dead")) {
			Deaths = PlayerPrefs.GetInt("dead");
			DeadText.text = Deaths.ToString();
		}
        Missione = MenuAnim.Mission;
        // GameMode is a one-shot request to show the game canvas.
        if (GameMode == 1) {
			GameMode = 0;
			Game();
		}
		// A contact signal shows the failure message and queues one death for the next frame's
		// count.
		if(ContattoMorto == 1) {
			ContattoMorto = 0;
			SpawnFailed();
			AddDeath = 1;
		}
        //LIVELLO 1
        if (GeneraTextCompleted == 1 &&ContattoMorto == 0 && Missione == 1) {
			GeneraTextCompleted = 0;
			SpawnCompleted();
			PlayerPrefs.SetInt("m2",MenuAnim.l2);
			PlayerPrefs.Save();
		}
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 2) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m3", MenuAnim.l3);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 3) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m4", MenuAnim.l4);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 4) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m5", MenuAnim.l5);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 5) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m6", MenuAnim.l6);
            PlayerPrefs.Save();
            // The last mission of each group of five (5, 10, 15, 20) and mission 27 also set one
            // of Pservices.a1 to a5 to 1.
            Pservices.a1 = 1;
        }
        //LIVELLI 2
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 6) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m7", MenuAnim.l7);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 7) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m8", MenuAnim.l8);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 8) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m9", MenuAnim.l9);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 9) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m10", MenuAnim.l10);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 10) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m11", MenuAnim.l11);
            PlayerPrefs.Save();
            Pservices.a2 = 1;
        }
        // LIVELLI 3
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 11) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m12", MenuAnim.l12);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 12) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m13", MenuAnim.l13);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 13) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m14", MenuAnim.l14);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 14) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m15", MenuAnim.l15);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 15) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m16", MenuAnim.l16);
            PlayerPrefs.Save();
            Pservices.a3 = 1;
        }
        //LIVELLI 4
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 16) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m17", MenuAnim.l17);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 17) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m18", MenuAnim.l18);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 18) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m19", MenuAnim.l19);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 19) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m20", MenuAnim.l20);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 20) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m21", MenuAnim.l21);
            PlayerPrefs.Save();
            Pservices.a4 = 1;
        }
        //LIVELLI 5
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 21) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m22", MenuAnim.l22);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 22) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m23", MenuAnim.l23);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 23) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m24", MenuAnim.l24);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 24) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m25", MenuAnim.l25);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 25) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m26", MenuAnim.l26);
            PlayerPrefs.Save();
        }
        //LIVELLI 6
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 26) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m27", MenuAnim.l27);
            PlayerPrefs.Save();
        }
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 27) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
            PlayerPrefs.SetInt("m28", MenuAnim.l28);
            PlayerPrefs.Save();
            Pservices.a5 = 1;
        }
        // Mission 28 shows the success message but saves no progress key.
        if (GeneraTextCompleted == 1 && ContattoMorto == 0 && Missione == 28) {
            GeneraTextCompleted = 0;
            SpawnCompleted();
        }
    }
}

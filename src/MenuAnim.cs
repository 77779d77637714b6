/*
 * Runs a level-select menu. On start it spawns one Man1 prefab at SpawnPoint, and each frame
 * Update does three things in order: it handles a one-shot request in the static Cancella, paints
 * every level icon locked or unlocked from its lvN flag, and raises flags for saved PlayerPrefs
 * keys named "m" plus a level number. Level2 to Level28 first check their flag, while Level1 has
 * no check. A method that proceeds instantiates the matching entry of levels at SpawnPoint and
 * sets static fields on GameManager and ImageFade. State reaches other scripts only through static
 * fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuAnim : MonoBehaviour
{

	/// <summary>
	/// Copies Cancella before Update clears it, so it shows 1 or 2 only on the frame a request is
	/// handled, then 0 again.
	/// </summary>
	public int Delete;

    /// <summary>
    /// Prefab spawned by ChoseSpawn, once from Start and again for each Cancella == 2 request;
    /// nothing here removes earlier copies, so repeated requests leave several in the scene.
    /// </summary>
    public Transform Man1;
	/// <summary>
	/// Supplies both position and rotation for Man1 and for every level prefab, so they all appear
	/// at the same spot.
	/// </summary>
	public Transform SpawnPoint;
    /// <summary>
    /// LevelN always loads index N-1, so the list needs at least N entries; Level28 reads
    /// levels[27] and needs 28, or the List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public List<Transform> levels;
    /// <summary>
    /// Only ever set to 1 here, by DestroyPezzi; this class never clears it, so whatever script
    /// reads it has to reset it.
    /// </summary>
    public static int DestroyAll;

	/// <summary>
	/// Request channel written from outside: 1 calls DestroyPezzi, 2 calls ChoseSpawn. Update sets
	/// it back to 0 before acting, so each request runs once.
	/// </summary>
	public static int Cancella;


	/// <summary>
	/// Set to 1 in Update when the matching saved key exists and never reset here; being static,
	/// the value is shared by every MenuAnim instance.
	/// </summary>
	public static int l2;
	public static int l3;
	public static int l4;
	public static int l5;
	public static int l6;
	public static int l7;
	public static int l8;

	public static int l9;
	public static int l10;
	public static int l11;
	public static int l12;
	public static int l13;
	public static int l14;
	public static int l15;
	public static int l16;
	public static int l17;
	public static int l18;
	public static int l19;
	public static int l20;
	public static int l21;
	public static int l22;
	public static int l23;
	public static int l24;
	public static int l25;
	public static int l26;
	public static int l27;
	public static int l28;





	/// <summary>
	/// Public so the Inspector can preset them. Update only ever sets them to true, so an unlocked
	/// level stays unlocked for the life of this component; both the LevelN gates and the icon
	/// painting read them.
	/// </summary>
	public bool lv2;
	public bool lv3;
	public bool lv4;
	public bool lv5;
	public bool lv6;
	public bool lv7;
	public bool lv8;
	public bool lv9;
	public bool lv10;
	public bool lv11;
	public bool lv12;
	public bool lv13;
	public bool lv14;
	public bool lv15;
	public bool lv16;
	public bool lv17;
	public bool lv18;
	public bool lv19;
	public bool lv20;
	public bool lv21;
	public bool lv22;
	public bool lv23;
	public bool lv24;
	public bool lv25;
	public bool lv26;
	public bool lv27;
	public bool lv28;



	public Button btn2;
	public Button btn3;
	public Button btn4;
	public Button btn5;
	public Button btn6;
	public Button btn7;
	public Button btn8;
	public Button btn9;
	public Button btn10;
	public Button btn11;
	public Button btn12;
	public Button btn13;
	public Button btn14;
	public Button btn15;
	public Button btn16;
	public Button btn17;
	public Button btn18;

	public Button btn19;
	public Button btn20;
	public Button btn21;
	public Button btn22;
	public Button btn23;
	public Button btn24;
	public Button btn25;
	public Button btn26;
	public Button btn27;
	public Button btn28;






	/// <summary>
	/// Shown on any level icon whose flag is false; uN is the unlocked sprite for level N.
	/// </summary>
	public Sprite Locked;
	public Sprite u2;
	public Sprite u3;
	public Sprite u4;
	public Sprite u5;
	public Sprite u6;
	public Sprite u7;
	public Sprite u8;
    public Sprite u9;
    public Sprite u10;
    public Sprite u11;
	public Sprite u12;
	public Sprite u13;
	public Sprite u14;
	public Sprite u15;
	public Sprite u16;
	public Sprite u17;
	public Sprite u18;
	public Sprite u19;
	public Sprite u20;
	public Sprite u21;
	public Sprite u22;
	public Sprite u23;
	public Sprite u24;
	public Sprite u25;
	public Sprite u26;
	public Sprite u27;
	public Sprite u28;



	/// <summary>
	/// Every iN gets a sprite each frame, so each must be assigned in the Inspector; a null one
	/// throws in Update and stops the rest of that frame's Update, including the key reads at its
	/// end.
	/// </summary>
	public Image i2;
	public Image i3;
	public Image i4;
	public Image i5;
	public Image i6;
	public Image i7;
	public Image i8;
	public Image i9;
	public Image i10;
	public Image i11;
	public Image i12;
	public Image i13;
	public Image i14;
	public Image i15;
	public Image i16;
	public Image i17;
	public Image i18;
	public Image i19;
	public Image i20;
	public Image i21;
	public Image i22;
	public Image i23;
	public Image i24;
	public Image i25;
	public Image i26;
	public Image i27;
	public Image i28;


    /// <summary>
    /// Set to N by LevelN (1 by Level1) and static, so other scripts can read which level was last
    /// started.
    /// </summary>
    public static int Mission;

	/// <summary>
	/// Mirrors the static go each frame so it can be watched in the Inspector; Start resets go to
	/// 0.
	/// </summary>
	public int GO;
	public static int go;

    void Start()
    {
		// Reset before the first spawn so a value left over in the static from an earlier scene
		// does not carry into this one.
		go = 0;

        ChoseSpawn();
        
    }

    /// <summary>
    /// Each call creates a new Man1 at SpawnPoint with no check for an existing one.
    /// </summary>
    void ChoseSpawn()
    {

            Debug.Log("Manikin 1 went");
            Instantiate(Man1, SpawnPoint.transform.position, SpawnPoint.transform.rotation);

    }




    /// <summary>
    /// Only raises the flag; the actual removal is left to whichever script watches DestroyAll.
    /// </summary>
    public void DestroyPezzi()
    {
        DestroyAll = 1;
    }

    /// <summary>
    /// Has no lock flag, so the first level can always be started.
    /// </summary>
    public void Level1()
    {
            Debug.Log("Loading tutorial");
            // The int overload of Random.Range excludes its upper bound, so Random.Range(0, 1)
            // always returns 0 and this always loads levels[0].
            Transform levelactive = levels[Random.Range(0, 1)];
            Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
            // These four static writes hand control to GameManager and ImageFade; the same values
            // are used by every level except Mission.
            GameManager.GameMode = 1;
            Mission = 1;
            ImageFade.FadeNow = 2;
			GameManager.Quitfase = 2;
			
    }

	/// <summary>
	/// When lv2 is false it only logs, and nothing else changes: no instance, no static writes.
	/// </summary>
	public void Level2()
	{
         if(lv2)
			{
				Debug.Log("Loading level1");
				// Random.Range(1, 2) can only return 1, so this always picks levels[1]; each later
				// LevelN follows the same pattern with the range (N-1, N).
				Transform levelactive = levels[Random.Range(1, 2)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 2;
				// Quitfase and FadeNow are both set to 2 here, the same pair every level method
				// writes.
				GameManager.Quitfase = 2;
				ImageFade.FadeNow = 2;
			
			}
			else
			{
				Debug.Log("Locked");
			}
	}


    public void Level3()
    {
         if(lv3)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level2");
				Transform levelactive = levels[Random.Range(2, 3)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 3;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

	public void Level4()
	{
         if(lv4)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level3");
				Transform levelactive = levels[Random.Range(3, 4)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 4;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

    public void Level5()
    {
         if(lv5)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level5");
				Transform levelactive = levels[Random.Range(4, 5)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 5;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

    public void Level6()
    {
         // Same test as the plain if(lvN) used by the other methods.
         if(lv6 == true)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level6");
				Transform levelactive = levels[Random.Range(5, 6)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 6;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }


	public void Level7()
	{
         if(lv7)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level7");
				Transform levelactive = levels[Random.Range(6, 7)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 7;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

	public void Level8()
	{
         if(lv8)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level8");
				Transform levelactive = levels[Random.Range(7, 8)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 8;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

	public void Level9()
	{
         if(lv9)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level9");
				Transform levelactive = levels[Random.Range(8, 9)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 9;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

    public void Level10()
    {
         if(lv10)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level10");
				Transform levelactive = levels[Random.Range(9, 10)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 10;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

	public void Level11()
	{
         if(lv11)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level11");
				Transform levelactive = levels[Random.Range(10, 11)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 11;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}
	/// <summary>
	/// Gated by lv12, which Update raises once the saved key "m12" exists.
	/// </summary>
	public void Level12()
	{
         if(lv12)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level11");
				Transform levelactive = levels[Random.Range(11, 12)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 12;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}
	
	public void Level13()
	{
         if(lv13)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level12");
				Transform levelactive = levels[Random.Range(12, 13)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 13;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

    public void Level14()
    {
         if(lv14)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level13");
				Transform levelactive = levels[Random.Range(13, 14)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 14;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

    public void Level15()
    {
         if(lv15)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level14");
				Transform levelactive = levels[Random.Range(14, 15)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 15;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

	public void Level16()
	{
         if(lv16)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level15");
				Transform levelactive = levels[Random.Range(15, 16)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 16;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

	public void Level17()
	{
         if(lv17)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level16");
				Transform levelactive = levels[Random.Range(16, 17)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 17;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}
	
	public void Level18()
	{
         if(lv18)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level17");
				Transform levelactive = levels[Random.Range(17, 18)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 18;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

    public void Level19()
    {
         if(lv19)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level18");
				Transform levelactive = levels[Random.Range(18, 19)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 19;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

    public void Level20()
    {
         if(lv20)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level18");
				Transform levelactive = levels[Random.Range(19, 20)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 20;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

	public void Level21()
	{
         if(lv21)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level19");
				Transform levelactive = levels[Random.Range(20, 21)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 21;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

	public void Level22()
	{
         if(lv22)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level20");
				Transform levelactive = levels[Random.Range(21, 22)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 22;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}
	
	public void Level23()
	{
         if(lv23)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level21");
				Transform levelactive = levels[Random.Range(22, 23)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 23;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

    public void Level24()
    {
         if(lv24)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level21");
				Transform levelactive = levels[Random.Range(23, 24)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 24;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

    public void Level25()
    {
         if(lv25)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level22");
				Transform levelactive = levels[Random.Range(24, 25)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 25;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
    }

	public void Level26()
	{
         if(lv26)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level23");
				Transform levelactive = levels[Random.Range(25, 26)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 26;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

	public void Level27()
	{
         if(lv27)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level24");
				Transform levelactive = levels[Random.Range(26, 27)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 27;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}

	/// <summary>
	/// The highest level: it reads levels[27] and is gated by lv28, which comes from the key "m28".
	/// </summary>
	public void Level28()
	{
         if(lv28)
			{
				GameManager.Quitfase = 2;
				Debug.Log("Loading level24");
				Transform levelactive = levels[Random.Range(27, 28)];
				Instantiate(levelactive, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
				GameManager.GameMode = 1;
				Mission = 28;
				ImageFade.FadeNow = 2;
			}
			else
			{
				Debug.Log("Locked");
			}
	}







    /// <summary>
    /// The order matters. Requests are handled first, then icons are painted from the flags as they
    /// stood before this frame's key reads. A level unlocked by a key read this frame therefore
    /// shows its unlocked sprite one frame later.
    /// </summary>
    void Update()
    {
		GO = go;
		// Captured before the checks below clear Cancella; a later copy would always read 0.
		Delete = Cancella;
		// Zero or any value other than 1 or 2 leaves Cancella unchanged and does nothing.
		if(Cancella == 1)
		{
			// Clearing before the call also means the == 2 test below sees 0, so at most one
			// request is handled per frame.
			Cancella = 0;
			DestroyPezzi();
		}
		if(Cancella == 2)
		{
			Cancella = 0;
			ChoseSpawn();
		}

		//Locked

		if(lv2 == false)
		{
			// The else-if below only runs when lv2 is true, so exactly one of the two sprites is
			// assigned.
			i2.sprite = Locked;
		}
		else if(lv2)
		{ 
			i2.sprite = u2;
		}

		if(lv3 == false)
		{
			i3.sprite = Locked;
		}
		else if(lv3)
		{ 
			i3.sprite = u3;
		}

		if(lv4 == false)
		{
			i4.sprite = Locked;
		}
		else if(lv4)
		{ 
			i4.sprite = u4;
		}

		if(lv5 == false)
		{
			i5.sprite = Locked;
		}
		else if(lv5)
		{ 
			i5.sprite = u5;
		}

		if(lv6 == false)
		{
			i6.sprite = Locked;
		}
		else if(lv6)
		{ 
			i6.sprite = u6;
		}

		if(lv7 == false)
		{
			i7.sprite = Locked;
		}
		else if(lv7)
		{ 
			i7.sprite = u7;
		}

		if(lv8 == false)
		{
			i8.sprite = Locked;
		}
		else if(lv8)
		{ 
			i8.sprite = u8;
		}

		if(lv9 == false)
		{
			i9.sprite = Locked;
		}
		else if(lv9)
		{ 
			i9.sprite = u9;
		}

		if(lv10 == false)
		{
			i10.sprite = Locked;
		}
		else if(lv10)
		{ 
			i10.sprite = u10;
		}

		if(lv11 == false)
		{
			i11.sprite = Locked;
		}
		else if(lv11)
		{ 
			i11.sprite = u11;
		}

		if(lv12 == false)
		{
			i12.sprite = Locked;
		}
		else if(lv12)
		{ 
			i12.sprite = u12;
		}

		if(lv13 == false)
		{
			i13.sprite = Locked;
		}
		else if(lv13)
		{ 
			i13.sprite = u13;
		}

		if(lv14 == false)
		{
			i14.sprite = Locked;
		}
		else if(lv14)
		{ 
			i14.sprite = u14;
		}

		if(lv15 == false)
		{
			i15.sprite = Locked;
		}
		else if(lv15)
		{ 
			i15.sprite = u15;
		}
		if(lv16 == false)
		{
			i16.sprite = Locked;
		}
		else if(lv16)
		{ 
			i16.sprite = u16;
		}
		if(lv17 == false)
		{
			i17.sprite = Locked;
		}
		else if(lv17)
		{ 
			i17.sprite = u17;
		}
		if(lv18 == false)
		{
			i18.sprite = Locked;
		}
		else if(lv18)
		{ 
			i18.sprite = u18;
		}
		if(lv19 == false)
		{
			i19.sprite = Locked;
		}
		else if(lv19)
		{ 
			i19.sprite = u19;
		}
		if(lv20 == false)
		{
			i20.sprite = Locked;
		}
		else if(lv20)
		{ 
			i20.sprite = u20;
		}
		if(lv21 == false)
		{
			i21.sprite = Locked;
		}
		else if(lv21)
		{ 
			i21.sprite = u21;
		}
		if(lv22 == false)
		{
			i22.sprite = Locked;
		}
		else if(lv22)
		{ 
			i22.sprite = u22;
		}
		if(lv23 == false)
		{
			i23.sprite = Locked;
		}
		else if(lv23)
		{ 
			i23.sprite = u23;
		}
		if(lv24 == false)
		{
			i24.sprite = Locked;
		}
		else if(lv24)
		{ 
			i24.sprite = u24;
		}
		if(lv25 == false)
		{
			i25.sprite = Locked;
		}
		else if(lv25)
		{ 
			i25.sprite = u25;
		}
		if(lv26 == false)
		{
			i26.sprite = Locked;
		}
		else if(lv26)
		{ 
			i26.sprite = u26;
		}
		if(lv27 == false)
		{
			i27.sprite = Locked;
		}
		else if(lv27)
		{ 
			i27.sprite = u27;
		}
		if(lv28 == false)
		{
			i28.sprite = Locked;
		}
		else if(lv28)
		{ 
			i28.sprite = u28;
		}
      // Only the key's presence counts; its stored value is never read, so a key saved with any
      // value, 0 included, unlocks the level.
      if (PlayerPrefs.HasKey("m2"))
			{
			   l2 = 1;
			    // l2 was just set to 1, so this test passes whenever the key exists and lv2
			    // follows the key directly.
			    if(l2 == 1)
			   {
				lv2 = true;
			   }
			}
			
			if (PlayerPrefs.HasKey("m3"))
			{
			   l3 = 1;
			    if(l3 == 1)
			   {
				lv3 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m4"))
			{
			   l4 = 1;
			    if(l4 == 1)
			   {
				lv4 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m5"))
			{
			   l5 = 1;
			    if(l5 == 1)
			   {
				lv5 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m6"))
			{
			   l6 = 1;
			    if(l6 == 1)
			   {
				lv6 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m7"))
			{
			   l7 = 1;
			    if(l7 == 1)
			   {
				lv7 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m8"))
			{
			   l8 = 1;
			    if(l8 == 1)
			   {
				lv8 = true;
			   }

			// Same key-to-flag step for level 9, using the key "m9".
			if (PlayerPrefs.HasKey("m9"))
			{
			   l9 = 1;
			    if(l9 == 1)
			   {
				lv9 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m10"))
			{
			   l10 = 1;
			    if(l10 == 1)
			   {
				lv10 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m11"))
			{
			   l11 = 1;
			    if(l11 == 1)
			   {
				lv11 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m12"))
			{
			   l12 = 1;
			    if(l12 == 1)
			   {
				lv12 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m13"))
			{
			   l13 = 1;
			    if(l13 == 1)
			   {
				lv13 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m14"))
			{
			   l14 = 1;
			    if(l14 == 1)
			   {
				lv14 = true;
			   }
			}

			if (PlayerPrefs.HasKey("m15"))
			{
			   l15 = 1;
			    if(l15 == 1)
			   {
				lv15 = true;
			   }
			}
			// Level numbers map straight to key names: level 16 reads "m16", and so on up to
			// "m28".
			if (PlayerPrefs.HasKey("m16"))
			{
			   l16 = 1;
			    if(l16 == 1)
			   {
				lv16 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m17"))
			{
			   l17 = 1;
			    if(l17 == 1)
			   {
				lv17 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m18"))
			{
			   l18 = 1;
			    if(l18 == 1)
			   {
				lv18 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m19"))
			{
			   l19 = 1;
			    if(l19 == 1)
			   {
				lv19 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m20"))
			{
			   l20 = 1;
			    if(l20 == 1)
			   {
				lv20 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m21"))
			{
			   l21 = 1;
			    if(l21 == 1)
			   {
				lv21 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m22"))
			{
			   l22 = 1;
			    if(l22 == 1)
			   {
				lv22 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m23"))
			{
			   l23 = 1;
			    if(l23 == 1)
			   {
				lv23 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m24"))
			{
			   l24 = 1;
			    if(l24 == 1)
			   {
				lv24 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m25"))
			{
			   l25 = 1;
			    if(l25 == 1)
			   {
				lv25 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m26"))
			{
			   l26 = 1;
			    if(l26 == 1)
			   {
				lv26 = true;
			   }
			}
			if (PlayerPrefs.HasKey("m27"))
			{
			   l27 = 1;
			    if(l27 == 1)
			   {
				lv27 = true;
			   }
			}
			// Nothing here deletes keys or clears flags. Resetting progress on a live component
			// needs the keys removed and the lvN flags set back to false.
			if (PlayerPrefs.HasKey("m28"))
			{
			   l28 = 1;
			    if(l28 == 1)
			   {
				lv28 = true;
			   }
			}
			}
    }
	








}

/*
 * Activates the Google Play Games platform on start and starts a sign-in only on the first run
 * recorded in PlayerPrefs. Other code sets the static flags a1 to a5 to 1, and Update polls them
 * each frame. For each set flag, Update resets it to 0 in PlayerPrefs and, when the player is
 * authenticated, reports full progress for the matching achievement. Achievements opens the
 * achievement list, or calls SignIn if nobody is signed in.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class Pservices : MonoBehaviour
{
    public bool LogVisualizato;
    /// <summary>
    /// Shared by every instance; a value of 1 asks Update to unlock the matching achievement, and
    /// Update puts it back to 0 on the next frame it runs.
    /// </summary>
    public static int a1, a2, a3, a4, a5;

    // Use this for initialization
    void Start()
    {
        //**sign in google
        LogVisualizato = PlayerPrefs.GetInt("Name") != 0;

        // The platform is activated on every start, before any sign-in, so later calls through
        // Social and PlayGamesPlatform.Instance go to Play Games.
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        if (!LogVisualizato)
        {
            // The flag is set before SignIn runs, so key "Name" is saved as 1 whatever the sign-in
            // result, and later starts skip the automatic sign-in.
            LogVisualizato = true;
            Debug.Log("Singini in");

            SignIn();
            PlayerPrefs.SetInt("Name", LogVisualizato ? 1 : 0); //set int if true or false
            PlayerPrefs.Save();
        }
        else if (LogVisualizato) Debug.Log("already showed");
    }

    public void SignIn()
    {
        // With no authenticated user this starts an asynchronous sign-in whose result arrives in
        // SignInCallback; otherwise it signs the user out.
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
        }
        else
        {
            PlayGamesPlatform.Instance.SignOut();
        }
    }

    public void SignInCallback(bool success)
    {
        if (success)
        {
            Debug.Log("(Lollygagger) Signed in!");
        }
        else
        {
            Debug.Log("(Lollygagger) Sign-in failed...");
        }
    }

    //*****************achievements ********************
    public void Achievements()
    {
        // Example: with no signed-in user, the first call only starts sign-in; a later call, once
        // authenticated, shows the list.
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            SignIn();
        }
    }
    //*******************************************

    void Update()
    {

        if (a1 == 1)
        {
            //add one achiv
            a1 = 0;
            // The flag is stored as 0 and read back, so a1 ends at 0 and the block runs once per
            // request; if the user is not authenticated, the request is dropped without a report.
            PlayerPrefs.SetInt("a1", a1);
            PlayerPrefs.Save();
            a1 = PlayerPrefs.GetInt("a1");

            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                // Progress 100 unlocks the achievement; the callback only logs the outcome and
                // places popups at the top.
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) =>
                {
                    Debug.Log("1-5 " + success);
                    (Social.Active as PlayGamesPlatform).SetGravityForPopups(Gravity.TOP);
                });
            }
        }
        // The blocks for a2 to a5 repeat these steps with their own keys and achievement ids.
        if (a2 == 1)
        {
            //add two achiv
            a2 = 0;
            PlayerPrefs.SetInt("a2", a2);
            PlayerPrefs.Save();
            a2 = PlayerPrefs.GetInt("a2");

            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) =>
                {
                    Debug.Log("1-5 " + success);
                    (Social.Active as PlayGamesPlatform).SetGravityForPopups(Gravity.TOP);
                });
            }
        }
        if (a3 == 1)
        {
            //add three achiv
            a3 = 0;
            PlayerPrefs.SetInt("a3", a3);
            PlayerPrefs.Save();
            a3 = PlayerPrefs.GetInt("a3");
            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) =>
                {
                    Debug.Log("1-5 " + success);
                    (Social.Active as PlayGamesPlatform).SetGravityForPopups(Gravity.TOP);
                });
            }
        }
        if (a4 == 1)
        {
            //add four achiv
            a4 = 0;
            PlayerPrefs.SetInt("a4", a4);
            PlayerPrefs.Save();
            a4 = PlayerPrefs.GetInt("a4");
            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, (bool success) =>
                {
                    Debug.Log("1-5 " + success);
                    (Social.Active as PlayGamesPlatform).SetGravityForPopups(Gravity.TOP);
                });
            }
        }
        if (a5 == 1)
        {
            //add five achiv
            a5 = 0;

            PlayerPrefs.SetInt("a5", a5);
            PlayerPrefs.Save();
            a5 = PlayerPrefs.GetInt("a5");
            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_5", 100.0f, (bool success) =>
                {
                    Debug.Log("1-5 " + success);
                    (Social.Active as PlayGamesPlatform).SetGravityForPopups(Gravity.TOP);
                });
            }
        }

    }
}

// Stand-in for the Google Play Games sign-in service (not the service): it signs in a local player
// here, with no account and no network, and keeps the unlocked achievements in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        readonly LocalPlayer player = new LocalPlayer();
        readonly List<string> unlocked = new List<string>();

        public ILocalUser localUser => player;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public bool IsAuthenticated() => player.authenticated;

        public void Authenticate(Action<bool> callback, bool silent)
        {
            // Sign-in always succeeds at once, with no account, UI or network, and silent is
            // ignored; the real service can fail and calls back later.
            player.authenticated = true;
            Log("signed in a local player");
            callback(true);
        }

        public void SignOut()
        {
            player.authenticated = false;
            Log("signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (progress >= 100 && !unlocked.Contains(achievementID)) unlocked.Add(achievementID);
            callback(true);
        }

        public void ShowAchievementsUI()
            => Console.WriteLine("[Play Games] achievements unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));

        public void SetGravityForPopups(Gravity gravity) { }

        static void Log(string message)
        {
            if (DebugLogEnabled) Console.WriteLine("[Play Games] " + message);
        }

        sealed class LocalPlayer : ILocalUser
        {
            public bool authenticated { get; set; }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum Gravity { TOP }
}

// Stand-in for the Unity engine (not the engine itself): the social API that a sign-in service plugs into.
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}

// Named only in using lines of the scripts.
namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

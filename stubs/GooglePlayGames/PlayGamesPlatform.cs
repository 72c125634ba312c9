// Sign-in stand-in for Google Play Games (not the real service): activating it makes it Social's
// platform, which signs the local user in and keeps reports as the other sign-in stand-in does.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : LocalPlatform
    {
        PlayGamesPlatform() : base("Play Games") { }

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Activate()
        {
            var platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }
    }
}

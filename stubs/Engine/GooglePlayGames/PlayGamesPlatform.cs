// Stands in for Google Play Games' GooglePlayGames.PlayGamesPlatform; sign-in signs in the local player named by GAME_SIGNIN_USER.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    // The setting GAME_SIGNIN_USER is "id" or "id:display name"; unset, sign-in fails as with no account on the device.
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled { get; set; }

        private static PlayGamesClientConfiguration s_Config;
        private static PlayGamesPlatform s_Instance;

        private string m_UserId;
        private string m_UserName;
        private string m_IdToken;
        private readonly PlayGamesLocalUser m_LocalUser = new PlayGamesLocalUser();

        public ILocalUser localUser
        {
            get { return m_LocalUser; }
        }

        public static PlayGamesPlatform Instance
        {
            get { return s_Instance ?? (s_Instance = new PlayGamesPlatform()); }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            s_Config = configuration;
        }

        // Makes this the platform behind Social.
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return s_Instance;
        }

        public void Authenticate(Action<bool, string> callback)
        {
            Authenticate(callback, false);
        }

        // The answer comes on a later frame, on the main thread, as from the service.
        public void Authenticate(Action<bool, string> callback, bool silent)
        {
            // The silent flag is ignored in this stub, whereas Play Games uses it to try sign-in
            // without showing any sign-in screen.
            string setting = Environment.GetEnvironmentVariable("GAME_SIGNIN_USER");
            EngineHost.OnFrame += Answer;

            void Answer()
            {
                EngineHost.OnFrame -= Answer;
                if (string.IsNullOrEmpty(setting))
                {
                    Log("no account signed in on this device");
                    callback(false, "Authentication failed");
                    return;
                }
                int colon = setting.IndexOf(':');
                m_UserId = colon < 0 ? setting : setting.Substring(0, colon);
                m_UserName = colon < 0 ? setting : setting.Substring(colon + 1);
                // The ID token here is a random hex string, not the signed token Google's service
                // returns when one is requested.
                m_IdToken = s_Config.requestIdToken ? Guid.NewGuid().ToString("N") : null;
                Log("signed in " + m_UserId);
                callback(true, string.Empty);
            }
        }

        public bool IsAuthenticated()
        {
            return m_UserId != null;
        }

        public void SignOut()
        {
            m_UserId = m_UserName = m_IdToken = null;
        }

        public string GetUserId()
        {
            return m_UserId;
        }

        public string GetUserDisplayName()
        {
            return m_UserName ?? string.Empty;
        }

        public string GetIdToken()
        {
            return m_IdToken;
        }

        // No game server takes part in this sign-in, so no server auth code is issued.
        public string GetServerAuthCode()
        {
            return null;
        }

        private static void Log(string text)
        {
            if (DebugLogEnabled) Debug.Log("[Play Games] " + text);
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public string id
        {
            get { return PlayGamesPlatform.Instance.GetUserId(); }
        }

        public string userName
        {
            get { return PlayGamesPlatform.Instance.GetUserDisplayName(); }
        }

        public bool authenticated
        {
            get { return PlayGamesPlatform.Instance.IsAuthenticated(); }
        }

        public string GetIdToken()
        {
            return PlayGamesPlatform.Instance.GetIdToken();
        }
    }
}

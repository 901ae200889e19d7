// Stands in for the Facebook SDK for Unity (Facebook.Unity); login signs in the local player named by GAME_SIGNIN_USER.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; internal set; }
        public string TokenString { get; internal set; }
    }

    // The setting GAME_SIGNIN_USER is "id" or "id:display name"; unset, the login fails as with no account on the device.
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        // Answers on a later frame, on the main thread, as the SDK does.
        public static void Init(InitDelegate onInitComplete = null)
        {
            EngineHost.Later(() =>
            {
                IsInitialized = true;
                if (onInitComplete != null) onInitComplete();
            });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            if (!IsInitialized) throw new InvalidOperationException("FB.Init has not completed");
            string setting = Environment.GetEnvironmentVariable("GAME_SIGNIN_USER");
            EngineHost.Later(() =>
            {
                LoginResult result = new LoginResult();
                if (string.IsNullOrEmpty(setting))
                {
                    result.Error = "No account signed in on this device";
                    result.Cancelled = true;
                }
                else
                {
                    int colon = setting.IndexOf(':');
                    AccessToken.CurrentAccessToken = result.AccessToken = new AccessToken
                    {
                        UserId = colon < 0 ? setting : setting.Substring(0, colon),
                        TokenString = Guid.NewGuid().ToString("N")
                    };
                }
                if (callback != null) callback(result);
            });
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        private class LoginResult : ILoginResult
        {
            public string Error { get; set; }
            public bool Cancelled { get; set; }
            public AccessToken AccessToken { get; set; }
        }
    }
}

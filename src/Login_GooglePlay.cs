/*
 * Google Play Games sign-in. Init applies a shared configuration that asks for an ID token and no
 * server auth code, then activates the platform. Login signs out any current session,
 * authenticates interactively and starts a 15-second timeout, while DefaultLogin authenticates
 * silently. GooglePlayVerifyHandle writes the user id, token and display name into the stored
 * account, opens the enter page and reports the result through the callback. WaitGetToken is a
 * polling alternative that waits for the token instead.
 */
using System;
using System.Collections;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using ElmeLor;


public class Login_GooglePlay : loginPlatformBase
{
    private string Token;

    public Login_GooglePlay()
    {
        m_loginType = LoginType.GooglePlay;
    }

    public Login_GooglePlay(Action<bool> action) : base(action)
    {
        m_loginType = LoginType.GooglePlay;
    }

    internal override void InitUI(UIHudLogin uiLogin)
    {
        base.InitUI(uiLogin);
    }

    internal override void Init()
    {
        base.Init();
        PlayGamesPlatform.DebugLogEnabled = true;
        // The configuration has to be set before Activate so that the activated platform uses it.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    internal override void Login()
    {
        base.Login();
        SignIn();
    }

    private void GooglePlayVerifyHandle(bool isLogin, string resultStr)
    {
        if (isLogin)
        {
            var id = PlayGamesPlatform.Instance.GetUserId();
            var Token = PlayGamesPlatform.Instance.GetIdToken();
            Debug.Log("id : " + id);
            Debug.Log("Token ? : " + !string.IsNullOrEmpty(Token));
            Debug.Log("Auth Code : " + !string.IsNullOrEmpty(PlayGamesPlatform.Instance.GetServerAuthCode()));
            if (!string.IsNullOrEmpty(id))
            {
                var account = NFramework.StorageManager.Account;
                account.LoginAccount = id;
                account.LoginToken = Token;
                account.UserName = PlayGamesPlatform.Instance.GetUserDisplayName();
                uiLogin.ShowEnterPage(account);
                loginHandle?.Invoke(true);
             
            }
            else
            {
                // When authentication succeeds but returns no id, this signs out and invokes no
                // callback, so the caller gets no result for this attempt.
                LogOut();
            }
        }
        else
        {
            loginHandle?.Invoke(false);
        }

        // This runs on every outcome, closing the wait window and cancelling the timeout that
        // SignIn started.
        NFramework.UIManager.closeWindowWait();
        CloseLinkOverTime();
    }

    internal override void LogOut()
    {
        base.LogOut();
        PlayGamesPlatform.Instance.SignOut();
    }

    /// <summary>
    /// Coroutine that polls the local user once per frame until an ID token appears. It gives up
    /// after more than 6 seconds of summed deltaTime, which is about 360 frames at 60 fps. A
    /// success here stores the id and token but no display name.
    /// </summary>
    IEnumerator WaitGetToken()
    {
        float Timer = 0;
        while (true)
        {
            if (Timer > 6)
            {
                loginHandle?.Invoke(false);
                LogOut();
                NFramework.UIManager.closeWindowWait();
                CloseLinkOverTime();
                yield break;
            }

            var id = ((PlayGamesLocalUser) Social.localUser).id;
            var Token = ((PlayGamesLocalUser) Social.localUser).GetIdToken();
            Debug.Log("id : " + id);
            Debug.Log("Token ? : " + !string.IsNullOrEmpty(Token));
            if (!string.IsNullOrEmpty(Token))
            {
                var account = NFramework.StorageManager.Account;
                account.LoginAccount = id;
                account.LoginToken = Token;
                uiLogin.ShowEnterPage(account);
                loginHandle?.Invoke(true);
                NFramework.UIManager.closeWindowWait();
                CloseLinkOverTime();
                yield break;
            }

            Timer += UnityEngine.Time.deltaTime;
            yield return null;
        }
    }

    void SignIn()
    {
        // Signing out first forces a fresh authentication instead of reusing the current session.
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            LogOut();
        }

        PlayGamesPlatform.Instance.Authenticate(GooglePlayVerifyHandle);

        OpenLinkOverTime(15);
    }

    internal override void DefaultLogin()
    {
        base.DefaultLogin();
        // Passing true requests silent sign-in without UI. No timeout is opened here, though the
        // handler still closes the wait window and removes the timer.
        PlayGamesPlatform.Instance.Authenticate(GooglePlayVerifyHandle, true);
    }

    /// <summary>
    /// Static, so the configuration is built once and shared by every instance.
    /// </summary>
    private static PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .RequestServerAuthCode(false)
        .RequestIdToken()
        .Build();
}

/*
 * Signs in through the Facebook SDK, asking only for the public profile permission. On success it
 * writes the Facebook user id and access token into the stored account and shows the enter page.
 * Init, Login and DefaultLogin each make sure the SDK gets initialized. The result handler reports
 * the outcome through the base class's handler, then closes the wait window and the link timeout
 * whether sign-in worked or not.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using ElmeLor;


/// <summary>
/// Facebook sign-in. The account becomes the Facebook user id with its access token as the
/// login token.
/// </summary>
public class Login_FaceBook : loginPlatformBase
{
    private static readonly List<string> s_Permissions = new List<string> { "public_profile" };

    public Login_FaceBook(Action<bool> action) : base(action)
    {
        m_loginType = LoginType.FaceBook;
    }

    internal override void Init()
    {
        base.Init();
        if (!FB.IsInitialized)
        {
            FB.Init();
        }
    }

    internal override void Login()
    {
        base.Login();
        SignIn();
        // Only Login starts the link timeout, with the value 15, although the result handler
        // closes it after DefaultLogin too.
        OpenLinkOverTime(15);
    }

    internal override void DefaultLogin()
    {
        base.DefaultLogin();
        SignIn();
    }

    internal override void LogOut()
    {
        base.LogOut();
        FB.LogOut();
    }

    /// <summary>
    /// Waits for the SDK's initialization when it has not finished yet.
    /// </summary>
    void SignIn()
    {
        if (FB.IsInitialized)
        {
            FB.LogInWithReadPermissions(s_Permissions, FaceBookLoginHandle);
        }
        else
        {
            FB.Init(SignIn);
        }
    }

    private void FaceBookLoginHandle(ILoginResult result)
    {
        var token = result.AccessToken;
        // A result without a token, or with an empty user id, counts as a failed sign-in.
        if (token != null && !string.IsNullOrEmpty(token.UserId))
        {
            var account = NFramework.StorageManager.Account;
            account.LoginAccount = token.UserId;
            account.LoginToken = token.TokenString;
            uiLogin.ShowEnterPage(account);
            loginHandle?.Invoke(true);
        }
        else
        {
            loginHandle?.Invoke(false);
        }

        NFramework.UIManager.closeWindowWait();
        CloseLinkOverTime();
    }
}

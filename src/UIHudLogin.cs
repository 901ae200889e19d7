/*
 * Drives the login window. OnInit wires up the buttons, then starts a version check whose callback
 * picks between the enter page and the account entry page. For the Standard login type,
 * OnClickLogin checks the typed account and runs the loginAccount coroutine. That coroutine posts
 * to the channel's login server and stores the returned token. It then either shows the enter page
 * or goes straight on to OnClickEnter, which calls Connect to show a wait window and open the
 * network connection. OnEvent handles the connect, error, disconnect and login result events that
 * follow, and every step shares account state through StorageManager.Account.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FairyGUI;
using NUIExport.hudLogin;
using NConfig;
using NFramework;
using NNetLogic;
using WelvoLor;
using NStorage;
using UnityEngine;
using static NConfig.Helper;


/// <summary>
/// 登录界面
/// </summary>
public class UIHudLogin : UIWindowTemplate<UIHudLogin, NUIExport.hudLogin.UI_main>
{
	/// <summary>
	/// Wrapper around the instantiated effect object; it is built in OnInit by
	/// SettingPvp1BtnEffect.
	/// </summary>
	private UIWrapperEffect we;
	/// <summary>
	/// Never assigned, so it keeps the enum default Custom (value 0), and every Custom branch in
	/// this class runs.
	/// </summary>
	private ELoginWay m_LoginWay;

	public UIHudLogin() : base(NUIExport.hudLogin.UI_main.CreateInstance)
	{
		// Registers the hudLogin package, which is looked up by name later, for example for the
		// google icon in OnInit.
		UIManager.AddPackage("hudLogin");
	}

	protected override void OnInit()
	{
		base.OnInit();
		// Paired with DelListener in OnDisposed, so events stop reaching a disposed window.
		NEventSystem.UI.AddListener(OnEvent);
		var effect = Resources.Load<GameObject>("Prefab/Effects/jiemian_output/intergame");
		GameObject tempeffect = GameObject.Instantiate(effect);
		// Outside the editor channel, an enter page (index 1) that is already showing resets
		// m_change to 0; the editor channel hides the change button instead.
		if(ChannelManager.IsEditorChannelName==false)
		{
			if (mainComp.m_page.selectedIndex == 1)
			{//判断原因是防止 网络异常情况下 把这个页面切走了
				mainComp.m_change.selectedIndex = 0;
			}
		}
		else
		{
			mainComp.m_change_button.visible = false;
		}

		// The reset account button exists only in the editor channel.
		mainComp.m_resetAccount.visible = ChannelManager.IsEditorChannelName;

		mainComp.m_page.selectedIndex = ChannelManager.IsEditorChannelName ? 0 : 3;
		// Keeps m_change in step with the page outside the editor channel: enter page 1 sets it to
		// 0 and entry page 3 sets it to 1, while pages 0 and 2 leave it unchanged.
		mainComp.m_page.onChanged.Set(() =>
		{
			if (ChannelManager.IsEditorChannelName == false)
			{
				if (mainComp.m_page.selectedIndex == 1)
				{
					mainComp.m_change.selectedIndex = 0;
				}
				else if (mainComp.m_page.selectedIndex == 3)
				{
					mainComp.m_change.selectedIndex = 1;
				}
			}
		});

		mainComp.m_change_button.onClick.Add(() =>
		{
			LoginManager.LogOut();
		});

		// The effect is sized to the enter button but wrapped on the whole window component at
		// position 0,0.
		we = SettingPvp1BtnEffect(tempeffect, mainComp.m_enter);

		mainComp.m_gamecenter_button.icon=FairyGUI.UIPackage.GetItemURL("hudLogin", "google");
		mainComp.m_gamecenter_button.onClick.Set(() =>
		{//gamecenter登录
			// InitUI runs before Login so that LoginManager is holding this window when the login
			// starts.
			LoginManager.InitUI(ElmeLor.LoginType.GooglePlay,this);
			LoginManager.Login(ElmeLor.LoginType.GooglePlay);
		});
		mainComp.m_facebook_button.onClick.Set(() =>
		{//FaceBook 登录
			LoginManager.InitUI(ElmeLor.LoginType.FaceBook,this);
			LoginManager.Login(ElmeLor.LoginType.FaceBook);
		});
		mainComp.m_enter.onClick.Add(OnClickEnter);

		// Logs in as Standard and then wipes the stored account, which leaves the user on the
		// entry page with empty fields.
		mainComp.m_resetAccount.onClick.Add(context =>
		{
			LoginManager.InitUI(ElmeLor.LoginType.Standard,this);
			LoginManager.Login(ElmeLor.LoginType.Standard);
			OnClickResetAccount(context);
		});

		// Because m_LoginWay is always Custom, this handler is always attached.
		if (m_LoginWay == ELoginWay.Custom)
		{
			mainComp.m_login.onClick.Add(OnClickLogin);
		}

		// Page 2 shows while the version check runs; showCheckVersionMessage moves off it once the
		// check reports up to date.
		mainComp.m_page.selectedIndex = 2;//防止 未知情况下 页面打开在第一个页面
		// Needs a CheckUpdate object in the scene; FindObjectOfType returns null when there is
		// none, and the next line would then throw.
		CheckUpdate ck = GameObject.FindObjectOfType<CheckUpdate>();

		ck.message_callback = showCheckVersionMessage;
		ck.CheckVersion();
        mainComp.m_channel.text = ChannelManager.channelString;

        LoginManager.InitLoginConfig(this);

    }

	/// <summary>
	/// Only the exact up-to-date text moves on. Any other message is shown in m_check and the page
	/// stays put. Clearing LoginToken forces OnClickEnter to fetch a fresh token. If a previous
	/// token was saved, the last account is restored and the enter page is offered; otherwise the
	/// entry page is shown.
	/// </summary>
	private void showCheckVersionMessage(string msg)
	{
		if (msg == "最新版本")
		{
			if (m_LoginWay == ELoginWay.Custom)
			{
				var accout_data = StorageManager.Account;

				accout_data.LoginToken = String.Empty;
				if (!String.IsNullOrEmpty(accout_data.LastLoginToken))
				{
					accout_data.LoginAccount = accout_data.LastLoginAccount;
					ShowEnterPage(accout_data);
				}
				else
				{
					ShowLoginPageCustom();
				}
			}
		}
		else
		{
			mainComp.m_check.text = msg;
		}
	}

	protected override void OnDisposed()
	{
		base.OnDisposed();
		NEventSystem.UI.DelListener(OnEvent);
	}

	enum ELoginWay
	{
		Custom,
	}

	
	private void ShowLoginPageCustom()
	{
		mainComp.m_account.text = String.Empty;
		StorageManager.Account.LoginToken = String.Empty;
		// Entry page: index 0 in the editor channel, 3 elsewhere; the token is cleared so that a
		// stale token cannot be sent.
		mainComp.m_page.selectedIndex = ChannelManager.IsEditorChannelName ? 0 : 3;
	}

	public void ShowEnterPage(StorageDataAccount account_data)
	{
        // Greets the user by UserName, falling back to LoginAccount when UserName is null or
        // empty.
        mainComp.m_tip.text = string.Format(Language("Welcome_back"), String.IsNullOrEmpty(account_data.UserName) ? account_data.LoginAccount : account_data.UserName);
		mainComp.m_page.selectedIndex = 1;
	}

	/// <summary>
	/// Posts the stored account to ChannelManager.LoginServeAddr. A transport error only shows
	/// Connect_service. An ErrCode other than 200 shows Account_wrong and, in auto mode, returns to
	/// the entry page. On success the token from Data.Code is copied into the Last fields and
	/// saved, so the next version check can offer the enter page.
	/// </summary>
	private IEnumerator loginAccount(String tip, bool autoEnter)
	{
		mainComp.m_tip.text = tip;

		var account_data = StorageManager.Account;
		WWWForm form = new WWWForm();
		form.AddField("user", account_data.LoginAccount);
		form.AddField("pass", "123456");

		WWW w = new WWW(ChannelManager.LoginServeAddr, form);
		// Yielding the WWW suspends the coroutine until the request finishes, so error and text
		// can be read below it.
		yield return w;
		if (w.error != null)
		{
			mainComp.m_tip.text = Language("Connect_service");
		}
		else
		{
			var loginThirdResoponse = JsonUtility.FromJson<httpLoginResponse>(w.text);
			if (loginThirdResoponse.ErrCode != 200)
			{
				mainComp.m_tip.text = Language("Account_wrong");
				if (autoEnter)
				{
					ShowLoginPageCustom();
				}

				yield break;
			}

			account_data.LoginToken = loginThirdResoponse.Data.Code;
			account_data.LastLoginAccount = account_data.LoginAccount;
			account_data.LastLoginToken = account_data.LoginToken;
			account_data.Save();

			if (autoEnter)
			{
				// Now that a token is stored, OnClickEnter skips the fetch and goes straight to
				// Connect.
				OnClickEnter(null);
			}
			else
			{
				ShowEnterPage(account_data);
			}
		}
	}


	/// <summary>
	/// Page 2 plus the wait window cover the connection attempt; the outcome arrives later as a
	/// ServerConnect event in OnEvent.
	/// </summary>
	private void Connect()
	{
		UIManager.showWindowWat();

		mainComp.m_page.selectedIndex = 2;
		NetworkManager.Connect();
	}

	private void OnClickLogin(EventContext c)
	{
        if(LoginManager.CurrentLogin == ElmeLor.LoginType.Standard)
        {
            // The channel is reset from the channel text field before the account is checked.
            ChannelManager.Reset(mainComp.m_channel.text);
            //正则验证输入内容
            Regex regex = new Regex("^[a-zA-Z0-9_]{1,16}$");
            // Accepts 1 to 16 letters, digits or underscores: "player_01" passes, while "" or "a
            // b" fails.
            if (!regex.IsMatch(mainComp.m_account.text))
            {
                mainComp.m_tip.text = Language("Account_invalid");
                return;
            }

            StorageDataAccount storage_account = StorageManager.Account;
            storage_account.LoginAccount = mainComp.m_account.text;
            storage_account.LoginToken = String.Empty;

            // Runs with autoEnter false, so success shows the enter page instead of connecting.
            TimeManager.AddCoroutine(loginAccount(Language("Account_test"),false));
        }
	}
    

    /// <summary>
    /// A Standard login with no token fetches one first with autoEnter true; that path comes back
    /// here with a token. Every other login type goes straight to Connect.
    /// </summary>
    private void OnClickEnter(EventContext c)
	{
        if(LoginManager.CurrentLogin == ElmeLor.LoginType.Standard)
        {
            if (String.IsNullOrEmpty(StorageManager.Account.LoginToken))
            {

                TimeManager.AddCoroutine(loginAccount(Language("Account_test"),true));

                return;
            }else
            {
                mainComp.m_tip.text = Language("Account_connect");
            }   
        }
		Connect();
	}

	/// <summary>
	/// 开启pvp房间等候按钮特效
	/// </summary>
	private UIWrapperEffect SettingPvp1BtnEffect(GameObject effect, GComponent gCom)
	{
		if (null == effect)
			return null;

		effect.transform.localScale = new Vector3(72f, 72f, 0f);

		UIWrapperEffect wpEff = new UIWrapperEffect(this.asCom);
		GoWrapper wp = wpEff.SetGameObjectToGoWrapper(effect);
		//以button大小设置动画
		float WrapperWidth = gCom.size.x;
		float WrapperHeight = gCom.size.y;

		wp.SetSize(WrapperWidth, WrapperHeight);
		wp.SetXY(0f, 0f);
		return wpEff;
	}

	/// <summary>
	/// Reset wipes the stored account, and the entry page then clears the account field and the
	/// token.
	/// </summary>
	private void OnClickResetAccount(EventContext c)
	{
		var accout = StorageManager.Account;
		accout.Reset();

		ShowLoginPageCustom();
	}

	/// <summary>
	/// Success flags are compared as text against true.ToString() ("True"), so event_data[0] may be
	/// any object whose ToString matches.
	/// </summary>
	private void OnEvent(EventKey key, params object[] event_data)
	{
        if (key.Equal(EventKeyUI.ServerConnect))
		{
			var is_success = event_data[0].ToString();
			if (is_success == true.ToString())
			{
				mainComp.m_tip.text = string.Format(Language("Service_succes"), StorageManager.Account.LoginAccount);
                TrackingIOManager.login(StorageManager.Account.LoginAccount);
				LogManager.LogDebug(LoginManager.currentLoginPlatform," ---- ", StorageManager.Account.LoginAccount);
				// After a successful connect, the login request carries the platform, account and
				// stored token; its answer arrives as LoginServerResult.
				MsgLogin.RequestLogin(LoginManager.currentLoginPlatform,StorageManager.Account.LoginAccount, StorageManager.Account.LoginToken);
			}
			else
			{
				// Countdown retry: the timer fires 3 times, 1 second apart. Starting from 3, the
				// first two ticks show 2 and 1, and the third tick reaches 0, shows
				// Account_connect and calls Connect again.
				int second = 3;
				mainComp.m_tip.text = string.Format(Language("Service_fail"), second);
				mainComp.m_page.selectedIndex = 1;
				UIManager.closeWindowWait();
				TimeManager.AddTimer(ELifeScope.Scene, false, 1f, 3, () =>
				{
					second--;
					if (second > 0)
					{
						mainComp.m_tip.text = string.Format(Language("Service_fail"), second);
					}
					else
					{
						mainComp.m_tip.text = Language("Account_connect");
						Connect();
					}
				});
			}
		}
		else if (key.Equal(EventKeyUI.ErrorEvent))
		{
			// event_data[0] must be a boxed int here, or the cast throws.
			var error_code = (int) event_data[0];
			mainComp.m_tip.text = string.Format(Language("Connect_fail"), error_code);
			mainComp.m_page.selectedIndex = 1;
			UIManager.closeWindowWait();
		}
		else if (key.Equal(EventKeyUI.PeaceServerDisConnect))
		{
			// Only shows the relogin tip, and only when the account is not logged in; the page is
			// left as it is.
			var ack = StorageManager.Account;
			if (!ack.Logined)
			{
				mainComp.m_tip.text = Language("Relogged_in");
			}
		}
		else if (key.Equal(EventKeyUI.ServerDisConnect))
		{
			// Any ServerDisConnect returns to the enter page and closes the wait window; the tip
			// changes only for a False flag with no login.
			if (event_data[0].ToString() == bool.FalseString)
			{
				var ack = StorageManager.Account;
				if (!ack.Logined)
				{
					mainComp.m_tip.text = Language("Relogged_in");
				}
			}

			mainComp.m_page.selectedIndex = 1;
			UIManager.closeWindowWait();
		}
		else if (key.Equal(EventKeyUI.LoginServerResult))
		{
			// Success greets LastLoginAccount. Failure shows the message, then resets the account
			// and returns to the entry page.
			var isSuccess = event_data[0].ToString();
			if (isSuccess == true.ToString())
			{
				mainComp.m_tip.text = string.Format(Language("Go_in"), StorageManager.Account.LastLoginAccount);
			}
			else
			{
				mainComp.m_tip.text = string.Format(Language("Enter_relogged"), StorageManager.Account.LoginAccount);
				OnClickResetAccount(null);
			}
		}
	}
}

/*
 * Abstract base for login back ends. It holds the login type, the login HUD handed over by InitUI
 * and the result callback given to the constructor. Subclasses override the empty virtual hooks.
 * OpenLinkOverTime and CloseLinkOverTime bracket a pending login with a wait window and a one-shot
 * timeout.
 */
using System;
using System.Collections.Generic;
using NFramework;
using WelvoLor;
using UnityEngine;
using FairyGUI;

namespace ElmeLor
{
    public abstract class loginPlatformBase
    {
        public LoginType m_loginType;
        internal UIHudLogin uiLogin;
        internal Action<bool> loginHandle;

        public loginPlatformBase()
        {
        }

        public loginPlatformBase(Action<bool> action)
        {
            loginHandle = action;
        }


        internal virtual void Init()
        {
        }

        internal virtual void InitUI(UIHudLogin uiLogin)
        {
            this.uiLogin = uiLogin;
        }

        internal virtual void Login()
        {
        }


        internal virtual void DefaultLogin()
        {
        }

        internal virtual void LogOut()
        {
            // Only the stored user name is cleared here; subclasses add their own platform
            // sign-out on top.
            var account = NFramework.StorageManager.Account;
            account.UserName = string.Empty;
        }


        internal void OpenLinkOverTime(int timer = 10)
        {
            // A repeat count of 1 fires LinkOver once, after timer seconds; the wait window is
            // shown at the same time.
            Timers.inst.Add(timer, 1, LinkOver);
            UIManager.showWindowWat();
        }

        internal void CloseLinkOverTime()
        {
            // The timer is found by the same callback, so this cancels the pending timeout once
            // the login has resolved.
            Timers.inst.Remove(LinkOver);
        }

        /// <summary>
        /// When the timeout fires, this closes the wait window and logs the timeout; the login
        /// callback is not invoked.
        /// </summary>
        private void LinkOver(object param)
        {
            UIManager.closeWindowWait();

            LogManager.LogDebug("连接超时");
        }

        internal virtual void Show()
        {
        }

        internal virtual void Hide()
        {
        }
    }
}

/*
 * Login back end that reports success at once. Login invokes the stored callback with true and
 * checks nothing, Hide does nothing, and the other overrides defer to the base class.
 */
using System;
using UnityEngine;

namespace ElmeLor
{
    public class Login_Standard : loginPlatformBase
    {
        public Login_Standard()
        {
        }

        public Login_Standard(Action<bool> action) : base(action)
        {
            
        }

        internal override void InitUI(UIHudLogin gc)
        {
            base.InitUI(gc);
        }

        internal override void Init()
        {
            base.Init();
        }

        internal override void Login()
        {
            // The call is null-conditional, so an instance made with the parameterless constructor
            // has no callback and Login then has no visible effect.
            loginHandle?.Invoke(true);
        }

        internal override void Hide()
        {
        }

        internal override void Show()
        {
            base.Show();
        }
    }
}

/*
 * Singleton that tracks the active login platform and routes login actions to handler objects, one
 * per platform. GetPlatform creates each handler on first request, caches it, and wires its result
 * callback to LoginSuccess, which records the platform and writes it to PlayerPrefs. On start, the
 * GooglePlay and FaceBook handlers are created and initialised. InitLoginConfig later restores the
 * saved platform and attempts its automatic login. Logging out also happens on quit and on
 * destroy, and it resets only the in-memory platform, so the saved one is used again next time.
 */
using UnityEngine;
using System.Collections.Generic;
using WelvoLor;
using ElmeLor;

namespace NFramework
{
    public class LoginManager : Manager<LoginManager>
    {
        #region Prop && Field
        /// <summary>
        /// 保存的上一次登录平台
        /// </summary>
       private int lastPlatform;
        /// <summary>
        /// 当前的登录平台
        /// </summary>
        private LoginType currentLogin;
        public static LoginType CurrentLogin
        {
            get
            {
                return inst.currentLogin;
            }
        }

        /// <summary>
        /// 当前登录平台 为了符合接口命名 暂时改为小写
        /// </summary>
        public static int currentLoginPlatform
        {
            get
            {
                // Reported as the enum value plus one; for example, an enum value of 2 is reported
                // as 3.
                return (int)inst.currentLogin + 1;
            }
        }
        /// <summary>
        /// 平台字典
        /// </summary>
        private static Dictionary<LoginType, loginPlatformBase> platformDict = new Dictionary<LoginType, loginPlatformBase>();
        #endregion
        #region method
        protected override void OnStart()
        {
            base.OnStart();
            InitLoginPlatform(LoginType.GooglePlay);
            InitLoginPlatform(LoginType.FaceBook);
        }
        /// <summary>
        /// 初始化登陆配置
        /// </summary>
        /// <param name="gc"></param>
        public static void InitLoginConfig(UIHudLogin gc)
        {
            // GetInt returns 0 when no platform has been saved. A 0 skips the automatic login and
            // hides the Standard handler; any other saved value initialises that platform's UI and
            // tries its default login.
            int i = PlayerPrefs.GetInt("LoginPlatform");
            inst.currentLogin = (LoginType)i;
            if (i != 0)
            {
                InitUI(CurrentLogin, gc);
                DefaultLogin(CurrentLogin);
            }
            else
            {
                GetPlatform(LoginType.Standard).Hide();
            }
        }
        /// <summary>
        /// 获取对应平台
        /// </summary>
        /// <param name="loginType"></param>
        /// <returns></returns>
        public static ElmeLor.loginPlatformBase GetPlatform(ElmeLor.LoginType loginType)
        {
            loginPlatformBase result = null;
            if (!platformDict.ContainsKey(loginType))
            {
                switch (loginType)
                {
                    case LoginType.Standard:
                        // The callback records success only; a failed result leaves the current
                        // platform unchanged.
                        result = new Login_Standard((result1) =>
                        {
                            if (result1)
                            {
                                LoginSuccess(LoginType.Standard);
                            }
                        });
                        break;
                    case LoginType.FaceBook:
                        result = new Login_FaceBook((result1) =>
                        {
                            if (result1)
                                LoginSuccess(LoginType.FaceBook);
                        });
                        break;
                    case LoginType.GooglePlay:
                        result = new Login_GooglePlay((result1) =>
                        {
                            if (result1)
                                LoginSuccess(LoginType.GooglePlay);
                        });
                        break;
                    default:
                        LogManager.LogWarningFormat("暂不支持该平台");
                        break;
                }
                platformDict.Add(loginType, result);
            }
            else
            {
                result = platformDict[loginType];
            }
            return result;
        }
     /// <summary>
     /// 登陆
     /// </summary>
     /// <param name="loginType"></param>
        public static void Login(LoginType loginType)
        {
            var platform = GetPlatform(loginType);
            if(platform!=null)
            {
                platform.Login();
            }
        }
        /// <summary>
        /// 该平台可能支持自动登陆 支持的话则执行特定操作
        /// </summary>
        /// <param name="loginType"></param>
        public static void DefaultLogin(LoginType loginType)
        {
            var platform = GetPlatform(loginType);
            if (platform != null)
            {
                platform.DefaultLogin();
            }
        }
        /// <summary>
        /// 注销
        /// </summary>
        public static void LogOut()
        {
            // Logs out of whichever platform is current and, when a handler exists, resets the
            // in-memory choice to Standard without touching PlayerPrefs.
            var platform=GetPlatform(CurrentLogin);
            if(platform!=null)
            {
                platform.LogOut();
                inst.currentLogin = LoginType.Standard;
            }
        }
        /// <summary>
        /// 初始化UI界面
        /// </summary>
        /// <param name="loginType"></param>
        public static void InitUI(LoginType loginType,UIHudLogin gc)
        {
            var platform=GetPlatform(loginType);
            if(platform!=null)
            {
                platform.InitUI(gc);
            }
        }
        /// <summary>
        /// 初始化平台
        /// </summary>
        /// <param name="loginType"></param>
        private static void InitLoginPlatform(LoginType loginType)
        {
            var platform = GetPlatform(loginType);
            if (platform != null)
            {
                platform.Init();
            }
        }
        /// <summary>
        /// 登陆成功回调
        /// </summary>
        /// <param name="loginType"></param>
        private static void LoginSuccess(LoginType loginType)
        {
            // Runs from a handler's callback when its login reports success.
            inst.currentLogin = loginType;
            inst.lastPlatform = (int)inst.currentLogin;
            inst.SaveConfig();
        }
        /// <summary>
        /// 当前配置信息保存
        /// </summary>
        private void SaveConfig()
        {
            PlayerPrefs.SetInt("LoginPlatform", inst.lastPlatform);
        }

        #endregion
        #region Override
        private void OnApplicationQuit()
        {
            LogOut();
        }
        /// <summary>
        /// Both quit and destroy call LogOut, so a handler may receive LogOut more than once.
        /// </summary>
        protected override void OnDestroy()
        {
            LogOut();
            base.OnDestroy();
        }
        #endregion
    }
}

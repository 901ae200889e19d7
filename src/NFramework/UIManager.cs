using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

namespace NFramework
{
    /// <summary>
    /// Loads the UI packages and keeps the screens: the scene's HUD at the bottom of a stack of
    /// windows, and one top window above them all. Screens and packages of ELifeScope.Scene go
    /// away when the scene switches.
    /// </summary>
    public class UIManager : Manager<UIManager>
    {
        public enum EWindowShowType
        {
            Show,           // on top of the current window, which stays visible
            HideTopShow,    // on top of the current window, which is hidden until this one closes
            TopWindow,      // above the stack, outside it
        }

        private static Dictionary<string, ELifeScope> m_Packages = new Dictionary<string, ELifeScope>();
        private static UIWindow m_Hud;
        private static List<UIWindow> m_Stack = new List<UIWindow>();
        private static UIWindow m_TopWindow;
        private static Window m_Wait;

        /// <summary>
        /// Every package's Binder registers its extension classes once, before any screen is made,
        /// so the classes that screens register later in their static constructors stay in force.
        /// </summary>
        static UIManager()
        {
            foreach (Type type in typeof(UIManager).Assembly.GetTypes())
            {
                if (type.Namespace != null && type.Namespace.StartsWith("NUIExport.") && type.Name == type.Namespace.Substring(10) + "Binder")
                {
                    type.GetMethod("BindAll").Invoke(null, null);
                }
            }
            AddPackage("basic");
        }

        public static void AddPackage(string pkg, ELifeScope scope = ELifeScope.Global)
        {
            if (!m_Packages.ContainsKey(pkg))
            {
                UIPackage.AddPackage("UI/" + pkg);
                m_Packages.Add(pkg, scope);
            }
        }

        /// <summary>
        /// The scene's base screen; the one before is disposed, the windows above stay.
        /// </summary>
        public static void ShowHUD(UIWindow hud, EWindowShowType showType)
        {
            if (m_Hud != null)
            {
                m_Hud.OnPopLeaveWindowStack();
                m_Hud.Dispose();
            }
            m_Hud = hud;
            hud.Show();
            if (m_Stack.Count == 0)
            {
                hud.OnPushToWindowStackTop();
            }
            else
            {
                hud.OnPushToWindowStackInside();
            }
        }

        public static void ShowWindow(UIWindow window, EWindowShowType showType = EWindowShowType.Show, params object[] showParams)
        {
            window.ShowParams = showParams;
            if (showType == EWindowShowType.TopWindow)
            {
                if (m_TopWindow != null)
                {
                    m_TopWindow.Dispose();
                }
                m_TopWindow = window;
                window.Show();
                return;
            }

            UIWindow top = Top();
            if (top != null)
            {
                top.OnPushToWindowStackInside();
                if (showType == EWindowShowType.HideTopShow)
                {
                    top.Hide();
                }
            }
            m_Stack.Add(window);
            window.Show();
            window.OnPushToWindowStackTop();
        }

        /// <summary>
        /// Disposes a window shown through the manager, showing again the one below it; a window
        /// shown by itself is only hidden.
        /// </summary>
        public static void CloseWindow(UIWindow window)
        {
            if (window == m_TopWindow)
            {
                m_TopWindow = null;
            }
            else if (m_Stack.Contains(window))
            {
                bool wasTop = window == Top();
                m_Stack.Remove(window);
                if (wasTop)
                {
                    window.OnPopLeaveWindowStack();
                    UIWindow top = Top();
                    if (top != null)
                    {
                        if (top.parent == null)
                        {
                            top.Show();
                        }
                        top.OnBackToWindowStackTop();
                    }
                }
            }
            else
            {
                window.Hide();
                return;
            }
            window.Dispose();
        }

        private static UIWindow Top()
        {
            m_Stack.RemoveAll(w => w.isDisposed);
            return m_Stack.Count > 0 ? m_Stack[m_Stack.Count - 1] : m_Hud != null && !m_Hud.isDisposed ? m_Hud : null;
        }

        /// <summary>
        /// The name of the top window (true), or of the HUD (false); empty when there is none.
        /// </summary>
        public static string GetWindowName(bool topWindow)
        {
            UIWindow window = topWindow ? m_TopWindow : m_Hud;
            return window != null && !window.isDisposed ? window.GetType().Name : string.Empty;
        }

        /// <summary>
        /// A modal, empty full-screen window that takes the touches while the game waits.
        /// </summary>
        public static void showWindowWat()
        {
            if (m_Wait == null)
            {
                m_Wait = new Window();
                m_Wait.contentPane = new GComponent();
                m_Wait.modal = true;
            }
            m_Wait.Show();
            m_Wait.MakeFullScreen();
        }

        public static void closeWindowWait()
        {
            if (m_Wait != null)
            {
                m_Wait.Hide();
            }
        }

        /// <summary>
        /// Plays a sound item of a UI package, given by its URL.
        /// </summary>
        public static void PlaySound(string sound)
        {
            AudioClip clip = UIPackage.GetItemAssetByURL(sound) as AudioClip;
            if (clip != null && inst != null)
            {
                AudioSource source = inst.GetComponent<AudioSource>();
                if (source == null)
                {
                    source = inst.gameObject.AddComponent<AudioSource>();
                }
                source.clip = clip;
                source.Play();
            }
        }

        public override void OnBeforeSceneStartSwitch()
        {
            base.OnBeforeSceneStartSwitch();
            if (m_TopWindow != null && m_TopWindow.lifeScope == ELifeScope.Scene)
            {
                m_TopWindow.Dispose();
                m_TopWindow = null;
            }
            if (m_Hud != null && m_Hud.lifeScope == ELifeScope.Scene)
            {
                m_Hud.Dispose();
                m_Hud = null;
            }
            for (int i = m_Stack.Count - 1; i >= 0; i--)
            {
                if (m_Stack[i].lifeScope == ELifeScope.Scene)
                {
                    m_Stack[i].Dispose();
                    m_Stack.RemoveAt(i);
                }
            }
            foreach (KeyValuePair<string, ELifeScope> pkg in new List<KeyValuePair<string, ELifeScope>>(m_Packages))
            {
                if (pkg.Value == ELifeScope.Scene)
                {
                    UIPackage.RemovePackage(pkg.Key);
                    m_Packages.Remove(pkg.Key);
                }
            }
        }
    }
}

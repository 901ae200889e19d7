/*
 * Builds modal dialogs and short tips from FairyGUI package resources. CreateFromURL registers
 * this class as the resource's extension, shows the dialog centred in a modal Window, and wires
 * every present button and the timer to close it. Create, Confirm and Alert build on it and set
 * localized text. Tip plays a non-modal full-screen animation whose window removes itself when
 * done. The title and content text loaded from the resource is kept as format strings for
 * SetTitleArgs and SetContentArgs.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;
using NUIExport.basic;
using NConfig;
namespace NUIInternal
{
    public class UIMessageBox : GComponent
    {
        public GTextField m_title;
        public GTextField m_content;
        public GLoader m_icon;
        public GButton m_btnOk;
        public GButton m_btnCancel;
        public GButton m_btnNo;
        public UI_times m_timer;

        /// <summary>
        /// These are the resource's original texts, so later changes to m_title or m_content do not
        /// alter them.
        /// </summary>
        private string defaultTitle;
        private string defaultContent;

        public UIMessageBox()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_title = (GTextField)GetChild("title");
            m_content = (GTextField)GetChild("content");
            m_btnOk = ((GButton)GetChild("btnOk"));
            m_btnCancel = ((GButton)GetChild("btnCancel"));
            m_btnNo = ((GButton)GetChild("btnNo"));
            m_timer = GetChild("timer") as UI_times;

            if (m_title != null)
            {
                defaultTitle = m_title.text;
            }
            if (m_content != null)
            {
                defaultContent = m_content.text;
            }
        }


        public static UIMessageBox CreateFromURL(string url)
        {
            // Registering the extension makes CreateObjectFromURL build a UIMessageBox, so
            // ConstructFromXML runs and the as-cast below succeeds.
            UIObjectFactory.SetPackageItemExtension(url, typeof(UIMessageBox));
            UIMessageBox dialog = UIPackage.CreateObjectFromURL(url) as UIMessageBox;

            Window window = new Window();
            window.contentPane = dialog;
            window.modal = true;
            window.Show();
            window.Center(true);

            // When the content has no title of its own, the frame's title field is used instead.
            if (dialog.m_title == null && window.frame != null)
                dialog.m_title = window.frame.GetChild("title") as GTextField;

            // Every button that exists, and the timer's timeout, hides the window and disposes it
            // on the next frame; a callback added later runs alongside the hide.
            EventCallback0 close = () => HideAndDispose(window);
            if (dialog.m_btnOk != null)
                dialog.m_btnOk.onClick.Add(close);
            if (dialog.m_btnCancel != null)
                dialog.m_btnCancel.onClick.Add(close);
            if (dialog.m_btnNo != null)
                dialog.m_btnNo.onClick.Add(close);

            if(dialog.m_timer!=null)
                dialog.m_timer.onTimeout.Add(close);
            return dialog;
        }

        private static void HideAndDispose(Window window)
        {
            window.Hide();
            // The window hides at once, and CallLater postpones disposal until after the handler
            // that triggered it has returned.
            Timers.inst.CallLater(param => window.Dispose());
        }

        /// <summary>
        /// Each call formats the original content, so repeated calls replace the arguments rather
        /// than pile them up. For example, "Wait {0}s" with 5 gives "Wait 5s".
        /// </summary>
        public void SetContentArgs(params object[] args)
        {
            m_content.text = string.Format(defaultContent, args);
        }
        public void SetTitleArgs(params object[] args)
        {
            m_title.text = string.Format(defaultTitle,args);
        }


        /*
         * 使用静态方法快捷调用
         */
        public static UIMessageBox Create(string pkgName, string resName)
        {
            return CreateFromURL(FairyGUI.UIPackage.GetItemURL(pkgName, resName));
        }

        public static UIMessageBox Confirm(string content, Action onConfirm)
        {
            return Confirm(null, content, onConfirm);
        }

        /// <summary>
        /// Title and content pass through Helper.Language; a null title keeps the resource's own
        /// title text.
        /// </summary>
        public static UIMessageBox Confirm(string title, string content, Action onConfirm)
        {
            var ui = Create("basic", "delete_customer");
            if (onConfirm != null)
                ui.m_btnOk.onClick.Add(()=> { onConfirm(); });
            if (title != null)
                ui.m_title.text = Helper.Language(title);
            ui.m_content.text = Helper.Language(content);
            return ui;
        }

        public static UIMessageBox Alert(string content, Action onConfirm = null)
        {
            return Alert(null, content, onConfirm);
        }

        public static UIMessageBox Alert(string title, string content, Action onConfirm = null)
        {
            var ui = Create("basic", "message_box");
            if (onConfirm != null)
                ui.m_btnOk.onClick.Add(() =>{ onConfirm();});
            if (title != null)
                ui.m_title.text = Helper.Language(title);
            ui.m_content.text = Helper.Language(content);
            return ui;
        }

        /// <summary>
        /// The content needs at least one transition. It is stopped, then played with
        /// window.Dispose as its completion callback, so the tip removes itself when the animation
        /// ends.
        /// </summary>
        public static void Tip(string text, string url = null)
        {
            if (url == null) url = "ui://basic/tishi_ani";
            GComponent go = UIPackage.CreateObjectFromURL(url) as GComponent;

            Window window = new Window();
            window.contentPane = go;
            window.modal = false;
            window.Show();
            window.MakeFullScreen();

            go.text = text;
            var transition = go.GetTransitionAt(0);
            transition.Stop(true, false);
            transition.Play(window.Dispose);
        }
    }
}

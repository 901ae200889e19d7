/*
 * Extension methods that drive the teach and story tip panels, the warning signs and TeachWrapper
 * for other game code. Tip panels take a list of text entries, show the first at once and consume
 * the list as the player pages through it, with an optional typing effect and a callback when the
 * panel closes. One static TypingEffect is shared by every panel, so opening a new panel replaces
 * the previous effect, and HidUI_TeachTips cancels whichever effect is current. The guide panel
 * also has an auto-paging mode, driven by a coroutine on CoroutineManager and a FairyGUI timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NUIExport.basic;
using FairyGUI;
using UnityEngine;
using NAnimation;

public static class UITeach_Sheld {
    /// <summary>
    /// Shared by all panels and by PrintText; each show call overwrites it.
    /// </summary>
    static TypingEffect T_typingEffect;

    //自动翻页打印文字事件
    static FairyGUI.TimerCallback AutoTextPrint;

    static FairyGUI.TimerCallback CoAutoPageTextPrint;

    static FairyGUI.TimerCallback PaintTextPrint;

    #region basic UITips

    /// <summary>
    /// 剧情UI 教学UI(支持自动翻页)
    /// </summary>    
    /// <param name="JumpOver">关闭或者退出跳过时回调</param>
    /// <param name="teachName">目前是哪个教学调用了这个UI :如果传了teachName 那么只会关闭调用了自己的这个UI</param>
    /// <param name="tipsList">传入文本列表(有时间间隔的需求传入特定的字符串(目前只支持整数))</param>
    /// <param name="showUIType">显示类型</param>
    /// <param name="isShowBtn">是否显示按钮</param>
    public static void UI_TeachTipsShow(this UI_tittles UI_TeachTips, List<string> tipsList,
        Action JumpOver, bool isShowBtn = true, string teachName = null, ShowUITextType showUIType = ShowUITextType.defaultShow) {
        if (UI_TeachTips == null) {
            return;
        }
        // The typing effect is used only for TypingEffectShow; otherwise the text appears at once.
        if (showUIType == ShowUITextType.TypingEffectShow) {
            T_typingEffect = new TypingEffect(UI_TeachTips.m_testShow);
        } else {
            T_typingEffect = null;
        }

        // Records the owner, so HidUI_TeachTips can refuse to close a panel that another teach
        // opened.
        UI_TeachTips.tips_Name = teachName;

        // The caller's list is changed: each shown entry is removed with RemoveAt(0), and the
        // click handler keeps reading the same list. Example: with three entries, the first shows
        // now, the second and third on two clicks, and the fourth click hides the panel and calls
        // JumpOver.
        if (tipsList != null && tipsList.Count != 0) {
            UI_TeachTips.visible = true;
            UI_TeachTips.m_testShow.text = tipsList[0];
            if (T_typingEffect != null) {
                T_typingEffect.Start();
                // Prints one character every 0.05 seconds through a FairyGUI Timers coroutine.
                Timers.inst.StartCoroutine(T_typingEffect.Print(0.05f));
            }
            tipsList.RemoveAt(0);
        }

        // Remaining entries are shown only by this button's click handler, so with isShowBtn false
        // only the first entry ever appears.
        if (isShowBtn) {
            UI_TeachTips.m_tipsBtn.visible = true;
            // onClick.Set replaces any handler from an earlier show, so reopening the panel does
            // not stack closures.
            UI_TeachTips.m_tipsBtn.onClick.Set(() => {
                if (tipsList != null && tipsList.Count != 0) {
                    UI_TeachTips.m_testShow.text = tipsList[0];
                    if (T_typingEffect != null) {
                        // Cancel before Start stops the previous page's printing, so the new text
                        // starts from its beginning.
                        T_typingEffect.Cancel();
                        T_typingEffect.Start();
                        Timers.inst.StartCoroutine(T_typingEffect.Print(0.05f));
                    }
                    tipsList.RemoveAt(0);

                } else {
                    UI_TeachTips.visible = false;
                    if (JumpOver != null) {
                        JumpOver();
                    }
                }
            });
        } else {
            UI_TeachTips.m_tipsBtn.visible = false;
        }
    }

    public static void UI_TeachTipsShow(this UI_tittles UI_TeachTips, List<string> tipsList,
       Action JumpOver, bool isShowBtn = true, ShowUITextType showUIType = ShowUITextType.defaultShow) {
        // Passes no owner name, so any HidUI_TeachTips call can close the panel.
        UI_TeachTipsShow(UI_TeachTips, tipsList, JumpOver, isShowBtn,null, showUIType);

    }
    /// <summary>
    /// 剧情UI 教学UI(支持自动翻页)
    /// </summary>    
    /// <param name="JumpOver">关闭或者退出跳过时回调</param>
    /// <param name="tipsList">传入文本列表</param>
    /// <param name="tipsList">有时间间隔的需求传入特定的字符串(目前只支持整数)</param>
    public static void UI_TeachTipsShow(this UI_tittles UI_TeachTips, List<string> tipsList,
        Action JumpOver, bool isShowBtn = true) {
        // Same as the full overload, but always uses the typing effect and no owner name.
        UI_TeachTipsShow(UI_TeachTips, tipsList, JumpOver, isShowBtn, null, ShowUITextType.TypingEffectShow);

    }

    /// <summary>
    /// 剧情UI 教学UI(支持自动翻页)
    /// </summary>    
    /// <param name="teachName">目前是哪个教学调用了这个UI :如果传了teachName 那么只会关闭调用了自己的这个UI</param>
    /// <param name="tipsList">传入文本列表</param>
    /// <param name="tipsList">有时间间隔的需求传入特定的字符串(目前只支持整数)</param>
    public static void UI_TeachTipsShow(this UI_tittles UI_TeachTips, List<string> tipsList,
        string teachName) {
        // No close callback and no button, so only the first entry is shown until the panel is
        // hidden.
        UI_TeachTipsShow(UI_TeachTips, tipsList, null, false, teachName, ShowUITextType.TypingEffectShow);

    }
    /// <summary>
    /// 剧情UI 教学UI(支持自动翻页)
    /// </summary>    
    /// <param name="JumpOver">关闭或者退出跳过时回调</param>
    /// <param name="teachName">目前是哪个教学调用了这个UI :如果传了teachName 那么只会关闭调用了自己的这个UI</param>
    /// <param name="tipsList">传入文本列表</param>
    /// <param name="tipsList">有时间间隔的需求传入特定的字符串(目前只支持整数)</param>
    public static void UI_TeachTipsShow(this UI_tittles UI_TeachTips, List<string> tipsList,
        Action JumpOver, bool isShowBtn = true, string teachName = null) {
        UI_TeachTipsShow(UI_TeachTips, tipsList, JumpOver, isShowBtn, teachName, ShowUITextType.TypingEffectShow);

    }
    #endregion


    /// <summary>
    /// 引导翻页UI
    /// 方法:--根据传入的key名字查找是否有进一步分割的多个键值对，有则自动翻页 否则只显示一句话
    /// eg:传入一个key 如果"Story_01#1" "Story_01#2"(多个key) 那么调用这个方法会自动翻页显示这个key对应的value
    ///
    /// </summary>
    /// <param name="ui_teachTips">传入引导预制件</param>
    /// <param name="tips">Key名字 例子"Story_01#1"</param>
    /// <param name="JumpOver">关闭或者退出跳过时回调</param>
    /// <param name="teachName">目前是哪个教学调用了这个UI :如果传了teachName 那么只会关闭调用了自己的这个UI</param>
    /// <param name="isShowBtn">是否显示跳过按钮</param>
    /// <param name="showUIType">显示类型</param>
    public static void UI_TeachGuideShowAuto(this UI_Teacher_tips ui_teachTips, string tips,
        Action JumpOver, string teachName = null, bool isShowBtn = true, ShowUITextType showUIType = ShowUITextType.TypingEffectShow) { 

        // Builds a list of localization keys. If looking up tips returns something other than tips
        // itself, the key is used alone.
        List<string> tipsList = new List<string>();

        if(tips != NConfig.Helper.Language(tips)) {
            tipsList.Add(tips);
        } else if (tips.StartsWith("Teach",StringComparison.Ordinal)) {
            // Keys that start with Teach are probed as tips#0 to tips#9, stopping at the first
            // whose lookup returns the key itself, an empty string or "#". Example: with Teach_A#0
            // and Teach_A#1 resolvable and Teach_A#2 not, the list is Teach_A#0, Teach_A#1; at
            // most ten pages result.
            for (int i = 0; i < 10; i++) {
                string test = string.Format("{0}#{1}", tips, i);
                var language = NConfig.Helper.Language(test);
                if (language == test ||  string.IsNullOrEmpty(language) || language == "#") {
                    break;
                }
                tipsList.Add(test);
            }
        }
        // If nothing was added, the raw key is shown as a single page.
        if (tipsList != null && tipsList.Count == 0) {
            tipsList.Add(tips);
        }
        // The entries passed on are the keys themselves.
        UI_TeachGuideShow(ui_teachTips, tipsList, JumpOver, teachName, isShowBtn, showUIType);
    }

    /// <summary>
    /// 引导翻页UI 
    /// </summary>
    /// <param name="ui_teachTips">传入引导预制件</param>
    /// <param name="tipsList">传入文本列表</param>
    /// <param name="JumpOver">关闭或者退出跳过时回调</param>
    /// <param name="teachName">目前是哪个教学调用了这个UI :如果传了teachName 那么只会关闭调用了自己的这个UI</param>
    /// <param name="isShowBtn">是否显示跳过按钮</param>
    /// <param name="showUIType">显示类型</param>
    public static void UI_TeachGuideShow(this UI_Teacher_tips ui_teachTips, List<string> tipsList,
        Action JumpOver, string teachName = null, bool isShowBtn = true, ShowUITextType showUIType = ShowUITextType.TypingEffectShow) {
        if (ui_teachTips == null) {
            return;
        }
        if (showUIType == ShowUITextType.TypingEffectShow) {
            T_typingEffect = new TypingEffect(ui_teachTips.m_testShow);
        } else {
            T_typingEffect = null;
        }

        ui_teachTips.guide_Name = teachName;

        if (tipsList != null && tipsList.Count != 0) {
            ui_teachTips.visible = true;
            ui_teachTips.m_testShow.text = tipsList[0];
            if (T_typingEffect != null) {
                T_typingEffect.Start();
                Timers.inst.StartCoroutine(T_typingEffect.Print(0.05f));
            }
            tipsList.RemoveAt(0);
        }

        //关闭UI
        if (isShowBtn) {
            // The tips button closes at once and skips any pages left, while m_teach_continue
            // pages forward and closes only after the last entry.
            ui_teachTips.m_tipsBtn.visible = true;
            ui_teachTips.m_tipsBtn.onClick.Set(() => {
                ui_teachTips.visible = false;
                if (JumpOver != null) {
                    JumpOver();
                }
            });
        } else {
            ui_teachTips.m_tipsBtn.visible = false;
        }
        //UI翻页
        ui_teachTips.m_teach_continue.onClick.Set(() => {
            // With an empty or null list, the first continue click closes the panel.
            if (tipsList != null && tipsList.Count != 0) {
                ui_teachTips.m_testShow.text = tipsList[0];
                if (T_typingEffect != null) {
                    T_typingEffect.Cancel();
                    T_typingEffect.Start();
                    Timers.inst.StartCoroutine(T_typingEffect.Print(0.05f));
                }
                tipsList.RemoveAt(0);

            } else {
                ui_teachTips.visible = false;
                if (JumpOver != null) {
                    JumpOver();
                }
            }
        });
    }

    /// <summary>
    /// 引导翻页UI (自动翻页)
    /// </summary>
    /// <param name="ui_teachTips">传入引导预制件</param>
    /// <param name="tipsList">传入文本列表</param>
    /// <param name="JumpOver">关闭或者退出跳过时回调</param>
    /// <param name="teachName">目前是哪个教学调用了这个UI :如果传了teachName 那么只会关闭调用了自己的这个UI</param>
    /// <param name="invertal">间隔时间:自己设定的值越大时间间隔越长</param>
    public static void UI_TeachGuideShow(this UI_Teacher_tips ui_teachTips, List<string> tipsList,
        Action JumpOver, float invertal, string teachName = null) {
        if (ui_teachTips == null) {
            return;
        }
        // The new effect is also stored in the shared field so that PrintText drives it; the
        // closures keep the local copy in typingEffect.
        T_typingEffect = new TypingEffect(ui_teachTips.m_testShow);
        TypingEffect typingEffect = T_typingEffect;
        ui_teachTips.guide_Name = teachName;
        ui_teachTips.visible = true;

        // The returned Coroutine is captured and replaced by the continue handler, so the close
        // handler always stops the latest one.
        Coroutine coroutine = CoroutineManager.DoCoroutine(AutoPageTuring(ui_teachTips, tipsList, T_typingEffect, invertal));

        //关闭教学UI
        ui_teachTips.m_tipsBtn.onClick.Set(() => {
            ui_teachTips.visible = false;
            CoroutineManager.StopCoroutine(coroutine);
            // Removing PrintText stops the per-character timer that the coroutine started.
            Timers.inst.Remove(PrintText);
            if (JumpOver != null) {
                JumpOver();
            }
        });
        //切换UI文本
        ui_teachTips.m_teach_continue.onClick.Set(() => {
            if (tipsList != null && tipsList.Count != 0) {
                // Pressing continue while pages remain cancels the current printing and restarts
                // the coroutine, without waiting out the current interval.
                typingEffect.Cancel();
                CoroutineManager.StopCoroutine(coroutine);
                coroutine = CoroutineManager.DoCoroutine(AutoPageTuring(ui_teachTips, tipsList, typingEffect, invertal));
            } else {
                ui_teachTips.visible = false;
                typingEffect.Cancel();
                Timers.inst.Remove(PrintText);
                if (JumpOver != null) {
                    JumpOver();
                }
            }
        });
    }

    /// <summary>
    /// 自动翻页协程
    /// </summary>
    /// <param name="ui_teachTips"></param>
    /// <param name="tipsList"></param>
    /// <param name="typingEffect"></param>
    /// <param name="invertal"></param>
    /// <returns></returns>
    static IEnumerator AutoPageTuring(UI_Teacher_tips ui_teachTips, List<string> tipsList, TypingEffect typingEffect, float invertal) {
        // Ends at once on a missing panel, list or effect, or on an empty list.
        if (ui_teachTips == null || tipsList == null || tipsList.Count == 0 || typingEffect == null) {
            yield break;
        }
        while (tipsList.Count != 0) {
            // A new page is loaded only when Print returns false; the timer added below then calls
            // PrintText every 0.05 seconds.
            if (!typingEffect.Print()) {
                ui_teachTips.m_testShow.text = tipsList[0];
                typingEffect.Start();
                Timers.inst.Add(0.05f, 0, PrintText);
                tipsList.RemoveAt(0);
                // The WaitUntil condition also calls Print each frame until it returns true. The
                // coroutine then pauses invertal seconds before the next loop, so a larger
                // invertal means longer pauses between pages.
                yield return new WaitUntil(() => {
                    return typingEffect.Print();
                });
                yield return new WaitForSeconds(invertal);
            }
        }
    }

    /// <summary>
    /// Timer callback that advances the shared effect with one Print call and removes itself once
    /// Print returns false.
    /// </summary>
    static void PrintText(object param) {
        if (T_typingEffect != null && !T_typingEffect.Print()) {
            Timers.inst.Remove(PrintText);
        }
    }

    /// <summary>
    /// 战斗与剧情UI的展示
    /// </summary>
    /// <param name="waring_Sign"></param>
    /// <param name="isActive"></param>
    /// <param name="BtnText"></param>
    public static void SetActive(this GComponent waring_Sign, bool isActive, string BtnText) {
        // Only the two warning-sign types are handled; any other component is ignored.
        if (!(waring_Sign is UI_Warning_sign) && !(waring_Sign is UI_Warning_signL)) {
            return;
        }
        if (isActive) {
            // If the battle HUD has no component, the sign goes under GRoot; otherwise it is
            // inserted at index 5 of the HUD's first child component.
            if (UIHudBattlePVP1.inst.asCom == null) {
                GRoot.inst.AddChild(waring_Sign);
            } else {
                UIHudBattlePVP1.inst.GetChildAt(0).asCom.AddChildAt(waring_Sign, 5);
            }
            waring_Sign.sortingOrder = 1;
            if (waring_Sign is UI_Warning_sign) {
                (waring_Sign as UI_Warning_sign).m_BtnTitle.text = BtnText;
            } else if (waring_Sign is UI_Warning_signL) {
                (waring_Sign as UI_Warning_signL).m_BtnTitle.text = BtnText;
            }
            // An empty title is still applied and only logged as a warning.
            if (string.IsNullOrEmpty(BtnText)) {
                WelvoLor.LogManager.LogWarningFormat("this Guide Button title is NUll");
            }
        } else {
            // Hiding removes the sign from its parent and clears its title, so the next show
            // starts blank.
            waring_Sign.RemoveFromParent();
            if (waring_Sign is UI_Warning_sign) {
                (waring_Sign as UI_Warning_sign).m_BtnTitle.text = string.Empty;
            } else if (waring_Sign is UI_Warning_signL) {
                (waring_Sign as UI_Warning_signL).m_BtnTitle.text = string.Empty;
            }
        }
    }
    public static void SetActive(this GComponent gComponent, bool isActive) {
        if (gComponent == null) {
            return;
        }

        // Unlike the warning-sign overload, this one always uses GRoot as the parent.
        if (isActive) {
            GRoot.inst.AddChild(gComponent);
        } else {
            gComponent.RemoveFromParent();
        }
    }

    public static void SetActive(this TeachWrapper t_wrapper, bool isActive) {
        if (t_wrapper == null) {
            return;
        }
        if (isActive) {
            t_wrapper.ShowObj();
        } else {
            t_wrapper.Hide();
        }
    }

    public static void SetScaleAndPosByOneBtn(this TeachWrapper t_wrapper, GObject gObject) {
        SetScaleAndPosByOneBtn(t_wrapper, gObject, Vector2.zero, 0);
    }
    /// <summary>
    /// 在世界坐标显示一个FairyUI
    /// </summary>
    /// <param name="t_wrapper"></param>
    /// <param name="gObject"></param>
    /// <param name="DeltyPos">偏移位置</param>
    /// <param name="DeltyScale">偏移缩放</param>
    public static void SetScaleAndPosByOneBtn(this TeachWrapper t_wrapper, GObject gObject, Vector2 DeltyPos, float DeltyScale) {
        var goWrapper = t_wrapper.GetCurrentWrapper();
        // Converts the target's position from its parent's space into GRoot space, so the wrapper
        // lines up with the target however deeply it is nested.
        var rootPos = gObject.parent.TransformPoint(gObject.xy, GRoot.inst);
        goWrapper.SetXY(rootPos.x + DeltyPos.x, rootPos.y + DeltyPos.y);
        // (x / 100) * 100 gives back the width, so the scale is the width plus DeltyScale. For
        // example, an 80-wide button with DeltyScale 0 gives scale 80 on both axes; the
        // one-argument overload passes zero offset and zero extra scale.
        var finalScale = (gObject.size.x / 100) * 100 + DeltyScale;
        goWrapper.SetScale(finalScale, finalScale);
    }

    /// <summary>
    /// Moves the wrapper to the target's root-space position without changing its scale; a wrapper
    /// must already exist.
    /// </summary>
    public static void SetPosByTargetUI(this TeachWrapper t_wrapper, GObject gObject) {
        var goWrapper = t_wrapper.GetCurrentWrapper();
        var rootPos = gObject.parent.TransformPoint(gObject.xy, GRoot.inst);
        goWrapper.SetXY(rootPos.x, rootPos.y);
    }

    /// <summary>
    /// 设置展示后显示出来的tips的放大倍数
    /// </summary>
    /// <param name="t_wrapper"></param>
    /// <param name="Scale"></param>
    public static void SetScaleTargetUI(this TeachWrapper t_wrapper, float Scale) {
        var goWrapper = t_wrapper.GetCurrentWrapper();
        goWrapper.SetScale(Scale, Scale);

    }
    /// <summary>
    /// false 关闭引导
    /// </summary>
    /// <param name="UI_TeachTips"></param>
    /// <param name="TeachName"></param>
    public static void HidUI_TeachTips(this GComponent UI_TeachTips, string TeachName) {

       HidUI_TeachTips(UI_TeachTips, TeachName, null);
    }

    /// <summary>
    /// false 关闭引导
    /// </summary>
    /// <param name="UI_TeachTips"></param>
    /// <param name="TeachName"></param>
    public static void HidUI_TeachTips(this GComponent UI_TeachTips, string TeachName, Action HidOver) {
        if (UI_TeachTips == null) {
            return;
        }

        // Panels of neither tip type have no owner name, so they are always hidden.
        string teachName = string.Empty;
        if (UI_TeachTips is UI_tittles) {
            teachName = (UI_TeachTips as UI_tittles).tips_Name;
        } else if (UI_TeachTips is UI_Teacher_tips) {
            teachName = (UI_TeachTips as UI_Teacher_tips).guide_Name;
        }
        // Closes only if the panel has no owner or the caller is the owner. Example: a panel shown
        // with teachName "A" is left open by a call with "B" and hidden by a call with "A".
        if (string.IsNullOrEmpty(teachName) || TeachName == teachName) {
            UI_TeachTips.visible = false;
            // The shared typing effect is cancelled and cleared even when another panel started
            // it.
            if (T_typingEffect != null) {
                T_typingEffect.Cancel();
                T_typingEffect = null;
            }
            if (HidOver != null) {
                HidOver();
            }

            // Clearing the owner lets a later call with any name hide the panel.
            if (UI_TeachTips is UI_tittles) {
                (UI_TeachTips as UI_tittles).tips_Name = string.Empty;
            } else if (UI_TeachTips is UI_Teacher_tips) {
                (UI_TeachTips as UI_Teacher_tips).guide_Name = string.Empty;
            }
        }
    }

    /// <summary>
    /// Activates the arrow and moves it to a world position; a null arrow is ignored.
    /// </summary>
    public static void ReFreshGuideArrow(this GameObject arrowGuide, Vector3 pos) {
        if (arrowGuide != null) {
            arrowGuide.SetActive(true);
            arrowGuide.transform.position = pos;

        }
    }
    public static void HidGuideArrow(this GameObject arrowGuide) {
        if (arrowGuide != null) {
            arrowGuide.SetActive(false);
        }
    }
}

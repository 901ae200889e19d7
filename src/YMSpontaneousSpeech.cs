/*
 * Wraps the YIMEngine IM singleton in a Unity component for one room's chat and voice.
 * InitCallBack prepares the companion callback component and sets the server zone, and InitSDK
 * initializes the SDK with the app credentials. After that come login, joining the room, sending
 * text or audio and recording speech. Each call goes through IMAPI.Instance() and reports a
 * non-Success ErrorCode as a string to an optional failResult delegate rather than throwing. Every
 * room operation targets the same hard-coded room id, and asynchronous results arrive through
 * YMSpontaneousSpeechCallBack.
 */
using System;
using YIMEngine;
using UnityEngine;

/// <summary>
/// The attribute guarantees the callback component sits on the same GameObject, so the GetComponent
/// fallback in InitCallBack can find it.
/// </summary>
[RequireComponent(typeof(YMSpontaneousSpeechCallBack))]
public class YMSpontaneousSpeech : YMTalkBase
{
    public YMSpontaneousSpeechCallBack m_callback;
    public override void InitCallBack()
    {
        // A reference assigned in the inspector is kept, and the sibling component is looked up
        // only when the field is unset.
        if (m_callback == null)
        {
            m_callback = this.transform.GetComponent<YMSpontaneousSpeechCallBack>();
        }
        m_callback.InitCallBack();

        YIMEngine.IMAPI.Instance().SetServerZone(ServerZone.China);
    }

    public override void InitSDK(Action<string> failResult, Action actionSuccess)
    {
        Debug.LogError("InitSDK");
        ErrorCode tErrorCode = YIMEngine.IMAPI.Instance().Init(
            "YOUR_APP_KEY", //为云信申请到的appkey
            "YOUR_APP_SECRET"//为云信申请到的appSecret
            );
        // failResult is called here with no null check, so a caller must supply one whenever Init
        // can fail.
        if (tErrorCode != ErrorCode.Success)
        {
            failResult(tErrorCode.ToString());
            return;
        }
        // actionSuccess is optional and runs only after Init returned Success.
        if (actionSuccess != null)
        {
            actionSuccess();
        }
    }
    public void Login(string strUserId, Action<string> failResult = null)
    {
        ErrorCode nRet = YIMEngine.IMAPI.Instance().Login(
            strUserId,//账号
            "1263456",//此处作为token来简单校验用户登陆，由APP Server颁发
            string.Empty//绑定账号使用的appkey为setAppkey的交叉验证，第三方可以不填
            );
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                // AlreadyLogin gets its own fixed text and no log entry, while every other error
                // is both reported and logged.
                if (nRet == ErrorCode.AlreadyLogin)
                {
                    failResult("AlreadyLogin");
                }
                else
                {
                    failResult(nRet.ToString());
                    Debug.LogError("loginError");
                }
                return;
            }
        }
    }

    public void LogOut(Action<string> failResult = null)
    {
        ErrorCode nRet = YIMEngine.IMAPI.Instance().Logout();
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                failResult(nRet.ToString());
            }
        }
    }

    public void JoinChatRoom(Action<string> failResult = null)
    {
        // This room id is shared by LeaveChatRoom, SendTextMessage, SendAudioMessage and both
        // member-count requests.
        ErrorCode nRet = YIMEngine.IMAPI.Instance().JoinChatRoom("dorsaviaChatRoom1");
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                failResult(nRet.ToString());
            }
        }
    }

    public void LeaveChatRoom(Action<string> failResult = null)
    {
        ErrorCode nRet = YIMEngine.IMAPI.Instance().LeaveChatRoom("dorsaviaChatRoom1");
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                failResult(nRet.ToString());
            }
        }
    }

    public void SendTextMessage(string strContent,ref UInt64 iRequestID, Action<string> failResult = null)
    {
        ErrorCode nRet = YIMEngine.IMAPI.Instance().SendTextMessage(
                "dorsaviaChatRoom1",//语音畅聊房间id，请务必加app key一起匹配
                YIMEngine.ChatType.RoomChat,
                strContent,
                ref iRequestID//该字段作为同异步消息回调后用来标识消息
                );
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                // The "SendText : " prefix lets a handler shared across calls tell which operation
                // produced the code.
                failResult("SendText : " + nRet.ToString());
            }
        }
    }
    /// <summary>
    /// The ErrorCode returned here is discarded, whereas OnGetRoomMemberCount issues the same
    /// request and reports failures.
    /// </summary>
    public void GetRoomMemberCount()
    {
        YIMEngine.IMAPI.Instance().GetRoomMemberCount("dorsaviaChatRoom1");
    }
    public void StartAudioSpeech(ref UInt64 requestID, Boolean translate, Action<string> failResult = null)
    {
        // 开启语音并识别语音内容
        ErrorCode nRet = YIMEngine.IMAPI.Instance().StartAudioSpeech(ref requestID, true);
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                failResult(nRet.ToString());
                return;
            }

        }
        else if (failResult != null)
        {
            // failResult also runs on success, receiving "StartAudio : Success", so the delegate
            // acts as a status report. A failure with no delegate returns silently.
            failResult("StartAudio : " + nRet.ToString());
        }
    }
    public void StopAudioSpeech(Action<string> failResult = null)
    {
        ErrorCode nRet = YIMEngine.IMAPI.Instance().StopAudioSpeech();
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                failResult(nRet.ToString());
                return;
            }
        }
        else if (failResult != null)
        {
            // As in StartAudioSpeech, success reports "stopAudio : Success" through failResult.
            failResult("stopAudio : " + nRet.ToString());
        }

    }

    public void OnGetRoomMemberCount(Action<string> failResult = null)
    {
        ErrorCode nRet = YIMEngine.IMAPI.Instance().GetRoomMemberCount(
                "dorsaviaChatRoom1"
                );
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                failResult(nRet.ToString());

            }
        }
    }

    //发送语音消息
    public void SendAudioMessage(ref UInt64 iRequestID, Action<string> failResult = null)
    {
        ErrorCode nRet = YIMEngine.IMAPI.Instance().SendAudioMessage(
                "dorsaviaChatRoom1",
                YIMEngine.ChatType.RoomChat,
                ref iRequestID
                );
        if (nRet != ErrorCode.Success)
        {
            if (failResult != null)
            {
                failResult(nRet.ToString());
            }
        }
    }

    //清除语音文件
    public void ClearAudioCachePath(Action<Boolean> clearResult)
    {
        // The boolean from the SDK is passed on unchanged, and a null clearResult simply skips the
        // report.
        Boolean nRet = YIMEngine.IMAPI.Instance().ClearAudioCachePath();
        if (clearResult != null)
        {
            clearResult(nRet);
        }
    }

    public override void UnInitSDK(Action<string> failResult,Action successAction)
    {
        // Logs out first, then leaves the room, passing no delegate, so errors from either call
        // are dropped. Neither failResult nor successAction is invoked.
        LogOut();
        LeaveChatRoom();
        Debug.LogError("UnInitSDK");
    }

    public override void OnAwake()
    {
        base.OnAwake();
        // Tags this component with the SpontaneousSpeech talk type once the base setup has run.
        m_YmTalkType = YMTalkType.SpontaneousSpeech;
    }
 
}

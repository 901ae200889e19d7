/*
 * Adapts the IM engine's listener interfaces to public delegate fields. InitCallBack registers
 * this single object as the login, message, location, chat-room, download, contact, audio-play and
 * notice listener on IMAPI.Instance(), after which the engine calls the On methods below. Handlers
 * that matter to callers convert the engine's arguments, usually the error code turned into a
 * string, and invoke the matching delegate only when it has subscribers. The remaining handlers
 * just log or do nothing. Callers add their handlers to these fields, and a delegate left null is
 * skipped silently.
 */
using YIMEngine;

public class YMSpontaneousSpeechCallBack : UnityEngine.MonoBehaviour, LoginListen, ChatRoomListen, DownloadListen, ContactListen, MessageListen, LocationListen, AudioPlayListen, NoticeListen
{

    /// <summary>
    /// Carries one string. Most events pass ErrorCode.ToString() through it, user join and leave
    /// pass the user ID, and logout passes fixed text.
    /// </summary>
    public delegate void SpontaneousSpeechEventDelegate(string strParam);

    public delegate void SpontaneousSpeechEventRecvMsgDelegate(TextMessage msg);

    public delegate void SpontaneousSpeechEventCountDelegate(uint count);

    /// <summary>
    /// Receives the send request ID together with the error code as a string.
    /// </summary>
    public delegate void SpontaneousSpeechEventSendMsgStatue(ulong iRequestID, string strparam);

    public SpontaneousSpeechEventDelegate loginSuccess;

    public SpontaneousSpeechEventDelegate loginFail;

    public SpontaneousSpeechEventDelegate logoutSuccess;

    /// <summary>
    /// Raised from OnJoinRoom for every error code, not only success, so subscribers have to
    /// inspect the string.
    /// </summary>
    public SpontaneousSpeechEventDelegate JoinRoomSuccess;

    public SpontaneousSpeechEventDelegate LeaveRoomSuccess;

    public SpontaneousSpeechEventDelegate OtherUserJoinRoom;

    public SpontaneousSpeechEventDelegate OtherUserLeaveRoom;

    /// <summary>
    /// Raised from OnStopAudioSpeechStatus with the recognized text.
    /// </summary>
    public SpontaneousSpeechEventDelegate GetAudioTranslateTxt;

    public SpontaneousSpeechEventRecvMsgDelegate RecvMessage;

    public SpontaneousSpeechEventCountDelegate GetRoomMemberCount;

    public SpontaneousSpeechEventSendMsgStatue OnSendMsgStatus;

    /// <summary>
    /// The delegates below fire only from engine callbacks delivered to this object, and this
    /// method registers it for all eight listener kinds on the singleton.
    /// </summary>
    public void InitCallBack()
    {
        IMAPI.Instance().SetLoginListen(this);
        IMAPI.Instance().SetMessageListen(this);
        IMAPI.Instance().SetLocationListen(this);
        IMAPI.Instance().SetChatRoomListen(this);
        IMAPI.Instance().SetDownloadListen(this);
        IMAPI.Instance().SetContactListen(this);
        IMAPI.Instance().SetAudioPlayListen(this);
        IMAPI.Instance().SetNoticeListen(this);

        UnityEngine.Debug.LogError("InitCallBck");
    }

    /// <summary>
    /// Empty methods in this class exist to satisfy the listener interfaces and ignore their
    /// arguments.
    /// </summary>
    public void OnDownload(ErrorCode errorcode, MessageInfoBase message, string strSavePath)
    {
    }

    public void OnDownloadByUrl(ErrorCode errorcode, string strFromUrl, string strSavePath)
    {
    }

    public void OnLogin(ErrorCode errorcode, string strYouMeID)
    {
        // Success reaches loginSuccess; every other error code reaches loginFail.
        if (errorcode == ErrorCode.Success)
        {
            UnityEngine.Debug.LogError("Login Success : " + strYouMeID);
            if (loginSuccess != null)
            {
                loginSuccess(errorcode.ToString());
            }
        }
        else
        {
            if (loginFail != null)
            {
                loginFail(errorcode.ToString());
            }
        }
    }

    public void OnLogout()
    {
        if (logoutSuccess != null)
        {
            logoutSuccess("logout!!!");
        }
    }

    public void OnQueryHistoryMessage(ErrorCode errorcode, string targetID, int remain, System.Collections.Generic.List<HistoryMsg> messageList)
    {
    }

    /// <summary>
    /// Forwards the request ID and error text first; the forbid flag, reason type and end time are
    /// only logged.
    /// </summary>
    public void OnSendMessageStatus(ulong iRequestID, ErrorCode errorcode, bool isForbidRoom, int reasonType, ulong forbidEndTime)
    {
        if (OnSendMsgStatus != null)
        {
            OnSendMsgStatus(iRequestID, errorcode.ToString());
        }

        UnityEngine.Debug.LogError("OnSendMessageStatus request:" + iRequestID + "errorcode:" + errorcode);
        UnityEngine.Debug.LogError("forbid:" + isForbidRoom + "," + reasonType + "," + forbidEndTime);
    }

    public void OnStartSendAudioMessage(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration)
    {
        UnityEngine.Debug.LogError("OnStopSendAudioMessage request:" + iRequestID + "errorcode:" + errorcode);
    }

    public void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration, bool isForbidRoom, int reasonType, ulong forbidEndTime)
    {
        UnityEngine.Debug.LogError("OnSendAudioMessageStatus request:" + iRequestID + "errorcode:" + errorcode + " text:" + strText + " path:" + strAudioPath);
        UnityEngine.Debug.LogError("forbid:" + isForbidRoom + "," + reasonType + "," + forbidEndTime);
    }

    /// <summary>
    /// strText is passed on even when errorcode is not Success; the error code itself is only
    /// logged, so subscribers cannot see it.
    /// </summary>
    public void OnStopAudioSpeechStatus(ErrorCode errorcode, ulong iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText)
    {
        if (GetAudioTranslateTxt != null)
        {
            GetAudioTranslateTxt(strText);
        }

        UnityEngine.Debug.LogError("Error : " + errorcode + "Sendtxt : " + strText);
    }

    /// <summary>
    /// Branches on MessageType and casts to the matching subclass. Types other than text, custom
    /// and voice are ignored.
    /// </summary>
    public void OnRecvMessage(MessageInfoBase message)
    {
        if (message.MessageType == MessageBodyType.TXT)
        {
            if (RecvMessage != null)
            {
                // The delegate runs before the log line, so an exception thrown by a subscriber
                // skips the log.
                RecvMessage((TextMessage)message);
            }

            TextMessage txtMsg = (TextMessage)message;
            UnityEngine.Debug.LogError("OnRecvMessage text:" + txtMsg.Content + " send:" + txtMsg.SenderID + "recv:" + txtMsg.RecvID);
        }
        else if (message.MessageType == MessageBodyType.CustomMesssage)
        {
            CustomMessage mCustom = (CustomMessage)message;
            // Custom content is a byte array, so it is logged in Base64.
            UnityEngine.Debug.LogError("OnRecvMessage custom:" + System.Convert.ToBase64String(mCustom.Content) + " send:" + mCustom.SenderID + "recv:" + mCustom.RecvID);
        }
        else if (message.MessageType == MessageBodyType.Voice)
        {
            VoiceMessage mVoice = (VoiceMessage)message;
            UnityEngine.Debug.LogError("OnRecvMessage voice:" + mVoice.Text + " send:" + mVoice.SenderID + "recv:" + mVoice.RecvID);

            // Every voice message is downloaded to the same fixed path.
            IMAPI.Instance().DownloadAudioFile(mVoice.RequestID, "/sdcard/abc.wav");
        }
    }

    public void OnRecvNewMessage(ChatType chatType, string targetID)
    {
    }

    public void OnTranslateTextComplete(ErrorCode errorcode, uint requestID, string text, LanguageCode destLangCode)
    {
    }

    public void OnGetForbiddenSpeakInfo(ErrorCode errorcode, System.Collections.Generic.List<ForbiddenSpeakInfo> forbiddenSpeakList)
    {
        // Logs the list size, then one line per entry with channel ID, forbid flag, reason type
        // and end time.
        WelvoLor.LogManager.LogDebug("OnGetForbiddenSpeakInfo:", errorcode, ",", forbiddenSpeakList.Count);
        for(int i = 0; i < forbiddenSpeakList.Count; i++)
        {
            ForbiddenSpeakInfo info = forbiddenSpeakList[i];
            WelvoLor.LogManager.LogDebug("jinyan:", info.ChannelID, ",", info.IsForbidRoom, ",", info.ReasonType, ",", info.EndTime);
        }
    }

    public void OnAccusationResultNotify(AccusationDealResult result, string userID, uint accusationTime)
    {
    }

    public void OnGetRecognizeSpeechText(ErrorCode errorcode, string text)
    {
    }

    public void OnBlockUser(ErrorCode errorcode, string userID, bool block)
    {
    }

    public void OnUnBlockAllUser(ErrorCode errorcode)
    {
    }

    public void OnGetBlockUsers(ErrorCode errorcode, System.Collections.Generic.List<string> userList)
    {
    }

    public void OnJoinRoom(ErrorCode errorcode, string strChatRoomID)
    {
        // The room ID is only logged; JoinRoomSuccess receives just the error code text.
        UnityEngine.Debug.LogError("errorcode : " + errorcode + " strChatRoomID : " + strChatRoomID);

        if (JoinRoomSuccess != null)
        {
            JoinRoomSuccess(errorcode.ToString());
        }
    }

    public void OnLeaveRoom(ErrorCode errorcode, string strChatRoomID)
    {
        if (LeaveRoomSuccess != null)
        {
            LeaveRoomSuccess(errorcode.ToString());
        }
    }

    public void OnUserJoinChatRoom(string strRoomID, string strUserID)
    {
        UnityEngine.Debug.LogError("strRoomID : " + strRoomID + " strUserID : " + strUserID);

        if (OtherUserJoinRoom != null)
        {
            // Only the user ID is forwarded; the room ID is logged and dropped, and
            // OnUserLeaveChatRoom does the same.
            OtherUserJoinRoom(strUserID);
        }
    }

    public void OnUserLeaveChatRoom(string strRoomID, string strUserID)
    {
        UnityEngine.Debug.LogError("strRoomID : " + strRoomID + " strUserID : " + strUserID);

        if (OtherUserLeaveRoom != null)
        {
            OtherUserLeaveRoom(strUserID);
        }
    }

    public void OnGetRoomMemberCount(ErrorCode errorcode, string strRoomID, uint count)
    {
        UnityEngine.Debug.LogError("errorcode : " + errorcode + " strRoomID : " + strRoomID + " count " + count);

        if (GetRoomMemberCount != null)
        {
            // Only the count is forwarded; the error code and room ID are just logged, so
            // subscribers cannot tell whether the query failed.
            GetRoomMemberCount(count);
        }
    }

    public void OnPlayCompletion(ErrorCode errorcode, string path)
    {
        WelvoLor.LogManager.LogDebug("play audio done errorcode:", errorcode);
    }

    public void OnGetMicrophoneStatus(AudioDeviceStatus status)
    {
    }

    public void OnGetContact(System.Collections.Generic.List<ContactsSessionInfo> contactLists)
    {
    }

    public void OnGetUserInfo(ErrorCode code, string userID, IMUserInfo userInfo)
    {
        WelvoLor.LogManager.LogDebug("OnGetUserInfo code:", code, " userInfo: ", userInfo.ToJsonString());
    }

    public void OnQueryUserStatus(ErrorCode code, string userID, UserStatus status)
    {
        WelvoLor.LogManager.LogDebug("OnQueryUserStatus code:", code, " userID: ", userID, " status:", status);
    }

    public void OnUpdateLocation(ErrorCode errorcode, GeographyLocation location)
    {
    }

    public void OnGetNearbyObjects(ErrorCode errorcode, System.Collections.Generic.List<RelativeLocation> neighbourList, uint startDistance, uint endDistance)
    {
    }

    public void OnRecvNotice(Notice notice)
    {
    }

    public void OnCancelNotice(ulong noticeID, string channelID)
    {
    }
}

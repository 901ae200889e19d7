// Stands in for the YouMe IM SDK (namespace YIMEngine; AudioPlayListen, AudioDeviceStatus, ChatType and AccusationDealResult are in src).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace YIMEngine
{
    public enum ErrorCode
    {
        Success = 0,
        NotInit,
        NotLogin,
        ParamInvalid,
        StatusError,
        AlreadyLogin
    }

    public enum ServerZone
    {
        China
    }

    public enum MessageBodyType
    {
        TXT,
        CustomMesssage,
        Voice
    }

    /// <summary>
    /// This enum is empty in the stub, so no language can be named. The SDK's LanguageCode lists
    /// the languages its translation handles.
    /// </summary>
    public enum LanguageCode
    {
    }

    public enum UserStatus
    {
    }

    public class MessageInfoBase
    {
        public MessageBodyType MessageType;
        public string SenderID;
        public string RecvID;
        public ulong RequestID;
    }

    public class TextMessage : MessageInfoBase
    {
        public string Content;
    }

    public class CustomMessage : MessageInfoBase
    {
        public byte[] Content;
    }

    public class VoiceMessage : MessageInfoBase
    {
        public string Text;
    }

    public class ForbiddenSpeakInfo
    {
        public string ChannelID;
        public bool IsForbidRoom;
        public int ReasonType;
        public ulong EndTime;
    }

    public class IMUserInfo
    {
        /// <summary>
        /// This always returns an empty JSON object because the stub's IMUserInfo has no fields.
        /// The SDK's version serialises the user's details.
        /// </summary>
        public string ToJsonString()
        {
            return "{}";
        }
    }

    public class HistoryMsg { }
    public class ContactsSessionInfo { }
    public class GeographyLocation { }
    public class RelativeLocation { }
    public class Notice { }

    public interface LoginListen
    {
        void OnLogin(ErrorCode errorcode, string strYouMeID);
        void OnLogout();
    }

    public interface ChatRoomListen
    {
        void OnJoinRoom(ErrorCode errorcode, string strChatRoomID);
        void OnLeaveRoom(ErrorCode errorcode, string strChatRoomID);
        void OnGetRoomMemberCount(ErrorCode errorcode, string strRoomID, uint count);
    }

    public interface MessageListen
    {
        void OnSendMessageStatus(ulong iRequestID, ErrorCode errorcode, bool isForbidRoom, int reasonType, ulong forbidEndTime);
        void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration, bool isForbidRoom, int reasonType, ulong forbidEndTime);
        void OnStopAudioSpeechStatus(ErrorCode errorcode, ulong iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText);
    }

    public interface DownloadListen { }
    public interface ContactListen { }
    public interface LocationListen { }
    public interface NoticeListen { }

    // Answers through the listeners on a later frame, on the main thread. The rooms hold only this
    // process's user, so no message from others arrives; a recording hears no microphone, so it is
    // empty and its recognised text is "".
    public class IMAPI
    {
        private static IMAPI s_Instance;

        private LoginListen m_Login;
        private ChatRoomListen m_ChatRoom;
        private MessageListen m_Message;
        private bool m_Inited;
        private string m_UserId;
        private readonly HashSet<string> m_Rooms = new HashSet<string>();
        private ulong m_LastRequest;
        private ulong m_Recording;
        private string m_AudioRecv;

        public static IMAPI Instance()
        {
            if (s_Instance == null) s_Instance = new IMAPI();
            return s_Instance;
        }

        public void SetServerZone(ServerZone zone) { }
        public void SetLoginListen(LoginListen listen) { m_Login = listen; }
        public void SetChatRoomListen(ChatRoomListen listen) { m_ChatRoom = listen; }
        public void SetMessageListen(MessageListen listen) { m_Message = listen; }
        public void SetDownloadListen(DownloadListen listen) { }
        public void SetContactListen(ContactListen listen) { }
        public void SetLocationListen(LocationListen listen) { }
        public void SetNoticeListen(NoticeListen listen) { }
        // Takes src's YIMEngine.AudioPlayListen; nothing is played back, so it is not called.
        public void SetAudioPlayListen(object listen) { }

        public ErrorCode Init(string appKey, string appSecret)
        {
            if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret)) return ErrorCode.ParamInvalid;
            m_Inited = true;
            return ErrorCode.Success;
        }

        public ErrorCode Login(string userID, string token, string bindKey)
        {
            if (!m_Inited) return ErrorCode.NotInit;
            if (m_UserId != null) return ErrorCode.AlreadyLogin;
            if (string.IsNullOrEmpty(userID)) return ErrorCode.ParamInvalid;
            m_UserId = userID;
            EngineHost.Later(() => { if (m_Login != null) m_Login.OnLogin(ErrorCode.Success, userID); });
            return ErrorCode.Success;
        }

        public ErrorCode Logout()
        {
            if (m_UserId == null) return ErrorCode.NotLogin;
            m_UserId = null;
            m_Rooms.Clear();
            EngineHost.Later(() => { if (m_Login != null) m_Login.OnLogout(); });
            return ErrorCode.Success;
        }

        public ErrorCode JoinChatRoom(string roomID)
        {
            if (m_UserId == null) return ErrorCode.NotLogin;
            m_Rooms.Add(roomID);
            EngineHost.Later(() => { if (m_ChatRoom != null) m_ChatRoom.OnJoinRoom(ErrorCode.Success, roomID); });
            return ErrorCode.Success;
        }

        public ErrorCode LeaveChatRoom(string roomID)
        {
            if (m_UserId == null) return ErrorCode.NotLogin;
            ErrorCode code = m_Rooms.Remove(roomID) ? ErrorCode.Success : ErrorCode.StatusError;
            EngineHost.Later(() => { if (m_ChatRoom != null) m_ChatRoom.OnLeaveRoom(code, roomID); });
            return ErrorCode.Success;
        }

        public ErrorCode GetRoomMemberCount(string roomID)
        {
            if (m_UserId == null) return ErrorCode.NotLogin;
            uint count = m_Rooms.Contains(roomID) ? 1u : 0u;
            EngineHost.Later(() => { if (m_ChatRoom != null) m_ChatRoom.OnGetRoomMemberCount(ErrorCode.Success, roomID, count); });
            return ErrorCode.Success;
        }

        // chatType is src's YIMEngine.ChatType.
        public ErrorCode SendTextMessage(string recvID, Enum chatType, string text, ref ulong requestID)
        {
            if (m_UserId == null) return ErrorCode.NotLogin;
            if (string.IsNullOrEmpty(recvID)) return ErrorCode.ParamInvalid;
            ulong id = requestID = ++m_LastRequest;
            EngineHost.Later(() => { if (m_Message != null) m_Message.OnSendMessageStatus(id, ErrorCode.Success, false, 0, 0); });
            return ErrorCode.Success;
        }

        // Starts a recording; StopAudioSpeech ends it.
        public ErrorCode StartAudioSpeech(ref ulong requestID, bool translate)
        {
            if (m_UserId == null) return ErrorCode.NotLogin;
            if (m_Recording != 0) return ErrorCode.StatusError;
            m_Recording = requestID = ++m_LastRequest;
            m_AudioRecv = null;
            return ErrorCode.Success;
        }

        // Starts a recording that StopAudioSpeech sends to recvID.
        public ErrorCode SendAudioMessage(string recvID, Enum chatType, ref ulong requestID)
        {
            ErrorCode code = StartAudioSpeech(ref requestID, true);
            if (code == ErrorCode.Success) m_AudioRecv = recvID;
            return code;
        }

        public ErrorCode StopAudioSpeech()
        {
            if (m_Recording == 0) return ErrorCode.StatusError;
            ulong id = m_Recording;
            string recv = m_AudioRecv;
            m_Recording = 0;
            EngineHost.Later(() =>
            {
                if (m_Message == null) return;
                if (recv == null) m_Message.OnStopAudioSpeechStatus(ErrorCode.Success, id, string.Empty, 0, 0, string.Empty, string.Empty);
                else m_Message.OnSendAudioMessageStatus(id, ErrorCode.Success, string.Empty, string.Empty, 0, false, 0, 0);
            });
            return ErrorCode.Success;
        }

        public bool ClearAudioCachePath()
        {
            return true;
        }

        // No voice message has arrived, so there is none to download.
        public ErrorCode DownloadAudioFile(ulong requestID, string savePath)
        {
            return ErrorCode.ParamInvalid;
        }
    }
}

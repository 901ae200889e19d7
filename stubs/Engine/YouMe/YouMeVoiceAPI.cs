// Stands in for the YouMe real-time voice SDK (namespace YouMe): joins the channels asked for and reports events to the callback object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace YouMe
{
    // Errors are negative: the level in YOUME_EVENT_MY_MIC_LEVEL travels in this field and is read back by name.
    public enum YouMeErrorCode
    {
        YOUME_SUCCESS = 0,
        YOUME_ERROR_INVALID_PARAM = -1,
        YOUME_ERROR_WRONG_STATE = -2
    }

    public enum YouMeEvent
    {
        YOUME_EVENT_INIT_OK = 0,
        YOUME_EVENT_INIT_FAILED = 1,
        YOUME_EVENT_JOIN_OK = 2,
        YOUME_EVENT_JOIN_FAILED = 3,
        YOUME_EVENT_LEAVED_ONE = 4,
        YOUME_EVENT_OTHERS_MIC_ON = 5,
        YOUME_EVENT_OTHERS_MIC_OFF = 6,
        YOUME_EVENT_OTHERS_VOICE_ON = 7,
        YOUME_EVENT_OTHERS_VOICE_OFF = 8,
        YOUME_EVENT_MY_MIC_LEVEL = 9
    }

    public enum YOUME_RTC_SERVER_REGION
    {
        RTC_SG_SERVER
    }

    public enum YouMeUserRole
    {
        YOUME_USER_TALKER_FREE
    }

    // Events reach the GameObject named by SetCallback on a later frame, on the main thread, as
    // OnEvent("event,code,channel,param").
    public class YouMeVoiceAPI
    {
        private static YouMeVoiceAPI s_Instance;

        private string m_CallbackName;
        private bool m_Inited;
        private string m_UserId;
        private string m_Channel;
        private bool m_Vad;
        private int m_MicLevelMax;
        private int m_MicLevel;
        private bool m_MicMute;
        private bool m_SpeakerMute;
        private uint m_Volume = 100;
        private readonly HashSet<string> m_Speaking = new HashSet<string>();

        public static YouMeVoiceAPI GetInstance()
        {
            if (s_Instance == null) s_Instance = new YouMeVoiceAPI();
            return s_Instance;
        }

        public void SetCallback(string callbackObjName)
        {
            m_CallbackName = callbackObjName;
        }

        public YouMeErrorCode Init(string appKey, string appSecret, YOUME_RTC_SERVER_REGION region, string extServerRegionName)
        {
            if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret)) return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            m_Inited = true;
            Post(YouMeEvent.YOUME_EVENT_INIT_OK, 0, string.Empty, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode UnInit()
        {
            m_Channel = null;
            m_Inited = false;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        // Single mode: the user is in one channel at a time. Nobody else is in this process's
        // channels, so a join that asks the room to exist already fails.
        public YouMeErrorCode JoinChannelSingleMode(string userID, string channelID, YouMeUserRole role, bool checkRoomExist)
        {
            if (!m_Inited) return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            if (string.IsNullOrEmpty(userID) || string.IsNullOrEmpty(channelID)) return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            if (checkRoomExist && channelID != m_Channel)
            {
                Post(YouMeEvent.YOUME_EVENT_JOIN_FAILED, 0, channelID, string.Empty);
                return YouMeErrorCode.YOUME_SUCCESS;
            }
            m_UserId = userID;
            m_Channel = channelID;
            m_Speaking.Clear();
            m_MicLevel = 0;
            Post(YouMeEvent.YOUME_EVENT_JOIN_OK, 0, channelID, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode LeaveChannelAll()
        {
            if (!m_Inited) return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            if (m_Channel != null) Post(YouMeEvent.YOUME_EVENT_LEAVED_ONE, 0, m_Channel, string.Empty);
            m_Channel = null;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        // The service's input side, for whoever plays the room (host, tests): userID speaks at
        // level 0..100 (0 = silent). The local user's level goes out as MY_MIC_LEVEL scaled to
        // the SetMicLevelCallback maximum; others' speech as OTHERS_VOICE_ON/OFF when VAD is on.
        public void Speak(string userID, int level)
        {
            if (m_Channel == null) return;
            if (userID == m_UserId)
            {
                int scaled = m_MicMute ? 0 : Mathf.Clamp(level, 0, 100) * m_MicLevelMax / 100;
                if (m_MicLevelMax <= 0 || scaled == m_MicLevel) return;
                m_MicLevel = scaled;
                Post(YouMeEvent.YOUME_EVENT_MY_MIC_LEVEL, scaled, m_Channel, string.Empty);
            }
            else if (m_Vad && (level > 0 ? m_Speaking.Add(userID) : m_Speaking.Remove(userID)))
            {
                Post(level > 0 ? YouMeEvent.YOUME_EVENT_OTHERS_VOICE_ON : YouMeEvent.YOUME_EVENT_OTHERS_VOICE_OFF, 0, m_Channel, userID);
            }
        }

        public YouMeErrorCode SetVadCallbackEnabled(bool enabled)
        {
            m_Vad = enabled;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode SetMicLevelCallback(int maxLevel)
        {
            if (maxLevel < 0) return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            m_MicLevelMax = maxLevel;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        /// <summary>
        /// The SDK switches voice output between the loudspeaker and the earpiece; this stub only
        /// returns success and routes nothing.
        /// </summary>
        public YouMeErrorCode SetOutputToSpeaker(bool outputToSpeaker)
        {
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public void SetVolume(uint volume)
        {
            m_Volume = Math.Min(volume, 100u);
        }

        public int GetVolume()
        {
            return (int)m_Volume;
        }

        /// <summary>
        /// The SDK sets whether voice may use the mobile network; this stub ignores the flag.
        /// </summary>
        public void SetUseMobileNetworkEnabled(bool enabled)
        {
        }

        /// <summary>
        /// The SDK turns hearing of the given user's voice on or off; this stub ignores the call,
        /// so OTHERS_VOICE events from Speak still come for that user.
        /// </summary>
        public void SetListenOtherVoice(string userID, bool on)
        {
        }

        public void SetMicrophoneMute(bool mute)
        {
            m_MicMute = mute;
        }

        public bool GetMicrophoneMute()
        {
            return m_MicMute;
        }

        public void SetSpeakerMute(bool mute)
        {
            m_SpeakerMute = mute;
        }

        public bool GetSpeakerMute()
        {
            return m_SpeakerMute;
        }

        /// <summary>
        /// The SDK looks up the channel's members and reports them through the callback; this stub
        /// posts nothing.
        /// </summary>
        public void GetChannelUserList(string channelID, int maxCount, bool notifyMemChange)
        {
        }

        private void Post(YouMeEvent e, int code, string channel, string param)
        {
            string message = (int)e + "," + code + "," + channel + "," + param;
            string target = m_CallbackName;
            EngineHost.Later(() =>
            {
                GameObject go = target != null ? GameObject.Find(target) : null;
                if (go != null) go.SendMessage("OnEvent", message);
            });
        }
    }
}

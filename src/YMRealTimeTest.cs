/*
 * Drives a real-time voice session. Start fetches the real-time speech instance from YMTalkManager
 * and subscribes to its init and join callbacks. Once init succeeds, it joins a channel under a
 * random user ID with the microphone muted. Once joined, it routes audio to the speaker, unmutes
 * and sets the volume.
 */
using NFramework;
using UnityEngine;
using YouMe;

public struct YMRealTimeTalkItem
{
    public const string strAppKey = "YOUR_APP_KEY";

    public const string strSecrect = "YOUR_APP_SECRET";

    public const YOUME_RTC_SERVER_REGION YM_SERVER = YOUME_RTC_SERVER_REGION.RTC_SG_SERVER;

    public const YouMeUserRole YM_USER_ROLE = YouMeUserRole.YOUME_USER_TALKER_FREE;

    /// <summary>
    /// This is read from ChannelManager.ServerHost once, when the struct's static fields are
    /// initialized, not on each access.
    /// </summary>
    public static string strIp = ChannelManager.ServerHost;
}

public class YMTest :MonoBehaviour
{
    private YMRealTimeSpeech YMrl;

    private string m_onVoiceState;

    void Start()
    {
        YMrl = (YMRealTimeSpeech)YMTalkManager.GetYmTalkInst(YMTalkType.RealTimeSpeech);

        YMrl.m_callback.onInitSuccess += onSuccessInit;
        YMrl.m_callback.onJoinState += OnJoinEvent;
    }

    private void OnJoinEvent(YouMeEvent eventStr)
    {
        YMrl.SetOutputToSpeaker(true);
        YMrl.SetMicrophoneMute(false);
        YMrl.SetSpeakerMute(false);
        YMrl.SetVolume(50);
    }

    void Update()
    {
        if (!string.IsNullOrEmpty(m_onVoiceState))
        {
            m_onVoiceState = string.Empty;
        }
    }

    void OnJoinFail(string str)
    {
        UnityEngine.Debug.LogError(str);
    }

    private void onVoiceState(string str)
    {
        m_onVoiceState = str;
    }

    private void onSuccessInit()
    {
        YMrl.SetMicrophoneMute(true);
        // Random.Range with int bounds excludes the upper bound, so the user ID is a string from
        // "0" to "9999".
        YMrl.JoinChannelSingleMode(UnityEngine.Random.Range(0,10000).ToString(), "coolaChannel",false);
        YMrl.SetVadCallbackEnable(true, (x) =>
        {
            Debug.LogError(x);
        });
    }
}

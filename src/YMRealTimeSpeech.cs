/*
 * Wraps the YouMe real-time voice SDK singleton for one Unity component. Each method forwards to
 * YouMeVoiceAPI.GetInstance(). Where the SDK returns an error code, a non-success code becomes its
 * enum name and is passed to the caller's failure delegate through the sibling
 * YMRealTimeTalkCallBack; otherwise the optional success delegate runs. OnAwake tags the instance
 * as the real-time speech type, and InitCallBack caches the callback component and registers that
 * type's name with the SDK. Error reporting reads m_callback, so InitCallBack has to run before
 * any method that can fail. Asynchronous SDK events such as join results do not come back through
 * these methods but through the callback component's OnEvent.
 */
using System;
using UnityEngine;


/// <summary>
/// 实时通话 语音管理类
/// </summary>
[RequireComponent(typeof(YMRealTimeTalkCallBack))]
public class YMRealTimeSpeech : YMTalkBase
{

    public YMRealTimeSpeech()
    {
    }
    /// <summary>
    /// 语音回调
    /// </summary>
    public YMRealTimeTalkCallBack m_callback { get; private set; }
    /// <summary>
    /// Caches the callback component only once; RequireComponent guarantees one sits on this
    /// GameObject. It then registers m_YmTalkType's name with the SDK, so OnAwake must already have
    /// set that type, and a repeated call only re-registers.
    /// </summary>
    public override void InitCallBack()
    {
        if (m_callback == null)
        {
            m_callback = this.transform.GetComponent<YMRealTimeTalkCallBack>();
        }

        YouMe.YouMeVoiceAPI.GetInstance().SetCallback(m_YmTalkType.ToString());
    }
    /// <summary>
    /// 初始化语音SDK
    /// </summary>
    public override void InitSDK(Action<string> failResult, Action successAction)
    {
        // Only this synchronous return code decides which delegate runs here. INIT_OK and
        // INIT_FAILED events arrive separately through YMRealTimeTalkCallBack.OnEvent and its
        // onInitSuccess and onInitFail delegates.
        YouMe.YouMeErrorCode result = YouMe.YouMeVoiceAPI.GetInstance().Init("YOUR_YOUME_APP_KEY", "YOUR_YOUME_APP_SECRET",YouMe.YOUME_RTC_SERVER_REGION.RTC_SG_SERVER ,string.Empty);
       
        if (result != YouMe.YouMeErrorCode.YOUME_SUCCESS)
        {
            // The failure delegate receives the error code's enum name as text; m_callback is
            // still null here unless InitCallBack ran earlier.
            m_callback.YouMeErrorCodeOnResponse(result, failResult);
        }
        else
        {
            if (successAction != null)
            {
                successAction();
            }
            
        }
    }
    /// <summary>
    /// 释放实时语音SDK
    /// </summary>
    public override void UnInitSDK(Action<string> failResult, Action successAction)
    {
        // Same routing as InitSDK: a non-success code reaches failResult as its name, and success
        // runs successAction.
        YouMe.YouMeErrorCode result = YouMe.YouMeVoiceAPI.GetInstance().UnInit();
        if (result != YouMe.YouMeErrorCode.YOUME_SUCCESS)
        {
            m_callback.YouMeErrorCodeOnResponse(result, failResult);
        }
        else
        {
            if (successAction != null)
            {
                successAction(); ;
            }
        }
    }

    public override void OnAwake()
    {
        base.OnAwake();
        // Setting this after base.OnAwake means this value, rather than any the base assigns, is
        // what InitCallBack registers.
        m_YmTalkType = YMTalkType.RealTimeSpeech;

    }

    #region 语音功能点

    /// <summary>
    /// 加入语音(回调加入语音频道事件)
    /// </summary>
    /// <param name="strChannelID">语音频道ID</param>
    /// <param name="failResult">加入失败回调</param>
    /// <param name="successAction">加入成功回调</param>
    /// <param name="bCheckRoomExist">加入频道时是否检测该频道已存在</param>
    public void JoinChannelSingleMode(string strUserID, string strChannelID, bool bCheckRoomExist, Action<string> failResult = null, Action successAction = null)
    {
        Debug.LogError("ChannelID : " + strUserID);
        // Joins as YOUME_USER_TALKER_FREE. successAction runs as soon as this call returns
        // success, while the JOIN_OK or JOIN_FAILED outcome is delivered later through onJoinState
        // in YMRealTimeTalkCallBack.
        YouMe.YouMeErrorCode result = YouMe.YouMeVoiceAPI.GetInstance().JoinChannelSingleMode(strUserID, strChannelID, YouMe.YouMeUserRole.YOUME_USER_TALKER_FREE, bCheckRoomExist);

        if (result != YouMe.YouMeErrorCode.YOUME_SUCCESS)
        {
            m_callback.YouMeErrorCodeOnResponse(result, failResult);
        }
        else
        {
            if (successAction != null)
            {
                
                successAction();
            }
        }
    }
    /// <summary>
    /// 离开频道(回调离开频道事件)
    /// </summary>
    /// <param name="failResult">离开失败回调</param>
    public void LeaveChannel(Action<string> failResult)
    {
        // LeaveChannelAll is used, so every joined channel is left rather than a chosen one. There
        // is no success delegate; the callback component raises onLeaveChannelSuccess when the
        // LEAVED_ONE event comes in.
        YouMe.YouMeErrorCode result = YouMe.YouMeVoiceAPI.GetInstance().LeaveChannelAll();

        if (result != YouMe.YouMeErrorCode.YOUME_SUCCESS)
        {
            m_callback.YouMeErrorCodeOnResponse(result, failResult);
        }
        else
        {
        }
    }
    /// <summary>
    /// 设置音量大小
    /// </summary>
    /// <param name="uiVolume">音量值</param>
    public void SetVolume(uint uiVolume)
    {
        YouMe.YouMeVoiceAPI.GetInstance().SetVolume(uiVolume);
    }
    /// <summary>
    /// 获取音量大小
    /// </summary>
    public int GetVolume()
    {
        return YouMe.YouMeVoiceAPI.GetInstance().GetVolume();
    }
    /// <summary>
    /// 切换wifi和手机流量
    /// </summary>
    /// <param name="bEnabled">是否开启手机流量</param>
    public void SetUserMobileNetWorkEnable(bool bEnabled)
    {
        YouMe.YouMeVoiceAPI.GetInstance().SetUseMobileNetworkEnabled(bEnabled);
    }

    /// <summary>
    /// 设置是否听别人说话
    /// </summary>
    /// <param name="userID">要设置的用户ID</param>
    /// <param name="isOn">是否可听见</param>
    public void SetListenOtherVoice(string userID, bool isOn)
    {
        YouMe.YouMeVoiceAPI.GetInstance().SetListenOtherVoice(userID, isOn);
    }

    /// <summary>
    /// 监听某些人说话
    /// </summary>
    /// <param name="enabled">接收开关</param>
    /// <param name="failResult">失败回调事件</param>
    /// <param name="successAction">成功回调事件</param>
    public void SetVadCallbackEnable(bool enabled, Action<string> failResult = null, Action successAction = null)
    {
        // The return code is routed the same way as InitSDK's, through m_callback on failure and
        // successAction otherwise.
        YouMe.YouMeErrorCode result = YouMe.YouMeVoiceAPI.GetInstance().SetVadCallbackEnabled(enabled);

        if (result != YouMe.YouMeErrorCode.YOUME_SUCCESS)
        {
            m_callback.YouMeErrorCodeOnResponse(result, failResult);
        }
        else
        {
            if (successAction != null)
            {
                successAction();
            }
        }
    }
    /// <summary>
    /// 使所有的声音强制使用扬声器播放
    /// </summary>
    /// <param name="bOutputToSpeaker">扬声器开关 true声音强制使用扬声器  false声音默认按听筒和手机静音模式关系来进行设置相关</param>
    public void SetOutputToSpeaker(bool bOutputToSpeaker, Action<string> failResult = null, Action successAction = null)
    {
        YouMe.YouMeErrorCode result = YouMe.YouMeVoiceAPI.GetInstance().SetOutputToSpeaker(bOutputToSpeaker);

        if (result != YouMe.YouMeErrorCode.YOUME_SUCCESS)
        {
            m_callback.YouMeErrorCodeOnResponse(result, failResult);
        }
        else
        {
            if (successAction != null)
            {
                successAction();
            }
        }
    }
    /// <summary>
    /// 设置麦克风是否静音
    /// </summary>
    public void SetMicrophoneMute(bool mute)
    {
        YouMe.YouMeVoiceAPI.GetInstance().SetMicrophoneMute(mute);
    }
    /// <summary>
    /// 设置扬声器是否静音
    /// </summary>
    public void SetSpeakerMute(bool mute)
    {
        YouMe.YouMeVoiceAPI.GetInstance().SetSpeakerMute(mute);
    }
    /// <summary>
    /// 获取麦克风状态
    /// </summary>
    public bool GetMicrophoneMute()
    {
        return YouMe.YouMeVoiceAPI.GetInstance().GetMicrophoneMute();
    }
    /// <summary>
    /// 获取扬声器是否静音
    /// </summary>
    public bool GetSpeakerMute()
    {
        return YouMe.YouMeVoiceAPI.GetInstance().GetSpeakerMute();
    }
    /// <summary>
    /// 获取频道语音用户列表
    /// </summary>
    /// <param name="channelId">频道ID</param>
    /// <param name="maxCount">最大数</param>
    /// <param name="notifyMemChange">是否监听</param>
    public void GetChannelUserList(string channelId, int maxCount, bool notifyMemChange)
    {
        // Nothing is returned here; member-list text reaches callers through
        // YMRealTimeTalkCallBack.OnMemberChange and its onGetChannelUserList delegate.
        YouMe.YouMeVoiceAPI.GetInstance().GetChannelUserList(channelId, maxCount, notifyMemChange);
    }
    /// <summary>
    /// 监听当前说话音量
    /// </summary>
    /// <param name="value">大于0开启监听 0为关闭监听</param>
    public void SetMicLevelCallback(int value)
    {
       
        // Unlike the other methods, a failure here is only logged, not passed to any delegate.
        // Level values arrive through the MY_MIC_LEVEL event and onMicLevel in
        // YMRealTimeTalkCallBack.
        YouMe.YouMeErrorCode result = YouMe.YouMeVoiceAPI.GetInstance().SetMicLevelCallback(value);

        if (result != YouMe.YouMeErrorCode.YOUME_SUCCESS)
        {
            Debug.LogError(result.ToString());
        }
        else
        {

        }
    }
    #endregion
  
}

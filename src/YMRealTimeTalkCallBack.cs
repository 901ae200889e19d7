/*
 * Receives raw SDK callback strings and fans them out to public delegates that game code assigns.
 * OnEvent parses a comma-separated payload of event id, error code, channel id and parameter, then
 * invokes the delegate that matches the event and skips any that are unassigned. OnMemberChange
 * forwards member-list text. YouMeErrorCodeOnResponse turns an error code into its enum name for a
 * caller's failure delegate.
 */
using System;
using UnityEngine;

/// <summary>
/// 实时回调
/// </summary>
public class YMRealTimeTalkCallBack : MonoBehaviour
{
    public delegate void RealTimeActionDelegate();
    public RealTimeActionDelegate onInitSuccess;

    public delegate void RealTimeEventDelegate(string strParam);
    public RealTimeEventDelegate onInitFail;

    public delegate void RealTimeEventDeletate(YouMe.YouMeEvent ymEventState);
    public RealTimeEventDeletate onJoinState;

    public delegate void RealTimeStateEventDelegate(bool isOpen,string strParam);
    public RealTimeStateEventDelegate onVoiceState;

    public RealTimeEventDelegate onLeaveChannelSuccess;

    /// <summary>
    /// 获取指定频道成员列表回调
    /// </summary>
    public RealTimeEventDelegate onGetChannelUserList;

    public delegate void RealTimeEventIntDelegate(int param);
    /// <summary>
    /// 监听当前说话音量
    /// </summary>
    public RealTimeEventIntDelegate onMicLevel;

    public void OnEvent(String strParam)
    {

        // The limit of 4 keeps commas inside the trailing parameter, so "1,0,room,a,b" splits into
        // "1", "0", "room" and "a,b". Input with fewer than four fields makes the indexing below
        // throw.
        string[] strArray = strParam.Split(new char[] { ',' }, 4);

        if (strArray == null)
        {
            return;
        }
        // Fields 0 and 1 are integer strings cast straight to the enums, so a non-numeric field
        // throws FormatException.
        YouMe.YouMeEvent eventType = (YouMe.YouMeEvent)int.Parse(strArray[0]);
        YouMe.YouMeErrorCode errorcode = (YouMe.YouMeErrorCode)int.Parse(strArray[1]);
        String channelId = strArray[2];
        String param = strArray[3];

        switch (eventType)
        {
            case YouMe.YouMeEvent.YOUME_EVENT_INIT_OK:
                if (onInitSuccess!=null)
                {
                    onInitSuccess();
                }
                break;	// 初始化成功
            case YouMe.YouMeEvent.YOUME_EVENT_INIT_FAILED:	// 初始化失败
                if (onInitFail != null)
                {
                    onInitFail(param);
                }
                break;
            // Join success and failure both go to onJoinState, which receives the event so the
            // handler can tell them apart.
            case YouMe.YouMeEvent.YOUME_EVENT_JOIN_OK:
                if (onJoinState != null)
                {
                    onJoinState(eventType);
                }

                break;			// 加入语音频道成功
            case YouMe.YouMeEvent.YOUME_EVENT_JOIN_FAILED:		// 加入语音频道失败，需要重新加入
                if (onJoinState != null)
                {
                    onJoinState(eventType);
                }
                break;
            // Other users' mic on and off events are recognised here but produce no callback.
            case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_MIC_ON:
                break;//频道里其他人打开了麦克风
            case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_MIC_OFF:	
                break; //频道里其他人关闭了麦克风

            // Voice start and stop share onVoiceState, with true for ON and false for OFF; param
            // carries the payload's fourth field.
            case YouMe.YouMeEvent. YOUME_EVENT_OTHERS_VOICE_ON:
                if (onVoiceState != null)
                {
                    onVoiceState(true, param);
                }
                break;		// 当前房间某人开始讲话了
            case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_VOICE_OFF:
                if (onVoiceState != null)
                {
                    onVoiceState(false, param);
                }
                break;		// 当前房间某人禁麦

            //本人麦克风音量
            case YouMe.YouMeEvent.YOUME_EVENT_MY_MIC_LEVEL:
                // For this event the level travels in the error-code field. A success code is
                // skipped; otherwise the enum's string form is parsed back into the int handed to
                // onMicLevel.
                if (onMicLevel != null && errorcode.ToString() != "YOUME_SUCCESS")
                {
                    onMicLevel(int.Parse(errorcode.ToString()));
                }
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_LEAVED_ONE:
                if(onLeaveChannelSuccess != null)
                {
                    // Handlers get the event name as text, not the channel id.
                    onLeaveChannelSuccess(eventType.ToString());
                }
                break;
            default: break;
        }
    }

    /// <summary>
    /// Forwards any non-null member-change payload unchanged to onGetChannelUserList.
    /// </summary>
    public void OnMemberChange(String strParam)
    {
        if (strParam != null)
        {
            onGetChannelUserList(strParam);
        }
    }

    /// <summary>
    /// Only the enum name reaches the caller, and a null delegate makes this call do nothing.
    /// </summary>
    public void YouMeErrorCodeOnResponse(YouMe.YouMeErrorCode errorCode, Action<string> resultString)
    {
        if (resultString != null)
        {
            resultString(errorCode.ToString());
        }
    }
}

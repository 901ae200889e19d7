/*
 * Test harness for chat-room speech. Start logs in with a random ID and joins the chat room,
 * either from the LoginSuccess callback or directly when the login result is "AlreadyLogin". After
 * JoinRoomSuccess sets isJoin, pressing the left mouse button starts speech recording and
 * releasing it stops recording. The recognized text comes back through GetAudioTranslateTxt and is
 * sent to the room as a text message. Pressing W asks for the room member count.
 */
using NFramework;
using UnityEngine;

public class YMSpTest : MonoBehaviour
{
    private YMSpontaneousSpeech ymss;

    private bool isJoin;

    private ulong irequestID;

    private bool startAudio = true;

    void Start()
    {
        ymss = (YMSpontaneousSpeech)YMTalkManager.GetYmTalkInst(YMTalkType.SpontaneousSpeech);

        ymss.m_callback.loginSuccess += LoginSuccess;
        ymss.m_callback.loginFail += LoginFail;
        ymss.m_callback.logoutSuccess += LoginOut;
        ymss.m_callback.JoinRoomSuccess += JoinRoomSuccess;
        ymss.m_callback.GetAudioTranslateTxt += GetAudioTranslateTxt;
        ymss.m_callback.RecvMessage += RecvMessage;

        ymss.Login(Random.Range(0, 100).ToString(), (x) =>
        {
            if(x == "AlreadyLogin")
            {
                ymss.JoinChatRoom((y) =>
                {
                    Debug.LogError(y);
                });
            }
            Debug.LogError(x);
        });
    }

    void Update()
    {
        if (isJoin && Input.GetMouseButtonDown(0))
        {
            // The request ID is random in 0..99 and is passed by ref, which lets the call write a
            // value back into the field.
            irequestID = (ulong)Random.Range(0, 100);

            ymss.StartAudioSpeech(ref irequestID,true,(x) =>
            {
                Debug.LogError(x);
            });
        }
        else if(Input.GetMouseButtonUp(0))
        {
            ymss.StopAudioSpeech((x) =>
            {
                Debug.LogError(x);
            });
        }
        else if(Input.GetKeyDown(KeyCode.W))
        {
            ymss.OnGetRoomMemberCount((x) =>
            {
                Debug.LogError(x);
            });
        }
    }

    void LoginSuccess(string param)
    {
        ymss.JoinChatRoom((x) =>
        {
            Debug.LogError(x);
        });
    }

    void LoginFail(string param)
    {
        Debug.LogError("Login : " + param);
        // A failed login is retried at once with a fresh random ID, so repeated failures keep
        // retrying with no limit or delay.
        ymss.Login(Random.Range(0, 100).ToString(), (x) =>
        {
            Debug.LogError(x);
        });
    }

    void LoginOut(string msg)
    {
        Debug.LogError(msg);
    }

    void GetAudioTranslateTxt(string param)
    {
        ulong idled = (ulong)Random.Range(0, 100);
        ymss.SendTextMessage(param,ref idled);
    }

    void JoinRoomSuccess(string param)
    {
        // This is set whatever error code param carries, since OnJoinRoom forwards failures
        // through the same delegate.
        isJoin = true;
    }

    void RecvMessage(YIMEngine.TextMessage msg)
    {

    }

    void OnDestroy()
    {
    }
}

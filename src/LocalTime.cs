/*
 * Publishes the local wall-clock time as an "H:mm" string to subscribed callbacks once per minute.
 * Instance finds or creates a shared GameObject named "_phoneState" and attaches this component to
 * it. StartUpdateTime runs a coroutine that formats the time, invokes the listeners and then
 * sleeps until the next minute boundary. StopUpdateTime halts the coroutine. When the application
 * regains focus, the coroutine is restarted only if it was running, so the display updates at once
 * instead of waiting out the remaining delay.
 */
using System;
using System.Collections;
using UnityEngine;
public class LocalTime : MonoBehaviour
{
    public Action<string> UpdateTimeCallBack;

    static LocalTime _instance = null;
    public static LocalTime Instance
    {
        get
        {
            // Created lazily on first access. An existing "_phoneState" object, which PhoneBattery
            // and PingServer also use, is reused, and the component is added only if that object
            // lacks it.
            if (_instance == null)
            {
                var obj = GameObject.Find("_phoneState");
                if (obj == null)
                {
                    obj = new GameObject("_phoneState");
                    _instance = obj.AddComponent<LocalTime>();
                }
                else
                {
                    _instance = obj.GetComponent<LocalTime>();
                    if (_instance == null)
                    {
                        _instance = obj.AddComponent<LocalTime>();
                    }
                }
            }
            return _instance;
        }
    }

    bool isRuning;
    string _nowTime;

    private string nowTime
    {
        get
        {
            return _nowTime;
        }
    }

    private string nowTimeHour
    {
        get
        {
            // The hour is not zero-padded, so 9 o'clock yields "9".
            return DateTime.Now.Hour.ToString();
        }
    }

    private string nowTimeMinute
    {
        get
        {
            // Minutes below 10 get a leading zero, for example minute 5 becomes "05", so 9:05 is
            // shown as "9:05" rather than "9:5".
            if (DateTime.Now.Minute < 10)
                return string.Format("0{0}", DateTime.Now.Minute);
            else
                return DateTime.Now.Minute.ToString();
        }
    }

    public void InitLocalTime()
    {

    }

    // Use this for initialization
    void Start()
    {
        // Keeps the shared object and its timer alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public void StartUpdateTime()
    {
        isRuning = true;
        // Stopping first means repeated calls never leave two copies of the coroutine running.
        // Starting it by string name is what allows StopCoroutine("UpdateTime") to find it.
        StopCoroutine("UpdateTime");
        StartCoroutine("UpdateTime");
    }

    public void StopUpdateTime()
    {
        isRuning = false;
        StopCoroutine("UpdateTime");
    }

    void RestartUpdateTime()
    {
        // Restarts only when StartUpdateTime has been called and StopUpdateTime has not.
        if (isRuning)
        {
            StopCoroutine("UpdateTime");
            StartCoroutine("UpdateTime");
        }
    }

    public void AddUpdateTimeListener(Action<string> UpdateCallBack)
    {
        this.UpdateTimeCallBack += UpdateCallBack;
    }

    public void DelUpdateTimeListener(Action<string> UpdateCallBack)
    {
        this.UpdateTimeCallBack -= UpdateCallBack;
    }

    public void ClearPingListener()
    {
        UpdateTimeCallBack = null;
    }

    /// <summary>
    /// Trace: at 14:07:45 it publishes "14:07" and waits 60 - 45 = 15 seconds, so the next tick
    /// lands near 14:08:00.
    /// </summary>
    IEnumerator UpdateTime()
    {
        while (true)
        {
            _nowTime = string.Format("{0}:{1}", nowTimeHour, nowTimeMinute);

            if (UpdateTimeCallBack != null)
            {
                UpdateTimeCallBack(_nowTime);
            }
            yield return new WaitForSeconds(60 - DateTime.Now.Second);
        }
    }

    void OnApplicationFocus(bool focus)
    {
        // Restarting on focus recomputes the time and the wait right away.
        if (focus)
            RestartUpdateTime();
    }
}

/*
 * Reports network round-trip time to listeners from Update while running. It reads
 * NFramework.TimeManager.NetRTT, where -1 means no fresh sample. A new sample is reported once and
 * then reset to -1. While no sample arrives, it requests a time sync every PingTimers seconds, and
 * after 5 seconds without one it reports 400. StartPing reports the current value, and StopPing
 * reports -1. Instance shares the "_phoneState" object, and the server address is resolved lazily
 * from ChannelManager.ServerHost.
 */
using System;
using System.Net;
using UnityEngine;
public class PingServer : MonoBehaviour
{
    private string _ip;

    Action<int> PingTimeCallBack;

    string Ip
    {
        get
        {
            // A failed resolution stores null, so the next read tries to resolve again.
            if (string.IsNullOrEmpty(_ip))
            {
                return _ip = DomainNameTransfromIp(NFramework.ChannelManager.ServerHost);
            }
            else
            {
                return _ip;
            }

        }
        set
        {
            // Every assignment resolves the value, so a host name is stored as its IP text.
            _ip = DomainNameTransfromIp(value);
        }
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static PingServer Instance
    {
        get
        {
            if (_instance == null)
            {
                var obj = GameObject.Find("_phoneState");
                if (obj == null)
                {
                    obj = new GameObject("_phoneState");
                    _instance = obj.AddComponent<PingServer>();
                }
                else
                {
                    _instance = obj.GetComponent<PingServer>();
                    if (_instance == null)
                    {
                        _instance = obj.AddComponent<PingServer>();
                    }
                }
            }
            return _instance;
        }
    }

    Ping ping;
    bool isRuning;
    private static PingServer _instance;
    float Outtime;
    float PingRunTimer;
    float PingTimers = 3;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    #region 方法

    #region 初始化
    public void InitPingComponent()
    {

    }

    public void SetIp(string m_Ip)
    {
        Ip = m_Ip;
    }

    /// <summary>
    /// 域名转为IP
    /// </summary>
    string DomainNameTransfromIp(string hostname)
    {
        try
        {
            IPAddress temp_IP;
            // TryParse leaves temp_IP null when hostname is not a literal address. A literal is
            // returned in normalized form; otherwise DNS is used and the first address is
            // returned. DNS errors, or an empty result, are caught and logged, and null is
            // returned.
            IPAddress.TryParse(hostname, out temp_IP);
            if (temp_IP != null)
                return temp_IP.ToString();
            IPAddress[] IPs = Dns.GetHostAddresses(hostname);
            return IPs[0].ToString();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return null;
        }
    }

    /// <summary>
    /// 初始化Ping组件的Ip
    /// </summary>
    public void InitPingHostName(string m_Ip = null)
    {
        // A null or empty argument keeps the current Ip.
        if (!string.IsNullOrEmpty(m_Ip))
            Ip = m_Ip;
    }

    #endregion

    #region Ping回调 

    public void AddPingListener(Action<int> pingCallBack)
    {
        this.PingTimeCallBack += pingCallBack;
    }

    public void DelPingListener(Action<int> pingCallBack)
    {
        this.PingTimeCallBack -= pingCallBack;
    }

    public void ClearPingListener()
    {
        this.PingTimeCallBack = null;
    }

    #endregion 

    #region 停止或开始Ping

    /// <summary>
    /// 开始Ping计算
    /// </summary>
    public void StartPing(float pingTimers = 3)
    {
        PingTimers = pingTimers;
        // Called with no argument, so it leaves Ip unchanged.
        InitPingHostName();
        if (PingTimeCallBack != null)
        {
            // May report -1 if no sample has arrived yet.
            PingTimeCallBack((int)NFramework.TimeManager.NetRTT);
        }
        isRuning = true;
    }

    /// <summary>
    /// 停止Ping计
    /// </summary>
    /// <param name="isDestoryPing">是否摧毁初始化的Ping</param>
    public void StopPing(bool isDestoryPing = true)
    {
        isRuning = false;
        if (PingTimeCallBack != null)
        {
            // Listeners receive -1 to show that pinging stopped.
            PingTimeCallBack(-1);
        }
    }
    #endregion
    #endregion

    #region 功能函数

    void Update()
    {
        if (isRuning)
        {
            // Trace with PingTimers = 3: while no sample arrives, PingRunTimer grows by the frame
            // time. Once it passes 3, a sync is requested and the timer is reset to 0.
            if (NFramework.TimeManager.NetRTT == -1 && PingRunTimer > PingTimers)
            {
                ApplacitonSyncTime();
                PingRunTimer = 0;
            }
            else if (NFramework.TimeManager.NetRTT == -1 && PingRunTimer <= PingTimers)
            {
                PingRunTimer = PingRunTimer + Time.deltaTime;
            }
            if (NFramework.TimeManager.NetRTT == -1)
            {
                //Ping超时
                Outtime += Time.deltaTime;
                // After more than 5 seconds without a sample, 400 is reported.
                if (Outtime > 5)
                {
                    if (PingTimeCallBack != null)
                    {
                        PingTimeCallBack(400);
                    }
                    // With the default interval of 3, setting the timer to 3 makes the next sync
                    // request come within about two frames.
                    PingRunTimer = 3;
                    Outtime = 0;
                }
            }
            else if (NFramework.TimeManager.NetRTT != -1)
            {
                if (PingTimeCallBack != null)
                {
                    PingTimeCallBack((int)NFramework.TimeManager.NetRTT);
                }
                // Resetting to -1 ensures each sample is reported once. Both timers restart with
                // it.
                NFramework.TimeManager.NetRTT = -1;
                PingRunTimer = 0;
                Outtime = 0;
            }
        }
    }

    void ApplacitonSyncTime()
    {
        NFramework.NetworkManager.SyncTime(true);
    }
    #endregion
}

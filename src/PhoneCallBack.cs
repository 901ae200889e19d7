/*
 * Receives string messages through its public callback methods and converts them to typed values
 * for delegate listeners. Each callback parses its text, invokes the matching delegate if one is
 * set, and logs in some cases. InitCallback returns the single instance and creates the
 * "PhoneCallBack" GameObject under a lock when none exists. Battery strength and game-center
 * results have add, remove and clear methods; the other delegate fields have no registration
 * methods here.
 */
using UnityEngine;

public class PhoneCallBack : MonoBehaviour
{
    public delegate void OnResultIntAction(int strength);
    public delegate void OnResultBoolAction(bool result);
    public delegate void OnResultAction(string msg);
    private OnResultIntAction onNetWorkState;
    private OnResultBoolAction onBatteryIsCharing;
    private OnResultIntAction onBatteryStrength;
    private OnResultIntAction onWiFiStrength;
    private OnResultAction onGameCenterResultFail;
    private OnResultAction onGameCenterResultSuccess;
    private static PhoneCallBack _instance;
    private static object _lock = new object();

    public static PhoneCallBack InitCallback()
    {
        // If a GameObject with this name already exists, only its existing component is taken and
        // none is added.
        lock (_lock)
        {
            if (_instance == null)
            {
                GameObject go = GameObject.Find("PhoneCallBack");
                if (go == null)
                {
                    go = new GameObject("PhoneCallBack");
                    _instance = go.AddComponent<PhoneCallBack>();
                }
                else {
                    _instance = go.GetComponent<PhoneCallBack>();
                }
            }
        }
        return _instance;
    }

    void Start()
    {
        // Keeps the receiver alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    #region 电池电量状态返回

    public void AddBatteryStrengthListener(OnResultIntAction batteryStrengthCallBack)
    {
        this.onBatteryStrength += batteryStrengthCallBack;
    }

    public void DelBatteryStrengthListener(OnResultIntAction batteryStrengthCallBack)
    {
        this.onBatteryStrength -= batteryStrengthCallBack;
    }

    public void ClearBatteryStrengthListener()
    {
        this.onBatteryStrength = null;
    }

    #endregion

    #region gamecenter状态

    /// <summary>
    /// Both handlers are combined at once. Passing null for one leaves that delegate unchanged,
    /// because combining with null is a no-op.
    /// </summary>
    public void AddGameCenterListener(OnResultAction gamecenterCallBackFail, OnResultAction gamecenterCallBackSuccess)
    {
        this.onGameCenterResultFail += gamecenterCallBackFail;
        this.onGameCenterResultSuccess += gamecenterCallBackSuccess;
    }

    public void DelGameCenterListener(OnResultAction gamecenterCallBackFail, OnResultAction gamecenterCallBackSuccess)
    {
        this.onGameCenterResultFail -= gamecenterCallBackFail;
        this.onGameCenterResultSuccess -= gamecenterCallBackSuccess;
    }

    public void ClearGameCenterListener()
    {
        this.onGameCenterResultFail = null;
        this.onGameCenterResultSuccess = null;
    }

    #endregion

    #region android 回调事件

    public void BatteryIsCharing(string msg)
    {
        if (onBatteryIsCharing != null)
        {
            // bool.Parse accepts "true" or "false" in any case and throws on other text.
            onBatteryIsCharing(bool.Parse(msg));
        }
    }

    public void BatteryStrength(string msg)
    {
        if (onBatteryStrength != null)
        {
            // int.Parse throws on non-numeric text. The log line runs only when a listener exists
            // and parsing succeeded.
            onBatteryStrength(int.Parse(msg));
            WelvoLor.LogManager.LogDebug("IOS 电池点亮 " + msg);
        }
    }

    public void GameCenterHandleFail(string msg)
    {
        if (onGameCenterResultFail != null)
        {
            // The message text is passed to listeners unchanged, and it is logged only when a
            // listener exists.
            onGameCenterResultFail(msg);
            WelvoLor.LogManager.LogDebug("game center Handle fail: ", msg);
        }
    }

    public void GameCenterHandleSuccess(string msg)
    {
        if (onGameCenterResultSuccess != null)
        {
            onGameCenterResultSuccess(msg);
            WelvoLor.LogManager.LogDebug("game center Handle success: ", msg);
        }
    }
    #endregion
}

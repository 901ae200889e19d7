/*
 * Drives battery-level reporting on Android through Java interop. The readings come back into
 * Unity through PhoneCallBack listeners. Instance shares the "_phoneState" object with LocalTime
 * and PingServer. InitPhoneBattery must run first: it creates the static Java class handle that
 * StartShowBattery and StopShowBattery call, and they would fail on a null handle without it.
 */
using System;
using UnityEngine;

public class PhoneBattery:MonoBehaviour
{
    static PhoneBattery _instance = null;

    public static PhoneBattery Instance
    {
        get
        {
            if (_instance == null)
            {
                var obj = GameObject.Find("_phoneState");
                if (obj == null)
                {
                    obj = new GameObject("_phoneState");
                    _instance = obj.AddComponent<PhoneBattery>();
                }
                else
                {
                    _instance = obj.GetComponent<PhoneBattery>();
                    if (_instance == null)
                    {
                        _instance = obj.AddComponent<PhoneBattery>();
                    }
                }
	            
            }
            return _instance;
        }
    }

    AndroidJavaObject mMainActivityContext;
    AndroidJavaClass mKNFuncInvokerClass;
    static AndroidJavaClass unityManager;
    public void InitPhoneBattery()
    {
        DontDestroyOnLoad(gameObject);
        // Ensures the PhoneCallBack receiver object exists before the Java side is initialized.
        PhoneCallBack.InitCallback();
        // Any failure, such as running off Android or the Java class being absent, is only logged,
        // which can leave unityManager null.
        try
        {
            mKNFuncInvokerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mMainActivityContext = mKNFuncInvokerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Static, so the Java class handle is created once and shared by every instance.
            if (unityManager == null)
            {
                unityManager = new AndroidJavaClass("com.androidfunction.Test.UnityController");
            }
            // Hands the current Unity activity to the Java controller.
            unityManager.CallStatic("InitUnity", mMainActivityContext);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }
    }
    
    public void StartShowBattery()
    {
        unityManager.CallStatic("InitPhoneState");

    }

    public void StopShowBattery()
    {
        unityManager.CallStatic("StopPhoneState");
    }

    public void AddBatteryStrengthListener(PhoneCallBack.OnResultIntAction batteryStrengthCallBack)
    {
        // The listener methods forward to the PhoneCallBack singleton and create it if it does not
        // exist yet.
        PhoneCallBack.InitCallback().AddBatteryStrengthListener(batteryStrengthCallBack);
    }

    public void DelBatteryStrengthListener(PhoneCallBack.OnResultIntAction batteryStrengthCallBack)
    {
        PhoneCallBack.InitCallback().DelBatteryStrengthListener(batteryStrengthCallBack);
    }

    public void ClearBatteryStrengthListener()
    {
        PhoneCallBack.InitCallback().ClearBatteryStrengthListener();
    }
}

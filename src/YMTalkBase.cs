/*
 * Shared base for talk components. Unity's Awake calls the overridable OnAwake, which clears
 * IsInitSuccess. Subclasses supply callback setup plus SDK init and teardown, reporting failure as
 * a string or success through the given actions.
 */
using NFramework;
using UnityEngine;
using YouMe;

public abstract class YMTalkBase : MonoBehaviour
{
    protected YMTalkType m_YmTalkType;

    [HideInInspector]
    public bool IsInitSuccess;

    [HideInInspector]
    public bool IsJoin;

    [HideInInspector]
    public string strChannelName = string.Empty;

    public abstract void InitCallBack();

    public abstract void InitSDK(System.Action<string> failResult, System.Action successAction);

    public abstract void UnInitSDK(System.Action<string> failResult, System.Action successAction);

    private void Awake()
    {
        OnAwake();
    }

    /// <summary>
    /// Overrides need to call base.OnAwake() or IsInitSuccess is not reset.
    /// </summary>
    public virtual void OnAwake()
    {
        IsInitSuccess = false;
    }
}

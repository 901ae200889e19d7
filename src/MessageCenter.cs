using System;
using System.Collections.Generic;

/// <summary>
/// Named messages between screens that hold no reference to each other; every listener of a name
/// gets the value holder the sender passes (null allowed).
/// </summary>
public static class MessageCenter
{
    private static Dictionary<string, Action<KeyValuesUpdate>> m_Listeners = new Dictionary<string, Action<KeyValuesUpdate>>();

    public static void AddMsgListener(string msgName, Action<KeyValuesUpdate> listener)
    {
        Action<KeyValuesUpdate> listeners;
        m_Listeners.TryGetValue(msgName, out listeners);
        m_Listeners[msgName] = listeners + listener;
    }

    public static void RemoveMsgListener(string msgName, Action<KeyValuesUpdate> listener)
    {
        Action<KeyValuesUpdate> listeners;
        if (m_Listeners.TryGetValue(msgName, out listeners))
        {
            m_Listeners[msgName] = listeners - listener;
        }
    }

    public static void SendMessage(string msgName, KeyValuesUpdate value)
    {
        Action<KeyValuesUpdate> listeners;
        if (m_Listeners.TryGetValue(msgName, out listeners) && listeners != null)
        {
            listeners(value);
        }
    }
}

public class KeyValuesUpdate
{
    public object Values { get; private set; }

    public void SetValue(object value)
    {
        Values = value;
    }
}

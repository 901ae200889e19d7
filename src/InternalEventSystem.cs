/*
 * Keeps an ordered list of event callbacks and calls each one with an event key and its arguments.
 * A nesting counter lets listeners be removed while a Trigger is running. A removal during
 * dispatch only nulls the slot, and the outermost Trigger compacts the list when it finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class InternalEventSystem
{
    private List<NEventSystem.OnEvent> event_listeners;

    /// <summary>
    /// Number of Trigger calls currently running on this instance; 0 means no dispatch is in
    /// progress.
    /// </summary>
    private int loop_deep_count;

    /// <param name="initCount">初始注册的事件key的数量</param>

    public InternalEventSystem(int initCount)
    {
        loop_deep_count = 0;
        event_listeners = new List<NEventSystem.OnEvent>(initCount);
    }

    ///----------------------------------------------------------------------------------------------------------------
    ///添加、移除监听器
    ///----------------------------------------------------------------------------------------------------------------

    public void AddListener(NEventSystem.OnEvent event_listener)
    {
        this.event_listeners.Add(event_listener);
    }

    public void DelListener(NEventSystem.OnEvent event_listener)
    {
        // Walks backwards so RemoveAt does not shift entries still to be checked; every matching
        // entry is handled, so a delegate added twice is removed twice.
        for (var i = event_listeners.Count - 1; i >= 0; i--)
        {
            if (this.event_listeners[i] == event_listener)
            {
                if (loop_deep_count < 1)
                {
                    event_listeners.RemoveAt(i);
                }
                else
                {
                    // During a dispatch the slot is nulled instead of removed, so the indices and
                    // count held by the running loop stay valid.
                    event_listeners[i] = null;
                }
            }
        }
    }

    public void Trigger(EventKey key, params object[] event_data)
    {
        loop_deep_count += 1;

        try
        {
            // The count is read once, so a listener added during this dispatch is not called until
            // the next Trigger.
            for (int count = event_listeners.Count, i = 0; i < count; i++)
            {
                if (this.event_listeners[i] != null)
                {
                    this.event_listeners[i](key, event_data);
                }
            }
        }
        catch (Exception e)
        {
            // An exception from a listener ends the loop, so the listeners after it are not called
            // for this event, and the error is logged with the key.
            Debug.LogError(string.Format("InternalEventSystem.Trigger: EventKey[{0}] exception[{1}]", key, e));
        }

        loop_deep_count -= 1;
        // Only the outermost Trigger compacts the list; nested triggers leave the null slots alone
        // because an outer loop is still indexing the list.
        if (loop_deep_count < 1)
        {
            for (var i = event_listeners.Count - 1; i >= 0; i--)
            {
                if (event_listeners[i] == null)
                {
                    event_listeners.RemoveAt(i);
                }
            }
            loop_deep_count = 0;
        }
    }
}

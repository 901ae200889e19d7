/*
 * Declares the event handler signature: a key plus any number of untyped arguments.
 */
using System;
using UnityEngine;

namespace NEventSystem
{
    public delegate void OnEvent(EventKey key, params System.Object[] event_data);
}

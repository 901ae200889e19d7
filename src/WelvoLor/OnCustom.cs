/*
 * Delegate that takes a VarList, the same shape as CallBack.
 */
using UnityEngine.Events;

namespace WelvoLor
{
    public delegate void OnCustom(VarList args);
}

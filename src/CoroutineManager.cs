/*
 * Runs coroutines for code that has no MonoBehaviour of its own. The static constructor creates
 * one ThreadHelper object that survives scene loads, and every start and stop call is forwarded to
 * its component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThreadHelper : MonoBehaviour {

}

public class CoroutineManager {
    private static ThreadHelper _threadHelper; //协程管理辅助类

    static CoroutineManager() {
        var go = new GameObject("ThreadHelper");
        _threadHelper = go.AddComponent<ThreadHelper>();
        UnityEngine.Object.DontDestroyOnLoad(go);
    }

    //Statr全局协程
    public static Coroutine DoCoroutine(IEnumerator coroutine) {
        return _threadHelper.StartCoroutine(coroutine);
    }

    //Statr全局协程
    public static void DoCoroutine(string coroutineName) {
        _threadHelper.StartCoroutine(coroutineName);
    }
    public static void StopCoroutine(Coroutine coroutine) {
        _threadHelper.StopCoroutine(coroutine);
    }

}

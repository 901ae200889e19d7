/*
 * Compares a remote version string with the app version and, when the remote one is newer,
 * downloads an Android APK and starts its installation, reporting each stage as text through
 * message_callback. Version fetches the URL within a frame-timed limit, compares the result with
 * checkstringVersions and starts the Download coroutine. Download streams the body to update.apk
 * in persistent storage through the nested DownloadHandler, reports progress each frame, then
 * passes the file to InstallAPK, which opens it through the Android JNI bridge. message_callback
 * is invoked without a null check, so it must be assigned before any of these run.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using WelvoLor;
public class CheckUpdate : MonoBehaviour {
    
    /// <summary>
    /// Set by Download to the fixed target file under Application.persistentDataPath, then passed
    /// to InstallAPK.
    /// </summary>
    private string apkpath;
    public Action<string> message_callback;
    /// <summary>
    /// Limit in seconds for the version request, measured in accumulated frame time.
    /// </summary>
    private float checktimeout = 10;
    
    public void CheckVersion()
    {
        message_callback("最新版本");
    }

    IEnumerator Version(string url)
    {
        // Time.deltaTime is added only after each yielded frame, so with the 10-second limit the
        // timeout message is sent on the first check after more than 10 seconds of frames.
        var checkstartTime = 0f;
        using (var task = new WWW(url))
        {
            while (!task.isDone)
            {
                if (checkstartTime > checktimeout)
                {
                    message_callback("检查超时");
                    yield break;
                }
                else
                {
                    yield return null;
                    checkstartTime = checkstartTime + Time.deltaTime;
                }
            }
            // A null error means the request succeeded and task.text holds the remote version
            // string.
            if (task.error == null)
            {
                // checkstringVersions returns -1 when the local version is older: a local "1.0"
                // against a remote "1.2" gives -1, which leads to a download.
                var paltform = checkstringVersions(task.text, Application.version);
                if (paltform == -1)
                {
                    message_callback("准备下载");
                    StartCoroutine(Download("http://" + (Environment.GetEnvironmentVariable("GAME_UPDATE_HOST") ?? "127.0.0.1") + "/" + task.text + ".apk"));
                }
                else if (paltform == 1)
                {
                    //未知版本
                }
                else
                {
                    //本地客户端版本已经是最新
                    message_callback("最新版本");
                }
                
            }
            else
            {
                message_callback("更新检查失败");
            }
        }
    }

    IEnumerator Download(string url)
    {
        apkpath = Path.Combine(Application.persistentDataPath, "update.apk");
        // The custom handler writes each received chunk directly to apkpath instead of buffering
        // the whole body in memory.
        using (var req = new UnityWebRequest(url, UnityWebRequest.kHttpVerbGET, new DownloadHandler(apkpath), null))
        {
            // One hour, in seconds, for the whole download.
            req.timeout = 3600;
            var task = req.Send();
            while (!task.isDone)
            {
                // task.progress comes from DownloadHandler.GetProgress; 0.25 is shown as a
                // percentage such as 25.00%.
                message_callback(string.Format("已下载{0:P}", task.progress));
                yield return null;
            }

            // Both HTTP status errors and network failures end the coroutine before installation,
            // with the error text passed to the callback.
            if (req.isHttpError || req.isNetworkError)
            {
                message_callback(req.error);
                yield break;
            }

            message_callback("下载完成");
            message_callback("开始安装");
            // Passing true skips the new-task flag and the explicit installer class, so Android
            // chooses which activity handles the view intent.
            InstallAPK(apkpath, true);
        }
    }

    /// <summary>
    /// unity 安装 apk 
    /// </summary>
    /// <param name="path"></param>
    /// <param name="bReTry"></param>
    /// <returns></returns>
    public bool InstallAPK(string path, bool bReTry)
    {
        // Builds an ACTION_VIEW intent whose data is a file Uri for the APK with the
        // package-archive MIME type, then starts it from Unity's current activity. Any exception
        // from the Java calls is logged and turned into a false result.
        try
        {

            //建立Android intent 类物件
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            string action = intentClass.GetStatic<string>("ACTION_VIEW");
            int FLAG_ACTIVITY_NEW_TASK = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");

            //建立Android intent的物件
            AndroidJavaObject myIntent = new AndroidJavaObject("android.content.Intent", new object[1] { action });


            //建立Android File 类物件
            AndroidJavaObject proFile = new AndroidJavaObject("java.io.File", new object[1] { path });

            AndroidJavaClass activity = new AndroidJavaClass("android.net.Uri");
            // Uri.fromFile converts the java.io.File into the Uri that setDataAndType needs.
            AndroidJavaObject proIUri = activity.CallStatic<AndroidJavaObject>("fromFile", new object[1] { proFile });

            myIntent.Call<AndroidJavaObject>("setDataAndType", new object[2] { proIUri, "application/vnd.android.package-archive" });


            // Only the non-retry path adds FLAG_ACTIVITY_NEW_TASK and names the package installer
            // activity directly.
            if (!bReTry)
            {
                //FLAG_ACTIVITY_NEW_TASK表示系统会启动一个新的Activity来安装APK
                myIntent.Call<AndroidJavaObject>("addFlags", new object[1] { FLAG_ACTIVITY_NEW_TASK });


                myIntent.Call<AndroidJavaObject>("setClassName", new object[2] { "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity" });
            }

            // 建立Android Unity's current activity 的类物件
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // UnityPlayer.currentActivity is the running Android activity that launches the
            // install intent.
            AndroidJavaObject curAct = jc.GetStatic<AndroidJavaObject>("currentActivity");

            curAct.Call("startActivity", myIntent);

            LogManager.LogDebug("Install New Apk Ok");
            

            return true;
        }
        catch (Exception ex)
        {
            // The retry flag is logged so failures on the two intent paths can be told apart.
            LogManager.LogError("Error Install APK:", ex.Message, " -- ", ex.StackTrace, "  bRetry=", bReTry);

 
            return false;
        }

    }

    /// <summary>
    /// Parses both strings with System.Version and returns the old version's CompareTo result: -1
    /// when the remote version is newer, 0 when they are equal, 1 when the local version is newer.
    /// A string that System.Version cannot parse throws.
    /// </summary>
    private int checkstringVersions(string newVersion, string oldVersion)
    {
        System.Version iNew = new System.Version(newVersion);
        System.Version iOld = new System.Version(oldVersion);

        return iOld.CompareTo(iNew);
    }



    /// <summary>
    /// Writes the response to a file chunk by chunk and reports progress from the number of bytes
    /// written out of the announced content length.
    /// </summary>
    class DownloadHandler : DownloadHandlerScript
    {
        FileStream file;
        long length = 0;

        public DownloadHandler(string path)
        {
            // The file is opened for writing when the handler is constructed and stays open until
            // CompleteContent closes it.
            file = File.OpenWrite(path);
        }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            file.Write(data, 0, dataLength);
            // Returning true tells Unity to keep delivering data.
            return true;
        }

        protected override void CompleteContent()
        {
            file.Close();
            base.CompleteContent();
        }

        protected override float GetProgress()
        {
            // Gives 0 until a content length has arrived; after 5,000,000 of 20,000,000 bytes are
            // written it gives 0.25.
            return length == 0 ? 0 : file.Position / (float)length;
        }

        protected override void ReceiveContentLength(int contentLength)
        {
            length = contentLength;
            base.ReceiveContentLength(contentLength);
        }
    }

}

/*
 * Bridges game code to Android features through JNI and runs a file download whose progress it
 * reports to Lua. Awake caches the current activity and application context only on Android. The
 * toast, intent, media scan and install methods check the platform again and return false or a
 * message elsewhere. DownFile hands the URL and path to ThreadManager as an UpdateDownload event,
 * and OnThreadCompleted stores the speed, progress and size it is notified of. Update pushes those
 * values to the Lua setDownInfo function each frame until the completion value has been sent.
 * Vibrate and CreateQRCode use no Java objects.
 */
using UnityEngine;
using LuaFramework;
using ZXing;
using LitJson;
using System.IO;
using System;
using System.Collections.Generic;

public class AndroidTool : Base
{
    /// <summary>
    /// Current Unity activity, set only by Awake on Android. It stays null elsewhere, which is why
    /// each method that uses it checks the platform first.
    /// </summary>
    AndroidJavaObject activity;
    private AndroidJavaClass UnityPlayer;
    /// <summary>
    /// Application context, passed to the media scanner and to the file provider when installing.
    /// </summary>
    private AndroidJavaObject unityContext;
    private string speed = "";
    /// <summary>
    /// Download state read by Update: -1 means nothing to report, 0 to 100 come from the worker,
    /// 101 marks completion, and 102 means completion was already sent to Lua.
    /// </summary>
    private int Progress = -1;
    private string size = "";
    private void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            unityContext = activity.Call<AndroidJavaObject>("getApplicationContext");
        }
    }

    /// <summary>
    /// 震动
    /// </summary>
    public void Vibrate()
    {
        Handheld.Vibrate();
    }

    /// <summary>
    /// Toasts must be built on a thread with a Looper, so the work is posted to the activity's UI
    /// thread. The text is wrapped as a java.lang.String because makeText takes a CharSequence.
    /// </summary>
    public void showToast(string msg)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
            AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");
            activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                AndroidJavaObject arg = new AndroidJavaObject("java.lang.String", msg);
                Toast.CallStatic<AndroidJavaObject>("makeText", context, arg, (Toast.GetStatic<int>("LENGTH_SHORT"))).Call("show");
            }));
        }
    }

    public bool JoinQQGroup(string key)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
                // The key is appended to the end of a fixed URI without escaping, so it must
                // already be URI-safe.
                AndroidJavaObject uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", "mqqopensdkapi://bizAgent/qm/qr?url=http%3A%2F%2Fqm.qq.com%2Fcgi-bin%2Fqm%2Fqr%3Ffrom%3Dapp%26p%3Dandroid%26k%3D" + key);
                intent.Call<AndroidJavaObject>("setData", uri);
                activity.Call("startActivity", intent);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public bool JumpTaptap(string url)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
            try
            {
                // getPackageInfo throws when the named package is not installed, which lands in
                // the catch and returns false. The URL is opened only when the package is present.
                AndroidJavaObject pInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", "com.taptap", 0);
                if (pInfo != null)
                {
                    Application.OpenURL(url);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public bool Email(string value)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                AndroidJavaClass Intent = new AndroidJavaClass("android.content.Intent");
                AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
                // ACTION_SENDTO with a mailto: URI limits the choice to email apps, with the given
                // address as recipient and fixed subject and body texts.
                intent.Call<AndroidJavaObject>("setAction", Intent.GetStatic<string>("ACTION_SENDTO"));
                AndroidJavaObject uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", "mailto:" + value);
                intent.Call<AndroidJavaObject>("setData", uri);
                intent.Call<AndroidJavaObject>("putExtra", Intent.GetStatic<string>("EXTRA_SUBJECT"), "邮件主题");
                intent.Call<AndroidJavaObject>("putExtra", Intent.GetStatic<string>("EXTRA_TEXT"), "邮件内容");
                activity.Call("startActivity", intent);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public bool ScanFile(string path)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                AndroidJavaClass MediaScannerConnection = new AndroidJavaClass("android.media.MediaScannerConnection");
                // The null MIME types let the scanner infer the type from the file, and the null
                // listener means no completion notice. True therefore means the request was handed
                // over, not that the scan finished.
                MediaScannerConnection.CallStatic("scanFile", unityContext, new String[] { path }, null, null);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public Color32[] CreateQRCode(string textForEncoding, int width, int height)
    {
        var bw = new BarcodeWriter();
        var option = new ZXing.Common.EncodingOptions()
        {
            Width = width,
            Height = height,
            Margin = 1
        };
        // The UTF-8 hint lets non-ASCII text be encoded correctly. The margin of 1 keeps a
        // one-module quiet zone around the code.
        option.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
        bw.Format = ZXing.BarcodeFormat.QR_CODE;
        bw.Options = option;

        return bw.Write(textForEncoding);
    }

    public void DownFile(string url, string savePath)
    {
        // Creates missing parent folders and removes any older file, so the download starts from
        // an empty target.
        if (!Directory.Exists(Path.GetDirectoryName(savePath)))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(savePath));
        }

        if (File.Exists(savePath))
        {
            File.Delete(savePath);
        }

        speed = "";
        // Resetting Progress to 0 re-enables the per-frame reporting in Update.
        Progress = 0;
        size = "";
        object[] param = { url, savePath };
        ThreadEvent ev = new ThreadEvent();
        ev.Key = "UpdateDownload";
        ev.evParams.AddRange(param);
        // The event key and its two parameters, URL then path, are what the worker receives. Its
        // notifications come back through OnThreadCompleted.
        ThreadManager.AddEvent(ev, OnThreadCompleted);
    }

    private void OnThreadCompleted(NotiData data)
    {
        switch (data.evName)
        {
            case "UpdateSpeed":
                speed = data.evParam.ToString();
                break;
            case "UpdateProgress":
                // evParam must be a boxed int here, because the cast unboxes it directly.
                Progress = (int)data.evParam;
                break;
            case "UpdateDownSize":
                size = data.evParam.ToString();
                break;
            case "UpdateDownload":
                // The UpdateDownload notification marks the end of the download; Update turns 101
                // into 102 on its next frame.
                Progress = 101;
                break;
        }
    }

    /// <summary>
    /// Returns an empty string once the installer intent is started, the exception message if any
    /// JNI call fails, and a fixed message off Android.
    /// </summary>
    public string InstallNewApp(string path)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                int SDKVersion = new AndroidJavaClass("android.os.Build$VERSION").GetStatic<int>("SDK_INT");
                AndroidJavaObject file = new AndroidJavaObject("java.io.File", path);
                AndroidJavaClass Intent = new AndroidJavaClass("android.content.Intent");
                var intentAction = Intent.GetStatic<string>("ACTION_VIEW");
                int FLAG_ACTIVITY_NEW_TASK = Intent.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
                var intent = new AndroidJavaObject("android.content.Intent", intentAction);
                // NEW_TASK is set first with setFlags. The read grant added below for newer
                // systems uses addFlags so that NEW_TASK is kept.
                intent.Call<AndroidJavaObject>("setFlags", FLAG_ACTIVITY_NEW_TASK);

                if (SDKVersion >= 24)
                {
                    // The authority string must match a provider declared in the app manifest, or
                    // getUriForFile throws. The read grant lets the installer open the content
                    // URI.
                    var uri = new AndroidJavaClass("android.support.v4.content.FileProvider").CallStatic<AndroidJavaObject>("getUriForFile", unityContext, "com.wage.caveGame_L.fileprovider", file);
                    intent.Call<AndroidJavaObject>("addFlags", Intent.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));
                    intent.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                }
                else
                {
                    var uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("fromFile", file);
                    intent.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                }

                activity.Call("startActivity", intent);
                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }
        else
        {
            return "请使用真机环境";
        }
    }

    private void Update()
    {
        // Example: while progress is 55, each frame sends 55. After completion sets 101, the next
        // frame changes it to 102 and sends that once, and later frames send nothing because 102
        // is outside the range.
        if (Progress >= 0 && Progress <= 101)
        {
            if (Progress == 101)
            {
                Progress = 102;
            }
            LuaFramework.Util.CallMethod("Alert_InstallApkCtrl", "setDownInfo", new object[] { speed, Progress, size });
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace LuaFramework
{
    /// <summary>
    /// Work for the worker thread: what to do (Key) and with what.
    /// </summary>
    public class ThreadEvent
    {
        public string Key;
        public List<object> evParams = new List<object>();
    }

    /// <summary>
    /// A report of the worker thread: its name and value.
    /// </summary>
    public class NotiData
    {
        public string evName;
        public object evParam;

        public NotiData(string name, object param)
        {
            evName = name;
            evParam = param;
        }
    }

    /// <summary>
    /// Runs each event on a worker thread; the callback hears its reports on that thread.
    /// </summary>
    public class ThreadManager : UnityEngine.MonoBehaviour
    {
        static readonly HttpClient client = new HttpClient();

        public void AddEvent(ThreadEvent ev, Action<NotiData> func)
        {
            new Thread(() => OnEvent(ev, func)) { IsBackground = true }.Start();
        }

        void OnEvent(ThreadEvent ev, Action<NotiData> func)
        {
            try
            {
                switch (ev.Key)
                {
                    case "UpdateDownload":
                        OnDownloadFile((string)ev.evParams[0], (string)ev.evParams[1], func);
                        break;
                }
            }
            catch (Exception e)
            {
                // As in the player, what a worker thread throws is logged, not fatal.
                UnityEngine.Debug.Log(e);
            }
        }

        // Downloads url to savePath: speed, percent and size after each piece, then UpdateDownload.
        void OnDownloadFile(string url, string savePath, Action<NotiData> func)
        {
            Stopwatch watch = Stopwatch.StartNew();
            using HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, url), HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            long total = response.Content.Headers.ContentLength ?? -1, received = 0;
            byte[] buffer = new byte[8192];
            using (Stream input = response.Content.ReadAsStream())
            using (FileStream output = File.Create(savePath))
            {
                for (int n; (n = input.Read(buffer, 0, buffer.Length)) > 0;)
                {
                    output.Write(buffer, 0, n);
                    received += n;
                    func(new NotiData("UpdateSpeed", string.Format("{0:F1}KB/s", received / 1024d / watch.Elapsed.TotalSeconds)));
                    func(new NotiData("UpdateProgress", (int)(received * 100 / total)));
                    func(new NotiData("UpdateDownSize", string.Format("{0:F2}MB/{1:F2}MB", received / 1048576d, total / 1048576d)));
                }
            }
            func(new NotiData("UpdateDownload", savePath));
        }
    }
}

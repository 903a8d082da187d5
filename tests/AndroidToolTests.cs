/*
 * Drives AndroidTool on a GameObject through xUnit, which builds a fresh instance of the class for
 * each test, and checks its effects by reading everything written to the console through
 * ConsoleLog. The device actions run with Application.platform set to Android and then to an
 * editor platform. The QR code test decodes the pixels back with ZXing. The download tests serve
 * files from a local TCP listener, step frames with Host.Frame and read the progress that a Lua
 * handler prints. The platform and the scene are static and shared, so Dispose restores the
 * platform and destroys what the test made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class AndroidToolTests : IDisposable
{
    /// <summary>
    /// Read when the instance is built, before any test changes it, so Dispose can put the shared
    /// static value back.
    /// </summary>
    readonly RuntimePlatform platform = Application.platform;
    readonly GameObject go = new GameObject("AndroidTool");
    readonly ConsoleLog log;

    public AndroidToolTests()
    {
        AppFacade.Instance.StartUp();
        log = new ConsoleLog();
    }

    public void Dispose()
    {
        Application.platform = platform;
        log.Dispose();
        UnityEngine.Object.Destroy(go);
        // Also destroys the object named GameManager, so it does not carry over into the next
        // test.
        UnityEngine.Object.Destroy(GameObject.Find("GameManager"));
    }

    [Fact]
    public void OnAndroidTheActionsReachTheDevice()
    {
        Application.platform = RuntimePlatform.Android;
        AndroidTool tool = go.AddComponent<AndroidTool>();
        tool.Vibrate();
        tool.showToast("hello there");
        Assert.True(tool.JoinQQGroup("K42"));
        Assert.True(tool.JumpTaptap("https://tap.example/app"));
        Assert.True(tool.Email("a@b.c"));
        Assert.True(tool.ScanFile("/sdcard/q.png"));
        // On Android the install answers with an empty string.
        Assert.Equal("", tool.InstallNewApp("/sdcard/n.apk"));
        // Each expected call must appear somewhere in the captured output; their order is not
        // checked.
        foreach (string call in new[] { "Handheld.Vibrate()", "new java.lang.String(hello there)", "makeText.show()",
            "parse(mqqopensdkapi://bizAgent/qm/qr?url=http%3A%2F%2Fqm.qq.com%2Fcgi-bin%2Fqm%2Fqr%3Ffrom%3Dapp%26p%3Dandroid%26k%3DK42)",
            "getPackageInfo(com.taptap, 0)", "Application.OpenURL(https://tap.example/app)", "android.net.Uri.parse(mailto:a@b.c)",
            "MediaScannerConnection.scanFile(com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext, [/sdcard/q.png], null, null)",
            "new java.io.File(/sdcard/n.apk)", "android.net.Uri.fromFile(java.io.File)", "currentActivity.startActivity(android.content.Intent)" })
            Assert.Contains(call, log.Text);
    }

    [Fact]
    public void ElsewhereTheyAnswerNoWithoutTheDevice()
    {
        Application.platform = RuntimePlatform.LinuxEditor;
        AndroidTool tool = go.AddComponent<AndroidTool>();
        tool.showToast("hi");
        Assert.False(tool.JoinQQGroup("K") || tool.JumpTaptap("u") || tool.Email("e") || tool.ScanFile("p"));
        // Off the device the install answers with a fixed message instead of an empty string.
        Assert.Equal("请使用真机环境", tool.InstallNewApp("p"));
        // The toast writes nothing either when the platform is not Android.
        Assert.Equal("", log.Text);
    }

    [Fact]
    public void QRCodeDecodesBackToTheText()
    {
        Color32[] pixels = go.AddComponent<AndroidTool>().CreateQRCode("扫我 https://example.org/?q=1", 200, 160);
        Assert.Equal(200 * 160, pixels.Length);
        Assert.All(pixels, p => Assert.True(p.r == p.g && p.g == p.b && (p.r == 0 || p.r == 255) && p.a == 255));
        // Texture rows run from the bottom up.
        byte[] lum = Enumerable.Range(0, pixels.Length).Select(i => pixels[(159 - i / 200) * 200 + i % 200].r).ToArray();
        // Gray8 takes one byte per pixel, so the red channel alone serves as luminance, which
        // works because the check above found all three channels equal.
        var source = new ZXing.RGBLuminanceSource(lum, 200, 160, ZXing.RGBLuminanceSource.BitmapFormat.Gray8);
        Assert.Equal("扫我 https://example.org/?q=1", new ZXing.BarcodeReaderGeneric().Decode(source).Text);
    }

    // Serves each body once, in four paced pieces, on 127.0.0.1.
    static string Serve(params byte[][] bodies)
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to build
        // the URL.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Task.Run(() =>
        {
            foreach (byte[] body in bodies)
            {
                using TcpClient client = server.AcceptTcpClient();
                NetworkStream s = client.GetStream();
                // The request headers are read up to the blank line that ends them and then
                // ignored, so any path gets the same body.
                for (StreamReader r = new StreamReader(s); r.ReadLine() != "";) { }
                s.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
                for (int i = 0; i < 4; i++)
                {
                    // Piece i runs from i * n / 4 to (i + 1) * n / 4 with integer division, so the
                    // pieces cover the body exactly; for the 14-byte body they are 3, 4, 3 and 4
                    // bytes. The pause lets the client see partial progress.
                    s.Write(body, i * body.Length / 4, (i + 1) * body.Length / 4 - i * body.Length / 4);
                    Thread.Sleep(100);
                }
            }
            // Stopping after the last body makes any further connection fail.
            server.Stop();
        });
        return $"http://127.0.0.1:{((IPEndPoint)server.LocalEndpoint).Port}/app.apk";
    }

    /// <summary>
    /// Keeps the lines printed after offset from that begin with down and a tab, split so index 2
    /// is the progress and index 3 the size text.
    /// </summary>
    List<string[]> Heard(int from) => log.Text.Substring(from).Split('\n')
        .Where(l => l.StartsWith("down\t")).Select(l => l.TrimEnd('\r').Split('\t')).ToList();

    AndroidTool WithLuaListening()
    {
        // The handler prints its arguments, so each progress report lands in the captured console
        // text.
        GameLua.Run("Alert_InstallApkCtrl = {} function Alert_InstallApkCtrl.setDownInfo(s, p, z) print('down', s, p, z) end");
        return go.AddComponent<AndroidTool>();
    }

    void Play(int from, int frames)
    {
        // Steps frames of 0.02 s with a real 10 ms pause for the download, until a 102 report is
        // heard or the frame limit runs out; five more frames then let any late report arrive.
        for (int i = 0; i < frames && !Heard(from).Any(h => h[2] == "102"); i++)
        {
            Host.Frame(0.02f);
            Thread.Sleep(10);
        }
        for (int i = 0; i < 5; i++)
            Host.Frame(0.02f);
    }

    [Fact]
    public void DownFileReportsEachFrameUntil102()
    {
        AndroidTool tool = WithLuaListening();
        // A new random folder with a dl folder inside: neither exists yet, so the test also
        // requires DownFile to make the missing directories.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "dl", "app.apk");
        byte[] first = new byte[300000], second = Encoding.ASCII.GetBytes("newer, shorter");
        new Random(7).NextBytes(first);
        // The same URL gives the 300000-byte body to the first request and the 14-byte one to the
        // second.
        string url = Serve(first, second);
        foreach (byte[] body in new[] { first, second })
        {
            int from = log.Text.Length;
            tool.DownFile(url, path);
            Play(from, 300);
            // The second, shorter download must replace the first file whole, leaving none of its
            // longer tail.
            Assert.Equal(body, File.ReadAllBytes(path));
            List<int> progress = Heard(from).Select(h => int.Parse(h[2])).ToList();
            // Reports must never go down.
            Assert.Equal(progress.OrderBy(p => p), progress);
            Assert.Equal(102, progress.Last());
            Assert.Single(progress, 102);
            // With the paced pieces, at least one report must fall strictly between 0 and 100.
            Assert.Contains(progress, p => p > 0 && p < 100);
            Assert.EndsWith("MB", Heard(from).Last()[3]);
        }
        // Deletes the random folder, two levels above the file.
        Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(path)), true);
    }

    // Nothing listens on the port: the failure is logged, and Lua never hears that it is done.
    [Fact]
    public void AFailedDownloadNeverReports102()
    {
        AndroidTool tool = WithLuaListening();
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        // Taking a free port and then stopping the listener leaves a port where nothing listens,
        // so the connection is refused.
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        tool.DownFile($"http://127.0.0.1:{port}/a.apk", Path.Combine(Path.GetTempPath(), "never.apk"));
        Play(0, 50);
        Assert.Contains("HttpRequestException", log.Text);
        // Also holds when Lua heard nothing at all, since Assert.All passes on an empty list.
        Assert.All(Heard(0), h => Assert.Equal("0", h[2]));
    }
}

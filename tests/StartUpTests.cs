/*
 * Runs SplashScreen through frames of 0.1 s and checks the sequence: MibeLor splash, Quasalor
 * splash, the UpDataAB panel, then GameManager with the Lua main started. The constructor sets a
 * 1080 by 1920 screen before a test adds the component, which computes canvas scale and camera
 * size when added. Dispose destroys, by name, every object the sequence may leave, looping while
 * one is still found.
 */
using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartUpTests : IDisposable
{
    readonly Camera camera = new GameObject("Camera").AddComponent<Camera>();
    readonly GameObject canvas = new GameObject("Canvas");
    readonly CanvasScaler scaler;
    readonly ConsoleLog log = new ConsoleLog();

    public StartUpTests()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        scaler = canvas.AddComponent<CanvasScaler>();
    }

    public void Dispose()
    {
        log.Dispose();
        foreach (string name in new[] { "Camera", "Canvas", "SplashScreen_MibeLor(Clone)", "SplashScreen_Quasalor(Clone)", "UpDataAB(Clone)", "GameManager" })
            for (GameObject go; (go = GameObject.Find(name)) != null;)
                UnityEngine.Object.Destroy(go);
    }

    /// <summary>
    /// Steps 0.1 s frames while the summed time stays below `seconds`.
    /// </summary>
    static void Play(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f)
            Host.Frame(0.1f);
    }

    [Fact]
    public void SplashesThenTheUpdatePanelThenLuaMain()
    {
        canvas.AddComponent<SplashScreen>();
        // The camera size is half the screen height divided by the scale factor: 1920 / 3 / 2 =
        // 320. The smaller screen gives 480 / 1 / 2 = 240.
        Assert.Equal(3, scaler.scaleFactor);
        Assert.Equal(320, camera.orthographicSize);
        Play(0.1f);
        Assert.NotNull(GameObject.Find("SplashScreen_MibeLor(Clone)"));
        // Each splash is gone within 2 s, and the Lua main only starts after the update panel
        // appears.
        Play(2);
        Assert.Null(GameObject.Find("SplashScreen_MibeLor(Clone)"));
        Assert.NotNull(GameObject.Find("SplashScreen_Quasalor(Clone)"));
        Assert.DoesNotContain("Lua Main() started", log.Text);
        Play(2);
        Assert.Null(GameObject.Find("SplashScreen_Quasalor(Clone)"));
        Assert.NotNull(GameObject.Find("UpDataAB(Clone)"));
        Play(0.1f);
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.Contains("Lua Main() started", log.Text);
    }

    [Fact]
    public void AScreenBelowTheReferenceSizeScalesByOne()
    {
        Screen.width = 320;
        Screen.height = 480;
        canvas.AddComponent<SplashScreen>();
        Assert.Equal(1, scaler.scaleFactor);
        Assert.Equal(240, camera.orthographicSize);
    }

    [Fact]
    public void AMissingSplashStopsTheSequence()
    {
        string prefab = Path.Combine(Application.dataPath, "Resources", "Quasalor", "SplashScreen_Quasalor.prefab");
        // Hiding the Quasalor prefab stops the sequence after the first splash. The finally block
        // moves the file back even if an assertion fails.
        File.Move(prefab, prefab + ".away");
        try
        {
            canvas.AddComponent<SplashScreen>();
            Play(6);
            Assert.Null(GameObject.Find("SplashScreen_MibeLor(Clone)"));
            Assert.Null(GameObject.Find("UpDataAB(Clone)"));
            Assert.DoesNotContain("Lua Main() started", log.Text);
        }
        finally
        {
            File.Move(prefab + ".away", prefab);
        }
    }

    [Fact]
    public void UtilCallMethodReachesTheGamesLua()
    {
        AppFacade.Instance.StartUp();
        GameLua.Run("Probe = {} function Probe.hear(a, b) print('heard', a, b) end");
        // Lua's print separates its arguments with tabs, which the expected text matches.
        Util.CallMethod("Probe", "hear", "x", 2);
        Assert.Contains("heard\tx\t2", log.Text);
    }
}

/*
 * Calls each MibelorSDKManager entry point with a Lua callback that prints "heard " followed by
 * its JSON argument. The test then parses those console lines back to check channels, users,
 * tokens and statuses, and checks the console for the SDK calls it logs. The console capture spans
 * the whole test. Dispose destroys every GameObject named GameManager, which the channel test
 * creates through AppFacade.
 */
using System;
using System.Linq;
using LitJson;
using LuaInterface;
using UnityEngine;
using Xunit;

public class MibelorSdkTests : IDisposable
{
    readonly GameObject go = new GameObject("MibelorSDKManager");
    readonly MibelorSDKManager sdk;
    readonly LuaState lua = new LuaState();
    readonly ConsoleLog log = new ConsoleLog();
    readonly LuaFunction heard;

    public MibelorSdkTests()
    {
        sdk = go.AddComponent<MibelorSDKManager>();
        lua.DoString("function heard(v) print('heard ' .. v) end");
        heard = lua.GetFunction("heard");
    }

    public void Dispose()
    {
        log.Dispose();
        lua.Dispose();
        UnityEngine.Object.Destroy(go);
        for (GameObject gm; (gm = GameObject.Find("GameManager")) != null;)
            UnityEngine.Object.Destroy(gm);
    }

    /// <summary>
    /// Keeps lines that start with "heard " in printed order, drops the six-character prefix and
    /// parses the rest as JSON.
    /// </summary>
    JsonData[] Heard() => log.Text.Split('\n').Where(l => l.StartsWith("heard ")).Select(l => JsonMapper.ToObject(l.Substring(6))).ToArray();

    [Fact]
    public void LuaHearsTheLoginsAndAnUnpaidPay()
    {
        sdk.initSDK();
        sdk.Login(heard);
        sdk.QQLogin(heard);
        sdk.WXLogin(heard);
        sdk.Pay("{\"productId\":\"gem6\"}", heard);
        sdk.Activate(heard);
        sdk.LogOut(heard);
        sdk.Quit(heard);
        sdk.LoginReport("r1");
        sdk.LogReport("k", "v");
        sdk.AccountCenter();
        JsonData[] got = Heard();
        // The three logins answer in call order as channels mibelor, qq and wechat, each with the
        // OS user name and its own token.
        Assert.Equal(new[] { "mibelor", "qq", "wechat" }, got.Take(3).Select(j => (string)j["channelNo"]));
        Assert.All(got.Take(3), j => Assert.Equal(Environment.UserName, (string)j["userId"]));
        Assert.Equal(3, got.Take(3).Select(j => (string)j["token"]).Distinct().Count());
        // The seven statuses line up with the seven calls given `heard`: three logins succeed, Pay
        // is unpaid, Activate is notActivated, and LogOut and Quit succeed.
        Assert.Equal(new[] { "success", "success", "success", "unpaid", "notActivated", "success", "success" }, got.Select(j => (string)j["status"]));
        // LogReport("k", "v") is logged as an EventReport whose first argument is LogMonitor.
        foreach (string call in new[] { "Init()", "Pay({\"productId\":\"gem6\"})", "LoginReport(r1)", "EventReport(LogMonitor, k, v)", "AccountCenter()" })
            Assert.Contains("MibelorSdk." + call, log.Text);
        Assert.Equal("", sdk.GetPhoneBindMessage());
        Assert.Equal(Environment.MachineName, (string)JsonMapper.ToObject(sdk.getDeviceInfo())["terminInfo"]);
    }

    [Fact]
    public void PropertiesComeAsAJsonArrayInTheirOrder()
    {
        // Eight values, with the channel at index 0, the OS version at 6 and the machine name at
        // 7.
        JsonData props = JsonMapper.ToObject(sdk.GetPropertiesValue());
        Assert.Equal(8, props.Count);
        Assert.Equal("mibelor", (string)props[0]);
        Assert.Equal(Environment.OSVersion.VersionString, (string)props[6]);
        Assert.Equal(Environment.MachineName, (string)props[7]);
    }

    [Fact]
    public void ChannelInfoReachesTheGamesLuaOnALaterFrame()
    {
        AppFacade.Instance.StartUp();
        GameLua.Run("MibelorSDK = {} function MibelorSDK.ChannelExtInfo(v) print('channel ' .. v) end");
        // Delivery to the game's MibelorSDK.ChannelExtInfo waits for the next frame, and a second
        // frame adds no further line.
        sdk.getChannelExtInfo();
        Assert.DoesNotContain("channel ", log.Text);
        Host.Frame(0.1f);
        Assert.Contains("channel mibelor", log.Text);
        Host.Frame(0.1f);
        Assert.Single(log.Text.Split('\n'), l => l.StartsWith("channel "));
    }
}

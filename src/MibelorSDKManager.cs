/*
 * Adapts the MibelorSdk singleton to Lua. Each asynchronous call (the three logins, pay, logout,
 * quit and activate) stores its Lua function in a field and gives the SDK a private handler. That
 * handler calls Lua with the result string and then clears the field, so only the first result
 * after each request reaches Lua. Report, help, account and screen methods forward straight to the
 * SDK. GetPropertiesValue packs eight SDK properties into one JSON array.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using LuaInterface;

public class MibelorSDKManager : MonoBehaviour
{
    private LuaFunction LoginEvent;
    private LuaFunction PayEvent;
    private LuaFunction LogoutEvent;
    private LuaFunction QuitEvent;
    private LuaFunction ActivateEvent;
    public void initSDK()
    {
        // DontDestroyOnLoad keeps this object, and the callbacks it holds, alive across scene
        // loads.
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        MibelorSdk.Instance.Init();
    }

    public void Login(LuaFunction callback)
    {
        Debug.Log("Start Login");
        LoginEvent = callback;
        MibelorSdk.Instance.Login(LoginCallBack);
    }

    /// <summary>
    /// All three logins share LoginEvent, so starting one while another is pending replaces the
    /// earlier Lua callback.
    /// </summary>
    public void QQLogin(LuaFunction callback)
    {
        LoginEvent = callback;
        MibelorSdk.Instance.QQLogin(LoginCallBack);
    }

    public void WXLogin(LuaFunction callback)
    {
        LoginEvent = callback;
        MibelorSdk.Instance.WxLogin(LoginCallBack);
    }

    /// <summary>
    /// Clearing the field after the call means a repeated result with no new request finds null and
    /// is dropped.
    /// </summary>
    private void LoginCallBack(string value)
    {
        if (LoginEvent != null)
        {
            LoginEvent.Call<string>(value);
            LoginEvent = null;
        }
    }

    public void Pay(string value, LuaFunction callback)
    {
        PayEvent = callback;
        MibelorSdk.Instance.Pay(value, PayCallBack);
    }

    private void PayCallBack(string value)
    {
        if (PayEvent != null)
        {
            PayEvent.Call<string>(value);
            PayEvent = null;
        }
    }

    /// <summary>
    /// 登录上报
    /// </summary>
    public void LoginReport(string value)
    {
        MibelorSdk.Instance.LoginReport(value);
    }

    /// <summary>
    /// 创建角色上报
    /// </summary>
    public void CreateRoleReport(string value)
    {
        MibelorSdk.Instance.CreateRoleReport(value);
    }


    /// <summary>
    /// 等级提升上报
    /// </summary>
    public void LevelUpReport(string value)
    {
        MibelorSdk.Instance.LevelUpReport(value);
    }

    public void LogReport(string eventKey, string eventValue)
    {
        // Every log event goes under the fixed category LogMonitor.
        MibelorSdk.Instance.EventReport("LogMonitor", eventKey, eventValue);
    }

    public void LogOut(LuaFunction callback)
    {
        LogoutEvent = callback;
        MibelorSdk.Instance.Logout(LogoutCallBack);
    }

    private void LogoutCallBack(string value)
    {
        if (LogoutEvent != null)
        {
            LogoutEvent.Call<string>(value);
            LogoutEvent = null;
        }
    }

    public void Quit(LuaFunction callback)
    {
        QuitEvent = callback;
        MibelorSdk.Instance.Quit(QuitCallBack);
    }

    private void QuitCallBack(string value)
    {
        if (QuitEvent != null)
        {
            QuitEvent.Call<string>(value);
            QuitEvent = null;
        }
    }

    /// <summary>
    /// 获取SDK属性信息
    /// </summary>
    public string GetPropertiesValue()
    {
        string channelType = MibelorSdk.Instance.GetProperties(PropEnum.channelType);
        string exitGame = MibelorSdk.Instance.GetProperties(PropEnum.exitGame);
        string game = MibelorSdk.Instance.GetProperties(PropEnum.game);
        string imei = MibelorSdk.Instance.GetProperties(PropEnum.imei);
        string mac = MibelorSdk.Instance.GetProperties(PropEnum.mac);
        string media = MibelorSdk.Instance.GetProperties(PropEnum.media);
        string osVer = MibelorSdk.Instance.GetProperties(PropEnum.osVer);
        string terminInfo = MibelorSdk.Instance.GetProperties(PropEnum.terminInfo);

        // Lua reads these by position: index 0 is channelType and index 7 is terminInfo, in the
        // order added here. LitJson writes the list as a JSON array of eight strings.
        List<string> list = new List<string>();
        list.Add(channelType);
        list.Add(exitGame);
        list.Add(game);
        list.Add(imei);
        list.Add(mac);
        list.Add(media);
        list.Add(osVer);
        list.Add(terminInfo);
        return JsonMapper.ToJson(list);
    }

    public void AccountCenter()
    {
        MibelorSdk.Instance.AccountCenter();
    }

    public void Activate(LuaFunction callback)
    {
        ActivateEvent = callback;
        MibelorSdk.Instance.Activate(ActivateCallBack);
    }

    private void ActivateCallBack(string value)
    {
        if (ActivateEvent != null)
        {
            ActivateEvent.Call<string>(value);
            ActivateEvent = null;
        }
    }

    public void Helper()
    {
        MibelorSdk.Instance.Helper();
    }

    public void ShowHelpPage()
    {
        MibelorSdk.Instance.ShowHelpPage();
    }

    public void SwitchAccount()
    {
        MibelorSdk.Instance.SwitchAccount();
    }

    public string GetPhoneBindMessage()
    {
        return MibelorSdk.Instance.GetPhoneBindMessage();
    }

    public void ShowStoreReview()
    {
        MibelorSdk.Instance.ShowStoreReview();
    }

    public void ChangeScreen()
    {
        MibelorSdk.Instance.ChangeScreen();
    }

    public string getDeviceInfo()
    {
        return MibelorSdk.Instance.getDeviceInfo();
    }

    public void getChannelExtInfo()
    {
        MibelorSdk.Instance.getChannelExtInfo();
    }
    /// <summary>
    ///  渠道类型
    /// </summary>
    public void ChannelExtInfo(string value)
    {
        // Passes the value to the ChannelExtInfo function of the Lua MibelorSDK table.
        LuaFramework.Util.CallMethod("MibelorSDK", "ChannelExtInfo", new object[] { value });
    }
}

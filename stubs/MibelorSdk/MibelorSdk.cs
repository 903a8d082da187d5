// Plain stand-in for the Mibelor SDK (sign-in and billing service): the local user signs in, payments
// answer unpaid, activation answers not activated, reports and SDK screens are logged.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using Assets.MibelorSdk.Bean;
using LitJson;
using UnityEngine;

public enum PropEnum { channelType, exitGame, game, imei, mac, media, osVer, terminInfo }

public class MibelorSdk
{
    public static readonly MibelorSdk Instance = new MibelorSdk();

    private string registTime;

    public void Init() => Show();

    public void Login(Action<string> callback) => SignIn("mibelor", callback);

    public void QQLogin(Action<string> callback) => SignIn("qq", callback);

    public void WxLogin(Action<string> callback) => SignIn("wechat", callback);

    // The machine's user signs in through the channel, with a new token; registered at the first sign-in.
    private void SignIn(string channelNo, Action<string> callback)
    {
        registTime ??= DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        LoginCallbackBean bean = new LoginCallbackBean
        {
            status = "success",
            adult = "1",
            bind = "0",
            channelNo = channelNo,
            game = GetProperties(PropEnum.game),
            isGuest = "0",
            memo = "",
            registTime = registTime,
            token = Guid.NewGuid().ToString("N"),
            userId = Environment.UserName
        };
        callback(JsonMapper.ToJson(bean));
    }

    // The payment screen is logged; nothing is ever paid.
    public void Pay(string value, Action<string> callback)
    {
        Show(value);
        Answer("unpaid", callback);
    }

    public void Activate(Action<string> callback) => Answer("notActivated", callback);

    public void Logout(Action<string> callback) => Answer("success", callback);

    // The SDK's exit screen is logged and the player confirms.
    public void Quit(Action<string> callback)
    {
        Show();
        Answer("success", callback);
    }

    public void LoginReport(string value) => Show(value);

    public void CreateRoleReport(string value) => Show(value);

    public void LevelUpReport(string value) => Show(value);

    public void EventReport(string type, string key, string value) => Show(type + ", " + key + ", " + value);

    public void AccountCenter() => Show();

    public void Helper() => Show();

    public void ShowHelpPage() => Show();

    public void SwitchAccount() => Show();

    public void ShowStoreReview() => Show();

    public void ChangeScreen() => Show();

    // No phone is bound to the local user.
    public string GetPhoneBindMessage() => "";

    public string getDeviceInfo()
    {
        Dictionary<string, string> info = new Dictionary<string, string>();
        foreach (PropEnum prop in new[] { PropEnum.imei, PropEnum.mac, PropEnum.osVer, PropEnum.terminInfo })
            info[prop.ToString()] = GetProperties(prop);
        return JsonMapper.ToJson(info);
    }

    // This machine's values; a computer has no IMEI and the game came from no media.
    public string GetProperties(PropEnum prop)
    {
        switch (prop)
        {
            case PropEnum.channelType:
                return "mibelor";
            case PropEnum.exitGame:
                return "1";
            case PropEnum.game:
                return AppDomain.CurrentDomain.FriendlyName;
            case PropEnum.mac:
                foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                    if (n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        return BitConverter.ToString(n.GetPhysicalAddress().GetAddressBytes()).Replace('-', ':');
                return "";
            case PropEnum.osVer:
                return Environment.OSVersion.VersionString;
            case PropEnum.terminInfo:
                return Environment.MachineName;
            default:
                return "";
        }
    }

    // The channel type comes back on a later frame, as the native SDK's message does.
    public void getChannelExtInfo()
    {
        new GameObject("MibelorSdk").AddComponent<Message>().value = GetProperties(PropEnum.channelType);
    }

    private static void Answer(string status, Action<string> callback)
    {
        callback(JsonMapper.ToJson(new BaseBean { status = status }));
    }

    private static void Show(string args = "", [CallerMemberName] string call = null)
    {
        Debug.Log("MibelorSdk." + call + "(" + args + ")");
    }

    private sealed class Message : MonoBehaviour
    {
        internal string value;

        void Start()
        {
            GameObject.Find("MibelorSDKManager").SendMessage("ChannelExtInfo", value);
            Destroy(gameObject);
        }
    }
}

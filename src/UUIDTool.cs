/*
 * Exposes native iOS functions for device identifiers and the build string through static
 * wrappers. The "__Internal" imports bind to code linked into the iOS player, so these calls only
 * resolve in an iOS build that contains those functions.
 */
using UnityEngine;
using System.Runtime.InteropServices;
public class UUIDTool
{
    /// <summary>
    /// 获取到ios设备ADID
    /// </summary>
    [DllImport("__Internal")]
    private static extern string GetIphoneADID();

    /// <summary>
    /// 获取到ios设备UUID
    /// </summary>
    [DllImport("__Internal")]
    private static extern string GetIphoneUUID();

    /// <summary>
    /// 获取到ios Build（热更用）
    /// </summary>
    [DllImport("__Internal")]
    private static extern string GetBuild();

    public static string GetADID()
    {
        return GetIphoneADID();
    }

    public static string GetUUID()
    {
        return GetIphoneUUID();
    }

    public static string GetIosBuild()
    {
        return GetBuild();
    }
}

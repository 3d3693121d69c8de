/*
 * Calls into the Android activity that hosts Unity: Jo fetches UnityPlayer.currentActivity once
 * and caches it, and UpgradeVersion passes its string to the activity's Java method installApk.
 */
using UnityEngine;

public class SDKTool
{
    static AndroidJavaObject jo;

    public static AndroidJavaObject Jo
    {
        get
        {
            if (jo == null)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return jo;
        }
    }

    public static void UpgradeVersion(string str)
    {                            
        Jo.Call("installApk", str);
    }
}

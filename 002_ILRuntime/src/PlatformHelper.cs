using UnityEngine;
/// <summary>
/// 平台帮助类
/// </summary>
public static class PlatformHelper
{
    /// <summary>
    /// 外存路径
    /// </summary>
    public static string StreamingAssetsPath
    {
        get { return Application.streamingAssetsPath + "/"; }
    }

    /// <summary>
    /// 外存路径
    /// </summary>
    public static string StreamingAssetsPath_file
    {
        get
        {
            return Application.streamingAssetsPath + "/";
        }
    }

    /// <summary>
    /// 内存路径
    /// </summary>
    public static string PersistentDataPath
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// 内存路径
    /// </summary>
    public static string PersistentDataPath_file
    {
        get
        {
            return Application.persistentDataPath + "/";
        }
    }

    /// <summary>
    /// dataPath.
    /// </summary>
    public static string DataPath
    {
        get { return Application.dataPath + "/"; }
    }
}

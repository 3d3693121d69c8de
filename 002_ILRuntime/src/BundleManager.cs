/*
 * Loads assets by the paths the code names, such as "Config/Table_ab_sg/PlayerConfig.txt",
 * "Prefab/UI_ab_sg/ads.prefab" or "Assets/res/Prefab/UI/MainPanel/RegisterPanel.prefab": the folder is the asset bundle (under Assets/res), the file name
 * the asset in it. Bundles are opened once and kept. BehaviourSingleton<T> is the MonoSingleton
 * that the callers name.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BehaviourSingleton<T> : MonoSingleton<T> where T : MonoBehaviour
{
}

public class BundleManager : BehaviourSingleton<BundleManager>
{
    private readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

    public static string Root => Path.Combine(Application.dataPath, "res");

    public AssetBundle GetBundle(string bundleName)
    {
        if (!bundles.TryGetValue(bundleName, out var bundle))
        {
            bundle = AssetBundle.LoadFromFile(Path.Combine(Root, bundleName));
            bundles[bundleName] = bundle;
        }
        return bundle;
    }

    /// <summary>The asset at path, or null (logged) where the bundle does not hold it.</summary>
    public T LoadAsset<T>(string path) where T : Object
    {
        path = path.Replace('\\', '/');
        if (path.StartsWith("Assets/res/"))
        {
            path = path.Substring("Assets/res/".Length);
        }
        int i = path.LastIndexOf('/');
        var bundle = GetBundle(i < 0 ? "" : path.Substring(0, i));
        var asset = bundle == null ? null : bundle.LoadAsset<T>(path.Substring(i + 1));
        if (asset == null)
        {
            Debug.LogError("asset not found: " + path);
        }
        return asset;
    }
}

/*
 * The main project's start: the MonoBehaviour the scene starts with. It reads the server address
 * from StreamingAssets/settings.txt, makes the ILRuntime AppDomain, loads the hotfix assembly,
 * runs Helper.InitILRuntime and the hotfix entry (Hotfix.Init.Start), and then forwards its
 * Update, LateUpdate and FixedUpdate to the entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Begin : MonoBehaviour
{
    public const string HotfixEntry = "Hotfix.Init";

    public static Begin Instance;

    public string ip = "127.0.0.1";

    public int port;

    /// <summary>The channel number sent with login requests.</summary>
    public int Channel;

    /// <summary>Battle logic frames run so far in the current fragment, as BattleManager counts them.</summary>
    public int decLogic;

    public AudioListener audioListener;

    /// <summary>NewButton events (eventType, eventParam); the hotfix entry joins it to Helper.DoAction.</summary>
    public Action<string, string> onclickEven_actiont;

    public ILRuntime.Runtime.Enviorment.AppDomain appdomain;

    void Awake()
    {
        Instance = this;
        audioListener = gameObject.AddComponent<AudioListener>();
        var settings = ReadSettings(Path.Combine(Application.streamingAssetsPath, "settings.txt"));
        if (settings.TryGetValue("ip", out var v)) ip = v;
        if (settings.TryGetValue("port", out v)) port = int.Parse(v);
        if (settings.TryGetValue("channel", out v)) Channel = int.Parse(v);
    }

    /// <summary>Reads "key=value" lines; blank lines and lines starting with # are skipped.</summary>
    public static Dictionary<string, string> ReadSettings(string path)
    {
        var settings = new Dictionary<string, string>();
        if (!File.Exists(path)) return settings;
        foreach (var line in File.ReadAllLines(path))
        {
            var text = line.Trim();
            int i = text.IndexOf('=');
            if (text.StartsWith("#") || i <= 0) continue;
            settings[text.Substring(0, i).Trim()] = text.Substring(i + 1).Trim();
        }
        return settings;
    }

    void Start()
    {
        appdomain = new ILRuntime.Runtime.Enviorment.AppDomain();
        appdomain.LoadAssembly(Path.Combine(AppContext.BaseDirectory, "Hotfix.dll"));
        Helper.InitILRuntime(appdomain);
        appdomain.Invoke(HotfixEntry, "Start", null);
    }

    void Update()
    {
        appdomain?.Invoke(HotfixEntry, "Update", null);
    }

    void LateUpdate()
    {
        appdomain?.Invoke(HotfixEntry, "LateUpdate", null);
    }

    void FixedUpdate()
    {
        appdomain?.Invoke(HotfixEntry, "FixedUpdate", null);
    }

    /// <summary>Makes an instance of a hotfix class by its full name.</summary>
    public object CreateHotfixInstance(string typeName)
    {
        return appdomain.Instantiate(typeName);
    }
}

/*
 * The main project's config tables, read by NewText and Helper.GetStringByKey/GetStringById:
 * the language table, looked up by string key or by id. It is the plain text file
 * Assets/res/Config/Language.txt, one entry a line: id, key and content, separated by tabs
 * (lines starting with # are skipped; "\n" in content stands for a line break).
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Base.Config
{
    public class LanguageConfig
    {
        public int id;

        public string key;

        public string content;
    }

    public class ConfigManager
    {
        private static ConfigManager instance;

        public static ConfigManager Instance => instance ?? (instance = new ConfigManager());

        private Dictionary<string, LanguageConfig> byKey;

        private Dictionary<int, LanguageConfig> byId;

        public static string LanguagePath => Path.Combine(Application.dataPath, "res", "Config", "Language.txt");

        private void Load()
        {
            byKey = new Dictionary<string, LanguageConfig>();
            byId = new Dictionary<int, LanguageConfig>();
            if (!File.Exists(LanguagePath)) return;
            foreach (var line in File.ReadAllLines(LanguagePath))
            {
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var parts = line.Split('\t');
                if (parts.Length < 3) continue;
                var cfg = new LanguageConfig { id = int.Parse(parts[0]), key = parts[1], content = parts[2].Replace("\\n", "\n") };
                if (cfg.key.Length > 0) byKey[cfg.key] = cfg;
                byId[cfg.id] = cfg;
            }
        }

        /// <summary>The entry for a key, or null where the table has none.</summary>
        public T Get<T>(string key) where T : LanguageConfig
        {
            if (byKey == null) Load();
            byKey.TryGetValue(key, out var cfg);
            return cfg as T;
        }

        /// <summary>The entry for an id, or null where the table has none.</summary>
        public T Get<T>(int id) where T : LanguageConfig
        {
            if (byId == null) Load();
            byId.TryGetValue(id, out var cfg);
            return cfg as T;
        }
    }
}

/*
 * Text that, on Start, replaces its content with the localized entry for key; an empty key or a
 * missing entry keeps the inspector text.
 */
using Base.Config;
using UnityEngine;
using UnityEngine.UI;

public class NewText : Text
{
    [Header("本地化语言key")] [SerializeField] private string key;

    protected override void Start()
    {
        base.Start();

        if (!string.IsNullOrEmpty(key))
        {
            LanguageConfig cfg = ConfigManager.Instance.Get<LanguageConfig>(key);
            if (cfg != null)
            {
                text = cfg.content;
            }
        }
    }
}

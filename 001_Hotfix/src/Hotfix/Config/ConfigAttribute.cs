/*
 * Marks a config category for ConfigManager.Load.
 */
using System;

namespace Hotfix.Config
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigAttribute : Attribute
    {
    }
}

/*
 * The view (prefab) path of a Frame class, which UIManager loads its view from.
 */
using System;

namespace Hotfix
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AssetReferenceAttribute : Attribute
    {
        public string path;

        public AssetReferenceAttribute(string path)
        {
            this.path = path;
        }
    }
}

/*
 * Pools UnlockHeroElem items under a parent, naming the prefab after the ItemPool constructor
 * runs.
 */
using UnityEngine;
namespace Hotfix
{
    public class UnlockHeroElemManager : ItemPool<UnlockHeroElem>
    {
        public UnlockHeroElemManager(Transform parent):base(parent) {
            prefabName = "UnlockHeroElem";
        }
    }
}

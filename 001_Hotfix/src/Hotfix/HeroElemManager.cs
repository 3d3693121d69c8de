/*
 * Pool of HeroElem items built from the HeroElem prefab; it adds nothing to ItemPool.
 */
using Data;
using Hotfix.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class HeroElemManager : ItemPool<HeroElem>
    {
        public HeroElemManager(Transform parent) : base(parent)
        {
            prefabName = "HeroElem";
        }
    }
}

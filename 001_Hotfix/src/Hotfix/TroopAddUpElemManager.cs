/*
 * Pools TroopAddUpElem items under a parent, passing the callback to ItemPool and naming the
 * prefab.
 */
using System;
using UnityEngine;
namespace Hotfix
{
    public class TroopAddUpElemManager : ItemPool<TroopAddUpElem>
    {
        public TroopAddUpElemManager(Transform parent, Action<ItemElem> ac1) : base(parent, ac1) {
            prefabName = "TroopAddUpElem";
        }
    }

}

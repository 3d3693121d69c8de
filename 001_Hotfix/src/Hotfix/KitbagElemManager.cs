/*
 * Pool of KitbagElem rows for the kitbag, using the showState given at construction for every row
 * that RefreshSpaceGrid builds.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class KitbagElemManager:ItemPool<KitbagElem>
    {
        private int showState;

        public KitbagElemManager(UnityEngine.Transform parent, int showState, System.Action<ItemElem> ac1 = null,
            System.Action<ItemElem> ac2 = null) : base(parent, ac1, ac2)
        {
            this.showState = showState;
            
            prefabName = "KitbagElem";
        }

        public void RefreshSpaceGrid(CitySystem city)
        {
            KnapsackSystem knapsack = SystemManager.Get<KnapsackSystem>();
            // All current rows are parked first, so the Takes below reuse them before creating new
            // ones; each goods entry in the KnapsackSystem data gets one row with its Count.
            ResetAll();
            foreach (var temp in knapsack.itemData.Goodses)
            {
                Take().Refresh(city, temp, temp.Count, showState);
            }
        }

        /// <summary>
        /// 添加物品
        /// </summary>
        /// <param name="goods"></param>
        public void Add(CitySystem city, CityGoods goods)
        {
            // Adds one row without resetting the others and without showState.
            KitbagElem e = Take();
            e.Refresh(city, goods);
        }
    }
}

/*
 * Pool of CommonItemElem slots created under parent from the prefab named CommonItemElem, with ac1
 * passed on as each slot's click callback.
 */
using System;
using UnityEngine;

namespace Hotfix
{
    public class CommonItemElemManager : ItemPool<CommonItemElem>
    {
        /// <param name="parent">预制挂载的父节点</param>
        /// <param name="ac1">回调 带一个预制对象</param>

        public CommonItemElemManager(Transform parent, Action<ItemElem> ac1 = null)
            : base(parent, ac1)
        {
            prefabName = "CommonItemElem";
        }
    }
}

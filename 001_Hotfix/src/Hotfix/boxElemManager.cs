/*
 * Pools boxElem items under a parent, loading them from the "boxElem" prefab and passing a click
 * callback to each element.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class boxElemManager : ItemPool<boxElem>
    {
       
        public boxElemManager(Transform parent , Action<ItemElem> ac1) : base(parent,ac1)
        {
            prefabName = "boxElem";
        }
       
    }

}

/*
 * Pools BackItemElem instances under a given parent, built from the supplied prefab.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
	public class BackItemElemManager : ItemPool<BackItemElem>
	{
        public BackItemElemManager(Transform parent, GameObject itemPrefab) : base(parent, null, null, itemPrefab)
        {
        }
    }
}

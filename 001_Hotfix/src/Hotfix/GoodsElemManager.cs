/*
 * Pool of GoodsElem rows from the GoodsElem prefab; Add takes a row and fills it from an item cid
 * and a count.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;

namespace Hotfix
{
    public class GoodsElemManager : ItemPool<GoodsElem>
    {
        public GoodsElemManager(UnityEngine.Transform parent) : base(parent)
        {
            prefabName = "GoodsElem";
        }

        public void Add(int cid, int count)
        {
            GoodsElem e = Take();
            e.Refresh(cid, count);
        }
    }
}

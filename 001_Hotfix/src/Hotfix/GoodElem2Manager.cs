/*
 * Pool of GoodElem2 rows from the GoodElem2 prefab; Add takes a row and fills it with one
 * Data.Goods entry.
 */
using Hotfix.Battle;
using UnityEngine.UI;

namespace Hotfix
{
    public class GoodElem2Manager : ItemPool<GoodElem2>
    {
        public GoodElem2Manager(UnityEngine.Transform parent) : base(parent)
        {
            prefabName = "GoodElem2";
        }

        public void Add(Data.Goods goods)
        {
            GoodElem2 e = Take();
            e.Refresh(goods);
        }
    }
}

/*
 * Pool of MapIconElem icons from the MapIconElem prefab under the pool's default path; ac1 is
 * stored on the pool and ac2 stays null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    /***************************地图中绘制的图标***************************/
    public class MapIconElemManager : ItemPool<MapIconElem>
    {
        public MapIconElemManager(UnityEngine.Transform parent, System.Action<ItemElem> ac1) : base(parent, ac1)
        {
            prefabName = "MapIconElem";
        }
    }
}

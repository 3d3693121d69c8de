/*
 * Fills a pool of CostItem rows with the three requirements for raising one hero attribute: a
 * stone item, hero experience and gold. Refresh empties the pool and looks up the cost for the
 * current attribute value. It then takes three rows in a fixed order and writes "owned/needed"
 * into each, turning the text red when the owned amount falls short. missingCount and costItemid
 * stay set after Refresh for callers to read.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class CostItemShow:ItemPool<CostItem>
    {
        /// <summary>
        /// Holds the stone shortfall, or 1 when stock already covers the cost. For example, needing
        /// 5 while holding 2 gives 3.
        /// </summary>
        public int missingCount;
        public int costItemid;
        public CostItemShow(Transform parent):base( parent )
        {
            prefabName = "item_cost";
        }
        public void Refresh(AttributeType attrType,int attrVal,HeroInfo hero)
        {
            ResetAll(  );
            var cost = NpcIntensifyConfigCategory.GetIntensifyCost( attrVal );
            // Attack and Defense each select their own stone item; every other attribute type
            // keeps this default id.
            costItemid = 10003;
            if (attrType==AttributeType.Attack)
            {
                costItemid = 10005;
            }else if (attrType==AttributeType.Defense)
            {
                costItemid = 10004;
            }
            // Rows are taken as stone, then experience, then gold, so the on-screen order follows
            // these three Take calls.
            CostItem elem = Take(  );
            ItemConfig cf = ConfigManager.Instance.Get<ItemConfig>( costItemid );
            var num = SystemManager.Get<KnapsackSystem>().GetItemToatlCount( costItemid );
            elem.txt_cost.text = num + "/" + cost.stone;
            elem.txt_name.text = Helper.GetItemName( cf );
            elem.sp_item.sprite = Helper.GetIcon( costItemid );
            elem.txt_cost.color = cost.stone > num ? Color.red : elem.costColor;
            missingCount = cost.stone > num ? cost.stone - num : 1;
            int itemId = 101;
            elem = Take(  );
            cf = ConfigManager.Instance.Get<ItemConfig>( itemId );
            // Experience is compared against the hero passed in, not against an inventory count.
            elem.txt_cost.text = hero.Exp + "/" + cost.exp;
            elem.txt_cost.color = cost.exp > hero.Exp ? Color.red : elem.costColor;
            elem.txt_name.text = Helper.GetItemName( cf );
            elem.sp_item.sprite = Helper.GetIcon( itemId );
            itemId = 102; 
            elem = Take(  );
            cf = ConfigManager.Instance.Get<ItemConfig>( itemId );
            elem.txt_cost.text = Game.localPlayer.baseInfo.Gold + "/" + cost.money;
            elem.txt_cost.color = cost.money > Game.localPlayer.baseInfo.Gold ? Color.red : elem.costColor;
            elem.txt_name.text = Helper.GetItemName( cf );
            elem.sp_item.sprite = Helper.GetIcon( itemId );
        }
    
    }
}

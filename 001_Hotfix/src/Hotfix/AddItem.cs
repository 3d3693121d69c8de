/*
 * Defines a list cell showing price, count, name, item icon and cost icon, plus a pool that fills
 * three such cells for fixed item ids. AddItemShow.Refresh returns the cells to the pool and then
 * takes one per id in order. Each cell shows that item's buy cost, cost currency icon and the
 * player's held count.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SuperScrollView;
using Hotfix.Config;

namespace Hotfix
{
    public class AddItem : ItemElem
    {
        public Text txt_price;
        public Text txt_count;
        public Text txt_name;
        public Image sp_item;
        public Image sp_cost;
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            // base.Init runs first, and the parts are then looked up in rc by key name.
            txt_price = rc.Get<GameObject>("txt_price").GetComponent<Text>();
            txt_count = rc.Get<GameObject>("txt_count").GetComponent<Text>();
            sp_item = rc.Get<GameObject>("sp_item").GetComponent<Image>();
            txt_name = rc.Get<GameObject>("txt_name").GetComponent<Text>();
            sp_cost = rc.Get<GameObject>("sp_cost").GetComponent<Image>();
        }
    }

    public class AddItemShow : ItemPool<AddItem>
    {
        public AddItemShow(Transform parent) : base(parent)
        {
            // Cells are created from the prefab with this name.
            prefabName = "item_add";
        }

        public void Refresh()
        {
            // Returning the cells first stops repeated calls from stacking extra cells.
            ResetAll();
            RefreshItem(10003);
            RefreshItem(10004);
            RefreshItem(10005);
        }

        private void RefreshItem(int itemid)
        {
            // The held count is the player's total of the item from KnapsackSystem, and the cost
            // icon is the icon of the item's buy currency.
            ItemConfig config = ConfigManager.Instance.Get<ItemConfig>(itemid);
            AddItem elem = Take();
            elem.txt_price.text = Helper.BuyItemCost(config).ToString();
            elem.txt_name.text = Helper.GetItemName(config);
            elem.txt_count.text = SystemManager.Get<KnapsackSystem>().GetItemToatlCount(itemid).ToString();
            elem.sp_item.sprite = Helper.GetIcon(itemid);
            elem.sp_cost.sprite = Helper.GetIcon((int)Helper.BuyItemCostType(config));
        }
    }
}

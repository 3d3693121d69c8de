/*
 * A pooled cost row that binds its cost text, name text and icon from the reference collector. It
 * records the cost text's starting colour so callers can restore it after tinting the text red.
 * The base always receives 0 as the index, whatever index is passed in.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class CostItem: ItemElem
    {
        public Text txt_cost;
        public Text txt_name;
        public Image sp_item;
        public Color costColor;
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, 0);
            txt_cost = rc.Get<GameObject>("txt_cost").GetComponent<Text>();
            txt_name = rc.Get<GameObject>("txt_name").GetComponent<Text>();
            sp_item = rc.Get<GameObject>("sp_item").GetComponent<Image>();
            costColor = txt_cost.color;
        }

     
    }
}

/*
 * Adds the behaviour half of a toggle cell that shows an item's icon, value text and description,
 * plus the pool that creates these cells. Init puts each cell's toggle into the ToggleGroup on the
 * pool's parent, so the cells switch each other off. Refresh fills a cell from an item id and
 * stores that id as the cell's index.
 */
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SuperScrollView;

namespace Hotfix
{
    public partial class AddUpElem : ItemElem, IReferenceCollector
    {
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            // The pool passed in must be an AddUpElemManager whose parent carries a ToggleGroup.
            toggle.group = (itemPool as AddUpElemManager).parent.GetComponent<ToggleGroup>();
        }

        public void Refresh(int cid)
        {
            ItemConfig config = ConfigManager.Instance.Get<ItemConfig>(cid);
            // The index is set before the null check, so it holds the id even when no config
            // exists.
            this.index = cid;
            if (config == null)
            {
                // An unknown id is only logged, and the rest of the method still runs with a null
                // config.
                Debug.LogError(string.Format("不存在道具{0}", cid));
            }
            sp_icon.sprite = Helper.GetIcon(config);
            txt_show.text = Helper.GetItemShowVal(cid);
            // Empty value text hides its object. The activeSelf checks call SetActive only when
            // the state would change.
            if (string.IsNullOrEmpty(txt_show.text))
            {
                if (txt_show.gameObject.activeSelf)
                {
                    txt_show.gameObject.SetActive(false);
                }
            }
            else if (!txt_show.gameObject.activeSelf)
            {
                txt_show.gameObject.SetActive(true);
            }
            txt_des.text = Helper.GetItemDes(cid);
        }
    }

    public class AddUpElemManager : ItemPool<AddUpElem>
    {
        public AddUpElemManager(Transform parent) : base(parent)
        {
            // Cells are created from the prefab with this name.
            prefabName = "AddUpElem";
        }
    }
}

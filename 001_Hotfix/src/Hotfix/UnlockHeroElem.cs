/*
 * List item showing a hero that is still locked. InitData, run from ItemElem.Init, looks up its
 * six widgets by name. Refresh fills them from a CharacterLevelConfig and the ItemConfig stored
 * under the same id. ClearData drops the widgets and removes the button's listeners when the
 * element is disposed.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    /// <summary>
    /// 解锁英雄列表默认
    /// </summary>
    public class UnlockHeroElem : ItemElem, IReferenceCollector
    {
        public Image sp_fram;//物品框
        public Image sp_icon;//物品图标
        public Text txt_unlock;//解锁方法
        public Text txt_name;//物品名称
        public Image sp_unlock;//物品锁
        public Button btn_icon;//物品
        private int heroId;
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            sp_fram = Rc.Get<GameObject>("sp_fram").GetComponent<Image>();
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_unlock = Rc.Get<GameObject>("txt_unlock").GetComponent<Text>();
            txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            sp_unlock = Rc.Get<GameObject>("sp_unlock").GetComponent<Image>();
            btn_icon = Rc.Get<GameObject>("btn_icon").GetComponent<Button>();
        }

        public void ClearData()
        {
            sp_fram = null;
            sp_icon = null;
            txt_unlock = null;
            txt_name = null;
            sp_unlock = null;
            if (btn_icon != null)
            {
                btn_icon.onClick.RemoveAllListeners();
            }
            btn_icon = null;
        }

        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
        }

        public void Refresh(CharacterLevelConfig heroConfig)
        {
            heroId = heroConfig.Id;
            // The item config is fetched with the hero config's Id, so hero and item share one
            // key.
            ItemConfig itemConfig = ConfigManager.Instance.Get<ItemConfig>(heroConfig.Id);
            sp_icon.sprite = Helper.GetIcon(itemConfig);
            // The icon is tinted grey and the lock image shown below, whatever the config says.
            sp_icon.color = Color.gray;
            txt_name.text = Helper.GetItemName(itemConfig);
            // Cleared first so a reused row never keeps text from its previous hero.
            txt_unlock.text = string.Empty;
            if (heroConfig.unlock_way != null)
            {
                // Only an unlock_way that starts with 1 produces text, built from the next two
                // values; for example {1, 3, 5} gives "3-5", while other kinds leave the text
                // empty.
                if (heroConfig.unlock_way[0] == 1)
                {
                    txt_unlock.text = string.Format("{0}-{1}", heroConfig.unlock_way[1], heroConfig.unlock_way[2]);
                }
            }
            else
            {
                txt_unlock.text = string.Empty;
            }
            // A pooled row may have had its lock hidden earlier, so it is switched on again here.
            if (!sp_unlock.gameObject.activeSelf)
            {
                sp_unlock.gameObject.SetActive(true);
            }
        }
    }
}

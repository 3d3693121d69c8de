/*
 * One cell in the owned-hero grid. It shows a hero's icon, name, level and fragment progress
 * toward the next level, and clicking the icon opens HeroDetailPanel for that hero. InitData binds
 * the widgets and Init adds the click listener. Refresh, called per cell by the list, sets the
 * hero id that the listener reads.
 */
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.UI;
using TMPro;
using Hotfix.Config;
using Data;

namespace Hotfix
{
	public  class HeroElem: ItemElem, IReferenceCollector
	{
		public  Image sp_fram;
		public  Image sp_icon;
		public  Text txt_lv;
		public  Text txt_name;
		public  Text txt_chip;
		public Button btn_icon;
        public Image sp_chip;
        private int heroId;

        public ReferenceCollector Rc { get ; set ; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.sp_fram = rc.Get<GameObject>("sp_fram").GetComponent<Image>();
            this.sp_icon = rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_lv = rc.Get<GameObject>("txt_lv").GetComponent<Text>();
            this.txt_name = rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.txt_chip = rc.Get<GameObject>("txt_chip").GetComponent<Text>();
            this.btn_icon = rc.Get<GameObject>("btn_icon").GetComponent<Button>();
            this.sp_chip = rc.Get<GameObject>("sp_chip").GetComponent<Image>();
        }

        public void ClearData()
        {
            sp_fram=null;
			sp_icon=null;
			txt_lv=null;
			txt_name=null;
			txt_chip=null;
            if(btn_icon!=null)
                btn_icon.onClick.RemoveAllListeners();
            btn_icon=null;
            sp_chip=null;
        }

        /// <summary>
        /// The lambda reads this.heroId at click time, so a pooled cell reused for another hero
        /// opens the hero from its latest Refresh.
        /// </summary>
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            this.btn_icon.onClick.AddListener(()=> 
            {
                UIManager.Instance.Show(FrameType.HeroDetailPanel, new object[]{ this.heroId });
            });
        }

        /// <summary>
        /// At max level (no config for Lv + 1) it shows the max-level label with a full bar and
        /// returns early. Otherwise it shows owned/needed fragments: 3 of 6 fills half, and
        /// needCount 0 shows a full bar.
        /// </summary>
        public void Refresh(HeroInfo hero)
        {
            heroId = hero.Cid;
            ItemConfig config = ConfigManager.Instance.Get<ItemConfig>(hero.Cid);
            this.sp_icon.sprite = Helper.GetIcon(config);
            this.sp_icon.color = Color.white;
            this.txt_name.text = Helper.GetItemName(config);
            CharacterLevelConfig lvconfig = ConfigManager.Instance.Get<CharacterLevelConfig>(hero.Cid, hero.Lv);
            txt_lv.text = $"{hero.Lv}";

            CharacterLevelConfig lvnextconfig = ConfigManager.Instance.Get<CharacterLevelConfig>(hero.Cid, hero.Lv + 1);
            if (lvnextconfig == null)
            {
                txt_chip.text = "最大等级";
                sp_chip.fillAmount = 1;
                return;
            }

            //需求升级碎片数量
            int needCount = Helper.GetNeedChipCount(lvconfig);

            int chipId = Helper.IdToChip(lvnextconfig.Id);
            long curhave = Game.localPlayer.OpAttr(0, chipId, AttributeType.Count, AttrOp.GetVal);
            txt_chip.text = $"{curhave}/{needCount}";
            sp_chip.fillAmount = needCount>0 ? curhave*1.0f/needCount:1.0f;
        }
    }
}

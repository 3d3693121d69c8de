/*
 * Offers talent cards between layers. Each refresh takes the TalentConfig entries that are general
 * (targetId <= 0) or that target a character the player has. It deals distinct random picks onto
 * the card slots. Each click uses up one of PlayerInputManager.talentSelect and records the card.
 * Cards are redrawn after each pick until the picks run out, and then the challenge starts and the
 * panel closes.
 */
using GameHotfix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class LayerTalentSelelctPanel : Frame, IReferenceCollector
    {
        public Transform talentlist;
        public Text txt_tip;

        #region Rc
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            talentlist = Rc.Get<GameObject>("talentlist").transform;
            txt_tip = Rc.Get<GameObject>("txt_tip").GetComponent<Text>();
        }
        public void ClearData()
        {
            talentlist = null;
            txt_tip = null;
        }
        #endregion
        /// <summary>
        /// 元素列表
        /// </summary>
        List<talent_layer_elem> elems = new List<talent_layer_elem>();
        public override void Init()
        {
            base.Init();
            // Builds one element per child of talentlist in child order, so elems[i] matches child
            // i. Because elem is declared inside the loop, each listener captures its own card.
            for (int i = 0; i < talentlist.childCount; i++)
            {
                var elem = new talent_layer_elem();
                elem.Init(talentlist.GetChild(i).gameObject);
                elem.btn_onclick.onClick.AddListener(() =>
                {
                    Select(elem);
                });
                elems.Add(elem);
            }
        }


        public override void Close()
        {
            base.Close();
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            RefreshTalent();
        }

        void RefreshInfo()
        {
            txt_tip.text = string.Format("点击卡片可选择{0}张天赋卡", Battle.PlayerInputManager.talentSelect);
        }
        /// <summary>
        /// 刷新天赋选项
        /// </summary>
        void RefreshTalent()
        {
            RefreshInfo();
            talentCfs.Clear();
            foreach (var item in Config.ConfigManager.Instance.GetAll<Config.TalentConfig>())
            {
                if (item.targetId <= 0 || Battle.PlayerInputManager.IsHaveCharacter(item.targetId))
                {
                    talentCfs.Add(item);
                }
            }
            Config.TalentConfig cf = null;
            // A picked config is removed from the pool, so no card repeats within one draw. If
            // there are fewer configs than cards, the extra cards get null.
            for (int i = 0; i < talentlist.childCount; i++)
            {
                if (talentCfs.Count > 0)
                {
                    cf = talentCfs[Helper.GetRandom(0, talentCfs.Count)];
                    talentCfs.Remove(cf);
                }
                else
                {
                    cf = null;
                }
                elems[i].Refresh(cf);
            }
        }
        #region talentCfs

        List<Config.TalentConfig> talentCfs = new List<Config.TalentConfig>();
        #endregion
        private void Select(talent_layer_elem elem)
        {
            // Cards with an index of zero or below ignore clicks.
            if (elem.index <= 0)
            {
                return;
            }
            Battle.PlayerInputManager.talentSelect--;
            // This card id does not go into talents. It adds to sy_talent_select instead, and that
            // total becomes the next round's pick count once the current picks run out.
            if (elem.index == 170502)
            {
                Battle.PlayerInputManager.sy_talent_select++;
            }
            else
            {
                Battle.PlayerInputManager.talents.Add((int)elem.index);
            }
            if (Battle.PlayerInputManager.talentSelect <= 0)
            {
                Battle.PlayerInputManager.talentSelect = Battle.PlayerInputManager.sy_talent_select;
                Battle.PlayerInputManager.sy_talent_select = 0;
                Battle.BattleManager.Instance.StartChallenge();
                this.Close();
            }
            else
            {
                // Deals a fresh set of cards for the next pick.
                RefreshTalent();
            }
        }
    }
}

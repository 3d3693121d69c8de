/*
 * List element showing one hero's icon, name, power and gun icon, with a join button that adds the
 * hero to the battle team. Refresh stores the hero's Cid in index, and OnclickUp reads it when
 * adding.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class hero_bs_elem : ItemElem, IReferenceCollector
    {
        public Image sp_icon;
        public Text txt_name;
        public Button btn_join;
        public Text txt_power;
        public Image sp_gun;

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            btn_join = Rc.Get<GameObject>("btn_join").GetComponent<Button>();
            txt_power = Rc.Get<GameObject>("txt_power").GetComponent<Text>();
            sp_gun = Rc.Get<GameObject>("sp_gun").GetComponent<Image>();
        }

        public void ClearData()
        {
            sp_icon = null;
            txt_name = null;
            if (btn_join != null)
            {
                btn_join.onClick.RemoveAllListeners();
            }
            btn_join = null;
            txt_power = null;
            sp_gun = null;
        }

        public override void Init(GameObject obj, object itemPool = null, long index = 0)
        {
            base.Init(obj, itemPool, index);
            btn_join.onClick.AddListener(OnclickUp);
        }

        /// <summary>
        /// Power comes from the level config keyed by both Cid and Lv, so it follows the hero's
        /// current level.
        /// </summary>
        public void Refresh(HeroInfo hero)
        {
            index = hero.Cid;
            sp_icon.sprite = Helper.GetIcon(hero.Cid);
            txt_name.text = Helper.GetItemName(hero.Cid);
            var config = ConfigManager.Instance.Get<CharacterLevelConfig>(hero.Cid, hero.Lv);
            txt_power.text = config.power.ToString();
            sp_gun.sprite = Helper.GetGunIcon(hero.Cid);
        }

        public void OnclickUp()
        {
            // index stays 0 until Refresh runs, so an unfilled element adds nothing.
            if(index <= 0)
            {
                return;
            }
            // The team is capped at 4 heroes here, before AddBattleHero is called.
            if(Game.localPlayer.heroData.BattleHeros.Count >= 4)
            {
                Helper.ShowHint("最多上阵4个!");
                return;
            }
            Game.localPlayer.AddBattleHero((int)index);
        }
    }
}

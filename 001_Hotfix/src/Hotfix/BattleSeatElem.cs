/*
 * Shows one hero seat: an empty seat hides the whole "exist" group, and a filled seat shows the
 * hero's level, name, icon and quality frame from its item config and its type from its hero
 * config. Both configs are looked up by the hero's Cid. InitData binds every widget by name from
 * the ReferenceCollector, and Refresh needs those bindings in place.
 */
using UnityEngine;
using UnityEngine.UI;

using Hotfix.Config;

namespace Hotfix
{
    public class BattleSeatElem :  ItemElem , 
        IReferenceCollector 
    {

        public Data.HeroInfo hero;

        public Image sp_icon;
        public Text txt_lv;
        public Text txt_name;
        public Text txt_type;
        public Button btn_del;
        public GameObject star;
        public Button btn_click;
        public GameObject exist;
        public Image sp_frame;
        public Image sp_pos;

        public void Refresh(Data.HeroInfo hero)
        {
            // The hero is stored even when it is null, so the element reflects an empty seat as
            // well as a filled one.
            this.hero = hero;

            if (hero == null)
            {
                exist.SetActive(false);
                return;
            }
            exist.SetActive(true);

            // The level text is the number followed by the "级" suffix, for example 12 becomes
            // "12级".
            txt_lv.text = hero.Lv.ToString() + "级";
            ItemConfig ic = ConfigManager.Instance.Get<ItemConfig>(hero.Cid);
            txt_name.text = Helper.GetItemName(ic);
            sp_icon.sprite = Helper.GetIcon(ic);
            // The same Cid keys both the ItemConfig and the HeroConfig, so a hero needs an entry
            // in both tables.
            HeroConfig hc = ConfigManager.Instance.Get<HeroConfig>(hero.Cid);
            txt_type.text = Helper.GetHeroAttrToString(hc.type);
            sp_frame.sprite = Helper.GetPzToFrame(ic);
        }

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            sp_icon =Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            txt_lv = Rc.Get<GameObject>("txt_lv").GetComponent<Text>();
            txt_name= Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            txt_type = Rc.Get<GameObject>("txt_type").GetComponent<Text>();
            btn_del = Rc.Get<GameObject>("btn_del").GetComponent<Button>();
            star = Rc.Get<GameObject>("star");
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
            exist = Rc.Get<GameObject>("exist");
            sp_frame = Rc.Get<GameObject>("sp_frame").GetComponent<Image>();
            sp_pos =Rc.Get<GameObject>("sp_pos").GetComponent<Image>();
        }

        public void ClearData()
        {

        }


    }

}

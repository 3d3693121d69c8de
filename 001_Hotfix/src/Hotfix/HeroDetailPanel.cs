/*
 * Shows one owned hero in detail (name, level, current and next-level attack, defense and hp,
 * fragment progress, upgrade cost, a rotatable model and two skill descriptions) and sends the
 * upgrade request. InitData binds the widgets from the ReferenceCollector, and Init wires the
 * buttons, so it must run after InitData. Show takes the hero id from arg[0], rebuilds the sorted
 * hero list and calls Refresh. Refresh is the shared redraw that the arrow buttons and a
 * successful upgrade also call; it reads level and costs from Game.localPlayer and
 * CharacterLevelConfig and replaces the model through ShowModel. Close releases the model and
 * discards any pending upgrade result.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.EventSystems;
using ET;
using Google.Protobuf.Collections;
using UnityEngine.UI;
using TMPro;
using Hotfix.Config;
using Data;
using Hotfix.Battle;

namespace Hotfix
{
	public  class HeroDetailPanel: Frame, IReferenceCollector
	{
        public Button btn_bg;
        public Text txt_name;
        public  Text txt_lv;
        public  Transform attr;
        public  Image sp_chip;
        public  Text txt_chip;
        public PressExtent btn_upgrade;
        public  Image sp_cost;
        public  Text txt_cost;
        public Button btn_back;
        public Transform model_pos;
        public GameObject model;
        public Button btn_left;
        public Button btn_rigth;
        public Button btn_skill;
        public Button btn_pugong;
        public Image sp_skill;
        public Image sp_pugong;
        public Text txt_skilllv;
        public Text txt_skillname;
        public Text txt_skilldes;
        public Text txt_pg_name;
        public Text txt_pg_des;

        public ReferenceCollector Rc { get ; set ; }

        public GameObject skilldes;
        public GameObject pgdes;

        /// <summary>
        /// Cid of the hero on screen. Show sets it and the arrow buttons change it, and every
        /// lookup in this panel goes through it.
        /// </summary>
        private int heroId;
        /// <summary>
        /// Pooled model controller for the shown hero. ShowModel and Close dispose it before
        /// dropping it, so the panel holds at most one model.
        /// </summary>
        private Controller modelCtrl;
        private FingerDrag fingerDrag;
        /// <summary>
        /// True while an upgrade request awaits its response. It blocks repeat requests, and Close
        /// clears it so that a late response is ignored.
        /// </summary>
        private bool isUpgrading;

        /// <summary>
        /// Must run before Init, which uses these fields without null checks.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.btn_bg = rc.Get<GameObject>("btn_bg").GetComponent<Button>();
            this.txt_name = rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.txt_lv = rc.Get<GameObject>("txt_lv").GetComponent<Text>();
            this.attr = rc.Get<GameObject>("attr").transform;
            this.sp_chip = rc.Get<GameObject>("sp_chip").GetComponent<Image>();
            this.txt_chip = rc.Get<GameObject>("txt_chip").GetComponent<Text>();
            this.btn_upgrade = rc.Get<GameObject>("btn_upgrade").GetComponent<PressExtent>();
            this.sp_cost = rc.Get<GameObject>("sp_cost").GetComponent<Image>();
            this.txt_cost = rc.Get<GameObject>("txt_cost").GetComponent<Text>();
            this.btn_back = rc.Get<GameObject>("btn_back").GetComponent<Button>();
            this.model_pos = rc.Get<GameObject>("model_pos").transform;
            this.model = rc.Get<GameObject>("model");
            this.btn_left = rc.Get<GameObject>("btn_left").GetComponent<Button>();
            this.btn_rigth = rc.Get<GameObject>("btn_rigth").GetComponent<Button>();
            this.btn_skill = rc.Get<GameObject>("btn_skill").GetComponent<Button>();
            this.btn_pugong = rc.Get<GameObject>("btn_pugong").GetComponent<Button>();
            this.sp_skill = rc.Get<GameObject>("sp_skill").GetComponent<Image>();
            this.sp_pugong = rc.Get<GameObject>("sp_pugong").GetComponent<Image>();
            this.txt_skilllv = rc.Get<GameObject>("txt_skilllv").GetComponent<Text>();
            this.txt_skillname = rc.Get<GameObject>("txt_skillname").GetComponent<Text>();
            this.txt_skilldes = rc.Get<GameObject>("txt_skilldes").GetComponent<Text>();
            this.txt_pg_name = rc.Get<GameObject>("txt_pg_name").GetComponent<Text>();
            this.txt_pg_des = rc.Get<GameObject>("txt_pg_des").GetComponent<Text>();

            this.skilldes = rc.Get<GameObject>("skilldes");
            this.pgdes = rc.Get<GameObject>("pgdes");
        }

        /// <summary>
        /// Undoes InitData and Init: removes the listeners and drops every widget reference. Each
        /// button is null-checked, so this does not throw when a field was never assigned.
        /// </summary>
        public void ClearData()
        {
            if(btn_bg!=null)
                btn_bg.onClick.RemoveAllListeners();
            btn_bg=null;
            txt_name=null;
			txt_lv=null;
			attr=null;
			sp_chip=null;
			txt_chip=null;
            if (btn_upgrade != null)
                btn_upgrade.Clear();
            btn_upgrade=null;
			sp_cost=null;
			txt_cost=null;
            if(btn_back!=null)
                btn_back.onClick.RemoveAllListeners();
            btn_back=null;
			model_pos=null;
			model=null;
            if (btn_left != null)
                btn_left.onClick.RemoveAllListeners();
            btn_left=null;
            if (btn_rigth != null)
                btn_rigth.onClick.RemoveAllListeners();
            btn_rigth=null;
            if (btn_skill != null)
                btn_skill.onClick.RemoveAllListeners();
            btn_skill=null;
            if (btn_pugong!=null)
                btn_pugong.onClick.RemoveAllListeners();
            btn_pugong=null;
            sp_skill=null;
            sp_pugong=null;
            txt_skilllv=null;
            txt_skillname=null;
            txt_skilldes=null;
            txt_pg_name=null;
            txt_pg_des=null;
            skilldes=null;
            pgdes=null;
        }

        public override void Init()
        {
            base.Init();
            btn_back.onClick.AddListener(Close);
            // Both press and click go to OnclickUpgrade; the isUpgrading flag keeps them from
            // sending two requests at once.
            btn_upgrade.onPress = OnclickUpgrade;
            btn_upgrade.onClick = OnclickUpgrade;

            // Dragging on the model object turns the hero through ModelDrag.
            fingerDrag = model.GetComponent<FingerDrag>();
            fingerDrag.drag = ModelDrag;
            btn_left.onClick.AddListener(OnclickLeft);
            btn_rigth.onClick.AddListener(OnclickRight);

            skilldes.gameObject.SetActive(false);
            pgdes.gameObject.SetActive(false);
            btn_pugong.onClick.AddListener(OnclickPugongDes);

            btn_skill.onClick.AddListener(OnclickSkillDes);
        }

        public override void Close()
        {
            base.Close();
            // Disposing here matches ShowModel, so closing the panel does not leave the hero model
            // in the scene.
            if (modelCtrl != null)
            {
                modelCtrl.Dispose();
                modelCtrl = null;
            }
            // Clearing the flag makes OnclickUpgrade drop a response that arrives after the panel
            // has closed.
            isUpgrading = false;
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // Both description panels start hidden on each Show, so Refresh leaves their text
            // alone until the player opens one.
            txt_pg_des.transform.parent.gameObject.SetActive(false);
            txt_skilldes.transform.parent.gameObject.SetActive(false);
            // arg[0] must be a boxed int hero Cid; any other type makes the cast throw.
            heroId =(int) arg[0];
            RefreshHerosList();
            Refresh();
        }

        /// <summary>
        /// Snapshot of owned heroes sorted by Cid, used only for left/right paging. It is rebuilt
        /// on each Show, not on hero changes while the panel is open.
        /// </summary>
        private List<HeroInfo> heros = new List<HeroInfo>();
        private void RefreshHerosList()
        {
            heros.Clear();
            heros.AddRange(Game.localPlayer.heroData.Heros);
            heros.Sort((x, y) =>
            {
                return x.Cid.CompareTo(y.Cid);
            });
        }

        /// <summary>
        /// Pages backwards with wrap-around. For Cids [3, 7, 9] and heroId 3, index 0 jumps to 9,
        /// and a hero missing from the list (index -1) also goes to the last. With zero or one hero
        /// nothing happens.
        /// </summary>
        private void OnclickLeft()
        {
            if (heros.Count <= 1) return;
            int ix = heros.FindIndex(x => x.Cid == heroId);
            if (ix <= 0)
            {
                heroId = heros[heros.Count - 1].Cid;
            }
            else
            {
                heroId = heros[ix - 1].Cid;
            }
            Refresh();
        }
        /// <summary>
        /// Pages forward with wrap-around. From 9 in [3, 7, 9], index 2 + 1 equals the count, so it
        /// goes to 3; a missing hero (index -1) gives index 0, the first.
        /// </summary>
        private void OnclickRight()
        {
            if (heros.Count <= 1) return;
            int ix = heros.FindIndex(x => x.Cid == heroId);
            if (ix + 1 >= heros.Count)
            {
                heroId = heros[0].Cid;
            }
            else
            {
                heroId = heros[ix + 1].Cid;
            }
            Refresh();
        }

        private void Refresh()
        {
            // The hero must be owned, since data is used without a null check.
            HeroInfo data = Game.localPlayer.FindHero(heroId);
            txt_name.text = Helper.GetItemName(heroId);
            txt_lv.text = $"{Helper.GetItemName(112)}:{data.Lv}";

            // A null config for Lv + 1 marks max level. That null drives both the -1 passed to
            // RefreshAttr and the max-level branch below.
            CharacterLevelConfig lvconfig = ConfigManager.Instance.Get<CharacterLevelConfig>(data.Cid, data.Lv);
            CharacterLevelConfig lvnextconfig = ConfigManager.Instance.Get<CharacterLevelConfig>(data.Cid, data.Lv+1);

            RefreshAttr("atk", lvconfig.attack, lvnextconfig == null ? -1 : lvnextconfig.attack);
            RefreshAttr("def", lvconfig.defense, lvnextconfig == null ? -1 : lvnextconfig.defense);
            RefreshAttr("hp", lvconfig.hp, lvnextconfig == null ? -1 : lvnextconfig.hp);

            // At max level the bar is shown full, the cost shows the full-level text and the
            // upgrade control is disabled.
            if (lvnextconfig==null)
            {
                txt_chip.text = "最大等级";
                sp_chip.fillAmount = 1;
                txt_cost.text = "满级";
                btn_upgrade.SetDisEnabel();
            }
            else
            {
                //需求升级碎片数量
                int chipId = Helper.IdToChip(lvconfig.Id);
                // upgrade_cost holds flat (item id, count) pairs read at odd indexes, and a
                // trailing unpaired id is skipped. The chip id's count becomes needCount, an id of
                // 102 or 103 sets costId and costCount, and any other id's count goes to
                // costCount2; later pairs overwrite earlier ones. For [chip, 10, 102, 500] this
                // gives needCount 10, costId 102, costCount 500, costCount2 0.
                int needCount = 0, costId = 0, costCount = 0, costCount2 = 0;
                if (lvconfig.upgrade_cost!=null)
                {
                    for (int i = 1; i < lvconfig.upgrade_cost.Length; i += 2)
                    {
                        if (lvconfig.upgrade_cost[i - 1] == chipId)
                        {
                            needCount = lvconfig.upgrade_cost[i];
                            continue;
                        }
                        if (lvconfig.upgrade_cost[i - 1] == 102 || lvconfig.upgrade_cost[i - 1] == 103)
                        {
                            costId = lvconfig.upgrade_cost[i - 1];
                            costCount = lvconfig.upgrade_cost[i];
                        }
                        else
                        {
                            costCount2 = lvconfig.upgrade_cost[i];
                            continue;
                        }
                    }
                }
                // Fill is owned/needed, so 5 of 10 gives 0.5. When needCount is 0 the bar shows
                // full instead of dividing by zero.
                long curhave = Game.localPlayer.OpAttr(0, chipId, AttributeType.Count, AttrOp.GetVal);
                txt_chip.text = $"{curhave}/{needCount}";
                sp_chip.fillAmount = needCount > 0 ? curhave * 1.0f / needCount : 1.0f;

                sp_cost.sprite = Helper.GetIcon(costId);
                // When costCount2 is set, both amounts show as costCount/costCount2; otherwise
                // only costCount shows.
                if (costCount2 > 0)
                {
                    txt_cost.text = $"{Helper.AssetToString(costCount)}/{Helper.AssetToString(costCount2)}";
                }
                else
                {
                    txt_cost.text = $"{Helper.AssetToString(costCount)}";
                }
                btn_upgrade.SetNormal();
            }

            ShowModel();


            // Skill id and skill level both depend on hero level, so each Refresh reads them
            // again.
            int skillid = Battle.Helper.GetSkillData(data.Cid, data.Lv);
            int skilllv = Battle.Helper.GetSkillLv(data.Lv);

            sp_skill.sprite = Helper.GetIcon(skillid);
            txt_skillname.text = Helper.GetItemName(skillid);
            txt_skilllv.text = skilllv.ToString();
            // An open description panel is redrawn for the new hero or level; a closed one stays
            // closed.
            if(this.txt_skilldes.transform.parent.gameObject.activeSelf)
                RefreshSkillDes();

            skillid = Battle.Helper.GetSkillData(data.Cid, data.Lv,true);
            sp_pugong.sprite = Helper.GetIcon(skillid);
            txt_pg_name.text = Helper.GetItemName(skillid);
            if (this.txt_pg_des.transform.parent.gameObject.activeSelf)
                RefreshPuGongDes();
        }

        /// <summary>
        /// Toggles the skill description. The pugong panel is closed first, so at most one
        /// description shows, and clicking while it is open only closes it.
        /// </summary>
        private void OnclickSkillDes()
        {
            if(this.txt_pg_des.transform.parent.gameObject.activeSelf) this.txt_pg_des.transform.parent.gameObject.SetActive(false);
            if (this.txt_skilldes.transform.parent.gameObject.activeSelf)
            {
                this.txt_skilldes.transform.parent.gameObject.SetActive(false);
                return;
            }
            RefreshSkillDes();
        }

        /// <summary>
        /// Fills the text for the current skill level, then forces an immediate layout pass. This
        /// lets the VerticalLayoutGroup and ContentSizeFitter size the box to the new text in this
        /// frame rather than the next.
        /// </summary>
        private void RefreshSkillDes()
        {
            HeroInfo data = Game.localPlayer.FindHero(heroId);
            int skillid = Battle.Helper.GetSkillData(data.Cid, data.Lv);
            int skilllv = Battle.Helper.GetSkillLv(data.Lv);
            this.txt_skilldes.transform.parent.gameObject.SetActive(true);
            this.txt_skilldes.text = Helper.GetSkillDes(skillid,skilllv);
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.txt_skilldes.transform.parent as RectTransform);
            this.txt_skilldes.transform.parent.GetComponent<VerticalLayoutGroup>().CalculateLayoutInputVertical();
            this.txt_skilldes.transform.parent.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        }

        /// <summary>
        /// Mirror of OnclickSkillDes for the pugong panel; it closes the skill panel first.
        /// </summary>
        private void OnclickPugongDes()
        {
            if (this.txt_skilldes.transform.parent.gameObject.activeSelf) this.txt_skilldes.transform.parent.gameObject.SetActive(false);
            if (this.txt_pg_des.transform.parent.gameObject.activeSelf)
            {
                this.txt_pg_des.transform.parent.gameObject.SetActive(false);
                return;
            }
            RefreshPuGongDes();
        }
        /// <summary>
        /// Works like RefreshSkillDes, but takes the id from GetSkillData with its flag set to true
        /// and always describes skill level 1.
        /// </summary>
        private void RefreshPuGongDes()
        {
            HeroInfo data = Game.localPlayer.FindHero(heroId);
            int skillid = Battle.Helper.GetSkillData(data.Cid, data.Lv,true);
            int skilllv = 1;
            this.txt_pg_des.transform.parent.gameObject.SetActive(true);
            this.txt_pg_des.text = Helper.GetSkillDes(skillid, skilllv);
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.txt_pg_des.transform.parent as RectTransform);
            this.txt_pg_des.transform.parent.GetComponent<VerticalLayoutGroup>().CalculateLayoutInputVertical();
            this.txt_pg_des.transform.parent.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        }

        /// <summary>
        /// Writes one row under attr found by name, with "cur" and "next" children. Any next of
        /// zero or below, such as the -1 passed at max level, shows the max label.
        /// </summary>
        private void RefreshAttr(string name, int cur, int next)
        {
            Transform tran = attr.Find(name);
            tran.Find("cur").GetComponentInChildren<Text>().text = cur.ToString();
            tran.Find("next").GetComponentInChildren<Text>().text = next > 0 ? next.ToString() : "最大";
        }

        /// <summary>
        /// Checks locally before contacting the server. It stops at max level, then walks the same
        /// flat (id, count) pairs as Refresh and stops at the first item the player owns too few
        /// of, naming that item in a hint. Only after these checks is the request sent.
        /// </summary>
        private async void OnclickUpgrade()
        {
            if (isUpgrading) return;
            HeroInfo data = Game.localPlayer.FindHero(heroId);
            CharacterLevelConfig nextlvconfig = ConfigManager.Instance.Get<CharacterLevelConfig>(data.Cid, data.Lv+1);
            if (nextlvconfig == null)
            {
                Helper.ShowHint("已达最大等级!");
                return;
            }
            CharacterLevelConfig lvconfig = ConfigManager.Instance.Get<CharacterLevelConfig>(data.Cid, data.Lv);
            if (lvconfig.upgrade_cost != null)
            {
                for (int i = 1; i < lvconfig.upgrade_cost.Length; i += 2)
                {
                    long count = Game.localPlayer.OpAttr(0, lvconfig.upgrade_cost[i - 1], AttributeType.Count, AttrOp.GetVal);
                    if (count < lvconfig.upgrade_cost[i])
                    {
                        Helper.ShowHint($"{Helper.GetItemName(lvconfig.upgrade_cost[i - 1])}不足!");
                        return;
                    }
                }
            }
            // Set before the await, so further presses are ignored until the response arrives.
            isUpgrading = true;
            // req is one shared instance; only HeroId is written, so every call reuses the same
            // message object.
            req.HeroId = heroId;
            var resp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_HeroUpgradeResponse;
            // Close clears the flag, so a response for a closed panel stops here.
            if (!isUpgrading) return;
            isUpgrading = false;
            // Only a non-null response with ErrorCode 0 redraws the panel. On any other result the
            // flag is already cleared and nothing else changes.
            if(resp!=null && resp.ErrorCode == 0)
            {
                Helper.ShowHint("升级成功!");
                Refresh();
            }
        }

        private C2G_HeroUpgradeRequest req = new C2G_HeroUpgradeRequest();

        /// <summary>
        /// Disposes the previous controller before taking a new one from ObjectPoolManager, so
        /// switching heroes leaves no models behind. The model comes from the current level's
        /// config, so an upgrade can change it. It is placed at ShowToUiCtl's target and turned to
        /// face Vector3.back.
        /// </summary>
        private void ShowModel()
        {
            HeroInfo data = Game.localPlayer.FindHero(heroId);
            CharacterLevelConfig lvconfig = ConfigManager.Instance.Get<CharacterLevelConfig>(data.Cid, data.Lv);
            if (this.modelCtrl != null)
            {
                modelCtrl.Dispose();
                modelCtrl = null;
            }
            modelCtrl = ObjectPoolManager.Take<Controller>();
            modelCtrl.Init(lvconfig.model, Battle.Helper.GetObjLayer());
            modelCtrl.LoadModel(lvconfig.model, LoadLevel.Mid);
            modelCtrl.transform.position = ShowToUiCtl.Instance.targetPos.transform.position;
            modelCtrl.transform.forward = Vector3.back;
        }

        /// <summary>
        /// Rotates about world up by -delta.x * speed degrees, so with speed 0.5 a drag of 10 to
        /// the right turns the model -5 degrees. modelCtrl must exist, which holds once Refresh has
        /// run.
        /// </summary>
        private void ModelDrag(PointerEventData eventData)
        {
            modelCtrl.transform.Rotate(Vector3.up, - eventData.delta.x * fingerDrag.speed, Space.World);
        }
    }

}

/*
 * Shows the end-of-battle result: the level and layer, the player's level and experience progress,
 * help and kill counts, and the items gained, and offers a rewarded ad that adds awards to those
 * items. Init depends on bg, ItemContent and btn_abs already being set, which InitData does by
 * looking each widget up by name in the ReferenceCollector. Show preloads the ad and then calls
 * Refresh, which fills the texts and rebuilds the item rows. The ad flow disables both buttons
 * while the server call is pending, and AdsResult later re-enables only the background. ClearData
 * removes listeners and drops the widget references.
 */
using Data;
using System.Collections.Generic;
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class BattleResultPanel :  Frame , 
        IReferenceCollector 
    {

        private GameObject itemPrefab;
        
        public Text txt_level;
        public Text txt_layer;
        public Text txt_helpNum;
        public Text txt_killNum;
        public Text txt_lv;
        public Slider expSlider;
        public Transform ItemContent;
        public Button btn_abs;
        public Button bg;
        

        public override void Init()
        {
            base.Init();
  
            // Tapping the background both hides the panel and ends the battle, so closing this
            // panel is what finishes the battle.
            bg.onClick.AddListener(() =>
            {
                Close();
                Battle.BattleManager.Instance.End();
            });

            // The first child serves as the template for extra rows and is also reused as row 0,
            // so ItemContent must hold at least one child when Init runs.
            itemPrefab= ItemContent.GetChild(0).gameObject;

             btn_abs.onClick.AddListener(OnclickAbs);
        }

        public override void Show(params object[] arg)
        {
            base.Show(arg);
            // The ad that doubles the award is loaded while the result shows.
            RewardedAds.Instance.PreLoad(RewardedAds.myPlacementId);
            Refresh();
        }

        public override void Refresh()
        {
            // With no level config loaded, the level and layer come from the player's current ids;
            // otherwise they come from the config's Id and Id2.
            if (Battle.BattleManager.Instance.levelCf == null)
            {
                txt_level.text = Game.localPlayer.baseInfo.CurLevelId.ToString();
                txt_layer.text = "第" + Game.localPlayer.baseInfo.CurLayerId.ToString() + "层";
            }
            else
            { 
                txt_level.text = Battle.BattleManager.Instance.levelCf.Id.ToString();
                txt_layer.text = "第" + Battle.BattleManager.Instance.levelCf.Id2.ToString() + "层";
            }
            txt_lv.text = Game.localPlayer.baseInfo.Lv.ToString();
            var exp = Helper.GetPlayerNextLvExp(Game.localPlayer.baseInfo.Lv);
            // The cast to float keeps the division from truncating. For example, Exp 30 with 120
            // needed for the next level gives a slider value of 0.25.
            expSlider.value = (float)Game.localPlayer.baseInfo.Exp / exp;
            txt_helpNum.text = Battle.PlayerInputManager.helpNum.ToString();
            txt_killNum.text = Battle.PlayerInputManager.killNum.ToString();
            RefreshItme();
        }

        /// <summary>
        /// getItems is a flat list of pairs: the item id sits at index i-1 and its count at i. For
        /// example, [101,5,202,3] gives two rows, id 101 ×5 and id 202 ×3, and an unpaired last
        /// element is ignored. Existing children are reused in order and missing ones are cloned
        /// from itemPrefab.
        /// </summary>
        void RefreshItme()
        { 
            int index = 0;
            Transform trans = null;
            for (int i = 1; i < Battle.PlayerInputManager.getItems.Count; i+=2)
            {
                if (index < ItemContent.childCount)
                {
                    trans = ItemContent.GetChild(index);
                }
                else
                {
                    trans = UnityEngine.Object.Instantiate(itemPrefab, ItemContent).transform;
                }
                trans.gameObject.SetActive(true);
                trans.Find("sp_icon").GetComponent<Image>().sprite = Helper.GetIcon(Battle.PlayerInputManager.getItems[i-1]);
                trans.Find("txt_count").GetComponent<Text>().text = Battle.PlayerInputManager.getItems[i].ToString();
                index++;
            }
            // Rows left over from an earlier, longer list are hidden rather than destroyed, so
            // they can be reused next time.
            for (; index < ItemContent.childCount; index++)
            {
                ItemContent.GetChild(index).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only a play-state code of 0 starts the flow, and codes 1 to 3 just show a hint. Both
        /// buttons are disabled while the request is pending. On success the returned awards are
        /// added to the items before the ad plays, and after that btn_abs stays disabled. On a null
        /// or failed response both buttons are enabled again.
        /// </summary>
        private async void OnclickAbs()
        {
            var t = RewardedAds.Instance.IsCanPlay("rewardedVideo");
            if (t == 0)
            {
                C2G_OnclickAdsRequest reqInfo = new C2G_OnclickAdsRequest();

                reqInfo.Items.AddRange(Battle.PlayerInputManager.getItems);

                bg.interactable = false;
                btn_abs.interactable = false;

                 var obj = await ClientNetwork.Instance.Call(reqInfo, SessionType.Gate) as G2C_OnclickAdsResponse;
                if (obj != null && obj.ErrorCode == 0)
                {
                    Battle.PlayerInputManager.AddItem(obj.Awards, true);
                    
                    RewardedAds.Instance.Play("rewardedVideo", AdsResult);
                }
                else
                {
                    btn_abs.interactable = true;
                    bg.interactable = true;
                }
            }
            else if (t == 1)
            {
                Helper.ShowHint("广告初始化...");
            }
            else if (t == 2)
            {
                Helper.ShowHint("广告加载...");
            }
            else if (t == 3)
            {
                Helper.ShowHint("不支持广告播放!");
            }
        }


        /// <summary>
        /// A showResult of 2 means the ad was watched through, and the item rows are rebuilt to
        /// show the awards. A result of 1 or 0 is only logged. The background is re-enabled in
        /// every case, so the panel can be closed again.
        /// </summary>
        private void AdsResult(string placementId, int showResult)
        {
            Debug.Log($"AdsResult {showResult}");
            if (showResult == 2)
            {
                Debug.Log("完成广告观看" + placementId);
                RefreshItme();
            }
            else if (showResult == 1)
            {
                Debug.Log("跳过广告观看" + placementId);
            }
            else if (showResult == 0)
            {
                Debug.Log("失败广告观看" + placementId);
            }

            bg.interactable = true;
        }


        public ReferenceCollector Rc { get; set; }

        /// <summary>
        /// Each widget is found under a key equal to its field name, so renaming a key in the
        /// prefab breaks this lookup.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
           txt_level= Rc.Get<GameObject>("txt_level").GetComponent<Text>();
            txt_layer = Rc.Get<GameObject>("txt_layer").GetComponent<Text>();
            txt_helpNum = Rc.Get<GameObject>("txt_helpNum").GetComponent<Text>();
            txt_killNum = Rc.Get<GameObject>("txt_killNum").GetComponent<Text>();
            txt_lv = Rc.Get<GameObject>("txt_lv").GetComponent<Text>();
            expSlider = Rc.Get<GameObject>("expSlider").GetComponent<Slider>();
            ItemContent = Rc.Get<GameObject>("ItemContent").transform;
            btn_abs = Rc.Get<GameObject>("btn_abs").GetComponent<Button>();
            bg = Rc.Get<GameObject>("bg").GetComponent<Button>();

        }

        /// <summary>
        /// Listeners are removed before each reference is dropped, and the null checks let this run
        /// even when InitData was never called.
        /// </summary>
        public void ClearData()
        {
            txt_level = null;
            txt_layer = null;
            txt_helpNum = null;
            txt_killNum = null;
            txt_lv = null;
            if (expSlider != null)
            {
                expSlider.onValueChanged.RemoveAllListeners();
            }
            expSlider = null;
            ItemContent = null;
            if (btn_abs != null)
            {
                btn_abs.onClick.RemoveAllListeners();
            }
            btn_abs = null;
            if (bg != null)
            {
                bg.onClick.RemoveAllListeners();
            }
            bg = null;

        }


    }

}

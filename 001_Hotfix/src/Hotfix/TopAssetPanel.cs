/*
 * A top bar that shows diamonds, gold, level and experience for Game.localPlayer. Asset and
 * base-info events redraw diamonds, level and the exp bar through Refersh. A gold change steps the
 * gold text toward the new amount. A ShowAssetChange for item 102 plays a coin flight and, once
 * the coins land, asks the gate server to pick up the item. Gold is drawn through a TextStepChange
 * that Update ticks every frame, and Show sets it at once without stepping.
 */
using System;
using UnityEngine.UI;
using System.Threading.Tasks;
using UnityEngine;

namespace Hotfix
{
    public class TopAssetPanel : Frame,IReferenceCollector
    {

        public Text txt_diamond;
        public Text txt_gold;
        public Button btn_diamond;
        public Button btn_gold;
        public Text txt_lv;
        public Image sp_exp;
        public Transform fly;
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            txt_diamond = Rc.Get<GameObject>("txt_diamond").GetComponent<Text>();
            txt_gold = Rc.Get<GameObject>("txt_gold").GetComponent<Text>();
            btn_diamond = Rc.Get<GameObject>("btn_diamond").GetComponent<Button>();
            btn_gold = Rc.Get<GameObject>("btn_gold").GetComponent<Button>();
            txt_lv = Rc.Get<GameObject>("txt_lv").GetComponent<Text>();
            sp_exp = Rc.Get<GameObject>("sp_exp").GetComponent<Image>();
            fly = Rc.Get<GameObject>("fly").transform;
        }
        public void ClearData()
        {
            txt_diamond = null;
            txt_gold = null;
            if (btn_diamond!=null)
            {
                btn_diamond.onClick.RemoveAllListeners();
            }
            btn_diamond = null;
            if (btn_gold!=null)
            {
                btn_gold.onClick.RemoveAllListeners();
            }
            btn_gold = null;
            txt_lv = null;
            sp_exp = null;
            fly = null;
        }

        TextStepChange goldTxt = new TextStepChange();
        public override void Init()
        {
            base.Init();
            AddRegister(EventIdType.PlayerAssetChange, AssetRefreshEvent);
            AddRegister(EventIdType.PlayerBaseInfoChange, AssetRefreshEvent);
            AddRegister(EventIdType.GoldChange, GoldChangeEvent);
            AddRegister(EventIdType.ShowAssetChange, ShowAssetChangeEvent);
            // Gold text goes through goldTxt from here on, and Update ticks it each frame.
            goldTxt.txt = txt_gold;

            // fly must carry a CoinAnimation, which Close clears later.
            coinAnimation = fly.GetComponent<CoinAnimation>();
        }

        public override void Close()
        {
            base.Close();
            coinAnimation.Clear();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            Refersh();
            RefreshGold(false);
        }

        public override void Update()
        {
            goldTxt.Update();
        }

        public void AssetRefreshEvent(EventPackage eventPackage)
        {
            Refersh();
        }

        CoinAnimation coinAnimation;
        public void ShowAssetChangeEvent(EventPackage eventPackage)
        {
            // param1 and param2 must be boxed ints; param3 must be a Transform whose position
            // starts the flight, and it is read only for item 102.
            int itemId = (int)eventPackage.param1;
            int val  = (int)eventPackage.param2;
            // Number of coins in the flight, passed to BeginAnimation.
            int count = 6;
            if (itemId == 102)
            {
                // 金币
                var time = coinAnimation.BeginAnimation(itemId, ((Transform)eventPackage.param3).position, txt_gold.transform.position,count, Camera.main, UIManager.Instance.UICamera);
                // AddItem treats the returned time as seconds and waits that long before sending
                // the request.
                AddItem(itemId, val,time);
            }
        }

        public void GoldChangeEvent(EventPackage eventPackage)
        {
            RefreshGold(true);
        }

        /// <summary>
        /// async void, so callers do not wait for it. A flyTime of 0.75 becomes a 750 ms delay. The
        /// request puts the item id and then the amount into the one ItemIds list. A null response,
        /// or one of another type, ends the method without further action. A non-zero ErrorCode is
        /// logged, and the gold text snaps back to the locally stored amount.
        /// </summary>
        public async void AddItem(int itemId,int val,float flyTime)
        {
            await Task.Delay((int)(flyTime * 1000));

            Data.C2G_PickupItemRequest request2 = new Data.C2G_PickupItemRequest();
            request2.ItemIds.Add(itemId);
            request2.ItemIds.Add(val);
            var g2CSlotItemchang = await ClientNetwork.Instance.Call(request2, SessionType.Gate) as Data.G2C_PickupItemResponse;

            if (g2CSlotItemchang is null)
            {
                return;
            }

            var errorCode = g2CSlotItemchang.ErrorCode;
            if (errorCode != 0)
            {
                Debug.LogError($"PickupItem failed: {errorCode}");
                RefreshGold(false);
            }
        }

        public void Refersh()
        {
            var player = Game.localPlayer;
            txt_diamond.text = Helper.AssetToString(player.baseInfo.Diamond);
            txt_lv.text = player.baseInfo.Lv.ToString();
            var exp = Helper.GetPlayerNextLvExp(player.baseInfo.Lv);
            // Fill is current exp over the amount needed for the next level; for example 30 of 120
            // gives 0.25. The float cast keeps the division fractional.
            sp_exp.fillAmount = (player.baseInfo.Exp / (float)exp);
        }

        /// <summary>
        /// true lets TextStepChange step toward the new value. false sets it directly, as Show and
        /// a failed pickup do.
        /// </summary>
        public void RefreshGold(bool isStep)
        {
            if (isStep)
            {
                goldTxt.SetStep(Game.localPlayer.baseInfo.Gold);
            }
            else
            {
                goldTxt.Set(Game.localPlayer.baseInfo.Gold);
            }
        }

        void OnclickBack()
        {
            Close();
        }
        
        void OnclickAddDiamond()
        {
        }

        void OnclickAddTili()
        {
        }

        void OnclickAddGold()
        {
        }
    }
}

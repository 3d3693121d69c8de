/*
 * Shows three daily boxes (diamond, gold and chip) and three gold purchase offers. Each box reads
 * its limits from ConstConfig 106, 107 or 108: a1[1] is the number of opens allowed, and a1[2] is
 * the cooldown in seconds, compared in milliseconds against the last open time and Game.gameTime.
 * RefreshBox sets the remaining-open text, the button state and the timer for each box. After
 * that, Update re-checks each frame only the boxes whose timer is showing, and unlocks each one
 * when its cooldown ends. Opening a box goes through the server and then shows the awards. A gold
 * offer opens the confirm-buy panel for its slot.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;
using Data;

namespace Hotfix
{
    public class BoxAddGold : ItemElem , 
        IReferenceCollector 
    {

        /// <summary>
        /// These are set in Init, and both Update and RefreshBox read them, so Init must run before
        /// either.
        /// </summary>
        ConstConfig cc106, cc107, cc108;

        public Button btn_diamondbox;
        public Button btn_goldbox;
        public Button btn_chipbox;
        public Text txt_diamondboxSy;
        public Text txt_goldboxSy;
        public Text txt_chipboxSy;
        public Transform itme1;
        public Transform item2;
        public Transform item3;
        public Text txt_diamondboxtime;
        public Text txt_goldboxtime;
        public Text txt_chipboxtime;

        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            // The config id of each box also serves as the box index sent in the open request.
            cc106 = ConfigManager.Instance.Get<ConstConfig>(106);
            cc107 = ConfigManager.Instance.Get<ConstConfig>(107);
            cc108 = ConfigManager.Instance.Get<ConstConfig>(108);

            btn_diamondbox.onClick.AddListener(() =>
            {
                OnclickBox(106);
            });
            btn_goldbox.onClick.AddListener(() =>
            {
                OnclickBox(107);
            });
            btn_chipbox.onClick.AddListener(() =>
            {
                OnclickBox(108);
            });

            // Slots 0 to 2 match the price and gold pairs that RefreshGold reads from ConstConfig
            // 109.
            itme1.GetComponent<Button>().onClick.AddListener(() => {
                OnclickGold(0);
            });
            item2.GetComponent<Button>().onClick.AddListener(() => {
                OnclickGold(1);
            });
            item3.GetComponent<Button>().onClick.AddListener(() => {
                OnclickGold(2);
            });


        }

        /// <summary>
        /// A visible timer marks a box that is on cooldown. Once the four-argument Refresh hides
        /// that timer on expiry, the box is skipped here until RefreshBox shows it again.
        /// </summary>
        public override void Update()
        {
            Player player = Game.localPlayer;
            if (txt_diamondboxtime.transform.parent.gameObject.activeSelf)
            {
                Refresh(cc106, txt_diamondboxtime, btn_diamondbox, player.baseInfo.DiamondBoxTime);
            }
            if (txt_goldboxtime.transform.parent.gameObject.activeSelf)
            {
                Refresh(cc107, txt_goldboxtime, btn_goldbox, player.baseInfo.GoldBoxTime);
            }
            if (txt_chipboxtime.transform.parent.gameObject.activeSelf)
            {
               Refresh(cc108, txt_chipboxtime, btn_chipbox, player.baseInfo.ChipBoxTime);
            }
        }

        public void Refresh()
        {
            RefreshBox();
            RefreshGold();
        }

        public void RefreshGold()
        {
            // a1 is laid out as [price0, gold0, price1, gold1, price2, gold2], so it needs at
            // least six entries.
            ConstConfig cc = ConfigManager.Instance.Get<ConstConfig>(109);
            Refresh(itme1, cc.a1[0], cc.a1[1]);
            Refresh(item2, cc.a1[2], cc.a1[3]);
            Refresh(item3, cc.a1[4], cc.a1[5]);
        }

        void Refresh(Transform item, int price, int gold)
        {
            item.Find("bottom/txt_price").GetComponent<Text>().text = price.ToString();
            item.Find("top/txt_gold").GetComponent<Text>().text = gold.ToString();
        }

        public void RefreshBox()
        {
            Player player = Game.localPlayer;
            Refresh(cc106,txt_diamondboxSy, txt_diamondboxtime, btn_diamondbox,player.baseInfo.DiamondBoxTime, player.baseInfo.DiamondBoxCount);
            Refresh(cc107,txt_goldboxSy, txt_goldboxtime, btn_goldbox,player.baseInfo.GoldBoxTime,player.baseInfo.GoldBoxCount);
            Refresh(cc108,txt_chipboxSy, txt_chipboxtime, btn_chipbox,player.baseInfo.ChipBoxTime,player.baseInfo.ChipBoxCount);
        }

        /// <summary>
        /// The remaining opens are a1[1] minus count, and the text shows 0 once the limit is
        /// reached. Below the limit, the box is ready when preTime + a1[2]*1000 is strictly before
        /// gameTime. For example, with preTime 1,000,000 and a1[2] 3600, it is ready after
        /// 4,600,000 ms. The 1000L keeps the product in long arithmetic.
        /// </summary>
        void Refresh(ConstConfig cc,Text txt_sy, Text txt_time, Button btn, long preTime, int count)
        {
            if (count < cc.a1[1])
            {
                txt_sy.text = string.Format(Helper.GetStringByKey("open_count"), cc.a1[1] - count);
                if (preTime + cc.a1[2] * 1000L < Game.gameTime)
                {
                    btn.interactable = true;
                    if (txt_time.transform.parent.gameObject.activeSelf)
                    {
                        txt_time.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    btn.interactable = false;
                    if (!txt_time.transform.parent.gameObject.activeSelf)
                    {
                        txt_time.transform.parent.gameObject.SetActive(true);
                    }
                    // The remaining cooldown in milliseconds is passed to TimeToString for
                    // display.
                    txt_time.text = Helper.TimeToString(preTime + cc.a1[2] * 1000L - Game.gameTime);
                }
            }
            else
            {
                txt_sy.text = string.Format(Helper.GetStringByKey("open_count"), 0);
                btn.interactable = false;
                if (txt_time.transform.parent.gameObject.activeSelf)
                {
                    txt_time.transform.parent.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// This version checks only the cooldown, not the open count. It touches interactable and
        /// the timer's active state only when they differ, because Update calls it every frame.
        /// </summary>
        void Refresh(ConstConfig cc, Text txt_time, Button btn, long preTime)
        {
            if (preTime + cc.a1[2] * 1000L < Game.gameTime)
            {
                if (!btn.interactable)
                {
                    btn.interactable = true;
                }
                if (txt_time.transform.parent.gameObject.activeSelf)
                {
                    txt_time.transform.parent.gameObject.SetActive(false);
                }
            }
            else
            {
                if (btn.interactable)
                {
                    btn.interactable = false;
                }
                if (!txt_time.transform.parent.gameObject.activeSelf)
                {
                    txt_time.transform.parent.gameObject.SetActive(true);
                }
                txt_time.text = Helper.TimeToString(preTime + cc.a1[2] * 1000L - Game.gameTime);
            }
        }

        /// <summary>
        /// The shared awards list is cleared and then filled from the response, and that same
        /// instance is handed to AwardPanel. A null response is ignored silently, and a non-zero
        /// error code shows a hint.
        /// </summary>
        async void OnclickBox(int index)
        {
            var req = new C2G_OpenEveryDayBoxRequest();
            req.Index = index;
            var rsp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_OpenEveryDayBoxResponse;
            if (rsp != null && rsp.ErrorCode == 0)
            {
                awards.Clear();
                awards.AddRange(rsp.ItemIds);
                RefreshBox();
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { awards });
            }
            else if (rsp != null)
            {
                Helper.ShowHint(rsp.ErrorCode);
            }
        }

        /// <summary>
        /// Only the slot index is passed, and ConfirmBuyPanel resolves the offer itself.
        /// </summary>
        void OnclickGold(int index)
        {
            UIManager.Instance.Show(FrameType.ConfirmBuyPanel, new object[] { index });
        }


        List<int> awards = new List<int>();
        /// <summary>
        /// The awards list that OnclickBox last filled is shown only for result 2 (the ad was
        /// watched through). Results 1 and 0 are only logged.
        /// </summary>
        private void AdsResult(string placementId, int showResult)
        {
            Debug.Log($"AdsResult {showResult}");
            if (showResult == 2)
            {
                Debug.Log("完成广告观看" + placementId);
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { awards });
            }
            else if (showResult == 1)
            {
                Debug.Log("跳过广告观看" + placementId);
            }
            else if (showResult == 0)
            {
                Debug.Log("失败广告观看" + placementId);
            }
        }


        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_diamondbox = Rc.Get<GameObject>("btn_diamondbox").GetComponent<Button>();
            btn_goldbox = Rc.Get<GameObject>("btn_goldbox").GetComponent<Button>();
            btn_chipbox = Rc.Get<GameObject>("btn_chipbox").GetComponent<Button>();
            txt_diamondboxSy = Rc.Get<GameObject>("txt_diamondboxSy").GetComponent<Text>();
            txt_goldboxSy = Rc.Get<GameObject>("txt_goldboxSy").GetComponent<Text>();
            txt_chipboxSy = Rc.Get<GameObject>("txt_chipboxSy").GetComponent<Text>();
            itme1 = Rc.Get<GameObject>("itme1").transform;
            item2 = Rc.Get<GameObject>("item2").transform;
            item3 = Rc.Get<GameObject>("item3").transform;
            txt_diamondboxtime = Rc.Get<GameObject>("txt_diamondboxtime").GetComponent<Text>();
            txt_goldboxtime = Rc.Get<GameObject>("txt_goldboxtime").GetComponent<Text>();
            txt_chipboxtime = Rc.Get<GameObject>("txt_chipboxtime").GetComponent<Text>();

        }

        /// <summary>
        /// The box buttons' listeners are removed before the references are dropped. The null
        /// checks let this run safely more than once.
        /// </summary>
        public void ClearData()
        {
            if (btn_diamondbox != null)
            {
                btn_diamondbox.onClick.RemoveAllListeners();
            }
            btn_diamondbox = null;
            if (btn_goldbox != null)
            {
                btn_goldbox.onClick.RemoveAllListeners();
            }
            btn_goldbox = null;
            if (btn_chipbox != null)
            {
                btn_chipbox.onClick.RemoveAllListeners();
            }
            btn_chipbox = null;
            txt_diamondboxSy = null;
            txt_goldboxSy = null;
            txt_chipboxSy = null;
            itme1 = null;
            item2 = null;
            item3 = null;
            txt_diamondboxtime = null;
            txt_goldboxtime = null;
            txt_chipboxtime = null;

        }


    }

}

/*
 * Shows one price-and-count pair from a constant config entry and, when confirmed, asks the gate
 * server to exchange diamonds for gold. Show takes a row index from its first argument. Refresh
 * reads the pair at positions index*2 and index*2+1 of the entry's a1 array. OnclickOk reads the
 * same price again to check the player's diamond balance before sending the request. InitData must
 * run before Init, because Init attaches listeners to the buttons that InitData binds.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class ConfirmBuyPanel : Frame, IReferenceCollector
    {
        int index;
        public override void Init()
        {
            base.Init();
            btn_close.onClick.AddListener(Close);
            btn_go.onClick.AddListener(OnclickOk);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // The argument is cast straight to int, so arg[0] must hold a boxed int. For example,
            // index 1 reads a1[2] as the price and a1[3] as the count.
            index = (int)arg[0];
            Refresh();
        }
        void Refresh()
        {
            var cf = ConfigManager.Instance.Get<ConstConfig>(109);
            txt_price.text = cf.a1[index * 2].ToString();
            txt_count.text = cf.a1[index * 2+1].ToString();
        }

       async void OnclickOk()
        {
            var cf = ConfigManager.Instance.Get<ConstConfig>(109);
            // The check runs before any request is sent. With a price of 100 and 80 diamonds, the
            // hint appears and nothing is sent; equal amounts pass.
            if (cf.a1[index * 2] > Game.localPlayer.baseInfo.Diamond)
            {
                Helper.ShowHint("钻石不足!");
                return;
            }
            var req = new C2G_DiamondExchangeGoldRequest();
            req.Index = index;
            var ack=await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_DiamondExchangeGoldResponse;
            // A null result (failed call or a response of another type) or a non-zero ErrorCode
            // ends silently with no hint. On success, the returned item ids go to the award panel
            // as its only argument.
            if (ack!=null&&ack.ErrorCode==0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { ack.ItemIds });
            }
        }
        #region IReferenceCollector
        public ReferenceCollector Rc { get; set; }

        public Button btn_close;
        public Button btn_go;
        public Text txt_price;
        public Text txt_count;
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            btn_go = Rc.Get<GameObject>("btn_go").GetComponent<Button>();
            txt_price = Rc.Get<GameObject>("txt_price").GetComponent<Text>();
            txt_count = Rc.Get<GameObject>("txt_count").GetComponent<Text>();
        }

        /// <summary>
        /// Removes the listeners Init added before dropping the references, so the buttons no
        /// longer call into this panel.
        /// </summary>
        public void ClearData()
        {
            if (btn_close != null)
                btn_close.onClick.RemoveAllListeners();

            btn_close = null;
            if (btn_go != null)
                btn_go.onClick.RemoveAllListeners();

            btn_go = null;
            txt_price = null;
            txt_count = null;
        }
        #endregion
    }
}

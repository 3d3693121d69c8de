/*
 * A reusable goods cell that shows icon, name, weight, count, price, price change and value. It
 * serves three cases: the warehouse, goods that can be sold in a city, and a city market's stock.
 * InitData resolves the widgets by key, and Init, which needs those widgets, wires both buy
 * buttons and the sale button. Each city Refresh overload stores the city, sets index to the goods
 * Cid and reuses the config-only Refresh for icon, name and weight. It then switches buttons,
 * value text and the out-of-stock marker for its own case. EmptySpace hides the filled content for
 * an unused slot.
 */
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class KitbagElem : ItemElem, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public GameObject have;
        public Image sp_icon;
        public Text txt_num;
        public GameObject techan;
        public Text txt_weight;
        public Text txt_value;
        public Text txt_name;
        public Text txt_price;
        public Text txt_tip;
        public NewButton btn_sale;
        public NewButton btn_buy;
        public NewButton btn_buy2;
        public GameObject havenot;
        /// <summary>
        /// Set to the city the cell was last drawn for by either city Refresh overload.
        /// </summary>
        public CitySystem city;

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.have = Rc.Get<GameObject>("have");
            this.sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_num = Rc.Get<GameObject>("txt_num").GetComponent<Text>();
            this.techan = Rc.Get<GameObject>("techan");
            this.txt_weight = Rc.Get<GameObject>("txt_weight").GetComponent<Text>();
            this.txt_value = Rc.Get<GameObject>("txt_value").GetComponent<Text>();
            this.txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.txt_price = Rc.Get<GameObject>("txt_price").GetComponent<Text>();
            this.txt_tip = Rc.Get<GameObject>("txt_tip").GetComponent<Text>();
            this.btn_sale = Rc.Get<GameObject>("btn_sale").GetComponent<NewButton>();
            this.btn_buy = Rc.Get<GameObject>("btn_buy").GetComponent<NewButton>();
            this.btn_buy2 = Rc.Get<GameObject>("btn_buy2").GetComponent<NewButton>();
            this.havenot = Rc.Get<GameObject>("havenot");
        }

        public void ClearData()
        {
            this.have = null;
            this.sp_icon = null;
            this.txt_num = null;
            this.techan = null;
            this.txt_weight = null;
            this.txt_value = null;
            this.txt_name = null;
            this.txt_price = null;
            this.txt_tip = null;
            if (this.btn_sale != null)
            {
                this.btn_sale.onClick.RemoveAllListeners();
            }
            this.btn_sale = null;
            if (this.btn_buy != null)
            {
                this.btn_buy.onClick.RemoveAllListeners();
            }
            this.btn_buy = null;
            if (this.btn_buy2 != null)
            {
                this.btn_buy2.onClick.RemoveAllListeners();
            }
            this.btn_buy2 = null;
            this.havenot = null;
        }

        /// <summary>
        /// The base Init runs first; both buy buttons share one handler, and the buttons must
        /// already be resolved by InitData.
        /// </summary>
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);

            btn_buy.onClick.AddListener(OnclickBuy);
            btn_buy2.onClick.AddListener(OnclickBuy);
            btn_sale.onClick.AddListener(OnclickSale);
        }

        public void Refresh(Config.GoodsConfig gcf)
        {
            sp_icon.sprite = Helper.GetIcon(gcf.Id);
            txt_name.text = Helper.GetItemName(gcf.Id);
            // The weight label takes its prefix from Helper.GetItemName with a fixed id, followed
            // by a full-width colon and the configured weight.
            txt_weight.text = Helper.GetItemName(7) + $"：{gcf.weight}";
        }

        /// <summary>
        /// showState 1 draws the warehouse view and any other value draws the sell view. Both buy
        /// buttons and the out-of-stock marker are hidden first, because the same cell may earlier
        /// have shown market stock.
        /// </summary>
        public void Refresh(CitySystem city, Data.Goods goods, int count, int showState)
        {
            this.city = city;
            have.SetActive(true);

            btn_buy.gameObject.SetActive(false);
            btn_buy2.gameObject.SetActive(false);
            havenot.SetActive(false);
            index = goods.Cid;
            var gcf = ConfigManager.Instance.Get<GoodsConfig>(goods.Cid);
            Refresh(gcf);
            txt_num.text = count.ToString();

            // The market overload hides the value text, so a cell reused from the market must show
            // it again.
            if (!txt_value.gameObject.activeSelf) txt_value.gameObject.SetActive(true);

            // Warehouse view: the price is goods.Price, labelled as the average buy price, and the
            // value uses the configured buy_price, e.g. buy_price 40 with count 3 shows 120.
            if (showState == 1) //仓库
            {
                btn_sale.gameObject.SetActive(false);
                txt_price.text = goods.Price.ToString();
                txt_tip.text = "(买入均价)";
                txt_value.text = Helper.GetStringByKey("BaseValue") + $"：{gcf.buy_price * count}";
            }
            else
            {
                btn_sale.gameObject.SetActive(true);

                var sellPrice = Helper.GoodsSellPrice(city, goods.Cid);
                txt_price.text = sellPrice.ToString();

                // Goods the city produces show a fixed discount taken from a ConstConfig entry
                // instead of a computed change.
                if (city.IsOutputGoods(goods.Cid))
                {
                    var constConfig = ConfigManager.Instance.Get<ConstConfig>(21);
                    txt_tip.text = $"(-{constConfig.i2}%)";
                }
                else
                {
                    // The change is relative to buy_price, with a float cast so the division is
                    // not done on whole numbers. With buy_price 50, a sell price of 60 gives
                    // (60-50)/50 = 0.2 under "+", and 40 gives 0.2 under "-". Equal prices take
                    // the "+" branch with zero.
                    txt_tip.text = sellPrice >= gcf.buy_price ? "(+" + Helper.ToPercentString((sellPrice - gcf.buy_price) / ((float)gcf.buy_price)) + ")" :
                    "(-" + Helper.ToPercentString((gcf.buy_price - sellPrice) / ((float)gcf.buy_price)) + ")";
                }



                // Value is sell price times count, e.g. 60 × 3 = 180.
                txt_value.text = Helper.GetStringByKey("BaseValue") + $"：{sellPrice * count}";
            }

            techan.SetActive(gcf.techan);
        }

        /// <summary>
        /// Market view: the sale button is hidden and index is set to the goods Cid. A missing
        /// GoodsConfig is only logged, and the method goes on.
        /// </summary>
        public void Refresh(CitySystem city, Data.CityGoods cityGoods) //市场
        {
            this.city = city;

            btn_sale.gameObject.SetActive(false);
            have.SetActive(true);
            index = cityGoods.Cid;
            var gcf = ConfigManager.Instance.Get<GoodsConfig>(cityGoods.Cid);
            if (gcf == null)
            {
                Debug.LogError($"{cityGoods.Cid} GoodsConfig不存在");
            }

            SystemManager.Get<KnapsackSystem>().FindGoods(cityGoods.Cid);

            Refresh(gcf);
            // Shows the market's current stock, not the player's holdings.
            txt_num.text = cityGoods.CurCount.ToString();

            var pbc = Game.localPlayer.baseInfo.PsBuyCount;
            var buyCountlimit = Helper.GoodsBuyCountLimit(Game.localPlayer.baseInfo.Lv);

            // Value text is hidden here. Stock of zero or less shows the out-of-stock marker and
            // hides btn_buy; btn_buy2 is always hidden in this view.
            if (txt_value.gameObject.activeSelf) txt_value.gameObject.SetActive(false);
            havenot.gameObject.SetActive(cityGoods.CurCount <= 0);
            btn_buy.gameObject.SetActive(cityGoods.CurCount > 0);
            btn_buy2.gameObject.SetActive(false);

            // The price is the configured buy price, and the change label is always the fixed
            // "(+0%)".
            txt_price.text = gcf.buy_price.ToString();
            txt_tip.text = "(+0%)";

            techan.SetActive(gcf.techan);
        }

        /// <summary>
        /// Only the have group is hidden, and the other widgets keep their old content. Either city
        /// Refresh overload turns the group back on.
        /// </summary>
        public void EmptySpace()
        {
            have.SetActive(false);
        }

        void OnclickBuy()
        {

        }

        void OnclickSale()
        {

        }
    }
}

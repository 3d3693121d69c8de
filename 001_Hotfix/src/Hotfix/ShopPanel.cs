/*
 * Shows a scrolling list that holds a single BoxAddGold row, and keeps that row's logic object so
 * the panel can drive it. Init needs ScrollView already set by InitData, because it calls
 * InitListView on it. Show sets the item count to one and refreshes the list. The list view then
 * calls OnGetItemByIndex, which creates the BoxAddGold stored on the item or reuses it. Update and
 * the EveryDayBoxChange handler forward to that object once it exists.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using Data;
using Hotfix.Config;


namespace Hotfix
{
    public class ShopPanel : Frame,IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            ScrollView = Rc.Get<GameObject>("ScrollView").GetComponent<LoopListView2>();
        }
        public void ClearData()
        {
            ScrollView = null;
        }
        public LoopListView2 ScrollView;
        
        
        /// <summary>
        /// Number of rows the list reports. OnGetItemByIndex rejects indexes outside 0 to total-1,
        /// so this must match the count passed to SetListItemCount.
        /// </summary>
        int total = 0;
        public override void Init()
        {
            base.Init();
            // The initial count of 1 is given here; Show sets the count again each time the panel
            // opens.
            ScrollView.InitListView(1,OnGetItemByIndex);
            AddRegister(EventIdType.EveryDayBoxChange, EveryDayBoxChangeEventHandle);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            total = 1;
            ScrollView.SetListItemCount(total);
            Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();
            ScrollView.RefreshAllShownItem();
        }

        /// <summary>
        /// Latest BoxAddGold handed out by OnGetItemByIndex; it is null until the first row is
        /// built, which is why Update and the event handler check it first.
        /// </summary>
        BoxAddGold boxAddGold;
        public override void Update()
        {
            if (boxAddGold is not null)
            {
                boxAddGold.Update();
            }
        }

        void EveryDayBoxChangeEventHandle(EventPackage package)
        {
            if (boxAddGold is not null)
            {
                boxAddGold.RefreshBox();
            }
        }

        
        LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= total)
            {
                return null;
            }

            LoopListViewItem2 item = null;

            // With total at 1, index 0 is the only in-range index, and it builds the BoxAddGold
            // row.
            if (index < 1)
            {
                item = listView.NewListViewItem("BoxAddGold");
                // A recycled item already carries its BoxAddGold in UserObjectData, so that object
                // is reused rather than created and initialised again.
                if (item.UserObjectData is null)
                {
                    boxAddGold = new BoxAddGold();
                    item.UserObjectData = boxAddGold;
                    boxAddGold.Init(item.gameObject,null);
                }
                else
                {
                    boxAddGold = item.UserObjectData as BoxAddGold;
                }
                boxAddGold.Refresh();
            }

            return item;
        }

        
    }
}

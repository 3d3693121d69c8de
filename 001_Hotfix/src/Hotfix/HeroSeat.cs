/*
 * One battle seat slot. It shows the hero placed there or hides its content when the seat is
 * empty, and a click removes that hero from the lineup through Game.localPlayer.RemoveBattleHero.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hotfix.Config;
using Data;

namespace Hotfix
{
	public  class HeroSeat: ItemElem, IReferenceCollector
	{
		public  Image sp_icon;
		public  Text txt_name;
		public Button btn_onclick;
		public  GameObject obj;

        public ReferenceCollector Rc { get ; set ; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.sp_icon = rc.Get<GameObject>("sp_icon").GetComponent<Image>();
            this.txt_name = rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.btn_onclick = rc.Get<GameObject>("btn_onclick").GetComponent<Button>();
            this.obj = rc.Get<GameObject>("obj");
        }

        public void ClearData()
        {
            sp_icon=null;
			txt_name=null;
            if(btn_onclick!=null)
                btn_onclick.onClick.RemoveAllListeners();
            btn_onclick=null;
			obj=null;
        }

        public override void Init(GameObject obj, object itemPool = null, long index = 0)
        {
            base.Init(obj, itemPool, index);
            this.btn_onclick.onClick.AddListener(OnclickDown);
        }

        /// <summary>
        /// The cid is kept in index for the click handler. A cid of zero or below, or one the
        /// player does not own, hides obj and leaves the icon and name unchanged.
        /// </summary>
        public void Refresh(int cid)
        {
            HeroInfo data = null;
            this.index = cid;
            if (cid > 0)
            {
                data = Game.localPlayer.FindHero(cid);
            }
            if(data == null)
            {
                this.obj.SetActive(false);
                return;
            }
            this.obj.SetActive(true);
            this.sp_icon.sprite = Helper.GetIcon(cid);
            txt_name.text = Helper.GetItemName(cid);
        }

        /// <summary>
        /// Does nothing for an empty seat (index 0 or below); otherwise the long index is cast back
        /// to the int cid.
        /// </summary>
        private void OnclickDown()
        {
            if (index <= 0) return;
            Game.localPlayer.RemoveBattleHero((int)index);
        }
    }
}

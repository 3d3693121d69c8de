/*
 * Shows one player portrait. InitData fetches the image and the button, Refresh sets the index to
 * the player config's Id and the sprite from that config, and ClearData removes the button's
 * listeners before dropping the references.
 */
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class PlayerPicElem : ItemElem, IReferenceCollector
    {
        public Image sp_pic;
        public Button btn_click;
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.sp_pic = this.Rc.Get<GameObject>("sp_pic").GetComponent<Image>();
            this.btn_click = this.Rc.Get<GameObject>("btn_click").GetComponent<Button>();
        }

        public void ClearData()
        {
            this.sp_pic = null;
            if(btn_click != null)
            {
                this.btn_click.onClick.RemoveAllListeners();
            }
            this.btn_click = null;
        }

        public override void Init(GameObject obj, object itemPool = null, long index = 0)
        {
            base.Init(obj, itemPool, index);

        }

        public void Refresh(PlayerConfig playerConfig)
        {
            // The config Id becomes this element's index, which ties the portrait to that player
            // config.
            this.index = playerConfig.Id;
            sp_pic.sprite = Helper.GetPlayerIcon(playerConfig);

        }
    }
}

/*
 * Health bar and star label shown above a battle character. Init picks the fill sprite once by
 * whether the character is player controlled. Refresh updates the label and fill each time it is
 * called.
 */
using Hotfix.Battle;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class HeadTop : ItemElem, IReferenceCollector
    {
        public Image sp_slider;
        public Text txt_lv;

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            sp_slider = Rc.Get<GameObject>("sp_slider").GetComponent<Image>();
            txt_lv = Rc.Get<GameObject>("txt_lv").GetComponent<Text>();
        }

        public void ClearData()
        {
            sp_slider = null;
            txt_lv = null;
        }

        public override void Clear()
        {
            base.Clear();
        }

        public void Init(Character character)
        {
            if (character.isPlayerCtrl)
            {
                sp_slider.sprite = Helper.GetHpSlider(1);
            }
            else
            {
                sp_slider.sprite = Helper.GetHpSlider(5);
            }
        }

        /// <summary>
        /// The star label's parent is shown only for player-controlled characters with a star above
        /// 0. The activeSelf checks skip SetActive when the state already matches.
        /// </summary>
        public void Refresh(Character character)
        {
            index = character.id;
            if (character.isPlayerCtrl)
            {
                if (character.star > 0)
                {
                    if (!txt_lv.transform.parent.gameObject.activeSelf)
                    {
                        txt_lv.transform.parent.gameObject.SetActive(true);
                    }
                    txt_lv.text = character.star.ToString();
                }
                else
                {
                    if (txt_lv.transform.parent.gameObject.activeSelf)
                    {
                        txt_lv.transform.parent.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                if (txt_lv.transform.parent.gameObject.activeSelf)
                {
                    txt_lv.transform.parent.gameObject.SetActive(false);
                }
            }
            // Fill is hp over maxHp as floats; 30 of 120 gives 0.25.
            sp_slider.fillAmount = (float)character.hp / (float)character.maxHp;
        }
    }
}

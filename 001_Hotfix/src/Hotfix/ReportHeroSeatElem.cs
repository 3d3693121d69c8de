/*
 * Binds a skill text and a head object from the prefab's reference collector, leaves setup to
 * ItemElem.Init, and keeps a StringBuilder with an initial capacity of 100 characters.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

using Hotfix.Config;
namespace Hotfix
{
	[AssetReferenceAttribute("Assets/res/Prefab/UI/ReportPanel/ReportHeroSeatElem.prefab")]
	public class ReportHeroSeatElem: ItemElem,IReferenceCollector
	{
        private StringBuilder skillDes = new StringBuilder(100);
        public ReferenceCollector Rc { get; set; }
        public Text txt_skill;
		public GameObject head;
		public Data.BattleHeroInfo hero;
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            txt_skill = Rc.Get<GameObject>("txt_skill").GetComponent<Text>();
            head = Rc.Get<GameObject>("head");
        }

        /// <summary>
        /// Drops both widget references; no listeners are attached here.
        /// </summary>
        public void ClearData()
        {
            txt_skill = null;
            head = null;
        }
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
			base.Init(obj, itemPool, index);
		}
		public void Refresh(Data.BattleHeroInfo battleHero)
		{
		}

    }
}

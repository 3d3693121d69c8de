/*
 * Binds the icon, value text, description and toggle of an AddUpElem cell from its
 * ReferenceCollector. ClearData unhooks the toggle's value listeners and drops all four
 * references.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using SuperScrollView;
using Data;

namespace Hotfix
{
	public partial class AddUpElem : IReferenceCollector
	{
		public Image sp_icon;
		public Text txt_show;
		public Text txt_des;
		public Toggle toggle;
		public ReferenceCollector Rc{ get; set;}
		public void InitData(ReferenceCollector rc)
		{
			Rc = rc;
			sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
			txt_show = Rc.Get<GameObject>("txt_show").GetComponent<Text>();
			txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
			toggle = Rc.Get<GameObject>("toggle").GetComponent<Toggle>();
		}

		public void ClearData()
		{
			sp_icon = null;
			txt_show = null;
			txt_des = null;
			if (toggle != null)
			{
				toggle.onValueChanged.RemoveAllListeners();
			}
			toggle = null;
		}
	}
}

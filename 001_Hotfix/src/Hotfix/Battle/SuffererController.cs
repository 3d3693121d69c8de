/*
 * The view for a rescuable character: after the base setup it calls CreateBingNode, and once a
 * model has loaded it collects skeleton points.
 */
using Hotfix;
using Hotfix.Config;
using HotFix;
using UnityEngine;

namespace Hotfix.Battle
{
	public class SuffererController : Controller
	{
		public override void Init(string name, int layer)
		{
			base.Init(name, layer);
			CreateBingNode();
		}

		public override void FinishLoad(GameObject gameObject, string modelName)
		{
			base.FinishLoad(gameObject, modelName);
			if (null == model)
			{
				return;
			}
			GetSkeletons();
		}
	}
}

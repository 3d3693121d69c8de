/*
 * A frame whose Show only defers to the base and whose Refresh does nothing.
 */
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
	public class CharacterTopShowPanel : Frame
	{
		[UnityEngine.SerializeField] public Vector3 offset = new Vector3(0, 1f, 0);

		public override void Show(object[] arg)
		{
			base.Show(arg);
		}


		public void Refresh()
		{
		}
	}
}

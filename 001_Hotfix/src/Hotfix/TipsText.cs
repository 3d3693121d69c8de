/*
 * A Frame whose Init and Show only call the base behavior, beyond looking up the panel's
 * ReferenceCollector.
 */
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class TipsText : Frame {

        public override void Init()
        {
            base.Init();
            var r = panel.GetComponent<ReferenceCollector>();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
        }

    }
}

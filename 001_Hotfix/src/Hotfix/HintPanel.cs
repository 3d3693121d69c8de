/*
 * A one-line hint (Helper.ShowHint) that closes itself after showTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class HintPanel : Frame
    {
        private Text txt_content;
        private float time;
        public float showTime = 2f;

        public override void Init()
        {
            base.Init();
            txt_content = rc.Get<GameObject>("txt_content").GetComponent<Text>();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            txt_content.text = (string)arg[0];
            // Resetting here makes a hint that is shown again while open restart its full showTime
            // countdown.
            time = 0;
        }

        public override void Update()
        {
            // Counts scaled frame time. With showTime 2 at 60 frames per second, the panel closes
            // on about the 121st frame.
            time += Time.deltaTime;
            if (time > showTime)
            {
                Close();
            }
        }
    }
}

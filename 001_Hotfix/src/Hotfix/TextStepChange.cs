/*
 * Animates a number on a Text: SetStep starts a linear count from the shown value to a target over
 * changeTime seconds, Update must run each frame, and Set jumps straight to a value.
 */
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class TextStepChange
    {
        public Text txt;
        public float time = 0;
        public long cur = 0;
        public long toVal;
        public long cz;
        public long from;
        public const float changeTime = 2;

        public void Update()
        {
            if (toVal != cur)
            {
                time += Time.deltaTime;
                if (time >= changeTime)
                {
                    cur = toVal;
                    Refresh(cur);
                }
                else
                {
                    // Example: shown 100, SetStep(300) gives cz 200; at 0.5 s it shows 100 + 0.25
                    // × 200 = 150, and from 2 s on exactly 300. A negative cz counts down.
                    Refresh(from + (long)(time / changeTime * cz));
                }

            }

        }



        public void SetStep(long toVal)
        {
            time = 0;
            this.toVal = toVal;

            from = this.cur;
            cz = toVal - from;


        }
        public void Set(long cur)
        {
            toVal = cur;
            from = cur;
            Refresh(cur);
        }

        private void Refresh(long cur)
        {
            this.cur = cur;

            this.txt.text = Helper.AssetToString(this.cur);
        }
    }
}

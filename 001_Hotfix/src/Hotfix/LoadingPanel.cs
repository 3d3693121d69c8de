/*
 * Shows a progress bar in one of two modes. When Show receives a positive duration in arg[0], the
 * bar fills over that time, then runs the optional Action from arg[1] and closes. Otherwise the
 * bar follows SceneSkip's scene-loading state. Close clears the callback and the timers and zeroes
 * the bar, so the next Show starts from nothing.
 */
using GameHotfix;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class LoadingPanel : Frame,IReferenceCollector
    {
        public Slider slider;
        public Text txt_process;


        private System.Action callBack;
        private float totalTime = 0;
        #region Rc
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            slider = Rc.Get<GameObject>("slider").GetComponent<Slider>();
            txt_process = Rc.Get<GameObject>("txt_process").GetComponent<Text>();
        }
        public void ClearData()
        {
            if(slider!=null)
            {
                slider.onValueChanged.RemoveAllListeners();
            }
            slider = null;
            txt_process = null;
        }

        #endregion
        public override void Init()
        {
            base.Init();
        }

        public override void Close()
        {
            base.Close();
            callBack = null;
            totalTime = 0;
            time = 0;
            slider.value = 0;
            txt_process.text = "0%";
        }

        float time;
        public override void Show(object[] arg)
        {
            base.Show(arg);
            time = 0;
            if (arg != null)
            {
                // arg[0] must hold a boxed float, or the cast fails. arg[1] is used only if it is
                // a System.Action.
                this.totalTime = (float)arg[0];
                if(arg.Length>1)
                {
                    this.callBack = arg[1] as System.Action;
                }
            }
        }

        public override void Update()
        {
            float weight = 0;
            if (totalTime > 0)
            {
                time += Time.fixedDeltaTime;
                // For example, with totalTime = 2, the bar reads 50% at 1 s. The callback and
                // Close run on the first Update where time exceeds 2.
                weight = time / totalTime;
                if(time>totalTime)
                {
                    if(callBack!=null)
                    {
                        callBack();
                    }
                    Close();
                }
            }
            else
            {
                // The bar stays at 0 while the current scene is still the one being left.
                if( SceneSkip.Instance.curScene == SceneSkip.Instance.fromScene)
                {
                    weight = 0;
                }
                else
                {
                    // A weight near zero is treated as finished, which avoids dividing by it.
                    if(SceneSkip.Instance.weight<0.00001&& SceneSkip.Instance.weight> -0.00001)
                    {
                        weight = 1;
                    }
                    else
                    {
                        // Fraction of SceneSkip's weight already done. For example, a weight of 10
                        // with CalculateWeight returning 4 gives 0.6.
                        weight = (SceneSkip.Instance.weight - SceneSkip.Instance.CalculateWeight()) / SceneSkip.Instance.weight;
                    }
                    // Each branch maps the value into half ranges. Before the target scene is
                    // reached, 0.6 becomes 0.3. Once the current scene is the target, it becomes
                    // 0.8. When the async load is done, the value is averaged with its progress.
                    if (SceneSkip.Instance.async != null && SceneSkip.Instance.async .isDone)
                    {
                        weight = (weight + SceneSkip.Instance.async.progress) * 0.5f;
                    }
                    else if(SceneSkip.Instance.curScene==SceneSkip.Instance.toScene)
                    {
                        weight = (1 + weight) * 0.5f;
                    }
                    else
                    {
                        weight = weight * 0.5f;
                    }
                }
                
            }

            slider.value = weight;
            // The percentage is truncated, so 0.999 shows 99%.
            txt_process.text = ((int)(weight * 100)).ToString() + "%";
        }
    }
}

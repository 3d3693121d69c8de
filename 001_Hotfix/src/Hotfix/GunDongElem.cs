/*
 * Quantity picker that pairs a slider with add and remove buttons and keeps curCount between min
 * and total. Refresh sets the range and a step size. SetCurCount clamps the value and moves the
 * slider. Because setting a Unity slider's value fires onValueChanged when the value changes, both
 * button and drag changes pass through SliderChange, which rounds the slider position back to a
 * count and invokes change. Holding a button steps by oneChangeCount, and a click steps by 1.
 */
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GunDongElem : ItemElem, IReferenceCollector
    {
        public PressExtent btn_del;
        public PressExtent btn_add;
        public Slider slider;

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_del = Rc.Get<GameObject>("btn_del").GetComponent<PressExtent>();
            btn_add = Rc.Get<GameObject>("btn_add").GetComponent<PressExtent>();
            slider = Rc.Get<GameObject>("slider").GetComponent<Slider>();
        }

        /// <summary>
        /// PressExtent callbacks are cleared and slider listeners removed so a pooled element drops
        /// this element's handlers.
        /// </summary>
        public void ClearData()
        {
            if(btn_del!= null)
            {
                btn_del.Clear();
            }
            btn_del = null;
            if (btn_add != null)
            {
                btn_add.Clear();
            }
            btn_add = null;
            if (slider != null)
            {
                slider.onValueChanged.RemoveAllListeners();
            }
            slider = null;
        }

        public int curCount;
        public int total;
        public int oneChangeCount;
        public System.Action change;
        public int min;

        public override void Init(GameObject obj, object itemPool = null, long index = 0)
        {
            base.Init(obj, itemPool, index);
            btn_add.onPress = OnPressAdd;
            btn_add.onClick = OnclickAdd;
            btn_del.onPress = OnPressDel;
            btn_del.onClick = OnclickDel;
            slider.onValueChanged.AddListener(SliderChange);
        }

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            change = null;
        }

        public void Refresh(int total, int curCount, int min = 0)
        {
            this.total = total;
            var config = ConfigManager.Instance.Get<ConstConfig>(31);
            // The step grows with the range. With total 100 and i1 10 it is 11; with total 5 it is
            // 1.
            oneChangeCount = total / config.i1 + 1;
            this.curCount = curCount > total ? total : curCount;
            // min is capped at total, so the clamps in SetCurCount cannot conflict.
            this.min = min > total ? total : min;
            SetCurCount(this.curCount);
        }

        public void SetCurCount(int val)
        {
            curCount = val;
            if (curCount > total)
            {
                curCount = total;
            }
            if (curCount < min)
            {
                curCount = min;
            }
            // A zero total would divide by zero, so the slider is shown full instead.
            if (total > 0)
            {
                slider.value = (float)curCount /(float)total;
            }
            else
            {
                slider.value = 1;
            }
        }

        private void SliderChange(float val)
        {
            // Rounds half up from the slider's own value. With total 10 and value 0.55, 5.5
            // becomes 6. The result is then kept within total and min.
            float count = slider.value * total;
            if (count - (int)count >= 0.5f)
            {
                curCount = (int)count + 1;
                if (curCount > total)
                {
                    curCount = total;
                }
            }
            else
            {
                curCount = (int)count;
            }
            if (curCount < min)
            {
                curCount = min;
            }
            if (change != null)
            {
                change();
            }
        }

        private void OnPressAdd()
        {
            if (curCount >= total)
            {
                return;
            }
            SetCurCount(curCount + oneChangeCount);
        }

        private void OnPressDel()
        {
            // The guard checks 0 rather than min; SetCurCount raises any result below min back to
            // min.
            if (curCount <= 0)
            {
                return;
            }
            SetCurCount(curCount - oneChangeCount);
        }

        private void OnclickAdd()
        {
            if (curCount >= total)
            {
                return;
            }
            SetCurCount(curCount + 1);
        }

        private void OnclickDel()
        {
            if (curCount <= 0)
            {
                return;
            }
            SetCurCount(curCount - 1);
        }
    }
}

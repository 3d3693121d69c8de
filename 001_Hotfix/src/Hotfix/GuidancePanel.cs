/*
 * Guidance overlay that points a hint image at a target UI element. Show takes the target
 * RectTransform and its Canvas, hands the target to EventPenetrate, and places the hint at the
 * middle of the target's top edge in canvas coordinates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GuidancePanel : Frame, IReferenceCollector
    {
        private Image sp_hint;
        private EventPenetrate eventPenetrate;

        private RectTransform target;
        private Canvas target_canvas;

        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
        }

        public void ClearData()
        {
        }
        public override void Init()
        {
            base.Init();
            // The hint image is read from the panel object's own ReferenceCollector, not from Rc.
            ReferenceCollector collector = panel.GetComponent<ReferenceCollector>();
            sp_hint = collector.Get<GameObject>("sp_hint").GetComponent<Image>();
            eventPenetrate = panel.GetComponent<EventPenetrate>();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // The arguments are read by position: arg[0] is the target and arg[1] is the canvas
            // used for the conversion.
            this.target = (arg[0] as RectTransform);
            this.target_canvas = (arg[1] as Canvas);
            this.eventPenetrate.SetTargetImage(target);
            this.Refresh();
        }

        /// <summary>
        /// Reused buffer, so Refresh does not allocate a new corner array on every call.
        /// </summary>
        private Vector3[] _corners = new Vector3[4];
        public void Refresh()
        {
            this.target.GetWorldCorners(_corners);

            // GetWorldCorners gives bottom-left, top-left, top-right, bottom-right. Corners 0 and
            // 2 are therefore opposite. With x values 100 and 300 the hint is centred at 200,
            // level with the top edge.
            float x = (_corners[0].x + _corners[2].x) * 0.5f;
            Vector2 pos = Helper.WorldToCanvasPos(target_canvas, new Vector3(x, _corners[2].y, 0));
            this.sp_hint.transform.localPosition = new Vector3(pos.x, pos.y, 0f);
        }
    }
}

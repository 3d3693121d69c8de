/*
 * Builds a read-only table showing which guild ranks may perform each guild operation. InitData
 * resolves the close button and the row container from the reference collector. Init hooks the
 * close button and fills one row for each operation value from 1 to 11, reusing existing children
 * of Content first. ClearData removes the button listeners and drops both references.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GuildLimitPanel : Frame, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public UnityEngine.UI.Button btn_close;
        public Transform Content;

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<UnityEngine.UI.Button>();
            Content = Rc.Get<GameObject>("Content").transform;
        }

        public void ClearData()
        {
            if (btn_close != null)
            {
                btn_close.onClick.RemoveAllListeners();
            }

            btn_close = null;
            Content = null;
        }

        #region Init


        #endregion


        public override void Init()
        {
            base.Init();

            btn_close.onClick.AddListener(Close);
            int i = 0;
            Transform t = null;
            // Casts k = 1..11 to GuildOpType, while i counts rows. With 3 existing children, rows
            // 0–2 are reused and 8 copies of child 0 are made, so Content needs at least one child
            // as a template.
            for(int k = 1; k < 12; k++)
            {
                Data.GuildOpType n = (Data.GuildOpType)k;
                if(i < Content.childCount)
                    t = Content.GetChild(i);
                else
                    t = UnityEngine.GameObject.Instantiate(Content.GetChild(0).gameObject, Content).transform;
                t.gameObject.SetActive(true);
                RefreshElem(t, n);
                ++i;
            }
        }

        /// <summary>
        /// Child 0 of a row gets the operation name. Children 1–6 are the ranks Leader, Guan5, Si,
        /// San, Er and Yi, in that order. Each shows "有" when Helper.IsCanGuildOp allows that rank,
        /// otherwise an empty string.
        /// </summary>
        private void RefreshElem(Transform t, Data.GuildOpType op)
        {
            t.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = Helper.GetGuildOpString(op);
            t.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = Helper.IsCanGuildOp(op, Data.GuildJobType.Leader) ? "有" : "";
            t.GetChild(2).GetComponent<UnityEngine.UI.Text>().text = Helper.IsCanGuildOp(op, Data.GuildJobType.Guan5) ? "有" : "";
            t.GetChild(3).GetComponent<UnityEngine.UI.Text>().text = Helper.IsCanGuildOp(op, Data.GuildJobType.Si) ? "有" : "";
            t.GetChild(4).GetComponent<UnityEngine.UI.Text>().text = Helper.IsCanGuildOp(op, Data.GuildJobType.San) ? "有" : "";
            t.GetChild(5).GetComponent<UnityEngine.UI.Text>().text = Helper.IsCanGuildOp(op, Data.GuildJobType.Er) ? "有" : "";
            t.GetChild(6).GetComponent<UnityEngine.UI.Text>().text = Helper.IsCanGuildOp(op, Data.GuildJobType.Yi) ? "有" : "";
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
        }
    }
}

/*
 * Frame whose Init wires a select button and a start button and looks up the area name text; the
 * start button calls Game.EnterArea.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    /// <summary>
    /// 选择区服界面
    /// </summary>
    public class SelectAreaPanel : Frame
    {
        private Text txt_areaname;//区服名字

        public override void Init()
        {
            base.Init();
            // Looks up the collector again instead of using the rc field, which base.Init has
            // already filled from the same panel.
            ReferenceCollector rc = panel.GetComponent<ReferenceCollector>();
            rc.Get<GameObject>("btn_select").GetComponent<Button>().onClick.AddListener(PopAreaPanel);//弹出选择区界面
            rc.Get<GameObject>("btn_start").GetComponent<Button>().onClick.AddListener(StartGame);//进入游戏
            txt_areaname = rc.Get<GameObject>("txt_areaname").GetComponent<Text>();
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
        }

        void PopAreaPanel()
        {
            Debug.Log("待开发");
        }
        void StartGame()
        {
            Game.EnterArea();
        }
    }
}

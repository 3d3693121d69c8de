/*
 * A battle report's detail (ReportElem opens it with the report's id): the result for the
 * player's camp, the other side's name and the items the battle gave.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class BattleReportDetailPanel : Frame
    {
        private CommonItemElemManager itemManager;

        public override void Init()
        {
            base.Init();
            rc.Get<GameObject>("btn_close").GetComponent<Button>().onClick.AddListener(Close);
            itemManager = new CommonItemElemManager(rc.Get<GameObject>("items").transform);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            Data.ReportInfo info = SystemManager.Get<ReportSystem>().Find((long)arg[0]);
            Data.ReportCamp self = info.GetSelfCamp();
            rc.Get<GameObject>("txt_result").GetComponent<Text>().text = info.GetBattleResultToString(self);
            rc.Get<GameObject>("txt_other").GetComponent<Text>().text = info.GetOtherCamp(self).GetMainMember().GetName();
            itemManager.ResetAll();
            for (int i = 1; i < info.Items.Count; i += 2)
            {
                itemManager.Take().Refresh(info.Items[i - 1], info.Items[i]);
            }
        }
    }
}

/*
 * Re-syncs the list length to the report count and redraws shown rows when reports refresh.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
	public partial class BattleReportPanel
    {
		void ReportRefreshEvent(EventPackage package) {
            scrollView.SetListItemCount(reportSystem.reports.Count, false);
            scrollView.RefreshAllShownItem();
        }
    }
}

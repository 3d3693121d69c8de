/*
 * Keeps the client's ordered list of reports fetched from the gate, with no two reports sharing an
 * Id. Load clears the list and requests with Id 0 and UporDown 0. LoadReports requests with a
 * given id and direction and merges the results without clearing. Both go through Add, which
 * replaces a report with the same Id in place and otherwise appends for direction 0 or 1, or
 * inserts at the front for any other direction.
 */
using System.Collections.Generic;

namespace Hotfix
{
    public class ReportSystem : GameSystem
    {
        public List<Data.ReportInfo> reports = new List<Data.ReportInfo>();

        public override async System.Threading.Tasks.Task<bool> Load()
        {
            Data.C2G_GetReportsRequest req = new Data.C2G_GetReportsRequest();
            req.Id = 0;
            req.UporDown = 0;
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.G2C_GetReportsResponse;
            if (response == null || response.ErrorCode != Data.ErrorCode.ERR_Success)
            {
                return false;
            }
            reports.Clear();
            foreach (var report in response.Reports)
            {
                Add(report, req.UporDown);
            }
            return true;
        }

        /// <summary>
        /// On a missing reply or an error the list is left untouched. Successful pages add to what
        /// is already held.
        /// </summary>
        public async System.Threading.Tasks.Task LoadReports(int uporDown, long id = 0)
        {
            Data.C2G_GetReportsRequest req = new Data.C2G_GetReportsRequest();
            req.Id = id;
            req.UporDown = uporDown;

            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.G2C_GetReportsResponse;
            if (response == null || response.ErrorCode != Data.ErrorCode.ERR_Success)
            {
                return;
            }
            foreach (var report in response.Reports)
            {
                Add(report, uporDown);
            }
        }

        public void Add(Data.ReportInfo report, int uporDown)
        {
            if (report == null)
            {
                return;
            }
            // A report whose Id is already held replaces the old one in its current position.
            for (int i = 0; i < reports.Count; i++)
            {
                if (reports[i].Id == report.Id)
                {
                    reports[i] = report;
                    return;
                }
            }
            if (uporDown == 0 || uporDown == 1)
            {
                reports.Add(report);
            }
            else
            {
                // Inserting each report at index 0 reverses the batch: reports A then B from one
                // response end up as B, A ahead of the older entries.
                reports.Insert(0, report);
            }
        }

        public Data.ReportInfo Find(long id)
        {
            foreach (var item in reports)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes only the first report with this Id. An unknown id does nothing.
        /// </summary>
        public void Remove(long id)
        {
            for (int i = 0; i < reports.Count; i++)
            {
                if (reports[i].Id == id)
                {
                    reports.RemoveAt(i);
                    return;
                }
            }
        }

        public void CancleSelect()
        {
            foreach (var item in reports)
            {                
                item.isSelect = false;
            }
        }
    }
}

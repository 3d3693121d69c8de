/*
 * Stores a pushed report in ReportSystem, then queues a ReportRefresh event through
 * EventDispatcher.DelayRun only after the report has been added.
 */
using Data;
using Hotfix;

namespace ProtocolHandle {

    [Protocol(3304)]
    public class A2C_SynReportMessageHandler: IProtocolHandle {

        public void Handle(Session session, object msg) {
            var message = msg as A2C_SynReportMessage;
            SystemManager.Get<ReportSystem>().Add(message.Info, 0);

            var package = new EventPackage(EventIdType.ReportRefresh, 0, 0, null, null);
            EventDispatcher.Instance.DelayRun(package, true);
        }

    }

}

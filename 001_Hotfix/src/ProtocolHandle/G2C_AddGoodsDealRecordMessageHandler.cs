/*
 * Forwards the deal record of a pushed G2C_AddGoodsDealRecordMessage to KnapsackSystem through
 * AddGoodsDealRecord.
 */
using Hotfix;
using Data;

namespace ProtocolHandle {

    [Protocol(44677)]
    public class G2C_AddGoodsDealRecordMessageHandler: IProtocolHandle {

        public void Handle(Session session, object msg) {
            var message = msg as G2C_AddGoodsDealRecordMessage;
            var sys = SystemManager.Get<KnapsackSystem>();
            sys.AddGoodsDealRecord(message.DealRecord);
        }

    }

}

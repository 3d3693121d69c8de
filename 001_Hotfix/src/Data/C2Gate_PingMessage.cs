/*
 * The message has no fields: it writes no bytes and reports size 0. MergeFrom skips every field it
 * meets until the input ends, so any payload is discarded. Disposer has nothing to reset.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class C2Gate_PingMessage : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<C2Gate_PingMessage> _parser = new Google.Protobuf.MessageParser<C2Gate_PingMessage>(() => (C2Gate_PingMessage)MessagePool.Instance.Fetch(typeof(C2Gate_PingMessage)));
		public static Google.Protobuf.MessageParser<C2Gate_PingMessage> Parser { get { return _parser; } }



        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        }

        public int CalculateSize() {
            int num = 0;
            return num;
        }

        public void Disposer(){
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                	input.SkipLastField();
            }
        }

    }

}

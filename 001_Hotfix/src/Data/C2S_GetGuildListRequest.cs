/*
 * Represents a request with no fields. WriteTo emits nothing, CalculateSize always returns 0, and
 * Disposer has nothing to reset.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace Data
{
    public class C2S_GetGuildListRequest : pb::IMessage
    {
        public static MessageParser<C2S_GetGuildListRequest> Parser { get { return _parser; } }
        private static readonly MessageParser<C2S_GetGuildListRequest> _parser = new MessageParser<C2S_GetGuildListRequest>(() => (C2S_GetGuildListRequest) MessagePool.Instance.Fetch(typeof(C2S_GetGuildListRequest)));

        public void WriteTo(pb::CodedOutputStream output)
        {
        }

        public int CalculateSize()
        {
            // With no fields to count, the encoded size is always 0 bytes.
            int num = 0;
            return num;
        }

        public void Disposer()
        {
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag)
                {
                    default:{
                        // Every tag is unknown to this message, so each incoming field is skipped
                        // and the result stays empty. Empty input ends the loop at once.
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }
    }
}

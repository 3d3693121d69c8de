/*
 * Encodes a kick request as two protobuf varint fields: GuildId under tag 8 and OutId under tag
 * 16. WriteTo and CalculateSize skip any id that is 0. MergeFrom accepts the two fields in
 * whatever order they arrive. Disposer zeroes both, so an instance that Parser takes from
 * MessagePool starts clean.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace Data
{
    public class C2S_KickOutGuildMessage : pb::IMessage
    {
        private long guildId_;
        private long outId_;
        public static MessageParser<C2S_KickOutGuildMessage> Parser { get { return _parser; } }
        private static readonly MessageParser<C2S_KickOutGuildMessage> _parser = new MessageParser<C2S_KickOutGuildMessage>(() => (C2S_KickOutGuildMessage) MessagePool.Instance.Fetch(typeof(C2S_KickOutGuildMessage)));
        
        public long GuildId   { get { return guildId_; }    set { guildId_ = value; } }
        public long OutId   { get { return outId_; }    set { outId_ = value; } }
        
        public void WriteTo(pb::CodedOutputStream output)
        {
            if (GuildId != 0L) {
                // Tag 8 is field 1 with wire type 0. GuildId is written before OutId, but the
                // reader does not depend on that order.
                output.WriteRawTag(8);
                output.WriteInt64(GuildId);
            }
            if (OutId != 0L) {
                // Tag 16 is field 2 as a varint. An OutId of 0 is omitted and reads back as 0.
                output.WriteRawTag(16);
                output.WriteInt64(OutId);
            }
        }

        public int CalculateSize()
        {
            int num = 0;
            if (GuildId != 0L) {
                num += 1 + pb::CodedOutputStream.ComputeInt64Size(GuildId);
            }
            if (OutId != 0L) {
                // Each field adds one tag byte plus its varint length. For example, ids 5 and 300
                // give (1 + 1) + (1 + 2) = 5 bytes.
                num += 1 + pb::CodedOutputStream.ComputeInt64Size(OutId);
            }
            return num;
        }

        public void Disposer()
        {
            GuildId = 0L;
            OutId = 0L;
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag)
                {
                    case 8: {
                        GuildId = input.ReadInt64();
                        break;
                    }
                    case 16: {
                        // A second tag-16 field replaces the first, so only one OutId survives
                        // parsing.
                        OutId = input.ReadInt64();
                        break;
                    }
                    default:{
                        // Any other tag is skipped, so a sender with extra fields still parses.
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }
    }
}

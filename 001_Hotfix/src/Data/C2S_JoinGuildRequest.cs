/*
 * Wraps the id of the guild to join as protobuf field 1, encoded as a varint. WriteTo and
 * CalculateSize skip a zero id, MergeFrom reads it back from tag 8, and Disposer restores 0 before
 * the object is reused through the pool.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace Data
{
    public class C2S_JoinGuildRequest : pb::IMessage
    {
        private long guildId_;
        public static MessageParser<C2S_JoinGuildRequest> Parser { get { return _parser; } }
        private static readonly MessageParser<C2S_JoinGuildRequest> _parser = new MessageParser<C2S_JoinGuildRequest>(() => (C2S_JoinGuildRequest) MessagePool.Instance.Fetch(typeof(C2S_JoinGuildRequest)));
        
        public long GuildId   { get { return guildId_; }    set { guildId_ = value; } }
        
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Because 0 is the default and is never sent, the server side cannot tell GuildId 0
            // from a missing id.
            if (GuildId != 0L) {
                output.WriteRawTag(8);
                output.WriteInt64(GuildId);
            }
        }

        public int CalculateSize()
        {
            int num = 0;
            if (GuildId != 0L) {
                // The size is the tag byte plus the varint. For example, id 127 fits in one varint
                // byte (2 in total), while 128 needs two (3 in total).
                num += 1 + pb::CodedOutputStream.ComputeInt64Size(GuildId);
            }
            return num;
        }

        public void Disposer()
        {
            GuildId = 0L;
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag)
                {
                    case 8: {
                        // The last tag-8 value in the stream wins.
                        GuildId = input.ReadInt64();
                        break;
                    }
                    default:{
                        // Other tags are skipped, so the read tolerates extra fields.
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }
    }
}

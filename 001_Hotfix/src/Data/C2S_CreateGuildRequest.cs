/*
 * Carries a create request's name, declaration text and icon number as a protobuf message with
 * hand-written serialization. WriteTo and CalculateSize must agree field by field, because the
 * size is used to frame the bytes that WriteTo produces. Both skip an empty string and a zero
 * icon, as proto3 does for default values. MergeFrom reads the same three tags back, and Disposer
 * resets every field so that an instance handed out through Parser can be reused.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace Data
{
    public class C2S_CreateGuildRequest : pb::IMessage
    {
        private string guildName_ = "";
        private string declaration_ = "";
        private int icon_;
        public static MessageParser<C2S_CreateGuildRequest> Parser { get { return _parser; } }
        /// <summary>
        /// The parser gets its instances from MessagePool.Instance.Fetch rather than a constructor.
        /// A parsed message may therefore be a reused object whose fields were earlier reset by
        /// Disposer.
        /// </summary>
        private static readonly MessageParser<C2S_CreateGuildRequest> _parser = new MessageParser<C2S_CreateGuildRequest>(() => (C2S_CreateGuildRequest) MessagePool.Instance.Fetch(typeof(C2S_CreateGuildRequest)));

        /// <summary>
        /// A null assignment becomes an empty string. This keeps the Length checks in WriteTo and
        /// CalculateSize from ever seeing null.
        /// </summary>
        public string GuildName   { get { return guildName_; }    set { guildName_ = value == null ? string.Empty : value; } }
        public string Declaration { get { return declaration_; }    set { declaration_ = value == null ? string.Empty : value; } }
        public int Icon   { get { return icon_; }    set { icon_ = value; } }
        
        public void WriteTo(pb::CodedOutputStream output)
        {
            if (GuildName.Length != 0) {
                // Tag 10 is field 1 with wire type 2 (length-delimited). Tag 18 below is field 2,
                // also length-delimited, and tag 24 is field 3 as a varint.
                output.WriteRawTag(10);
                output.WriteString(GuildName);
            }
            if (Declaration.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Declaration);
            }
            if (Icon != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(Icon);
            }
        }

        public int CalculateSize()
        {
            int num = 0;
            if (GuildName.Length != 0) {
                // The size is one tag byte plus the length prefix and the UTF-8 bytes. For
                // example, "abc" gives 1 + 1 + 3 = 5.
                num += 1 + pb::CodedOutputStream.ComputeStringSize(GuildName);
            }
            if (Declaration.Length != 0) {
                num += 1 + pb::CodedOutputStream.ComputeStringSize(Declaration);
            }
            if (Icon != 0) {
                // An icon of 5 costs 1 + 1 = 2 bytes. A negative icon takes 10 bytes for its
                // value, because int32 is sign-extended to 64 bits on the wire.
                num += 1 + pb::CodedOutputStream.ComputeInt32Size(Icon);
            }
            return num;
        }

        public void Disposer()
        {
            GuildName = "";
            Declaration = "";
            Icon = 0;
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. If a tag appears twice,
            // the later value overwrites the earlier one.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag)
                {
                    case 10: {
                        GuildName = input.ReadString();
                        break;
                    }
                    case 18: {
                        Declaration = input.ReadString();
                        break;
                    }
                    case 24: {
                        Icon = input.ReadInt32();
                        break;
                    }
                    default:{
                        // Unrecognised tags are skipped, so extra fields from a sender do not make
                        // the parse fail.
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }
    }
}

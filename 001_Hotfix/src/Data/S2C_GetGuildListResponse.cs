/*
 * Returns an error code and a repeated list of GuildInfo_DBComponent as protobuf fields 1 and 2.
 * WriteTo and CalculateSize use the same zero check and the same list codec, so size and output
 * agree. MergeFrom appends every incoming entry, and Disposer resets the code and empties the list
 * for reuse through MessagePool.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace Data
{
    public class S2C_GetGuildListResponse : pb::IMessage
    {
	    private static readonly MessageParser<S2C_GetGuildListResponse> _parser = new MessageParser<S2C_GetGuildListResponse>(() => (S2C_GetGuildListResponse) MessagePool.Instance.Fetch(typeof(S2C_GetGuildListResponse)));
		public static MessageParser<S2C_GetGuildListResponse> Parser { get { return _parser; } }

        private int errorCode_;
        public int ErrorCode { get { return errorCode_; }    set { errorCode_ = value; } }

        private RepeatedField<GuildInfo_DBComponent> baseInfos_ = new RepeatedField<GuildInfo_DBComponent>();
        /// <summary>
        /// Tag 18 is field 2, length-delimited. Each entry is framed separately and parsed with the
        /// GuildInfo_DBComponent Parser.
        /// </summary>
        private static readonly FieldCodec<Data.GuildInfo_DBComponent> _repeated_baseInfos_codec = FieldCodec.ForMessage(18, Data.GuildInfo_DBComponent.Parser);
        public RepeatedField<GuildInfo_DBComponent> BaseInfos { get { return baseInfos_; }    set { baseInfos_ = value; } }
        
        public void WriteTo(pb::CodedOutputStream output)
        {
            // An error code of 0 is not written.
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
            // One tag-18 record is written per entry, so an empty list contributes no bytes.
            baseInfos_.WriteTo(output, _repeated_baseInfos_codec);
        }

        public int CalculateSize()
        {
            int num = 0;
            if (this.ErrorCode != 0) {
                num += 1 + pb::CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            // For example, three entries of 10 body bytes each add 3 × (1 + 1 + 10) = 36.
            num += baseInfos_.CalculateSize(_repeated_baseInfos_codec);
            return num;
        }

        public void Disposer()
        {
            ErrorCode = 0;
            // Only the list itself is emptied; its entries are not passed to Recycle.
            baseInfos_.Clear();

        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag)
                {
                    case 8: {
                        ErrorCode = input.ReadInt32();
                        break;
                    }
                    case 18: {
                        // Each tag-18 record appends one entry, so parsing into a list that was
                        // not cleared first would add to the entries already there.
                        baseInfos_.AddEntriesFrom(input, _repeated_baseInfos_codec);
                        break;
                    }
                    default:{
                        // Other tags are skipped.
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }
    }
}

/*
 * Builds the server reply to a create request as protobuf fields 1 to 4. These are an error code,
 * an optional GuildInfo_DBComponent, a repeated list of GuildMember_DBComponent and an optional
 * GuildDetail_DBComponent. WriteTo and CalculateSize follow the same field order and the same null
 * and zero checks, so the computed size matches the bytes written. MergeFrom fills the nested
 * messages in place, and Disposer returns the two single nested messages to MessagePool and
 * empties the member list.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace Data
{
    public class S2C_CreateGuildResponse : pb::IMessage
    {
	    private static readonly MessageParser<S2C_CreateGuildResponse> _parser = new MessageParser<S2C_CreateGuildResponse>(() => (S2C_CreateGuildResponse) MessagePool.Instance.Fetch(typeof(S2C_CreateGuildResponse)));
		public static MessageParser<S2C_CreateGuildResponse> Parser { get { return _parser; } }

        private int errorCode_;
        public int ErrorCode { get { return errorCode_; }    set { errorCode_ = value; } }

        private GuildInfo_DBComponent baseInfo_;
        public GuildInfo_DBComponent BaseInfo { get { return baseInfo_; }    set { baseInfo_ = value; } }

        private RepeatedField<GuildMember_DBComponent> members_ = new RepeatedField<GuildMember_DBComponent>();
        /// <summary>
        /// The codec carries tag 26 (field 3, length-delimited) and parses each element with the
        /// member type's own Parser. This way WriteTo, CalculateSize and MergeFrom frame every
        /// member identically.
        /// </summary>
        private static readonly FieldCodec<Data.GuildMember_DBComponent> _repeated_members_codec = FieldCodec.ForMessage(26, Data.GuildMember_DBComponent.Parser);
        public RepeatedField<GuildMember_DBComponent> Members { get { return members_; }    set { members_ = value; } }
        private GuildDetail_DBComponent detail_;
        public GuildDetail_DBComponent Detail { get { return detail_; }    set { detail_ = value; } }
        
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Tag 8 is field 1 as a varint. A code of 0 is not sent and reads back as 0.
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
            // A null BaseInfo is left out entirely. An empty but non-null one is still written as
            // tag 18 with a zero length.
            if (baseInfo_ != null) {
                output.WriteRawTag(18);
                output.WriteMessage(BaseInfo);
            }
            // Each member is written as its own tag 26 plus a length prefix, so an empty list
            // writes nothing.
            members_.WriteTo(output, _repeated_members_codec);
            if (detail_ != null) {
                // Tag 34 is field 4, length-delimited.
                output.WriteRawTag(34);
                output.WriteMessage(Detail);
            }
        }

        public int CalculateSize()
        {
            int num = 0;
            if (this.ErrorCode != 0) {
                num += 1 + pb::CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            if (baseInfo_ != null) {
                // ComputeMessageSize already includes the nested length prefix, so the added 1
                // covers only tag 18.
                num += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseInfo);
            }
            num += members_.CalculateSize(_repeated_members_codec);
            if (detail_ != null) {
                num += 1 + pb::CodedOutputStream.ComputeMessageSize(Detail);
            }
            return num;
        }

        public void Disposer()
        {
            ErrorCode = 0;
            if (baseInfo_ != null)
            {
                // Recycle hands the nested object back to the pool. Nulling the field afterwards
                // stops this reply from later writing or merging into an object the pool may hand
                // out again.
                MessagePool.Instance.Recycle(baseInfo_);
                baseInfo_ = null;
            }
            // Clear only empties the list; the member objects are not passed to Recycle here.
            members_.Clear();
            if (detail_ != null)
            {
                MessagePool.Instance.Recycle(detail_);
                detail_ = null;
            }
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
                        // An existing BaseInfo is reused, so ReadMessage merges the new bytes into
                        // it. Two tag-18 fields in one stream therefore combine rather than
                        // replace each other.
                        if (baseInfo_ == null)
                            baseInfo_ = new GuildInfo_DBComponent();
                        input.ReadMessage(baseInfo_);
                        break;
                    }
                    case 26: {
                        // Each tag-26 occurrence appends one member, so the list keeps the order
                        // in which the members arrived.
                        members_.AddEntriesFrom(input, _repeated_members_codec);
                        break;
                    }
                    case 34: {
                        // A second tag-34 field merges into the same Detail object in the same
                        // way.
                        if (detail_ == null)
                            detail_ = new GuildDetail_DBComponent();
                        input.ReadMessage(detail_);
                        break;
                    }
                    default:{
                        // Unrecognised tags are skipped.
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }
    }
}

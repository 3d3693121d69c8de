/*
 * Encodes and decodes a rank query and its reply. The request carries an index range and a
 * SortType. The response returns a list of CommonRankElem entries along with an ErrorCode and
 * SelfRank. Both follow the same size, write, merge and reset cycle as the other messages, with
 * parsers that get instances from MessagePool. The enum field travels as its integer value and is
 * cast back on read.
 */
namespace Data
{
    /// <summary>
    /// Request with StartIndex as int32 field 1, EndIndex as int32 field 2 and Stype as enum field
    /// 3.
    /// </summary>
    public class C2S_GetRankInfoRequest : Google.Protobuf.IMessage
    {
        private int startIndex_;
        private int endIndex_;
        private SortType stype_;

        public static Google.Protobuf.MessageParser<C2S_GetRankInfoRequest> Parser { get { return _parser; } }

        public int StartIndex
        {
            get { return startIndex_; }
            set
            {
                startIndex_ = value;
            }
        }

        public int EndIndex
        {
            get { return endIndex_; }
            set
            {
                endIndex_ = value;
            }
        }

        public SortType Stype
        {
            get { return stype_; }
            set
            {
                stype_ = value;
            }
        }

        /// <summary>
        /// Fields 1 and 2 are int32 varints. Field 3 goes through WriteEnum as its underlying int.
        /// Each field is omitted when its integer value is zero.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (StartIndex != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(StartIndex);
            }

            if (EndIndex != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(EndIndex);
            }

            if ((int) Stype != 0)
            {
                output.WriteRawTag(24);
                output.WriteEnum((int) Stype);
            }
        }

        /// <summary>
        /// Example: StartIndex = 0, EndIndex = 50 and an Stype whose integer value is 2 give 0 + (1
        /// + 1) + (1 + 1) = 4 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;

            if (StartIndex != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(StartIndex);
            }

            if (EndIndex != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(EndIndex);
            }

            if ((int) Stype != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Stype);
            }

            return size;
        }

        /// <summary>
        /// Resets both indexes to 0 and Stype to SortType.None.
        /// </summary>
        public void Disposer()
        {
            startIndex_ = 0;
            endIndex_ = 0;
            stype_ = SortType.None;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                        {
                            StartIndex = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            EndIndex = input.ReadInt32();
                            break;
                        }
                    // The decoded integer is cast straight to SortType, which C# allows for any
                    // int, so a value with no named member is kept unchanged. The field is set
                    // directly rather than through Stype, with the same result because the setter
                    // only stores the value.
                    case 24:
                        {
                            stype_ = (SortType) input.ReadEnum();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2S_GetRankInfoRequest> _parser =
            new Google.Protobuf.MessageParser<C2S_GetRankInfoRequest>(() =>
                (C2S_GetRankInfoRequest) MessagePool.Instance.Fetch(typeof(C2S_GetRankInfoRequest)));
    }

    /// <summary>
    /// Response with Infos as field 1, ErrorCode as field 2 and SelfRank as field 3. Unlike the
    /// other responses here, ErrorCode is not field 1, so its tag is 16.
    /// </summary>
    public class S2C_GetRankInfoResponse : Google.Protobuf.IMessage
    {
        private int errorCode_;
        private int selfRank_;

        public static Google.Protobuf.MessageParser<S2C_GetRankInfoResponse> Parser { get { return _parser; } }

        public Google.Protobuf.Collections.RepeatedField<Data.CommonRankElem> Infos
        {
            get { return infos_; }
            set { infos_ = value; }
        }

        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        public int SelfRank
        {
            get { return selfRank_; }
            set
            {
                selfRank_ = value;
            }
        }

        /// <summary>
        /// Infos is written first because it is field 1. Each entry is written as tag 10, a length
        /// prefix and then the element's own bytes.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            infos_.WriteTo(output, _repeated_infos_codec);
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }

            if (SelfRank != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(SelfRank);
            }
        }

        /// <summary>
        /// Example: two Infos of 5 encoded bytes each, ErrorCode 0 and SelfRank 3 give 2 × (1 + 1 +
        /// 5) + 0 + (1 + 1) = 16 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            size += infos_.CalculateSize(_repeated_infos_codec);
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            if (SelfRank != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(SelfRank);
            }

            return size;
        }

        /// <summary>
        /// Clears the list in place and zeroes both ints, which brings CalculateSize back to 0.
        /// </summary>
        public void Disposer()
        {
            infos_.Clear();
            errorCode_ = 0;
            selfRank_ = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    // Tag 10 is field 1 with length-delimited wire type. Entries are appended in
                    // arrival order, so merging into an instance that has not been reset adds to
                    // the entries already there.
                    case 10:
                        {
                            infos_.AddEntriesFrom(input, _repeated_infos_codec);
                            break;
                        }
                    case 16:
                        {
                            ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 24:
                        {
                            SelfRank = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private Google.Protobuf.Collections.RepeatedField<Data.CommonRankElem> infos_ =
            new Google.Protobuf.Collections.RepeatedField<Data.CommonRankElem>();

        private static readonly Google.Protobuf.MessageParser<S2C_GetRankInfoResponse> _parser =
            new Google.Protobuf.MessageParser<S2C_GetRankInfoResponse>(() =>
                (S2C_GetRankInfoResponse) MessagePool.Instance.Fetch(typeof(S2C_GetRankInfoResponse)));

        /// <summary>
        /// Tag 10 here must match case 10 in MergeFrom. Elements decode with CommonRankElem.Parser.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<Data.CommonRankElem> _repeated_infos_codec =
            Google.Protobuf.FieldCodec.ForMessage(10, Data.CommonRankElem.Parser);
    }
}

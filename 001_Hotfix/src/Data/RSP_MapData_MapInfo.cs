/*
 * Encodes and decodes a map-info request that has no fields and a response that holds an ErrorCode
 * and a list of MapElemInfo entries. Both use the same CalculateSize, WriteTo, MergeFrom and
 * Disposer cycle as the other messages, and both parsers get instances from MessagePool.
 */
namespace Data
{
    /// <summary>
    /// No fields, so it always encodes to zero bytes, and CalculateSize returns 0.
    /// </summary>
    public class C2Map_GetMapInfoRequest : Google.Protobuf.IMessage
    {

        public static Google.Protobuf.MessageParser<C2Map_GetMapInfoRequest> Parser { get { return _parser; } }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
        }

        public int CalculateSize()
        {
            int size = 0;
            return size;
        }

        public void Disposer()
        {
        }

        /// <summary>
        /// Every tag falls to the default case and is skipped, so any content in the input is read
        /// and discarded.
        /// </summary>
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
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2Map_GetMapInfoRequest> _parser =
            new Google.Protobuf.MessageParser<C2Map_GetMapInfoRequest>(() =>
                (C2Map_GetMapInfoRequest) MessagePool.Instance.Fetch(typeof(C2Map_GetMapInfoRequest)));
    }

    public class Map2C_GetMapInfoResponse : Google.Protobuf.IMessage
    {
        private int errorCode_;

        public static Google.Protobuf.MessageParser<Map2C_GetMapInfoResponse> Parser { get { return _parser; } }

        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        /// <summary>
        /// WriteTo, CalculateSize, Disposer and MergeFrom call this list directly, so it must not
        /// be replaced with null.
        /// </summary>
        public Google.Protobuf.Collections.RepeatedField<Data.MapElemInfo> Elems
        {
            get { return elems_; }
            set { elems_ = value; }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }

            // Each MapElemInfo is written as tag 18, a length prefix and its own encoding. An
            // empty list writes nothing.
            elems_.WriteTo(output, _repeated_elems_codec);
        }

        public int CalculateSize()
        {
            int size = 0;
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            // Example: ErrorCode 0 and two elements of 4 encoded bytes each give 2 × (1 + 1 + 4) =
            // 12 bytes.
            size += elems_.CalculateSize(_repeated_elems_codec);
            return size;
        }

        public void Disposer()
        {
            errorCode_ = 0;
            elems_.Clear();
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
                            ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 18:
                        {
                            // Tag 18 is field 2 with length-delimited wire type. Each occurrence
                            // decodes one element with MapElemInfo.Parser and appends it, adding
                            // to any entries still in the list.
                            elems_.AddEntriesFrom(input, _repeated_elems_codec);
                            break;
                        }
                }
            }
        }

        private Google.Protobuf.Collections.RepeatedField<Data.MapElemInfo> elems_ =
            new Google.Protobuf.Collections.RepeatedField<Data.MapElemInfo>();

        private static readonly Google.Protobuf.MessageParser<Map2C_GetMapInfoResponse> _parser =
            new Google.Protobuf.MessageParser<Map2C_GetMapInfoResponse>(() =>
                (Map2C_GetMapInfoResponse) MessagePool.Instance.Fetch(typeof(Map2C_GetMapInfoResponse)));

        /// <summary>
        /// Tag 18 here must match case 18 in MergeFrom.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<Data.MapElemInfo> _repeated_elems_codec =
            Google.Protobuf.FieldCodec.ForMessage(18, Data.MapElemInfo.Parser);
    }
}

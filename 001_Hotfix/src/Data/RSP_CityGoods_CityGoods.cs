/*
 * Encodes and decodes protobuf wire-format messages for a city goods list, buying and selling
 * goods, moving toward a target, and an activity shop exchange, using Google.Protobuf's
 * CodedOutputStream and CodedInputStream. Each class follows the same cycle: CalculateSize
 * predicts the bytes WriteTo will emit, WriteTo writes fields in ascending field-number order and
 * skips zero scalars and empty lists, MergeFrom reads tags until the input ends and routes each
 * one to its field, and Disposer returns every field to its default. The static parsers get
 * instances from MessagePool instead of using new. MergeFrom then works on whatever state the
 * fetched instance holds and overwrites only the fields present in the input.
 */
namespace Data
{
    /// <summary>
    /// Request with two int64 fields, Cityid as field 1 and FieldObjId as field 2, both
    /// varint-encoded.
    /// </summary>
    public class C2Map_GetCityGoodsRequest : Google.Protobuf.IMessage
    {
        private long cityid_;
        private long fieldObjId_;

        /// <summary>
        /// Decoding entry point for this message; instances come from the _parser factory below.
        /// </summary>
        public static Google.Protobuf.MessageParser<C2Map_GetCityGoodsRequest> Parser { get { return _parser; } }

        public long Cityid
        {
            get { return cityid_; }
            set
            {
                cityid_ = value;
            }
        }

        public long FieldObjId
        {
            get { return fieldObjId_; }
            set
            {
                fieldObjId_ = value;
            }
        }

        /// <summary>
        /// Writes each nonzero field as a one-byte tag followed by its varint value. A zero field
        /// is left out entirely, so the reader keeps its own value for it. Tag 8 is field 1 with
        /// wire type 0 (1 &lt;&lt; 3 | 0), and tag 16 is field 2 with wire type 0.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (Cityid != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(Cityid);
            }

            if (FieldObjId != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(FieldObjId);
            }
        }

        /// <summary>
        /// Must count exactly the bytes WriteTo emits, using the same zero checks. Each present
        /// field costs one tag byte plus its varint length. Example: Cityid = 300 gives 1 + 2 = 3
        /// bytes, and FieldObjId = 0 adds nothing, so the total is 3. A negative value always takes
        /// the full 10-byte varint.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;

            if (Cityid != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Cityid);
            }

            if (FieldObjId != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(FieldObjId);
            }

            return size;
        }

        /// <summary>
        /// Zeroes both fields, the state in which WriteTo emits nothing at all.
        /// </summary>
        public void Disposer()
        {
            cityid_ = 0L;
            fieldObjId_ = 0L;
        }

        /// <summary>
        /// Loops until ReadTag returns 0 at the end of input. Known tags set their field. Any other
        /// tag, whether an unknown field number or a known number with an unexpected wire type, is
        /// passed over by SkipLastField instead of stopping the read. If a field appears twice, the
        /// last value wins.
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
                    case 8:
                        {
                            Cityid = input.ReadInt64();
                            break;
                        }
                    case 16:
                        {
                            FieldObjId = input.ReadInt64();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The factory asks MessagePool for an instance of this type and casts it, so parsing fills
        /// a pooled object in place rather than a newly constructed one.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<C2Map_GetCityGoodsRequest> _parser =
            new Google.Protobuf.MessageParser<C2Map_GetCityGoodsRequest>(() =>
                (C2Map_GetCityGoodsRequest) MessagePool.Instance.Fetch(typeof(C2Map_GetCityGoodsRequest)));
    }

    /// <summary>
    /// Response with ErrorCode as int32 field 1, BuyRecords and Goodses as repeated embedded
    /// messages in fields 2 and 3, and Cityid and RefreshTime as int64 fields 4 and 5.
    /// </summary>
    public class Map2C_GetCityGoodsResponse : Google.Protobuf.IMessage
    {
        private int errorCode_;
        private long cityid_;
        private long refreshTime_;

        public static Google.Protobuf.MessageParser<Map2C_GetCityGoodsResponse> Parser { get { return _parser; } }

        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        /// <summary>
        /// The list can be replaced through this setter. WriteTo, CalculateSize, Disposer and
        /// MergeFrom all call into it directly, so it has to stay non-null.
        /// </summary>
        public Google.Protobuf.Collections.RepeatedField<Data.GoodsBuyRecord> BuyRecords
        {
            get { return buyRecords_; }
            set { buyRecords_ = value; }
        }

        public Google.Protobuf.Collections.RepeatedField<Data.CityGoods> Goodses
        {
            get { return goodses_; }
            set { goodses_ = value; }
        }

        public long Cityid
        {
            get { return cityid_; }
            set
            {
                cityid_ = value;
            }
        }

        public long RefreshTime
        {
            get { return refreshTime_; }
            set
            {
                refreshTime_ = value;
            }
        }

        /// <summary>
        /// Writes fields in ascending number order. Each list writes one length-delimited entry per
        /// element through its codec, and nothing when it is empty. ErrorCode, Cityid and
        /// RefreshTime are skipped at zero. Tags 32 and 40 are fields 4 and 5 with varint wire
        /// type.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }

            buyRecords_.WriteTo(output, _repeated_buyRecords_codec);
            goodses_.WriteTo(output, _repeated_goodses_codec);
            if (Cityid != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(Cityid);
            }

            if (RefreshTime != 0L)
            {
                output.WriteRawTag(40);
                output.WriteInt64(RefreshTime);
            }
        }

        /// <summary>
        /// Sums the same pieces as WriteTo so that the two agree. For each list element, the codec
        /// counts the tag byte, the length prefix and the nested message's own size. Example:
        /// ErrorCode 0, both lists empty, Cityid 5 and RefreshTime 0 give 0 + 0 + 0 + (1 + 1) + 0 =
        /// 2 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            size += buyRecords_.CalculateSize(_repeated_buyRecords_codec);
            size += goodses_.CalculateSize(_repeated_goodses_codec);
            if (Cityid != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Cityid);
            }

            if (RefreshTime != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(RefreshTime);
            }

            return size;
        }

        /// <summary>
        /// Empties both lists in place rather than replacing them, so list objects already handed
        /// out through BuyRecords and Goodses remain the ones this instance uses.
        /// </summary>
        public void Disposer()
        {
            errorCode_ = 0;
            buyRecords_.Clear();
            goodses_.Clear();
            cityid_ = 0L;
            refreshTime_ = 0L;
        }

        /// <summary>
        /// Tags 18 and 26 are fields 2 and 3 with length-delimited wire type. Each occurrence
        /// decodes one nested message with the codec's parser and appends it. Entries therefore
        /// build up across occurrences, and across merges unless Disposer runs in between.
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
                    case 8:
                        {
                            ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 18:
                        {
                            buyRecords_.AddEntriesFrom(input, _repeated_buyRecords_codec);
                            break;
                        }
                    case 26:
                        {
                            goodses_.AddEntriesFrom(input, _repeated_goodses_codec);
                            break;
                        }
                    case 32:
                        {
                            Cityid = input.ReadInt64();
                            break;
                        }
                    case 40:
                        {
                            RefreshTime = input.ReadInt64();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Created with the instance, so a fresh object starts with empty, non-null lists.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<Data.GoodsBuyRecord> buyRecords_ =
            new Google.Protobuf.Collections.RepeatedField<Data.GoodsBuyRecord>();

        private Google.Protobuf.Collections.RepeatedField<Data.CityGoods> goodses_ =
            new Google.Protobuf.Collections.RepeatedField<Data.CityGoods>();

        private static readonly Google.Protobuf.MessageParser<Map2C_GetCityGoodsResponse> _parser =
            new Google.Protobuf.MessageParser<Map2C_GetCityGoodsResponse>(() =>
                (Map2C_GetCityGoodsResponse) MessagePool.Instance.Fetch(typeof(Map2C_GetCityGoodsResponse)));

        /// <summary>
        /// Tag 18 must match case 18 in MergeFrom. The codec also supplies GoodsBuyRecord.Parser
        /// for decoding each element.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<Data.GoodsBuyRecord> _repeated_buyRecords_codec =
            Google.Protobuf.FieldCodec.ForMessage(18, Data.GoodsBuyRecord.Parser);

        /// <summary>
        /// Tag 26 must match case 26 in MergeFrom. Elements decode with CityGoods.Parser.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<Data.CityGoods> _repeated_goodses_codec =
            Google.Protobuf.FieldCodec.ForMessage(26, Data.CityGoods.Parser);
    }

    /// <summary>
    /// Request with FieldObjId as int64 field 1 and Goodses as repeated int32 field 2.
    /// </summary>
    public class C2Map_BuyGoodsRequest : Google.Protobuf.IMessage
    {
        private long fieldObjId_;

        public static Google.Protobuf.MessageParser<C2Map_BuyGoodsRequest> Parser { get { return _parser; } }

        public long FieldObjId
        {
            get { return fieldObjId_; }
            set
            {
                fieldObjId_ = value;
            }
        }

        public Google.Protobuf.Collections.RepeatedField<int> Goodses
        {
            get { return goodses_; }
            set { goodses_ = value; }
        }

        /// <summary>
        /// Because the codec is built with tag 18, Goodses is written packed: one tag, one length
        /// prefix, then all the values as consecutive varints. An empty list writes nothing.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (FieldObjId != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(FieldObjId);
            }

            goodses_.WriteTo(output, _repeated_goodses_codec);
        }

        /// <summary>
        /// Example: FieldObjId = 7 and Goodses = [1, 300] give 1 + 1 = 2 bytes for the id. The list
        /// adds 1 tag byte, 1 length byte and 1 + 2 value bytes, which is 5. The total is 7.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;

            if (FieldObjId != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(FieldObjId);
            }

            size += goodses_.CalculateSize(_repeated_goodses_codec);
            return size;
        }

        /// <summary>
        /// Zeroes the id and empties the list in place.
        /// </summary>
        public void Disposer()
        {
            fieldObjId_ = 0L;
            goodses_.Clear();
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
                            FieldObjId = input.ReadInt64();
                            break;
                        }
                    // Field 2 is accepted both unpacked (tag 16, one varint per tag) and packed
                    // (tag 18, a length-prefixed run). AddEntriesFrom handles either form and
                    // appends each value, so mixed input still collects every entry in order.
                    case 16:
                    case 18:
                        {
                            goodses_.AddEntriesFrom(input, _repeated_goodses_codec);
                            break;
                        }
                }
            }
        }

        private Google.Protobuf.Collections.RepeatedField<int> goodses_ = new Google.Protobuf.Collections.RepeatedField<int>();

        private static readonly Google.Protobuf.MessageParser<C2Map_BuyGoodsRequest> _parser =
            new Google.Protobuf.MessageParser<C2Map_BuyGoodsRequest>(() =>
                (C2Map_BuyGoodsRequest) MessagePool.Instance.Fetch(typeof(C2Map_BuyGoodsRequest)));

        /// <summary>
        /// ForInt32 with tag 18 gives packed output. Its field number 2 must agree with both cases
        /// in MergeFrom.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<int> _repeated_goodses_codec =
            Google.Protobuf.FieldCodec.ForInt32(18);
    }

    /// <summary>
    /// Response carrying only ErrorCode as field 1. A zero ErrorCode encodes to zero bytes, so an
    /// empty message decodes to whatever ErrorCode the instance already holds.
    /// </summary>
    public class Map2C_BuyGoodsResponse : Google.Protobuf.IMessage
    {
        private int errorCode_;

        public static Google.Protobuf.MessageParser<Map2C_BuyGoodsResponse> Parser { get { return _parser; } }

        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }

        /// <summary>
        /// Example: ErrorCode = 1 gives 1 + 1 = 2 bytes. ErrorCode = -1 gives 1 + 10 = 11, because
        /// a negative int32 is sign-extended to a 10-byte varint.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            return size;
        }

        public void Disposer()
        {
            errorCode_ = 0;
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
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<Map2C_BuyGoodsResponse> _parser =
            new Google.Protobuf.MessageParser<Map2C_BuyGoodsResponse>(() =>
                (Map2C_BuyGoodsResponse) MessagePool.Instance.Fetch(typeof(Map2C_BuyGoodsResponse)));
    }

    /// <summary>
    /// Same layout as the buy request: FieldObjId as field 1 and Goodses as packed int32 field 2,
    /// with identical encoding and decoding rules.
    /// </summary>
    public class C2Map_SellGoodsRequest : Google.Protobuf.IMessage
    {
        private long fieldObjId_;

        public static Google.Protobuf.MessageParser<C2Map_SellGoodsRequest> Parser { get { return _parser; } }

        public long FieldObjId
        {
            get { return fieldObjId_; }
            set
            {
                fieldObjId_ = value;
            }
        }

        public Google.Protobuf.Collections.RepeatedField<int> Goodses
        {
            get { return goodses_; }
            set { goodses_ = value; }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (FieldObjId != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(FieldObjId);
            }

            goodses_.WriteTo(output, _repeated_goodses_codec);
        }

        public int CalculateSize()
        {
            int size = 0;

            if (FieldObjId != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(FieldObjId);
            }

            // Example: FieldObjId = 0 and Goodses = [5] give 0 + (1 tag + 1 length + 1 value) = 3
            // bytes.
            size += goodses_.CalculateSize(_repeated_goodses_codec);
            return size;
        }

        public void Disposer()
        {
            fieldObjId_ = 0L;
            goodses_.Clear();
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
                            FieldObjId = input.ReadInt64();
                            break;
                        }
                    // Both wire forms of field 2 feed the same list, as in the buy request.
                    case 16:
                    case 18:
                        {
                            goodses_.AddEntriesFrom(input, _repeated_goodses_codec);
                            break;
                        }
                }
            }
        }

        private Google.Protobuf.Collections.RepeatedField<int> goodses_ = new Google.Protobuf.Collections.RepeatedField<int>();

        private static readonly Google.Protobuf.MessageParser<C2Map_SellGoodsRequest> _parser =
            new Google.Protobuf.MessageParser<C2Map_SellGoodsRequest>(() =>
                (C2Map_SellGoodsRequest) MessagePool.Instance.Fetch(typeof(C2Map_SellGoodsRequest)));

        private static readonly Google.Protobuf.FieldCodec<int> _repeated_goodses_codec =
            Google.Protobuf.FieldCodec.ForInt32(18);
    }

    /// <summary>
    /// Same single-field ErrorCode layout as the buy response.
    /// </summary>
    public class Map2C_SellGoodsResponse : Google.Protobuf.IMessage
    {
        private int errorCode_;

        public static Google.Protobuf.MessageParser<Map2C_SellGoodsResponse> Parser { get { return _parser; } }

        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            return size;
        }

        public void Disposer()
        {
            errorCode_ = 0;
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
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<Map2C_SellGoodsResponse> _parser =
            new Google.Protobuf.MessageParser<Map2C_SellGoodsResponse>(() =>
                (Map2C_SellGoodsResponse) MessagePool.Instance.Fetch(typeof(Map2C_SellGoodsResponse)));
    }

    /// <summary>
    /// Two int64 ids, SelfId as field 1 and TargetId as field 2, encoded like the city goods
    /// request.
    /// </summary>
    public class C2Map_MoveToTargetMessage : Google.Protobuf.IMessage
    {
        private long selfId_;
        private long targetId_;

        public static Google.Protobuf.MessageParser<C2Map_MoveToTargetMessage> Parser { get { return _parser; } }

        public long SelfId
        {
            get { return selfId_; }
            set
            {
                selfId_ = value;
            }
        }

        public long TargetId
        {
            get { return targetId_; }
            set
            {
                targetId_ = value;
            }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (SelfId != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(SelfId);
            }

            if (TargetId != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(TargetId);
            }
        }

        /// <summary>
        /// Example: SelfId = 1 and TargetId = 128 give (1 + 1) + (1 + 2) = 5 bytes. 128 needs a
        /// second varint byte because each byte carries only 7 bits.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;

            if (SelfId != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(SelfId);
            }

            if (TargetId != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(TargetId);
            }

            return size;
        }

        public void Disposer()
        {
            selfId_ = 0L;
            targetId_ = 0L;
        }

        /// <summary>
        /// Empty input leaves both ids at whatever the instance already held, because absent fields
        /// are never assigned.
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
                    case 8:
                        {
                            SelfId = input.ReadInt64();
                            break;
                        }
                    case 16:
                        {
                            TargetId = input.ReadInt64();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2Map_MoveToTargetMessage> _parser =
            new Google.Protobuf.MessageParser<C2Map_MoveToTargetMessage>(() =>
                (C2Map_MoveToTargetMessage) MessagePool.Instance.Fetch(typeof(C2Map_MoveToTargetMessage)));
    }

    /// <summary>
    /// Request with three int32 fields: ShopId as field 1, ItemId as field 2 and Count as field 3,
    /// each varint-encoded.
    /// </summary>
    public class C2G_ActivityShopDuiHuanRequest : Google.Protobuf.IMessage
    {
        private int shopId_;
        private int itemId_;
        private int count_;

        public static Google.Protobuf.MessageParser<C2G_ActivityShopDuiHuanRequest> Parser { get { return _parser; } }

        public int ShopId
        {
            get { return shopId_; }
            set
            {
                shopId_ = value;
            }
        }

        public int ItemId
        {
            get { return itemId_; }
            set
            {
                itemId_ = value;
            }
        }

        public int Count
        {
            get { return count_; }
            set
            {
                count_ = value;
            }
        }

        /// <summary>
        /// Tag 24 is field 3 with varint wire type. All three fields are omitted at zero, so on the
        /// wire a Count of 0 looks the same as a missing Count.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (ShopId != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ShopId);
            }

            if (ItemId != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(ItemId);
            }

            if (Count != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Count);
            }
        }

        /// <summary>
        /// Example: ShopId = 2, ItemId = 1001 and Count = 0 give (1 + 1) + (1 + 2) + 0 = 5 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;

            if (ShopId != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ShopId);
            }

            if (ItemId != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ItemId);
            }

            if (Count != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
            }

            return size;
        }

        public void Disposer()
        {
            shopId_ = 0;
            itemId_ = 0;
            count_ = 0;
        }

        /// <summary>
        /// Tags 8, 16 and 24 map to fields 1 to 3. Anything else is skipped.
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
                    case 8:
                        {
                            ShopId = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            ItemId = input.ReadInt32();
                            break;
                        }
                    case 24:
                        {
                            Count = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2G_ActivityShopDuiHuanRequest> _parser =
            new Google.Protobuf.MessageParser<C2G_ActivityShopDuiHuanRequest>(() =>
                (C2G_ActivityShopDuiHuanRequest) MessagePool.Instance.Fetch(
                    typeof(C2G_ActivityShopDuiHuanRequest)));
    }

    /// <summary>
    /// Same single-field ErrorCode layout as the other responses in this namespace.
    /// </summary>
    public class G2C_ActivityShopDuiHuanResponse : Google.Protobuf.IMessage
    {
        private int errorCode_;

        public static Google.Protobuf.MessageParser<G2C_ActivityShopDuiHuanResponse> Parser { get { return _parser; } }

        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            return size;
        }

        public void Disposer()
        {
            errorCode_ = 0;
        }

        /// <summary>
        /// Only tag 8 is read, so any extra fields from the sender are consumed and ignored.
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
                    case 8:
                        {
                            ErrorCode = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<G2C_ActivityShopDuiHuanResponse> _parser =
            new Google.Protobuf.MessageParser<G2C_ActivityShopDuiHuanResponse>(() =>
                (G2C_ActivityShopDuiHuanResponse) MessagePool.Instance.Fetch(
                    typeof(G2C_ActivityShopDuiHuanResponse)));
    }
}

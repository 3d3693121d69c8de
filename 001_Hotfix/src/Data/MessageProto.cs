/*
 * Declares the protobuf message classes for the daily box (request and response), diamond-to-gold exchange, GM record and
 * ad-click exchanges, written directly against Google.Protobuf's coded stream API. Every class
 * follows the same cycle. Parser builds instances through MessagePool, and MergeFrom decodes
 * fields by their raw tag. CalculateSize predicts the exact byte count that WriteTo then emits,
 * and Disposer returns the fields to their defaults. CalculateSize and WriteTo must skip and
 * include the same fields; otherwise a length prefix computed from one will not match the bytes
 * written by the other.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Data {

    /// <summary>
    /// 每天开宝箱请求: the box's ConstConfig id (106 to 108) in Index, encoded as the diamond exchange request is.
    /// </summary>
    public class C2G_OpenEveryDayBoxRequest: C2G_DiamondExchangeGoldRequest {
    }

    /// <summary>
    /// 每天开宝箱返回
    /// </summary>
    public class G2C_OpenEveryDayBoxResponse: pb::IMessage {
        /// <summary>
        /// The parser's factory fetches instances from MessagePool.Instance.Fetch and casts the
        /// result, so parsed messages come from the pool rather than from a constructor; every
        /// class below repeats this pattern.
        /// </summary>
        private static readonly pb::MessageParser<G2C_OpenEveryDayBoxResponse> _parser = new pb::MessageParser<G2C_OpenEveryDayBoxResponse>(() => (G2C_OpenEveryDayBoxResponse) MessagePool.Instance.Fetch(typeof(G2C_OpenEveryDayBoxResponse)));
        /// <summary>
        /// Tag 10 is field 1 with wire type 2 (10 = 1 &lt;&lt; 3 | 2), so WriteTo emits ItemIds
        /// packed: one tag byte, one length varint, then each value as a varint.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_itemIds_codec = pb::FieldCodec.ForInt32(10);
        private pbc::RepeatedField<int> itemIds_ = new pbc::RepeatedField<int>();
        private int errorCode_;

        public static pb::MessageParser<G2C_OpenEveryDayBoxResponse> Parser { get { return _parser; } }
        public pbc::RepeatedField<int> ItemIds {
            get { return itemIds_; }
            set { itemIds_ = value; }
        }

        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }

        /// <summary>
        /// Fields are written in field-number order, ItemIds then ErrorCode; an empty ItemIds list
        /// writes no bytes at all.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            itemIds_.WriteTo(output, _repeated_itemIds_codec);
            // Tag 16 is field 2 as a varint (2 << 3 | 0). A zero ErrorCode is left off the wire,
            // so a reader cannot tell zero from absent and decodes both as 0.
            if (ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(ErrorCode);
            }
        }

        /// <summary>
        /// Example: ItemIds [1, 300] and ErrorCode 5 give 1 tag + 1 length + 1 + 2 payload = 5
        /// bytes for the list, plus 1 + 1 = 2 for the error, 7 in all. A negative ErrorCode is
        /// sign-extended to a 10-byte varint, costing 11.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            size += itemIds_.CalculateSize(_repeated_itemIds_codec);
            if (ErrorCode != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
            }

            return size;
        }

        /// <summary>
        /// MergeFrom only overwrites scalars that are present in the input, and AddEntriesFrom
        /// appends to the list. Without this reset, ids and an error code from an earlier use of
        /// the same instance would survive into the next decode. The list is cleared in place, so
        /// the same RepeatedField object is kept.
        /// </summary>
        public void Disposer() {
            itemIds_.Clear();
            errorCode_ = 0;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // Reads until ReadTag returns 0 at the end of the input. Tags not matched below are
            // skipped with SkipLastField, so fields this class does not know are dropped without
            // error.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    // Both tag 8 (a single unpacked varint) and tag 10 (a packed run) are accepted
                    // for field 1. AddEntriesFrom appends either form, so merging into an instance
                    // that already holds ids extends the list instead of replacing it.
                    case 8:
                    case 10: {
                        itemIds_.AddEntriesFrom(input, _repeated_itemIds_codec);
                        break;
                    }
                    case 16: {
                        // If field 2 appears more than once, the last value read wins.
                        ErrorCode = input.ReadInt32();
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// 钻石兑换金币请求
    /// </summary>
    public class C2G_DiamondExchangeGoldRequest: pb::IMessage {
        private static readonly pb::MessageParser<C2G_DiamondExchangeGoldRequest> _parser = new pb::MessageParser<C2G_DiamondExchangeGoldRequest>(() => (C2G_DiamondExchangeGoldRequest) MessagePool.Instance.Fetch(typeof(C2G_DiamondExchangeGoldRequest)));
        private int index_;

        public static pb::MessageParser<C2G_DiamondExchangeGoldRequest> Parser { get { return _parser; } }
        public int Index {
            get { return index_; }
            set { index_ = value; }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            // Index 0 is never written, so a request with Index 0 serializes to zero bytes; Index
            // 3 serializes as tag 8 plus one varint byte, 2 bytes in all.
            if (Index != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Index);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (Index != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
            }

            return size;
        }

        public void Disposer() {
            index_ = 0;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        Index = input.ReadInt32();
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Uses the same field numbers, tags and codec as G2C_OpenEveryDayBoxResponse (a packed int
    /// list in field 1, ErrorCode in field 2), so the two types encode identical content to
    /// identical bytes.
    /// </summary>
    public class G2C_DiamondExchangeGoldResponse: pb::IMessage {
        private static readonly pb::MessageParser<G2C_DiamondExchangeGoldResponse> _parser = new pb::MessageParser<G2C_DiamondExchangeGoldResponse>(() => (G2C_DiamondExchangeGoldResponse) MessagePool.Instance.Fetch(typeof(G2C_DiamondExchangeGoldResponse)));
        private static readonly pb::FieldCodec<int> _repeated_itemIds_codec = pb::FieldCodec.ForInt32(10);
        private pbc::RepeatedField<int> itemIds_ = new pbc::RepeatedField<int>();
        private int errorCode_;

        public static pb::MessageParser<G2C_DiamondExchangeGoldResponse> Parser { get { return _parser; } }
        public pbc::RepeatedField<int> ItemIds {
            get { return itemIds_; }
            set { itemIds_ = value; }
        }

        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            itemIds_.WriteTo(output, _repeated_itemIds_codec);
            if (ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(ErrorCode);
            }
        }

        public int CalculateSize() {
            int size = 0;
            size += itemIds_.CalculateSize(_repeated_itemIds_codec);
            if (ErrorCode != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
            }

            return size;
        }

        public void Disposer() {
            itemIds_.Clear();
            errorCode_ = 0;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                    case 10: {
                        itemIds_.AddEntriesFrom(input, _repeated_itemIds_codec);
                        break;
                    }
                    case 16: {
                        ErrorCode = input.ReadInt32();
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Gm调用, 以后玩家属性操作记录, 如编辑等操作
    /// </summary>
    public class C2G_GmRecordMessage: pb::IMessage {
        private static readonly pb::MessageParser<C2G_GmRecordMessage> _parser = new pb::MessageParser<C2G_GmRecordMessage>(() => (C2G_GmRecordMessage) MessagePool.Instance.Fetch(typeof(C2G_GmRecordMessage)));
        /// <summary>
        /// Op is field 1 (tag 8, int32); Val1 and Val2 are int64 fields 2 and 3 (tags 16 and 24),
        /// and each is omitted when zero.
        /// </summary>
        private int op_;
        private long val1_;
        private long val2_;

        public static pb::MessageParser<C2G_GmRecordMessage> Parser { get { return _parser; } }
        public int Op {
            get { return op_; }
            set { op_ = value; }
        }

        public long Val1 {
            get { return val1_; }
            set { val1_ = value; }
        }

        public long Val2 {
            get { return val2_; }
            set { val2_ = value; }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            if (Op != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Op);
            }

            if (Val1 != 0L) {
                output.WriteRawTag(16);
                output.WriteInt64(Val1);
            }

            if (Val2 != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(Val2);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (Op != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Op);
            }

            // Example: Val1 = 1000 is a 2-byte varint, adding 3 bytes with its tag; any negative
            // long takes 10 varint bytes, adding 11.
            if (Val1 != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Val1);
            }

            if (Val2 != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Val2);
            }

            return size;
        }

        /// <summary>
        /// All three fields go back to 0, the value an absent field decodes as.
        /// </summary>
        public void Disposer() {
            op_ = 0;
            val1_ = 0L;
            val2_ = 0L;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        Op = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        Val1 = input.ReadInt64();
                        break;
                    }
                    // Tag 24 is field 3 as a varint (3 << 3 | 0).
                    case 24: {
                        Val2 = input.ReadInt64();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Carries only a packed int list in field 1. When Items is empty, CalculateSize returns 0 and
    /// WriteTo writes nothing, so the request body is empty.
    /// </summary>
    public class C2G_OnclickAdsRequest: pb::IMessage {
        private static readonly pb::MessageParser<C2G_OnclickAdsRequest> _parser = new pb::MessageParser<C2G_OnclickAdsRequest>(() => (C2G_OnclickAdsRequest) MessagePool.Instance.Fetch(typeof(C2G_OnclickAdsRequest)));
        private static readonly pb::FieldCodec<int> _repeated_items_codec = pb::FieldCodec.ForInt32(10);
        private pbc::RepeatedField<int> items_ = new pbc::RepeatedField<int>();

        public static pb::MessageParser<C2G_OnclickAdsRequest> Parser { get { return _parser; } }
        public pbc::RepeatedField<int> Items {
            get { return items_; }
            set { items_ = value; }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            items_.WriteTo(output, _repeated_items_codec);
        }

        public int CalculateSize() {
            int size = 0;
            size += items_.CalculateSize(_repeated_items_codec);

            return size;
        }

        public void Disposer() {
            items_.Clear();
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                    case 10: {
                        items_.AddEntriesFrom(input, _repeated_items_codec);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Has the same wire layout as the other responses in this file, with the field 1 int list
    /// named Awards instead of ItemIds.
    /// </summary>
    public class G2C_OnclickAdsResponse: pb::IMessage {
        private static readonly pb::MessageParser<G2C_OnclickAdsResponse> _parser = new pb::MessageParser<G2C_OnclickAdsResponse>(() => (G2C_OnclickAdsResponse) MessagePool.Instance.Fetch(typeof(G2C_OnclickAdsResponse)));
        private static readonly pb::FieldCodec<int> _repeated_awards_codec = pb::FieldCodec.ForInt32(10);
        private pbc::RepeatedField<int> awards_ = new pbc::RepeatedField<int>();
        private int errorCode_;

        public static pb::MessageParser<G2C_OnclickAdsResponse> Parser { get { return _parser; } }
        public pbc::RepeatedField<int> Awards {
            get { return awards_; }
            set { awards_ = value; }
        }

        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }

        public void WriteTo(pb::CodedOutputStream output) {
            awards_.WriteTo(output, _repeated_awards_codec);
            if (ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(ErrorCode);
            }
        }

        public int CalculateSize() {
            int size = 0;
            size += awards_.CalculateSize(_repeated_awards_codec);
            if (ErrorCode != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
            }

            return size;
        }

        public void Disposer() {
            awards_.Clear();
            errorCode_ = 0;
        }

        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                    case 10: {
                        // As with ItemIds, packed and unpacked encodings both append to Awards
                        // rather than replace it.
                        awards_.AddEntriesFrom(input, _repeated_awards_codec);
                        break;
                    }
                    case 16: {
                        ErrorCode = input.ReadInt32();
                        break;
                    }
                }
            }
        }

    }

}

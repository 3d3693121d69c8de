/*
 * Defines the request, response and push messages the client exchanges with the game server, each
 * hand-encoded in the protobuf wire format. Every class follows one pattern: CalculateSize
 * predicts the byte count, WriteTo emits each non-default field as a tag followed by its value,
 * and MergeFrom reads tags until the input ends, storing known fields and skipping unknown ones.
 * Each class exposes a static Parser whose factory takes instances from MessagePool instead of
 * calling new, and Disposer assigns default values to the fields it lists. Most requests have a
 * matching response that carries an error code, while A2C_SynDataMessage bundles lists of nested
 * records.
 */
namespace Data {

#region Proto
    /// <summary>
    /// Request to follow or stop following a non-player character, with Npcid on field 1 and
    /// IsCancle on field 2, both encoded as varints.
    /// </summary>
    public class C2G_AttentNpcRequest : Google.Protobuf.IMessage {
        private int npcid_;
        private bool isCancle_;
        public static Google.Protobuf.MessageParser<C2G_AttentNpcRequest> Parser { get { return _parser; } }
        public int Npcid {
            get { return npcid_; }
            set { npcid_ = value; }
        }
        public bool IsCancle {
            get { return isCancle_; }
            set { isCancle_ = value; }
        }
        /// <summary>
        /// A field equal to its default (0 or false) is not written at all, so Npcid 0 with
        /// IsCancle false produces an empty body, and the receiver reads back those same defaults.
        /// Tag 8 is field 1 with the varint wire type, and tag 16 is field 2 varint.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (Npcid != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Npcid);
            }
            // A bool is always one varint byte when present, which is why CalculateSize counts it
            // as 1 + 1.
            if (IsCancle != false) {
                output.WriteRawTag(16);
                output.WriteBool(IsCancle);
            }
        }
        /// <summary>
        /// Mirrors WriteTo's conditions exactly, so the returned count equals the bytes written.
        /// Each present field costs one tag byte plus its varint. Npcid 300 needs two varint bytes
        /// and so costs 3. A negative Npcid is sign-extended to ten varint bytes and so costs 11.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (Npcid != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Npcid);
            }
            if (IsCancle != false) {
                size += 1 + 1;
            }
            return size;
        }
        public void Disposer() {
            npcid_ = 0;
            isCancle_ = false;
            
        }
        /// <summary>
        /// ReadTag returns 0 at the end of the input, which ends the loop. Unknown tags go through
        /// SkipLastField, so fields from a sender with a wider definition are passed over instead
        /// of misread. A field absent from the input keeps whatever value the instance already
        /// held, because nothing is cleared first.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            Npcid = input.ReadInt32();
                            break;
                        }
                    case 16: {
                            IsCancle = input.ReadBool();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The parser's factory fetches each instance from MessagePool.Instance by type instead of
        /// constructing it. The cast requires the pool to hand back an object of exactly this type.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<C2G_AttentNpcRequest> _parser = new Google.Protobuf.MessageParser<C2G_AttentNpcRequest>(() => (C2G_AttentNpcRequest)MessagePool.Instance.Fetch(typeof(C2G_AttentNpcRequest)));
    }

    /// <summary>
    /// Server reply to the follow request. An ErrorCode of 0 is never written, so an empty body
    /// decodes to ErrorCode 0.
    /// </summary>
    public class G2C_AttentNpcResponse : Google.Protobuf.IMessage {
        private int errorCode_;
        public static Google.Protobuf.MessageParser<G2C_AttentNpcResponse> Parser { get { return _parser; } }
        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }
        /// <summary>
        /// ErrorCode travels as field 2 (tag 16), and MergeFrom reads it from the same tag. A peer
        /// that sends it under another field number has the value skipped, and ErrorCode stays 0.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }
        }
        public int CalculateSize() {
            int size = 0;
            if (this.ErrorCode != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            return size;
        }
        public void Disposer() {
            errorCode_ = 0;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 16: {
                            this.ErrorCode = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<G2C_AttentNpcResponse> _parser = new Google.Protobuf.MessageParser<G2C_AttentNpcResponse>(() => (G2C_AttentNpcResponse)MessagePool.Instance.Fetch(typeof(G2C_AttentNpcResponse)));
    }

    ///<summary>
    ///强化英雄属性
    ///</summary>
    public class C2G_IntensifyAttributeRequest : Google.Protobuf.IMessage {
        /// <summary>
        /// Hero identifier, sent as a 64-bit varint on field 1. A value of 0 is left off the wire.
        /// </summary>
        private long heroid_;
        private AttributeType attrType_;
        public static Google.Protobuf.MessageParser<C2G_IntensifyAttributeRequest> Parser { get { return _parser; } }
        public long Heroid {
            get { return heroid_; }
            set { heroid_ = value; }
        }
        public AttributeType AttrType {
            get { return attrType_; }
            set { attrType_ = value; }
        }
        /// <summary>
        /// AttrType is written as its underlying integer through WriteEnum. An AttributeType member
        /// whose value is 0 cannot be told apart from unset and never appears on the wire.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (Heroid != 0L) {
                output.WriteRawTag(8);
                output.WriteInt64(Heroid);
            }
            if ((int)AttrType != 0) {
                output.WriteRawTag(16);
                output.WriteEnum((int)AttrType);
            }
        }
        /// <summary>
        /// Example: Heroid 1 and an AttrType with value 3 give (1 + 1) + (1 + 1) = 4 bytes. Heroid
        /// 2^35 needs 36 bits and therefore a six-byte varint, so that field alone costs 7.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (Heroid != 0L) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Heroid);
            }
            if ((int)AttrType != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)AttrType);
            }
            return size;
        }
        public void Disposer() {
            heroid_ = 0L;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            Heroid = input.ReadInt64();
                            break;
                        }
                    case 16: {
                            // The integer read is cast without a range check, so a value with no
                            // matching AttributeType member is stored as it is.
                            attrType_ = (AttributeType)input.ReadEnum();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2G_IntensifyAttributeRequest> _parser = new Google.Protobuf.MessageParser<C2G_IntensifyAttributeRequest>(() => (C2G_IntensifyAttributeRequest)MessagePool.Instance.Fetch(typeof(C2G_IntensifyAttributeRequest)));
    }

    /// <summary>
    /// Reply carrying an error code on field 1 and an attribute value AttrVal on field 2, both as
    /// int32 varints.
    /// </summary>
    public class G2C_IntensifyAttributeResponse : Google.Protobuf.IMessage {
        private int errorCode_;
        private int attrVal_;
        public static Google.Protobuf.MessageParser<G2C_IntensifyAttributeResponse> Parser { get { return _parser; } }
        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }
        public int AttrVal {
            get { return attrVal_; }
            set { attrVal_ = value; }
        }
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
            if (AttrVal != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(AttrVal);
            }
        }
        /// <summary>
        /// Example: ErrorCode 0 with AttrVal 150 writes only the AttrVal pair, a tag byte plus a
        /// two-byte varint, for 3 bytes in total.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (this.ErrorCode != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            if (AttrVal != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(AttrVal);
            }
            return size;
        }
        public void Disposer() {
            errorCode_ = 0;
            attrVal_ = 0;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            this.ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 16: {
                            AttrVal = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<G2C_IntensifyAttributeResponse> _parser = new Google.Protobuf.MessageParser<G2C_IntensifyAttributeResponse>(() => (G2C_IntensifyAttributeResponse)MessagePool.Instance.Fetch(typeof(G2C_IntensifyAttributeResponse)));
    }

    ///<summary>
    ///一键购买
    ///</summary>
    public class C2G_QuickBuyItemRequest : Google.Protobuf.IMessage {
        /// <summary>
        /// Item identifier and quantity on fields 1 and 2. A Count of 0 is omitted, so the receiver
        /// sees the default 0 rather than an explicit value.
        /// </summary>
        private int itemid_;
        private int count_;
        public static Google.Protobuf.MessageParser<C2G_QuickBuyItemRequest> Parser { get { return _parser; } }
        public int Itemid {
            get { return itemid_; }
            set { itemid_ = value; }
        }
        public int Count {
            get { return count_; }
            set { count_ = value; }
        }
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (Itemid != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Itemid);
            }
            if (Count != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Count);
            }
        }
        /// <summary>
        /// Example: Itemid 1001 needs two varint bytes and Count 5 needs one, giving (1 + 2) + (1 +
        /// 1) = 5 bytes.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (Itemid != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Itemid);
            }
            if (Count != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
            }
            return size;
        }
        public void Disposer() {
            itemid_ = 0;
            count_ = 0;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            Itemid = input.ReadInt32();
                            break;
                        }
                    case 16: {
                            Count = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2G_QuickBuyItemRequest> _parser = new Google.Protobuf.MessageParser<C2G_QuickBuyItemRequest>(() => (C2G_QuickBuyItemRequest)MessagePool.Instance.Fetch(typeof(C2G_QuickBuyItemRequest)));
    }

    /// <summary>
    /// Reply to the quick-buy request. Its only content is ErrorCode on field 1, and an empty body
    /// means 0.
    /// </summary>
    public class G2C_QuickBuyItemResponse : Google.Protobuf.IMessage {
        private int errorCode_;
        public static Google.Protobuf.MessageParser<G2C_QuickBuyItemResponse> Parser { get { return _parser; } }
        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }
        public int CalculateSize() {
            int size = 0;
            if (this.ErrorCode != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            return size;
        }
        public void Disposer() {
            errorCode_ = 0;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            this.ErrorCode = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<G2C_QuickBuyItemResponse> _parser = new Google.Protobuf.MessageParser<G2C_QuickBuyItemResponse>(() => (G2C_QuickBuyItemResponse)MessagePool.Instance.Fetch(typeof(G2C_QuickBuyItemResponse)));
    }

    /// <summary>
    /// Server push that tags a batch of changes with a DataSource and a SourceParam1 value. It
    /// carries three int64 lists, sync records, effects to add and to remove, activities with their
    /// records, tasks, and task ids to drop.
    /// </summary>
    public class A2C_SynDataMessage : Google.Protobuf.IMessage {
        private DataSource source_;
        /// <summary>
        /// Every list starts as an empty RepeatedField, so an instance made by the parser can be
        /// iterated and appended to right away.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<long> ls2_ = new Google.Protobuf.Collections.RepeatedField<long>();
        private Google.Protobuf.Collections.RepeatedField<long> ls3_ = new Google.Protobuf.Collections.RepeatedField<long>();
        private Google.Protobuf.Collections.RepeatedField<long> ls4_ = new Google.Protobuf.Collections.RepeatedField<long>();
        private Google.Protobuf.Collections.RepeatedField<SynInfo> infos_ = new Google.Protobuf.Collections.RepeatedField<SynInfo>();
        private Google.Protobuf.Collections.RepeatedField<EffectSource> effects_ = new Google.Protobuf.Collections.RepeatedField<EffectSource>();
        private Google.Protobuf.Collections.RepeatedField<EffectSource> removeEffects_ = new Google.Protobuf.Collections.RepeatedField<EffectSource>();
        private Google.Protobuf.Collections.RepeatedField<ActivityInfo> activitys_ = new Google.Protobuf.Collections.RepeatedField<ActivityInfo>();
        private Google.Protobuf.Collections.RepeatedField<ActivityRecord> records_ = new Google.Protobuf.Collections.RepeatedField<ActivityRecord>();
        private Google.Protobuf.Collections.RepeatedField<TaskInfo> tasks_ = new Google.Protobuf.Collections.RepeatedField<TaskInfo>();
        private Google.Protobuf.Collections.RepeatedField<long> taskRemoveIds_ = new Google.Protobuf.Collections.RepeatedField<long>();
        private long sourceParam1_;
        public static Google.Protobuf.MessageParser<A2C_SynDataMessage> Parser { get { return _parser; } }
        public DataSource Source {
            get { return source_; }
            set { source_ = value; }
        }
        /// <summary>
        /// Each setter stores the caller's collection object itself rather than copying it, so
        /// later edits to that object show up in this message.
        /// </summary>
        public Google.Protobuf.Collections.RepeatedField<long> Ls2 {
            get { return ls2_; }
            set { ls2_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<long> Ls3 {
            get { return ls3_; }
            set { ls3_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<long> Ls4 {
            get { return ls4_; }
            set { ls4_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<SynInfo> Infos {
            get { return infos_; }
            set { infos_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<EffectSource> Effects {
            get { return effects_; }
            set { effects_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<EffectSource> RemoveEffects {
            get { return removeEffects_; }
            set { removeEffects_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<ActivityInfo> Activitys {
            get { return activitys_; }
            set { activitys_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<ActivityRecord> Records {
            get { return records_; }
            set { records_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<TaskInfo> Tasks {
            get { return tasks_; }
            set { tasks_ = value; }
        }
        public Google.Protobuf.Collections.RepeatedField<long> TaskRemoveIds {
            get { return taskRemoveIds_; }
            set { taskRemoveIds_ = value; }
        }
        public long SourceParam1 {
            get { return sourceParam1_; }
            set { sourceParam1_ = value; }
        }

        /// <summary>
        /// Each tag is the field number times 8 plus the wire type. Tag 18 is field 2 with wire
        /// type 2, so Ls2, Ls3, Ls4 and TaskRemoveIds are written packed: all values sit in one
        /// length-prefixed block. The message codecs, 42 through 82, use the same wire type, but
        /// each element gets its own tag and length prefix.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_ls2_codec = Google.Protobuf.FieldCodec.ForInt64(18);
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_ls3_codec = Google.Protobuf.FieldCodec.ForInt64(26);
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_ls4_codec = Google.Protobuf.FieldCodec.ForInt64(34);
        private static readonly Google.Protobuf.FieldCodec<SynInfo> _repeated_infos_codec = Google.Protobuf.FieldCodec.ForMessage(42, SynInfo.Parser);
        private static readonly Google.Protobuf.FieldCodec<EffectSource> _repeated_effects_codec = Google.Protobuf.FieldCodec.ForMessage(50, EffectSource.Parser);
        private static readonly Google.Protobuf.FieldCodec<EffectSource> _repeated_removeEffects_codec = Google.Protobuf.FieldCodec.ForMessage(58, EffectSource.Parser);
        private static readonly Google.Protobuf.FieldCodec<ActivityInfo> _repeated_activitys_codec = Google.Protobuf.FieldCodec.ForMessage(66, ActivityInfo.Parser);
        private static readonly Google.Protobuf.FieldCodec<ActivityRecord> _repeated_records_codec = Google.Protobuf.FieldCodec.ForMessage(74, ActivityRecord.Parser);
        private static readonly Google.Protobuf.FieldCodec<TaskInfo> _repeated_tasks_codec = Google.Protobuf.FieldCodec.ForMessage(82, TaskInfo.Parser);
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_taskRemoveIds_codec = Google.Protobuf.FieldCodec.ForInt64(90);
        /// <summary>
        /// Fields are emitted in ascending field-number order. An empty RepeatedField writes
        /// nothing, so a message with only Source set encodes as just that one pair. SourceParam1
        /// is field 12, tag 96.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if ((int)Source != 0) {
                output.WriteRawTag(8);
                output.WriteEnum((int)Source);
            }
            ls2_.WriteTo(output, _repeated_ls2_codec);
            ls3_.WriteTo(output, _repeated_ls3_codec);
            ls4_.WriteTo(output, _repeated_ls4_codec);
            infos_.WriteTo(output, _repeated_infos_codec);
            effects_.WriteTo(output, _repeated_effects_codec);
            removeEffects_.WriteTo(output, _repeated_removeEffects_codec);
            activitys_.WriteTo(output, _repeated_activitys_codec);
            records_.WriteTo(output, _repeated_records_codec);
            tasks_.WriteTo(output, _repeated_tasks_codec);
            taskRemoveIds_.WriteTo(output, _repeated_taskRemoveIds_codec);
            if (SourceParam1 != 0L) {
                output.WriteRawTag(96);
                output.WriteInt64(SourceParam1);
            }
        }
        /// <summary>
        /// Example: Ls2 holding 1 and 300 costs tag 1 + length 1 + payload (1 + 2) = 5 bytes. Infos
        /// holding one SynInfo whose own size is 4 costs 1 + 1 + 4 = 6 bytes, because the message
        /// codec adds a tag and a length prefix for each element.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if ((int)Source != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)Source);
            }
            size += ls2_.CalculateSize(_repeated_ls2_codec);
            size += ls3_.CalculateSize(_repeated_ls3_codec);
            size += ls4_.CalculateSize(_repeated_ls4_codec);
            size += infos_.CalculateSize(_repeated_infos_codec);
            size += effects_.CalculateSize(_repeated_effects_codec);
            size += removeEffects_.CalculateSize(_repeated_removeEffects_codec);
            size += activitys_.CalculateSize(_repeated_activitys_codec);
            size += records_.CalculateSize(_repeated_records_codec);
            size += tasks_.CalculateSize(_repeated_tasks_codec);
            size += taskRemoveIds_.CalculateSize(_repeated_taskRemoveIds_codec);
            if (SourceParam1 != 0L) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(SourceParam1);
            }
            return size;
        }
        /// <summary>
        /// The lists are emptied in place rather than replaced, so any outside references to these
        /// collection objects stay valid and see them empty.
        /// </summary>
        public void Disposer() {
            ls2_.Clear();
            ls3_.Clear();
            ls4_.Clear();
            infos_.Clear();
            effects_.Clear();
            removeEffects_.Clear();
            activitys_.Clear();
            records_.Clear();
            tasks_.Clear();
            taskRemoveIds_.Clear();
            sourceParam1_ = 0L;
            
        }
        /// <summary>
        /// Repeated fields append to whatever the lists already hold, so merging into a non-empty
        /// instance accumulates entries instead of replacing them.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            source_ = (DataSource)input.ReadEnum();
                            break;
                        }
                    // Ls2 is accepted in both the packed form (18) and the one-value-per-tag form
                    // (16), and AddEntriesFrom tells them apart by the tag's wire type. Ls3, Ls4
                    // and TaskRemoveIds pair their tags the same way.
                    case 18:
                    case 16: {
                            ls2_.AddEntriesFrom(input, _repeated_ls2_codec);
                            break;
                        }
                    case 26:
                    case 24: {
                            ls3_.AddEntriesFrom(input, _repeated_ls3_codec);
                            break;
                        }
                    case 34:
                    case 32: {
                            ls4_.AddEntriesFrom(input, _repeated_ls4_codec);
                            break;
                        }
                    // Each occurrence of tag 42 adds one SynInfo, parsed by SynInfo.Parser from
                    // its length-prefixed block. Message lists have no packed alternative, so only
                    // the single tag is matched.
                    case 42: {
                            infos_.AddEntriesFrom(input, _repeated_infos_codec);
                            break;
                        }
                    case 50: {
                            effects_.AddEntriesFrom(input, _repeated_effects_codec);
                            break;
                        }
                    case 58: {
                            removeEffects_.AddEntriesFrom(input, _repeated_removeEffects_codec);
                            break;
                        }
                    case 66: {
                            activitys_.AddEntriesFrom(input, _repeated_activitys_codec);
                            break;
                        }
                    case 74: {
                            records_.AddEntriesFrom(input, _repeated_records_codec);
                            break;
                        }
                    case 82: {
                            tasks_.AddEntriesFrom(input, _repeated_tasks_codec);
                            break;
                        }
                    case 90:
                    case 88: {
                            taskRemoveIds_.AddEntriesFrom(input, _repeated_taskRemoveIds_codec);
                            break;
                        }
                    // If SourceParam1 arrives more than once, the last value wins, as with every
                    // scalar field in these messages.
                    case 96: {
                            SourceParam1 = input.ReadInt64();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<A2C_SynDataMessage> _parser = new Google.Protobuf.MessageParser<A2C_SynDataMessage>(() => (A2C_SynDataMessage)MessagePool.Instance.Fetch(typeof(A2C_SynDataMessage)));
    }

    ///<summary>
    ///任命玩家为某个官职
    ///</summary>
    public class C2G_AppointPositionRequest : Google.Protobuf.IMessage {
        /// <summary>
        /// Target player uid as a 64-bit varint on field 1, and the post identifier AppointId as an
        /// int32 on field 2.
        /// </summary>
        private long uid_;
        private int appointId_;
        public static Google.Protobuf.MessageParser<C2G_AppointPositionRequest> Parser { get { return _parser; } }
        public long Uid {
            get { return uid_; }
            set { uid_ = value; }
        }
        public int AppointId {
            get { return appointId_; }
            set { appointId_ = value; }
        }
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (Uid != 0L) {
                output.WriteRawTag(8);
                output.WriteInt64(Uid);
            }
            if (AppointId != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(AppointId);
            }
        }
        /// <summary>
        /// Example: Uid 123456789 fits in 27 bits and so takes four varint bytes, and AppointId 3
        /// takes one, giving (1 + 4) + (1 + 1) = 7 bytes.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (Uid != 0L) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Uid);
            }
            if (AppointId != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(AppointId);
            }
            return size;
        }
        public void Disposer() {
            uid_ = 0L;
            appointId_ = 0;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            Uid = input.ReadInt64();
                            break;
                        }
                    case 16: {
                            AppointId = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2G_AppointPositionRequest> _parser = new Google.Protobuf.MessageParser<C2G_AppointPositionRequest>(() => (C2G_AppointPositionRequest)MessagePool.Instance.Fetch(typeof(C2G_AppointPositionRequest)));
    }

    /// <summary>
    /// Reply to the appointment request, with ErrorCode on field 1. An empty body decodes to 0.
    /// </summary>
    public class G2C_AppointPositionResponse : Google.Protobuf.IMessage {
        private int errorCode_;
        public static Google.Protobuf.MessageParser<G2C_AppointPositionResponse> Parser { get { return _parser; } }
        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }
        public int CalculateSize() {
            int size = 0;
            if (this.ErrorCode != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            return size;
        }
        public void Disposer() {
            errorCode_ = 0;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            this.ErrorCode = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<G2C_AppointPositionResponse> _parser = new Google.Protobuf.MessageParser<G2C_AppointPositionResponse>(() => (G2C_AppointPositionResponse)MessagePool.Instance.Fetch(typeof(G2C_AppointPositionResponse)));
    }

    ///<summary>
    ///发放俸禄
    ///</summary>
    public class C2G_SendWageRequest : Google.Protobuf.IMessage {
        /// <summary>
        /// The request has no fields, so only its message type tells the receiver what is being
        /// asked.
        /// </summary>
        public static Google.Protobuf.MessageParser<C2G_SendWageRequest> Parser { get { return _parser; } }
        /// <summary>
        /// Writes nothing, so the encoded body is always zero bytes, matching CalculateSize's
        /// constant 0.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        }
        public int CalculateSize() {
            int size = 0;
            return size;
        }
        public void Disposer() {
            
        }
        /// <summary>
        /// Every field found in the input is skipped, so content from a sender with a different
        /// definition is ignored and the loop runs until the input ends.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                input.SkipLastField();
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2G_SendWageRequest> _parser = new Google.Protobuf.MessageParser<C2G_SendWageRequest>(() => (C2G_SendWageRequest)MessagePool.Instance.Fetch(typeof(C2G_SendWageRequest)));
    }

    /// <summary>
    /// Reply to the salary request, with ErrorCode on field 1. An empty body decodes to 0.
    /// </summary>
    public class G2C_SendWageResponse : Google.Protobuf.IMessage {
        private int errorCode_;
        public static Google.Protobuf.MessageParser<G2C_SendWageResponse> Parser { get { return _parser; } }
        public int ErrorCode {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }
        public int CalculateSize() {
            int size = 0;
            if (this.ErrorCode != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            return size;
        }
        public void Disposer() {
            errorCode_ = 0;
            
        }
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                            this.ErrorCode = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<G2C_SendWageResponse> _parser = new Google.Protobuf.MessageParser<G2C_SendWageResponse>(() => (G2C_SendWageResponse)MessagePool.Instance.Fetch(typeof(G2C_SendWageResponse)));
    }

    ///<summary>
    ///聊天
    ///</summary>
    public class C2S_ChatMessage : Google.Protobuf.IMessage {
        /// <summary>
        /// Both strings start as empty rather than null, so WriteTo and CalculateSize can read
        /// Length without a null check.
        /// </summary>
        private string talk_ = "";
        private ChatChannel channel_;
        private string name_ = "";
        public static Google.Protobuf.MessageParser<C2S_ChatMessage> Parser { get { return _parser; } }
        public string Talk {
            get { return talk_; }
            // A null value is turned into an empty string, which keeps the non-null guarantee for
            // values set after construction, including those set by MergeFrom.
            set {
                talk_ = value == null ? string.Empty : value;
            }
        }
        public ChatChannel Channel {
            get { return channel_; }
            set { channel_ = value; }
        }
        public string Name {
            get { return name_; }
            set {
                name_ = value == null ? string.Empty : value;
            }
        }
        /// <summary>
        /// Talk is field 1 with the length-delimited wire type (tag 10), Channel is field 2 as a
        /// varint, and Name is field 3, length-delimited (tag 26). An empty string is skipped
        /// exactly as a zero number is.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (Talk.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Talk);
            }
            if ((int)Channel != 0) {
                output.WriteRawTag(16);
                output.WriteEnum((int)Channel);
            }
            if (Name.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Name);
            }
        }
        /// <summary>
        /// ComputeStringSize counts the UTF-8 byte length plus its own length prefix. Talk "hi"
        /// costs 1 + 1 + 2 = 4 bytes, and a Chinese character takes three bytes rather than one.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (Talk.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Talk);
            }
            if ((int)Channel != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)Channel);
            }
            if (Name.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
            }
            return size;
        }
        public void Disposer() {
            talk_ = "";
            name_ = "";
            
        }
        /// <summary>
        /// Talk and Name are assigned through their setters, while Channel is written straight to
        /// channel_ with an unchecked cast from the wire integer.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 10: {
                            Talk = input.ReadString();
                            break;
                        }
                    case 16: {
                            channel_ = (ChatChannel)input.ReadEnum();
                            break;
                        }
                    case 26: {
                            Name = input.ReadString();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<C2S_ChatMessage> _parser = new Google.Protobuf.MessageParser<C2S_ChatMessage>(() => (C2S_ChatMessage)MessagePool.Instance.Fetch(typeof(C2S_ChatMessage)));
    }


#endregion

}

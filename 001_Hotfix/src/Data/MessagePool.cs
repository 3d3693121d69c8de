/*
 * Provides a shared factory that hands out message instances, plus a set of protobuf messages that
 * encode, size and decode themselves by hand. Each message's static Parser creates its instances
 * through MessagePool.Instance.Fetch. Fetch reuses objects from ObjectPoolManager for types that
 * have a pool or are Disposer subclasses marked [Pool], and constructs everything else. WriteTo
 * and CalculateSize must agree field for field, because Google.Protobuf's helpers size the output
 * from CalculateSize before calling WriteTo. MergeFrom only overwrites the fields present in the
 * input, which is why pooled messages reset their fields through Disposer() when disposed.
 */
using Hotfix;
using System;

using Base;

namespace Data
{
    public class MessagePool
    {
        /// <summary>
        /// Single shared instance; every message Parser below calls Fetch on it, so all decoding
        /// goes through the same pooling decision.
        /// </summary>
        public static MessagePool Instance { get; } = new MessagePool();

        /// <summary>
        /// Decides where an instance comes from. An existing pool for the type wins. Otherwise a
        /// Disposer subclass carrying [Pool] is taken from ObjectPoolManager; the attribute also
        /// counts when inherited, because the lookup passes true. Anything else is built with
        /// Activator.CreateInstance, which needs a public parameterless constructor.
        /// </summary>
        public object Fetch(Type type) 
        {
            if(ObjectPoolManager.IsExistPool(type))
            {
                // A pool is already registered for this type, so its object is reused whatever
                // attributes the type has.
                return ObjectPoolManager.Take(type);
            }
            else if(ObjectPoolManager.IsSubclassOfDisposer(type))
            {
                // A Disposer subclass without [Pool] falls through to plain construction.
                if (type.GetCustomAttributes(typeof(Base.PoolAttribute), true).Length > 0)
                {
                    return ObjectPoolManager.Take(type);
                }
            }
            // Fallback for every type not handled above; the instance is new, so all its fields
            // hold their initializer values.
            return Activator.CreateInstance(type);
        }

        public T Fetch<T>()where T : class 
        {
            // Convenience overload: the class constraint limits T to reference types, and the
            // result of the non-generic Fetch is cast back to T.
            return (T)Fetch(typeof(T));
        }

        public void Recycle(object obj) 
        {

        }
    }

    /// <summary>服务器区信息</summary>
    public class AreaInfo : Google.Protobuf.IMessage
    {
        /// <summary>
        /// Parser used to decode AreaInfo; it creates its instances through MessagePool and then
        /// fills them with MergeFrom.
        /// </summary>
        public static Google.Protobuf.MessageParser<AreaInfo> Parser { get { return _parser; } }
        /// <summary>field id = 1##区ID</summary>
        private int id_;
        /// <summary>field id = 1##区ID</summary>
        public int Id
        {
            get { return id_; }
            set
            {
                this.id_ = value;
            }
        }
        private string name_ = "";
        /// <summary>field id = 2##区名</summary>
        public string Name
        {
            get { return name_; }
            set
            {
                this.name_ = value == null ? string.Empty : value;
            }
        }
        private int enterCount_;
        /// <summary>field id = 3##区进入数</summary>
        public int EnterCount
        {
            get { return enterCount_; }
            set
            {
                this.enterCount_ = value;
            }
        }
        private bool isOpen_;
        /// <summary>field id = 4##是否开启</summary>
        public bool IsOpen
        {
            get { return isOpen_; }
            set
            {
                this.isOpen_ = value;
            }
        }

        /// <summary>编码</summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // Each tag byte is the field number shifted left three bits plus the wire type: 8 is
            // field 1 as a varint, 18 is field 2 length-delimited, and 24 and 32 are fields 3 and
            // 4. Zero values are not written at all, so a reader sees them as absent and keeps its
            // own default.
            if (Id != 0)
            {
                output.WriteRawTag(8);
                // Example: Id 300 is written as tag 8 followed by the varint bytes 0xAC 0x02,
                // three bytes in total.
                output.WriteInt32(Id);
            }
            // Name is never null, because its setter maps null to an empty string, so reading
            // Length here cannot throw.
            if (Name.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Name);
            }
            if (EnterCount != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(EnterCount);
            }
            if (IsOpen != false)
            {
                output.WriteRawTag(32);
                output.WriteBool(IsOpen);
            }
        }

        /// <summary>计算序列化后大小</summary>
        public int CalculateSize()
        {
            // Must mirror WriteTo exactly. Each field written there adds one tag byte here (all
            // field numbers are below 16) plus its encoded value, and each skipped zero adds
            // nothing. Example: Id 300 and Name "abc" give 1+2 plus 1+1+3, so 8 bytes.
            int size = 0;
            if (Id != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Id);
            }
            if (Name.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
            }
            if (EnterCount != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(EnterCount);
            }
            if (IsOpen != false)
            {
                // A true bool always encodes as the single varint byte 1, hence the fixed 1 + 1.
                size += 1 + 1;
            }
            return size;
        }

        /// <summary>
        /// Resets every field to the value a new instance has, so a reused object carries no data
        /// from its previous message.
        /// </summary>
        public void Disposer()
        {
            id_ = 0;
            name_ = "";
            enterCount_ = 0;
            isOpen_ = false;
        }

        /// <summary>解析</summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in
            // any order, and a repeated field number simply overwrites the earlier value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Unknown tags are skipped, including a known field sent with an
                        // unexpected wire type, so extra fields from a sender do not stop
                        // decoding.
                        input.SkipLastField();
                        break;
                    case 8:
                        {
                            Id = input.ReadInt32();
                            break;
                        }
                    case 18:
                        {
                            Name = input.ReadString();
                            break;
                        }
                    case 24:
                        {
                            EnterCount = input.ReadInt32();
                            break;
                        }
                    case 32:
                        {
                            IsOpen = input.ReadBool();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Factory for the parser. Because it fetches through MessagePool, a decoded AreaInfo may
        /// be an object taken from a pool, and MergeFrom only sets the fields present in the input.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<AreaInfo> _parser = new Google.Protobuf.MessageParser<AreaInfo>(() =>
        {
            return (AreaInfo)MessagePool.Instance.Fetch(typeof(AreaInfo));
        });
    }

    /// <summary>服务器连接信息</summary>
    public class InnerConnectInfo : Google.Protobuf.IMessage
    {
        public static Google.Protobuf.MessageParser<InnerConnectInfo> Parser { get { return _parser; } }
        /// <summary>field id = 1##应用ID</summary>
        private int appId_;
        /// <summary>field id = 1##应用ID</summary>
        public int AppId
        {
            get { return appId_; }
            set
            {
                this.appId_ = value;
            }
        }
        private int appType_;
        /// <summary>field id = 2##应用类型</summary>
        public int AppType
        {
            get { return appType_; }
            set
            {
                this.appType_ = value;
            }
        }
        private int system_;
        /// <summary>field id = 3##系统</summary>
        public int System
        {
            get { return system_; }
            set
            {
                this.system_ = value;
            }
        }
        private string innerIp_ = "";
        /// <summary>field id = 4##ip</summary>
        public string InnerIp
        {
            get { return innerIp_; }
            set
            {
                this.innerIp_ = value == null ? string.Empty : value;
            }
        }
        private int innerPort_;
        /// <summary>field id = 5##端口</summary>
        public int InnerPort
        {
            get { return innerPort_; }
            set
            {
                this.innerPort_ = value;
            }
        }

        /// <summary>编码</summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // Fields go out as tags 8, 16, 24, 40, 34: AppId, AppType and System first, then
            // InnerPort as field 5 (tag 40) and InnerIp as field 4 (tag 34), matching the
            // numbering MergeFrom reads.
            if (AppId != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(AppId);
            }
            if (AppType != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(AppType);
            }
            if (System != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(System);
            }
            if (InnerPort != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(InnerPort);
            }
            if (InnerIp.Length != 0)
            {
                // Tag 34 is field 4 with wire type 2, so the string follows as a length prefix and
                // then its UTF-8 bytes.
                output.WriteRawTag(34);
                output.WriteString(InnerIp);
            }
        }

        /// <summary>计算序列化后大小</summary>
        public int CalculateSize()
        {
            int size = 0;
            if (AppId != 0)
            {
                // Negative ints are sign-extended to ten varint bytes, so a negative AppId costs
                // 11 bytes here and in WriteTo.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(AppId);
            }
            if (AppType != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(AppType);
            }
            if (System != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(System);
            }
            if (InnerPort != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(InnerPort);
            }
            if (InnerIp.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(InnerIp);
            }
            return size;
        }

        /// <summary>
        /// Clears all five fields so the instance looks newly constructed before reuse.
        /// </summary>
        public void Disposer()
        {
            appId_ = 0;
            appType_ = 0;
            system_ = 0;
            innerPort_ = 0;
            innerIp_ = "";
        }

        /// <summary>解析</summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            // Same tag loop as the other messages. A missing field leaves the current value in
            // place, so decoding into a used instance without calling Disposer() first can mix old
            // and new data.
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
                            AppId = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            AppType = input.ReadInt32();
                            break;
                        }
                    case 24:
                        {
                            System = input.ReadInt32();
                            break;
                        }
                    case 40:
                        {
                            // Tag 40 is decoded into InnerPort and tag 34 into InnerIp, matching
                            // WriteTo.
                            InnerPort = input.ReadInt32();
                            break;
                        }
                    case 34:
                        {
                            InnerIp = input.ReadString();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Creates instances through MessagePool. InnerConnectInfo is not a Disposer subclass, so
        /// it comes from a pool only when ObjectPoolManager already has one for the type.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<InnerConnectInfo> _parser = new Google.Protobuf.MessageParser<InnerConnectInfo>(() =>
        {
            return (InnerConnectInfo)MessagePool.Instance.Fetch(typeof(InnerConnectInfo));
        });

    }

    // 聊天信息（客户端和服务器同步）
    [Pool]
    public class ChatInfo : Disposer, Google.Protobuf.IMessage
    {
        /// <summary>
        /// ChatInfo derives from Disposer and carries [Pool], so this parser's factory takes
        /// instances from ObjectPoolManager rather than constructing them.
        /// </summary>
        public static Google.Protobuf.MessageParser<ChatInfo> Parser { get { return _parser; } }
        /// <summary>field id = 1##聊天内容</summary>
        private string talk_ = "";
        /// <summary>field id = 1##聊天内容</summary>
        public string Talk
        {
            get { return talk_; }
            set
            {
                this.talk_ = value == null ? string.Empty : value;
            }
        }
        /// <summary>field id = 2##聊天频道（拓展作用）</summary>
        private ChatChannel channel_ = (ChatChannel)0;
        /// <summary>field id = 2##聊天频道（拓展作用）</summary>
        public ChatChannel Channel
        {
            get { return channel_; }
            set
            {
                this.channel_ = value;
            }
        }
        private long sendTime_;
        /// <summary>field id = 3##发送时间</summary>
        public long SendTime
        {
            get { return sendTime_; }
            set
            {
                this.sendTime_ = value;
            }
        }
        private string name_ = "";
        /// <summary>field id = 4##发送者名字</summary>
        public string Name
        {
            get { return name_; }
            set
            {
                this.name_ = value == null ? string.Empty : value;
            }
        }
        private long senderId_;
        /// <summary>field id = 5##发送者ID（改客户端接收）</summary>
        public long SenderId
        {
            get { return senderId_; }
            set
            {
                this.senderId_ = value;
            }
        }

        /// <summary>编码</summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // Talk is field 1 (tag 10, length-delimited), so it is written first; an empty Talk
            // produces no bytes for the field.
            if (Talk.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Talk);
            }
            // The enum is compared with its default (value 0). When it differs, it is written
            // under tag 16 (field 2) as its int value in varint form.
            if (Channel != default(ChatChannel))
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)Channel);
            }
            // SendTime and SenderId are int64 varints, and values up to 127 take one byte, so a
            // SenderId of 5 costs 2 bytes with its tag.
            if (SendTime != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(SendTime);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Name);
            }
            if (SenderId != 0L)
            {
                output.WriteRawTag(40);
                output.WriteInt64(SenderId);
            }
        }

        /// <summary>计算序列化后大小</summary>
        public int CalculateSize()
        {
            int size = 0;
            if (Talk.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Talk);
            }
            if (Channel != default(ChatChannel))
            {
                // ComputeEnumSize sizes the int value the same way ComputeInt32Size does, matching
                // the WriteEnum call in WriteTo.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)Channel);
            }
            if (SendTime != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(SendTime);
            }
            if (Name.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
            }
            if (SenderId != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(SenderId);
            }
            return size;
        }

        /// <summary>
        /// Returns every field to its constructed default; Dispose calls it after the base
        /// disposal, so a pooled ChatInfo comes back empty.
        /// </summary>
        public void Disposer()
        {
            talk_ = "";
            channel_ = default(ChatChannel);
            sendTime_ = 0L;
            name_ = "";
            senderId_ = 0L;
        }

        /// <summary>解析</summary>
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
                    case 10:
                        {
                            Talk = input.ReadString();
                            break;
                        }
                    case 16:
                        {
                            // Assigns the backing field directly, which has the same effect
                            // because the Channel setter does nothing more. Numeric values outside
                            // the enum's members are kept as cast values.
                            channel_ = (ChatChannel)input.ReadEnum();
                            break;
                        }
                    case 24:
                        {
                            SendTime = input.ReadInt64();
                            break;
                        }
                    case 34:
                        {
                            Name = input.ReadString();
                            break;
                        }
                    case 40:
                        {
                            SenderId = input.ReadInt64();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<ChatInfo> _parser = new Google.Protobuf.MessageParser<ChatInfo>(() =>
        {
            return (ChatInfo)MessagePool.Instance.Fetch(typeof(ChatInfo));
        });

        /// <summary>
        /// Guarded by IsDisposed, so a second call does nothing. Otherwise the base disposal runs
        /// first, and then the message fields and the local id are cleared.
        /// </summary>
        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            Disposer();
            // id is a plain public field outside the protobuf encoding, never written or read by
            // WriteTo or MergeFrom, so it must be reset here separately.
            this.id = 0;
        }

        public long id;
    }

    [Pool]
    public class SynInfo : Disposer, Google.Protobuf.IMessage
    {
        /// <summary>
        /// Like ChatInfo, this is a [Pool] Disposer subclass, so the parser's instances come from
        /// ObjectPoolManager.
        /// </summary>
        public static Google.Protobuf.MessageParser<SynInfo> Parser { get { return _parser; } }
        /// <summary>field id = 1##id 物品Id,奖励id，属性id</summary>
        private long id_;
        /// <summary>field id = 1##id 物品Id,奖励id，属性id</summary>
        public long Id
        {
            get { return id_; }
            set
            {
                this.id_ = value;
            }
        }
        private int cid_;
        /// <summary>field id = 2##Cid物品Cid,奖励类型</summary>
        public int Cid
        {
            get { return cid_; }
            set
            {
                this.cid_ = value;
            }
        }
        private AttrOp op_ = (AttrOp)0;
        /// <summary>field id = 3##操作</summary>
        public AttrOp Op
        {
            get { return op_; }
            set
            {
                this.op_ = value;
            }
        }
        private AttributeType attr_ = (AttributeType)0;
        /// <summary>field id = 4##属性类型</summary>
        public AttributeType Attr
        {
            get { return attr_; }
            set
            {
                this.attr_ = value;
            }
        }
        /// <summary>
        /// Codec for field 5 built with tag 42 (field 5, wire type 2), so Array is written packed:
        /// one tag, one length, then each long as a varint.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<long> _repeated_array_codec = Google.Protobuf.FieldCodec.ForInt64(42);
        private Google.Protobuf.Collections.RepeatedField<long> array_ = new Google.Protobuf.Collections.RepeatedField<long>();
        /// <summary>field id = 5##属性描述</summary>
        public Google.Protobuf.Collections.RepeatedField<long> Array
        {
            get { return array_; }
            // The setter stores the given list as is, so later changes to that list show up in
            // this message.
            set
            {
                this.array_ = value;
            }
        }

        /// <summary>编码</summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (Id != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(Id);
            }
            if (Cid != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(Cid);
            }
            if (Op != default(AttrOp))
            {
                output.WriteRawTag(24);
                output.WriteEnum((int)Op);
            }
            if (Attr != default(AttributeType))
            {
                output.WriteRawTag(32);
                output.WriteEnum((int)Attr);
            }
            // Writes nothing when Array is empty. Example: Array {1, 2} becomes tag 42, length 2,
            // then the bytes 1 and 2.
            array_.WriteTo(output, _repeated_array_codec);
        }

        /// <summary>计算序列化后大小</summary>
        public int CalculateSize()
        {
            int size = 0;
            if (Id != 0L)
            {
                // Id here is a long, so it uses the int64 size, while Cid, Op and Attr use int32
                // or enum sizes.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Id);
            }
            if (Cid != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Cid);
            }
            if (Op != default(AttrOp))
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)Op);
            }
            if (Attr != default(AttributeType))
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)Attr);
            }
            // Adds the packed size from the same codec (4 bytes for the {1, 2} example), so the
            // computed size and the output stay equal.
            size += array_.CalculateSize(_repeated_array_codec);
            return size;
        }

        public void Disposer()
        {
            id_ = 0L;
            cid_ = 0;
            op_ = default(AttrOp);
            attr_ = default(AttributeType);
            // Clears the list in place rather than replacing it, so the same RepeatedField
            // instance is kept across reuse.
            array_.Clear();
        }

        /// <summary>解析</summary>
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
                            Id = input.ReadInt64();
                            break;
                        }
                    case 16:
                        {
                            Cid = input.ReadInt32();
                            break;
                        }
                    case 24:
                        {
                            // The raw int is cast to AttrOp without a range check, so a number
                            // outside AttrOp's members is stored as is.
                            op_ = (AttrOp)input.ReadEnum();
                            break;
                        }
                    case 32:
                        {
                            attr_ = (AttributeType)input.ReadEnum();
                            break;
                        }
                    // Both tags lead to field 5: 42 is the packed form this class writes, and 40
                    // is the unpacked form with one varint per tag. AddEntriesFrom reads either
                    // form and appends to the existing entries, so decoding into an uncleared
                    // instance adds to the old values.
                    case 42:
                    case 40:
                        {
                            array_.AddEntriesFrom(input, _repeated_array_codec);
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<SynInfo> _parser = new Google.Protobuf.MessageParser<SynInfo>(() =>
        {
            return (SynInfo)MessagePool.Instance.Fetch(typeof(SynInfo));
        });

        /// <summary>
        /// Same guard as ChatInfo; resetting through Disposer() empties Array, so a pooled instance
        /// is decoded from a clean state.
        /// </summary>
        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            Disposer();
        }
    }


    /// <summary>资源信息</summary>
    public class ResInfo : Google.Protobuf.IMessage
    {
        /// <summary>
        /// ResInfo is not a Disposer subclass, so MessagePool constructs each one unless
        /// ObjectPoolManager already has a pool for it.
        /// </summary>
        public static Google.Protobuf.MessageParser<ResInfo> Parser { get { return _parser; } }
        /// <summary>field id = 1##资源的配置ID</summary>
        private int cid_;
        /// <summary>field id = 1##资源的配置ID</summary>
        public int Cid
        {
            get { return cid_; }
            set
            {
                this.cid_ = value;
            }
        }
        private int count_;
        /// <summary>field id = 2##资源的数量</summary>
        public int Count
        {
            get { return count_; }
            set
            {
                this.count_ = value;
            }
        }

        /// <summary>编码</summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // Field 1 (Cid) uses tag 8 and field 2 (Count) uses tag 16. A zero count is omitted,
            // so a reader cannot tell zero from absent.
            if (Cid != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(Cid);
            }
            if (Count != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(Count);
            }
        }

        /// <summary>计算序列化后大小</summary>
        public int CalculateSize()
        {
            int size = 0;
            if (Cid != 0)
            {
                // Example: Cid 1001 needs a 2-byte varint plus its tag, 3 bytes in all, while
                // Count 1 takes 2.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Cid);
            }
            if (Count != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
            }
            return size;
        }

        /// <summary>
        /// Resets both fields to zero, the same state a new instance has.
        /// </summary>
        public void Disposer()
        {
            cid_ = 0;
            count_ = 0;
        }

        /// <summary>解析</summary>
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
                            Cid = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            Count = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<ResInfo> _parser = new Google.Protobuf.MessageParser<ResInfo>(() =>
        {
            return (ResInfo)MessagePool.Instance.Fetch(typeof(ResInfo));
        });

    }


    /// <summary>排行榜元素</summary>
    [Pool]
    public class CommonRankElem : Disposer, Google.Protobuf.IMessage
    {
        /// <summary>
        /// Leaderboard element; as a [Pool] Disposer subclass, its decoded entries come from
        /// ObjectPoolManager and are reset by Dispose.
        /// </summary>
        public static Google.Protobuf.MessageParser<CommonRankElem> Parser { get { return _parser; } }
        /// <summary>field id = 1##玩家id</summary>
        private long playerId_;
        /// <summary>field id = 1##玩家id</summary>
        public long PlayerId
        {
            get { return playerId_; }
            set
            {
                this.playerId_ = value;
            }
        }
        private long val_;
        /// <summary>field id = 2##具体值</summary>
        public long Val
        {
            get { return val_; }
            set
            {
                this.val_ = value;
            }
        }
        private string name_ = "";
        /// <summary>field id = 3##名字</summary>
        public string Name
        {
            get { return name_; }
            set
            {
                this.name_ = value == null ? string.Empty : value;
            }
        }
        private int iconId_;
        /// <summary>field id = 4##头像Id</summary>
        public int IconId
        {
            get { return iconId_; }
            set
            {
                this.iconId_ = value;
            }
        }
        private int vip_;
        /// <summary>field id = 5##玩家Vip</summary>
        public int Vip
        {
            get { return vip_; }
            set
            {
                this.vip_ = value;
            }
        }

        /// <summary>编码</summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // Tags: 8 for PlayerId and 16 for Val as int64 varints, 26 for Name as field 3
            // length-delimited, and 32 for IconId and 40 for Vip as int32 varints. Zeros and empty
            // names are omitted.
            if (PlayerId != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(PlayerId);
            }
            if (Val != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(Val);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Name);
            }
            if (IconId != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(IconId);
            }
            if (Vip != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(Vip);
            }
        }

        /// <summary>计算序列化后大小</summary>
        public int CalculateSize()
        {
            int size = 0;
            if (PlayerId != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(PlayerId);
            }
            if (Val != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Val);
            }
            // Example: Name "Tom" adds 1 tag byte, 1 length byte and 3 UTF-8 bytes, 5 in all; a
            // multibyte character counts at its full UTF-8 length.
            if (Name.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
            }
            if (IconId != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(IconId);
            }
            if (Vip != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Vip);
            }
            return size;
        }

        public void Disposer()
        {
            playerId_ = 0L;
            val_ = 0L;
            name_ = "";
            iconId_ = 0;
            vip_ = 0;
        }

        /// <summary>解析</summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            // Fields may arrive in any order, and absent ones keep their current value, which is
            // why Dispose resets every field.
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
                            PlayerId = input.ReadInt64();
                            break;
                        }
                    case 16:
                        {
                            Val = input.ReadInt64();
                            break;
                        }
                    case 26:
                        {
                            Name = input.ReadString();
                            break;
                        }
                    case 32:
                        {
                            IconId = input.ReadInt32();
                            break;
                        }
                    case 40:
                        {
                            Vip = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<CommonRankElem> _parser = new Google.Protobuf.MessageParser<CommonRankElem>(() =>
        {
            return (CommonRankElem)MessagePool.Instance.Fetch(typeof(CommonRankElem));
        });
        /// <summary>
        /// Runs the base disposal once, guarded by IsDisposed, and then clears all five fields
        /// through Disposer().
        /// </summary>
        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            Disposer();
        }
    }
}

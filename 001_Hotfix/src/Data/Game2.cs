/*
 * Defines the message classes for a map request and response exchange: querying field info at a
 * coordinate, starting a move toward a target, and syncing an object's current position. Each
 * class serializes with the protobuf wire format in the same way. WriteTo writes non-default
 * fields in field-number order, and CalculateSize mirrors it exactly. MergeFrom loops over tags
 * until ReadTag returns 0 and skips unknown tags. Disposer returns fields to their defaults.
 * Parser creates instances through MessagePool.Instance.Fetch, so MergeFrom can run on an object
 * that previously held other data.
 */
using Google.Protobuf.Collections;
namespace Data
{
	
	/// <summary>
	/// 请求消息 获取FieldInfo
	/// </summary>
	public class C2Map_GetFieldInfoRequest : Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<C2Map_GetFieldInfoRequest> Parser { get { return _parser; } }
	    
	    /// <summary>
	    /// [require|0]坐标x
	    /// </summary>
	    public int CoordX
	    {
	        get { return coordX_; }
	        set
	        {
	            coordX_ = value;
	        }
	    }
	    private int coordX_;
	    /// <summary>
	    /// [require|1]坐标y
	    /// </summary>
	    public int CoordY
	    {
	        get { return coordY_; }
	        set
	        {
	            coordY_ = value;
	        }
	    }
	    private int coordY_;
	    /// <summary>
	    /// [include 'COMMON_FILD_MONSTER']
	    /// 如过mode是跳转就需要Param
	    /// [require|2]点击模式模式
	    /// </summary>
	    public int Mode
	    {
	        get { return mode_; }
	        set
	        {
	            mode_ = value;
	        }
	    }
	    private int mode_;
	    public C2Map_GetFieldInfoRequest()
		{
		}
		/// <summary>
		/// New instances come from MessagePool.Instance.Fetch rather than the constructor.
		/// MergeFrom does not clear first, so fields missing from the stream keep whatever the
		/// fetched object held.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<C2Map_GetFieldInfoRequest> _parser = new Google.Protobuf.MessageParser<C2Map_GetFieldInfoRequest>(() =>
		{ return (C2Map_GetFieldInfoRequest) MessagePool.Instance.Fetch(typeof (C2Map_GetFieldInfoRequest)); });
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Tags 8, 16 and 24 are fields 1, 2 and 3 as varints. A coordinate or mode of 0 is not
			// sent, and the receiver cannot tell it from an absent field.
			if (CoordX != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(CoordX);
			}
			if (CoordY != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(CoordY);
			}
			if (Mode != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt32(Mode);
			}
		}
		public int CalculateSize()
		{
			int size = 0;
			if (CoordX != 0)
			{
				// A negative int32 is sign-extended to 10 varint bytes. CoordX -1 therefore costs
				// 11 bytes, while CoordX 5 costs 2.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CoordX);
			}
			if (CoordY != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CoordY);
			}
			if (Mode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Mode);
			}
			return size;
		}
        /// <summary>
        /// Zeroes all three fields so a reused instance encodes to zero bytes.
        /// </summary>
        public void Disposer()
        {
            coordX_ = 0;
            coordY_ = 0;
            mode_ = 0;
        }
		/// <summary>
		/// A field that repeats in the stream keeps its last value. Unknown tags are skipped so
		/// extra fields from a sender do not break parsing.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch(tag)
				{
				    default:
				        input.SkipLastField();
				        break;
				    case 8:
				    {
				        CoordX = input.ReadInt32();
				        break;
				    }
				    case 16:
				    {
				        CoordY = input.ReadInt32();
				        break;
				    }
				    case 24:
				    {
				        Mode = input.ReadInt32();
				        break;
				    }
				}
			}
		}
	}
	
	/// <summary>
	/// 请求消息 获取FieldInfo
	/// </summary>
	public class Map2C_GetFieldInfoResponse : Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<Map2C_GetFieldInfoResponse> Parser { get { return _parser; } }
	    
	    /// <summary>
	    /// [require|0]错误编码
	    /// </summary>
	    public int ErrorCode
	    {
	        get { return errorCode_; }
	        set
	        {
	            errorCode_ = value;
	        }
	    }
	    private int errorCode_;
	    /// <summary>
	    /// City entries are field 2. The list starts empty, not null, so WriteTo and CalculateSize
	    /// can iterate it without a check.
	    /// </summary>
	    private Google.Protobuf.Collections.RepeatedField<FieldCityInfo> cityInfos_ = new Google.Protobuf.Collections.RepeatedField<FieldCityInfo>();
	    /// <summary>
	    /// [repeated|1]typename:FieldCityInfo FieldCityInfo
	    /// 城镇信息
	    /// </summary>
	    public Google.Protobuf.Collections.RepeatedField<FieldCityInfo> CityInfos
	    {
	        get { return cityInfos_; }
	        set
	        {
	            cityInfos_ = value;
	        }
	    }
	    private Google.Protobuf.Collections.RepeatedField<FieldObjInfo_DBComponent> objInfos_ = new Google.Protobuf.Collections.RepeatedField<FieldObjInfo_DBComponent>();
	    /// <summary>
	    /// [repeated|2]typename:FieldObjInfo_DBComponent FieldObjInfo
	    /// 主城物体信息
	    /// </summary>
	    public Google.Protobuf.Collections.RepeatedField<FieldObjInfo_DBComponent> ObjInfos
	    {
	        get { return objInfos_; }
	        set
	        {
	            objInfos_ = value;
	        }
	    }
	    private Google.Protobuf.Collections.RepeatedField<FieldMonsterComponent> monsterInfos_ = new Google.Protobuf.Collections.RepeatedField<FieldMonsterComponent>();
	    /// <summary>
	    /// [repeated|3]typename:FieldMonsterComponent IMessageBase
	    /// 野外怪物信息
	    /// </summary>
	    public Google.Protobuf.Collections.RepeatedField<FieldMonsterComponent> MonsterInfos
	    {
	        get { return monsterInfos_; }
	        set
	        {
	            monsterInfos_ = value;
	        }
	    }
	    public Map2C_GetFieldInfoResponse()
		{
		}
		private static readonly Google.Protobuf.MessageParser<Map2C_GetFieldInfoResponse> _parser = new Google.Protobuf.MessageParser<Map2C_GetFieldInfoResponse>(() =>
		{ return (Map2C_GetFieldInfoResponse) MessagePool.Instance.Fetch(typeof (Map2C_GetFieldInfoResponse)); });
		/// <summary>
		/// The codec tags 18, 26 and 34 are fields 2, 3 and 4 with length-delimited type. Each must
		/// equal its case label in MergeFrom, or entries would fall to the default branch and be
		/// skipped.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<FieldCityInfo> _repeated_cityInfos_codec = Google.Protobuf.FieldCodec.ForMessage(18, FieldCityInfo.Parser);
		private static readonly Google.Protobuf.FieldCodec<FieldObjInfo_DBComponent> _repeated_objInfos_codec = Google.Protobuf.FieldCodec.ForMessage(26, FieldObjInfo_DBComponent.Parser);
		private static readonly Google.Protobuf.FieldCodec<FieldMonsterComponent> _repeated_monsterInfos_codec = Google.Protobuf.FieldCodec.ForMessage(34, FieldMonsterComponent.Parser);
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (this.ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(this.ErrorCode);
			}
			// Each element is written as its tag, a length prefix and its body. Empty lists
			// contribute no bytes, and the three lists go out in field order.
			cityInfos_.WriteTo(output, _repeated_cityInfos_codec);
			objInfos_.WriteTo(output, _repeated_objInfos_codec);
			monsterInfos_.WriteTo(output, _repeated_monsterInfos_codec);
		}
		public int CalculateSize()
		{
			int size = 0;
			if (this.ErrorCode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
			}
			// For each element the codec adds one tag byte, the length prefix and the element's
			// own encoded size.
			size += cityInfos_.CalculateSize(_repeated_cityInfos_codec);
			size += objInfos_.CalculateSize(_repeated_objInfos_codec);
			size += monsterInfos_.CalculateSize(_repeated_monsterInfos_codec);
			return size;
		}
        public void Disposer()
        {
            errorCode_ = 0;
            // The lists are emptied with Clear and ErrorCode is reset, leaving the instance
            // equivalent to a new one.
            cityInfos_.Clear();
            objInfos_.Clear();
            monsterInfos_.Clear();
        }
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch(tag)
				{
				    default:
				        input.SkipLastField();
				        break;
				    case 8:
				    {
				        this.ErrorCode = input.ReadInt32();
				        break;
				    }
				    case 18:
				    {
				        // Entries are appended, so list items already present stay and repeated
				        // tags accumulate.
				        cityInfos_.AddEntriesFrom(input, _repeated_cityInfos_codec);
				        break;
				    }
				    case 26:
				    {
				        objInfos_.AddEntriesFrom(input, _repeated_objInfos_codec);
				        break;
				    }
				    case 34:
				    {
				        monsterInfos_.AddEntriesFrom(input, _repeated_monsterInfos_codec);
				        break;
				    }
				}
			}
		}
	}
	
	/// <summary>
	/// 请求消息 开始移动
	/// </summary>
	public class C2Map_StartMoveRequest : Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<C2Map_StartMoveRequest> Parser { get { return _parser; } }
	    
	    /// <summary>
	    /// [require|0]目的地Id(城镇或boss)
	    /// </summary>
	    public int ToId
	    {
	        get { return toId_; }
	        set
	        {
	            toId_ = value;
	        }
	    }
	    private int toId_;
	    /// <summary>
	    /// [require|1]
	    /// 移动的物体Id
	    /// </summary>
	    public long FieldObjId
	    {
	        get { return fieldObjId_; }
	        set
	        {
	            fieldObjId_ = value;
	        }
	    }
	    private long fieldObjId_;
	    public C2Map_StartMoveRequest()
		{
		}
		private static readonly Google.Protobuf.MessageParser<C2Map_StartMoveRequest> _parser = new Google.Protobuf.MessageParser<C2Map_StartMoveRequest>(() =>
		{ return (C2Map_StartMoveRequest) MessagePool.Instance.Fetch(typeof (C2Map_StartMoveRequest)); });
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// ToId is field 1 (tag 8) as an int32 varint, and FieldObjId is field 2 (tag 16) as an
			// int64 varint. A zero value for either is not sent.
			if (ToId != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ToId);
			}
			if (FieldObjId != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(FieldObjId);
			}
		}
		public int CalculateSize()
		{
			int size = 0;
			if (ToId != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ToId);
			}
			if (FieldObjId != 0L)
			{
				// For example, FieldObjId 1 takes 1 varint byte plus the tag, 2 in total, while
				// ToId 300 takes 3.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(FieldObjId);
			}
			return size;
		}
        public void Disposer()
        {
            toId_ = 0;
            fieldObjId_ = 0L;
        }
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch(tag)
				{
				    default:
				        input.SkipLastField();
				        break;
				    case 8:
				    {
				        ToId = input.ReadInt32();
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
	}
	
	/// <summary>
	/// 请求消息 开始移动返回
	/// </summary>
	public class Map2C_StartMoveResponse : Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<Map2C_StartMoveResponse> Parser { get { return _parser; } }
	    
	    /// <summary>
	    /// [require|0]错误编码
	    /// </summary>
	    public int ErrorCode
	    {
	        get { return errorCode_; }
	        set
	        {
	            errorCode_ = value;
	        }
	    }
	    private int errorCode_;
	    public Map2C_StartMoveResponse()
		{
		}
		private static readonly Google.Protobuf.MessageParser<Map2C_StartMoveResponse> _parser = new Google.Protobuf.MessageParser<Map2C_StartMoveResponse>(() =>
		{ return (Map2C_StartMoveResponse) MessagePool.Instance.Fetch(typeof (Map2C_StartMoveResponse)); });
		/// <summary>
		/// An ErrorCode of 0 serializes to an empty payload. The reader's ErrorCode then stays 0.
		/// </summary>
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
				switch(tag)
				{
				    default:
				        input.SkipLastField();
				        break;
				    case 8:
				    {
				        this.ErrorCode = input.ReadInt32();
				        break;
				    }
				}
			}
		}
	}
	
	/// <summary>
	/// 请求消息 同步当前移动的数据
	/// </summary>
	public class C2Map_SynMoveMessage : Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<C2Map_SynMoveMessage> Parser { get { return _parser; } }
	    
	    /// <summary>
	    /// [require|0]
	    /// 物体Id
	    /// </summary>
	    public long ObjId
	    {
	        get { return objId_; }
	        set
	        {
	            objId_ = value;
	        }
	    }
	    private long objId_;
	    /// <summary>
	    /// [require|1]当前坐标x
	    /// </summary>
	    public int Posx
	    {
	        get { return posx_; }
	        set
	        {
	            posx_ = value;
	        }
	    }
	    private int posx_;
	    /// <summary>
	    /// [require|2]当前坐标y
	    /// </summary>
	    public int Posz
	    {
	        get { return posz_; }
	        set
	        {
	            posz_ = value;
	        }
	    }
	    private int posz_;
	    public C2Map_SynMoveMessage()
		{
		}
		private static readonly Google.Protobuf.MessageParser<C2Map_SynMoveMessage> _parser = new Google.Protobuf.MessageParser<C2Map_SynMoveMessage>(() =>
		{ return (C2Map_SynMoveMessage) MessagePool.Instance.Fetch(typeof (C2Map_SynMoveMessage)); });
		/// <summary>
		/// ObjId is field 1 as an int64, and Posx and Posz are fields 2 and 3 as int32 varints.
		/// Zero values are omitted.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ObjId != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(ObjId);
			}
			if (Posx != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(Posx);
			}
			if (Posz != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt32(Posz);
			}
		}
		/// <summary>
		/// Worked example with ObjId 1, Posx 100 and Posz 200. That gives 1+1, then 1+1 because 100
		/// is under 128, then 1+2 because 200 needs two varint bytes, for a total of 7.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			if (ObjId != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ObjId);
			}
			if (Posx != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Posx);
			}
			if (Posz != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Posz);
			}
			return size;
		}
        /// <summary>
        /// Resets the id and both positions so a reused instance holds no position.
        /// </summary>
        public void Disposer()
        {
            objId_ = 0L;
            posx_ = 0;
            posz_ = 0;
        }
		/// <summary>
		/// Positions read here go through the property setters. A missing tag leaves the current
		/// value in place.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch(tag)
				{
				    default:
				        input.SkipLastField();
				        break;
				    case 8:
				    {
				        ObjId = input.ReadInt64();
				        break;
				    }
				    case 16:
				    {
				        Posx = input.ReadInt32();
				        break;
				    }
				    case 24:
				    {
				        Posz = input.ReadInt32();
				        break;
				    }
				}
			}
		}
	}
}

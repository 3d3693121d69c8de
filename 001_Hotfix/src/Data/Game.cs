/*
 * Defines five protobuf-style message classes: a gate verification response, a relogin request and
 * response, and a player-info request and response. Each class follows one pattern. Parser builds
 * instances through MessagePool.Instance.Fetch. WriteTo emits only fields that differ from their
 * default, each after a wire tag, and CalculateSize counts exactly those bytes. MergeFrom reads
 * tags until the stream ends and skips unknown ones. Disposer puts fields back to their defaults;
 * the player-info response also passes its nested messages to MessagePool.Instance.Recycle.
 */
using Google.Protobuf.Collections;
namespace Data
{
    /// <summary>
    /// 钥匙验证返回
    /// </summary>
    public class Gate2C_PlayerGateVerifyResponse : Google.Protobuf.IMessage
    {
        public static Google.Protobuf.MessageParser<Gate2C_PlayerGateVerifyResponse> Parser { get { return _parser; } }

        /// <summary>
        /// [require|0]错误码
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
        /// [require|1]是否是创建过角色  true创建过  false没创建过
        /// </summary>
        public bool IsCreateRole
        {
            get { return isCreateRole_; }
            set
            {
                isCreateRole_ = value;
            }
        }
        private bool isCreateRole_;
        public Gate2C_PlayerGateVerifyResponse()
        {
        }
        /// <summary>
        /// The parser's factory takes an instance from MessagePool.Instance.Fetch instead of
        /// calling the constructor. MergeFrom only overwrites fields that appear in the stream, so
        /// any value already on the fetched object stays unless Disposer cleared it.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<Gate2C_PlayerGateVerifyResponse> _parser = new Google.Protobuf.MessageParser<Gate2C_PlayerGateVerifyResponse>(() =>
        { return (Gate2C_PlayerGateVerifyResponse) MessagePool.Instance.Fetch(typeof (Gate2C_PlayerGateVerifyResponse)); });
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // Zero is the protobuf default and is not written, so a reader sees the field as
            // absent and keeps 0. Tag 8 is field 1 with varint wire type, (1 << 3) | 0.
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
            // Tag 16 is field 2 as a varint. A false value is omitted, just as a zero ErrorCode
            // is.
            if (IsCreateRole != false)
            {
                output.WriteRawTag(16);
                output.WriteBool(IsCreateRole);
            }
        }
        /// <summary>
        /// The size must match WriteTo byte for byte, including the skipped defaults. For example,
        /// ErrorCode 300 costs 1 tag byte plus 2 varint bytes, giving 3, and IsCreateRole true adds
        /// 2, for a total of 5.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            if (IsCreateRole != false)
            {
                // One tag byte plus one byte for the encoded true.
                size += 2;
            }
            return size;
        }
        /// <summary>
        /// Returns both fields to the values a freshly constructed instance has, so a reused object
        /// serializes as empty.
        /// </summary>
        public void Disposer()
        {
            errorCode_ = 0;
            isCreateRole_ = false;
        }
        /// <summary>
        /// ReadTag returns 0 at the end of the input, which ends the loop. Tags this class does not
        /// know are skipped rather than rejected. If a field appears twice, the later value
        /// overwrites the earlier one.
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
                            this.ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            IsCreateRole = input.ReadBool();
                            break;
                        }
                }
            }
        }
    }
    
    /// <summary>
    /// 重连请求
    /// </summary>
    public class C2Gate_ReloginRequest : Google.Protobuf.IMessage
    {
        public static Google.Protobuf.MessageParser<C2Gate_ReloginRequest> Parser { get { return _parser; } }

        /// <summary>
        /// [require|0]角色id
        /// </summary>
        public long Playerid
        {
            get { return playerid_; }
            set
            {
                playerid_ = value;
            }
        }
        private long playerid_;
        /// <summary>
        /// [require|1]验证码
        /// </summary>
        public string CheckCode
        {
            get { return checkCode_; }
            set
            {
                // A null value becomes an empty string, so the Length checks in WriteTo and
                // CalculateSize never see null.
                checkCode_ = value == null ? string.Empty : value;
            }
        }
        private string checkCode_ = "";
        public C2Gate_ReloginRequest()
        {
        }
        private static readonly Google.Protobuf.MessageParser<C2Gate_ReloginRequest> _parser = new Google.Protobuf.MessageParser<C2Gate_ReloginRequest>(() =>
        { return (C2Gate_ReloginRequest) MessagePool.Instance.Fetch(typeof (C2Gate_ReloginRequest)); });
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (Playerid != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(Playerid);
            }
            // Tag 18 is field 2 with length-delimited wire type, (2 << 3) | 2. An empty string is
            // not sent.
            if (CheckCode.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(CheckCode);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (Playerid != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Playerid);
            }
            if (CheckCode.Length != 0)
            {
                // For "abc", ComputeStringSize gives 1 length byte plus 3 UTF-8 bytes, which is 4.
                // With the tag byte the field costs 5.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(CheckCode);
            }
            return size;
        }
        public void Disposer()
        {
            playerid_ = 0L;
            checkCode_ = "";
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
                            Playerid = input.ReadInt64();
                            break;
                        }
                    case 18:
                        {
                            // The string is assigned through the setter, so the null-to-empty rule
                            // applies here too.
                            CheckCode = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
    public class Gate2C_ReloginResponse : Google.Protobuf.IMessage
    {
        public static Google.Protobuf.MessageParser<Gate2C_ReloginResponse> Parser { get { return _parser; } }

        /// <summary>
        /// [require|0]错误码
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
        public Gate2C_ReloginResponse()
        {
        }
        private static readonly Google.Protobuf.MessageParser<Gate2C_ReloginResponse> _parser = new Google.Protobuf.MessageParser<Gate2C_ReloginResponse>(() =>
        { return (Gate2C_ReloginResponse) MessagePool.Instance.Fetch(typeof (Gate2C_ReloginResponse)); });
        /// <summary>
        /// A response with ErrorCode 0 serializes to zero bytes.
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
                switch (tag)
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
    /// /获取角色信息
    /// </summary>
    public class C2G_GetPlayerInfoRequest : Google.Protobuf.IMessage
    {
        public static Google.Protobuf.MessageParser<C2G_GetPlayerInfoRequest> Parser { get { return _parser; } }
        public C2G_GetPlayerInfoRequest()
        {
        }
        private static readonly Google.Protobuf.MessageParser<C2G_GetPlayerInfoRequest> _parser = new Google.Protobuf.MessageParser<C2G_GetPlayerInfoRequest>(() =>
        { return (C2G_GetPlayerInfoRequest) MessagePool.Instance.Fetch(typeof (C2G_GetPlayerInfoRequest)); });
        /// <summary>
        /// The message has no fields, so it always encodes to an empty payload.
        /// </summary>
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
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // Every tag is unknown to this class, so each one is skipped until the input ends.
                input.SkipLastField();
            }
        }
    }
    
    /// <summary>
    /// /获取角色信息返回
    /// </summary>
    public class G2C_GetPlayerInfoResponse : Google.Protobuf.IMessage
    {
        public static Google.Protobuf.MessageParser<G2C_GetPlayerInfoResponse> Parser { get { return _parser; } }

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
        /// [optional|1|50]基础数据
        /// </summary>
        public PlayerBaseInfo_DBComponent Base
        {
            get { return base_; }
            set
            {
                base_ = value;
            }
        }
        private PlayerBaseInfo_DBComponent base_;
        /// <summary>
        /// [optional|2]游戏计时器
        /// </summary>
        public long GameTime
        {
            get { return gameTime_; }
            set
            {
                gameTime_ = value;
            }
        }
        private long gameTime_;
        /// <summary>
        /// [optional|3]剧情信息
        /// </summary>
        public PlayerStory_DBComponent StoryData
        {
            get { return storyData_; }
            set
            {
                storyData_ = value;
            }
        }
        private PlayerStory_DBComponent storyData_;
        /// <summary>
        /// [optional|4]英雄信息
        /// </summary>
        public PlayerHero_DBComponent HeroData
        {
            get { return heroData_; }
            set
            {
                heroData_ = value;
            }
        }
        private PlayerHero_DBComponent heroData_;
        /// <summary>
        /// Repeated ActivityData entries sit at field 6. Its codec uses tag 50, (6 &lt;&lt; 3) | 2.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<ActivityData> datas_ = new Google.Protobuf.Collections.RepeatedField<ActivityData>();
        public Google.Protobuf.Collections.RepeatedField<ActivityData> Datas
        {
            get { return datas_; }
            set
            {
                datas_ = value;
            }
        }
        /// <summary>
        /// [optional|6]游戏开服时间
        /// </summary>
        public long OpenServerTime
        {
            get { return openServerTime_; }
            set
            {
                openServerTime_ = value;
            }
        }
        private long openServerTime_;
        public G2C_GetPlayerInfoResponse()
        {
        }
        private static readonly Google.Protobuf.MessageParser<G2C_GetPlayerInfoResponse> _parser = new Google.Protobuf.MessageParser<G2C_GetPlayerInfoResponse>(() =>
        { return (G2C_GetPlayerInfoResponse) MessagePool.Instance.Fetch(typeof (G2C_GetPlayerInfoResponse)); });
        /// <summary>
        /// The tag given to the codec must equal the case label that MergeFrom uses for this list,
        /// which is 50.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<ActivityData> _repeated_datas_codec = Google.Protobuf.FieldCodec.ForMessage(50, ActivityData.Parser);
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
            // Nested messages are written only when non-null. WriteMessage writes a length prefix
            // and then the nested body. Tag 18 is field 2, length-delimited.
            if (base_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(this.Base);
            }
            if (GameTime != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(GameTime);
            }
            if (storyData_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(StoryData);
            }
            if (heroData_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(HeroData);
            }
            // Each ActivityData is written with its own tag 50 and a length prefix, and an empty
            // list writes nothing. Fields go out in field-number order, so this list falls between
            // HeroData (field 5) and OpenServerTime (field 7).
            datas_.WriteTo(output, _repeated_datas_codec);
            if (OpenServerTime != 0L)
            {
                output.WriteRawTag(56);
                output.WriteInt64(OpenServerTime);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.ErrorCode != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            if (base_ != null)
            {
                // ComputeMessageSize adds the length prefix to the nested message's own
                // CalculateSize. A nested type whose CalculateSize disagrees with its WriteTo
                // would therefore corrupt this message's framing.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(this.Base);
            }
            if (GameTime != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GameTime);
            }
            if (storyData_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(StoryData);
            }
            if (heroData_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(HeroData);
            }
            size += datas_.CalculateSize(_repeated_datas_codec);
            if (OpenServerTime != 0L)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(OpenServerTime);
            }
            return size;
        }
        /// <summary>
        /// Non-null nested messages are passed to MessagePool.Instance.Recycle and then the
        /// references are nulled. The Datas list is emptied with Clear.
        /// </summary>
        public void Disposer()
        {
            errorCode_ = 0;
            if (base_ != null)
            {
                MessagePool.Instance.Recycle(base_);
            }
            base_ = null;
            gameTime_ = 0L;
            if (storyData_ != null)
            {
                MessagePool.Instance.Recycle(storyData_);
            }
            storyData_ = null;
            if (heroData_ != null)
            {
                MessagePool.Instance.Recycle(heroData_);
            }
            heroData_ = null;
            datas_.Clear();
            openServerTime_ = 0L;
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
                            this.ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 18:
                        {
                            // An existing nested object is kept and ReadMessage merges into it, so
                            // a field sent twice combines its contents. A missing one is created
                            // with new, not taken from the pool.
                            if (base_ == null) 
                            {
                                base_ = new PlayerBaseInfo_DBComponent();
                            }
                            input.ReadMessage(base_);
                            break;
                        }
                    case 24:
                        {
                            GameTime = input.ReadInt64();
                            break;
                        }
                    case 34:
                        {
                            if (storyData_ == null) 
                            {
                                storyData_ = new PlayerStory_DBComponent();
                            }
                            input.ReadMessage(storyData_);
                            break;
                        }
                    case 42:
                        {
                            if (heroData_ == null) 
                            {
                                heroData_ = new PlayerHero_DBComponent();
                            }
                            input.ReadMessage(heroData_);
                            break;
                        }
                    case 50:
                        {
                            // AddEntriesFrom appends the decoded entries, so entries already in
                            // the list are kept and repeated occurrences of tag 50 accumulate.
                            datas_.AddEntriesFrom(input, _repeated_datas_codec);
                            break;
                        }
                    case 56:
                        {
                            OpenServerTime = input.ReadInt64();
                            break;
                        }
                }
            }
        }
    }
}

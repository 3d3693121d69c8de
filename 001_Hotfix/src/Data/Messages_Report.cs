/*
 * Defines the battle and report messages in protobuf wire format, and every class follows the same
 * four steps. WriteTo emits the non-default fields in field order, CalculateSize adds up exactly
 * those same fields, MergeFrom reads tags until the stream ends, and Disposer returns the fields
 * to their defaults. The static Parser of each class fetches instances from MessagePool. Disposer
 * on G2C_EnterBattleResponse and A2C_SynReportMessage also recycles the nested Camp and ReportInfo
 * objects into that pool. Classes with no fields still consume and skip any incoming tags, and
 * they always encode to zero bytes.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
    /// <summary>
    /// Carries a level id in field 1 and a list of role ids in field 2. The list is written packed:
    /// one length-delimited block whose payload is the role ids as consecutive varints.
    /// </summary>
    public class C2G_EnterBattleRequest : IMessage
    {
        public static MessageParser<C2G_EnterBattleRequest> Parser
        {
            get { return _parser; }
        }

        public int LevelId
        {
            get { return levelId_; }
            set { levelId_ = value; }
        }

        private int levelId_;

        /// <summary>
        /// Codec for field 2 with tag 18 (wire type 2), so RepeatedField writes the roles packed.
        /// For example, roles 1, 2 and 300 become tag 18, length 4, one byte each for 1 and 2, and
        /// two bytes for 300.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_roles_codec
            = FieldCodec.ForInt32(18);

        /// <summary>
        /// Created once with the instance; Disposer clears this list in place rather than replacing
        /// it.
        /// </summary>
        private RepeatedField<int> roles_ = new RepeatedField<int>();

        public RepeatedField<int> Roles
        {
            get { return roles_; }
            set { roles_ = value; }
        }

        /// <summary>
        /// LevelId is written before the roles block, keeping the output in field-number order.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (LevelId != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(LevelId);
            }

            // An empty list writes nothing at all, which matches the zero it adds in
            // CalculateSize.
            roles_.WriteTo(output, _repeated_roles_codec);
        }

        public int CalculateSize()
        {
            int num = 0;

            if (LevelId != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(LevelId);
            }

            // Includes the tag and the length prefix of the packed block; for roles 1, 2 and 300
            // this adds 1 + 1 + 4 = 6.
            num += roles_.CalculateSize(_repeated_roles_codec);

            return num;
        }

        public void Disposer()
        {
            this.levelId_ = 0;
            // Clear empties the same list object, so any code still holding the Roles reference
            // now sees zero entries.
            this.roles_.Clear();
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8U:
                        this.LevelId = input.ReadInt32();
                        break;
                    // Tag 16 is field 2 as a single unpacked varint, and tag 18 is the packed
                    // form. Both forms append to roles_, so repeated occurrences add entries
                    // rather than replacing them.
                    case 16U:
                    case 18U:
                        this.roles_.AddEntriesFrom(input, _repeated_roles_codec);
                        break;
                }
            }
        }


        private static readonly MessageParser<C2G_EnterBattleRequest> _parser = new MessageParser<C2G_EnterBattleRequest>(
            () => { return (C2G_EnterBattleRequest) MessagePool.Instance.Fetch(typeof(C2G_EnterBattleRequest)); });
    }

    /// <summary>
    /// Reply to entering a battle. It holds an int32 error code (field 1), two nested Camp messages
    /// (fields 2 and 3) and an int64 winner id (field 4).
    /// </summary>
    public class G2C_EnterBattleResponse : IMessage
    {
        public static MessageParser<G2C_EnterBattleResponse> Parser
        {
            get { return _parser; }
        }

        private int errorCode_;

        private Camp camp1_;

        private Camp camp2_;

        private long winner_;

        public int ErrorCode
        {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }

        public Camp Camp1
        {
            get { return camp1_; }
            set { camp1_ = value; }
        }

        public Camp Camp2
        {
            get { return camp2_; }
            set { camp2_ = value; }
        }

        public long Winner
        {
            get { return winner_; }
            set { winner_ = value; }
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }

            // A camp is written whenever its reference is set, even if the Camp has no non-default
            // fields of its own. WriteMessage puts the Camp's length before its bytes.
            if (camp1_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Camp1);
            }

            if (camp2_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Camp2);
            }

            if (this.Winner != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(Winner);
            }
        }

        public int CalculateSize()
        {
            int num = 0;

            if (this.ErrorCode != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            if (camp1_ != null)
            {
                // Tag byte plus ComputeMessageSize, which counts the length prefix and the Camp's
                // own size; a Camp whose own size is 0 still adds 1 + 1 = 2 here.
                num += 1 + CodedOutputStream.ComputeMessageSize(Camp1);
            }

            if (camp2_ != null)
            {
                num += 1 + CodedOutputStream.ComputeMessageSize(Camp2);
            }

            if (this.Winner != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(this.Winner);
            }

            return num;
        }

        /// <summary>
        /// Recycles any held camps into MessagePool and nulls the references. After this, the next
        /// decode creates a new Camp only when a camp field actually arrives.
        /// </summary>
        public void Disposer()
        {
            this.errorCode_ = 0;
            if (camp1_ != null)
            {
                MessagePool.Instance.Recycle(camp1_);
            }

            camp1_ = null;
            if (camp2_ != null)
            {
                MessagePool.Instance.Recycle(camp2_);
            }

            camp2_ = null;
            this.winner_ = 0L;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8U:
                        this.ErrorCode = input.ReadInt32();
                        break;
                    case 18U:
                        // If a Camp is already held, the incoming bytes are merged into it, so a
                        // second field-2 occurrence combines with the first. A new Camp is created
                        // only when none is held; the same applies to camp2_ below.
                        if (camp1_ == null)
                        {
                            camp1_ = new Camp();
                        }

                        input.ReadMessage(camp1_);

                        break;
                    case 26U:
                        if (camp2_ == null)
                        {
                            camp2_ = new Camp();
                        }

                        input.ReadMessage(camp2_);

                        break;
                    // Tag 32 is field 4 with varint wire type.
                    case 32U:
                        this.Winner = input.ReadInt64();
                        break;
                }
            }
        }


        private static readonly MessageParser<G2C_EnterBattleResponse> _parser =
            new MessageParser<G2C_EnterBattleResponse>(() =>
                { return (G2C_EnterBattleResponse) MessagePool.Instance.Fetch(typeof(G2C_EnterBattleResponse)); });
    }

    /// <summary>
    /// Has no fields: WriteTo emits nothing and CalculateSize is always 0.
    /// </summary>
    public class C2B_ReadyBattleRequest : IMessage
    {
        public static MessageParser<C2B_ReadyBattleRequest> Parser
        {
            get { return _parser; }
        }

        public void WriteTo(CodedOutputStream output)
        {
        }

        public int CalculateSize()
        {
            int num = 0;
            return num;
        }

        public void Disposer()
        {
        }

        /// <summary>
        /// Every incoming tag falls to default and is skipped, so a body carrying fields still
        /// decodes to this empty message.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }


        private static readonly MessageParser<C2B_ReadyBattleRequest> _parser =
            new MessageParser<C2B_ReadyBattleRequest>(() =>
                { return (C2B_ReadyBattleRequest) MessagePool.Instance.Fetch(typeof(C2B_ReadyBattleRequest)); });
    }

    /// <summary>
    /// Holds only an error code in field 1. Zero is never written, so a zero code and an absent
    /// field decode the same.
    /// </summary>
    public class B2C_ReadyBattleResponse : IMessage
    {
        public static MessageParser<B2C_ReadyBattleResponse> Parser
        {
            get { return _parser; }
        }

        private int errorCode_;

        public int ErrorCode
        {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }

        public int CalculateSize()
        {
            int num = 0;

            if (this.ErrorCode != 0)
            {
                // A negative code takes 1 + 10 bytes because int32 varints are sign-extended to 64
                // bits; a code of 5 takes 1 + 1.
                num += 1 + CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            return num;
        }

        public void Disposer()
        {
            // Zero is the default, so a reset instance encodes to an empty body.
            this.errorCode_ = 0;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8U:
                        this.ErrorCode = input.ReadInt32();
                        break;
                }
            }
        }


        private static readonly MessageParser<B2C_ReadyBattleResponse> _parser =
            new MessageParser<B2C_ReadyBattleResponse>(() =>
                { return (B2C_ReadyBattleResponse) MessagePool.Instance.Fetch(typeof(B2C_ReadyBattleResponse)); });
    }

    /// <summary>
    /// Carries no fields: encoding yields an empty body and decoding skips every tag.
    /// </summary>
    public class B2C_StartBattleMessage : IMessage
    {
        public static MessageParser<B2C_StartBattleMessage> Parser
        {
            get { return _parser; }
        }

        public void WriteTo(CodedOutputStream output)
        {
        }

        public int CalculateSize()
        {
            int num = 0;
            return num;
        }

        public void Disposer()
        {
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }


        private static readonly MessageParser<B2C_StartBattleMessage> _parser =
            new MessageParser<B2C_StartBattleMessage>(() =>
                { return (B2C_StartBattleMessage) MessagePool.Instance.Fetch(typeof(B2C_StartBattleMessage)); });
    }

    /// <summary>
    /// Also fieldless; it is built, sized and decoded like B2C_StartBattleMessage.
    /// </summary>
    public class C2B_GetBattleInfoRequest : IMessage
    {
        public static MessageParser<C2B_GetBattleInfoRequest> Parser
        {
            get { return _parser; }
        }

        public void WriteTo(CodedOutputStream output)
        {
        }

        public int CalculateSize()
        {
            int num = 0;
            return num;
        }

        public void Disposer()
        {
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }


        private static readonly MessageParser<C2B_GetBattleInfoRequest> _parser =
            new MessageParser<C2B_GetBattleInfoRequest>(() =>
                { return (C2B_GetBattleInfoRequest) MessagePool.Instance.Fetch(typeof(C2B_GetBattleInfoRequest)); });
    }

    /// <summary>
    /// Same layout as B2C_ReadyBattleResponse: one int32 error code at field 1, omitted when zero.
    /// </summary>
    public class B2C_GetBattleInfoResponse : IMessage
    {
        public static MessageParser<B2C_GetBattleInfoResponse> Parser
        {
            get { return _parser; }
        }

        private int errorCode_;

        public int ErrorCode
        {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (this.ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }

        public int CalculateSize()
        {
            int num = 0;

            if (this.ErrorCode != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }

            return num;
        }

        public void Disposer()
        {
            this.errorCode_ = 0;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                    // Reads into ErrorCode, and a later tag 8 in the same stream overwrites it.
                    case 8U:
                        this.ErrorCode = input.ReadInt32();
                        break;
                }
            }
        }


        private static readonly MessageParser<B2C_GetBattleInfoResponse> _parser =
            new MessageParser<B2C_GetBattleInfoResponse>(() =>
                { return (B2C_GetBattleInfoResponse) MessagePool.Instance.Fetch(typeof(B2C_GetBattleInfoResponse)); });
    }


    /// <summary>
    /// Wraps a single ReportInfo as field 1 (tag 10, length-delimited). A null Info produces an
    /// empty body.
    /// </summary>
    public class A2C_SynReportMessage : IMessage
    {
        public static MessageParser<A2C_SynReportMessage> Parser
        {
            get { return _parser; }
        }

        private ReportInfo info_;

        public ReportInfo Info
        {
            get { return info_; }
            set { info_ = value; }
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (info_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Info);
            }
        }

        public int CalculateSize()
        {
            int num = 0;

            if (info_ != null)
            {
                // One tag byte plus the ReportInfo's length prefix and its contents.
                num += 1 + CodedOutputStream.ComputeMessageSize(Info);
            }

            return num;
        }

        /// <summary>
        /// Recycles the held ReportInfo into MessagePool and clears the reference, so this instance
        /// no longer points at an object that has gone back to the pool.
        /// </summary>
        public void Disposer()
        {
            if (info_ != null)
            {
                MessagePool.Instance.Recycle(info_);
            }

            info_ = null;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 10U:
                        // Merges into the current ReportInfo when one is held; after Disposer the
                        // reference is null, so a new ReportInfo is created here.
                        if (info_ == null)
                        {
                            info_ = new ReportInfo();
                        }

                        input.ReadMessage(info_);

                        break;
                }
            }
        }


        private static readonly MessageParser<A2C_SynReportMessage> _parser = new MessageParser<A2C_SynReportMessage>(
            () => { return (A2C_SynReportMessage) MessagePool.Instance.Fetch(typeof(A2C_SynReportMessage)); });
    }
    
    /// <summary>
    /// Requests reports with an int64 Id (field 1) and an int32 UporDown (field 2). Each is left
    /// off the wire when zero, so a zero value and an absent field decode the same.
    /// </summary>
    public class C2G_GetReportsRequest : IMessage
    {
        public static MessageParser<C2G_GetReportsRequest> Parser
        {
            get { return _parser; }
        }

        public long Id
        {
            get { return id_; }
            set { id_ = value; }
        }

        private long id_;

        public int UporDown
        {
            get { return uporDown_; }
            set { uporDown_ = value; }
        }

        private int uporDown_;

        public void WriteTo(CodedOutputStream output)
        {
            if (this.Id != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(Id);
            }

            // Tag 16 is field 2 with varint wire type; a negative UporDown is encoded in ten
            // bytes.
            if (this.UporDown != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(UporDown);
            }
        }

        public int CalculateSize()
        {
            int num = 0;

            if (this.Id != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(this.Id);
            }

            if (this.UporDown != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(this.UporDown);
            }

            return num;
        }

        /// <summary>
        /// Both fields go back to zero, so a reused request writes neither field until they are set
        /// again.
        /// </summary>
        public void Disposer()
        {
            this.id_ = 0L;
            this.uporDown_ = 0;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8U:
                        this.Id = input.ReadInt64();
                        break;
                    // Matches the tag written in WriteTo. Other tags, including a packed or
                    // length-delimited form of field 2, reach default and are skipped.
                    case 16U:
                        this.UporDown = input.ReadInt32();
                        break;
                }
            }
        }


        /// <summary>
        /// Same pooled factory pattern as every other message in this file.
        /// </summary>
        private static readonly MessageParser<C2G_GetReportsRequest> _parser = new MessageParser<C2G_GetReportsRequest>
            (() => { return (C2G_GetReportsRequest) MessagePool.Instance.Fetch(typeof(C2G_GetReportsRequest)); });
    }
}

/*
 * The account messages that the Login and Gate sessions exchange besides those in their own
 * files: register, the gate address that entering an area gives, the gate verify with its key,
 * and the answer to a pickup. Same wire format and pooling as the other messages.
 */
using Google.Protobuf;

namespace Data
{
    /// <summary>注册帐号</summary>
    public class C2L_RegisterRequest : IMessage
    {
        /// <summary>
        /// Parsed messages come from MessagePool rather than from new, so a parse may fill a reused
        /// instance. MergeFrom sets only the fields present on the wire, which is why Disposer must
        /// reset every field before an instance goes back to the pool.
        /// </summary>
        public static MessageParser<C2L_RegisterRequest> Parser { get { return _parser; } }
        private static readonly MessageParser<C2L_RegisterRequest> _parser = new MessageParser<C2L_RegisterRequest>(() => (C2L_RegisterRequest)MessagePool.Instance.Fetch(typeof(C2L_RegisterRequest)));

        /// <summary>
        /// Fields default to empty and zero, and the writer treats those values as absent: an empty
        /// Account or a zero Channel adds no bytes.
        /// </summary>
        public string Account { get; set; } = "";
        public string Password { get; set; } = "";
        public int Channel { get; set; }

        /// <summary>
        /// Each tag is the protobuf field number shifted left by three and ORed with the wire type:
        /// 10 is field 1 length-delimited, 18 is field 2 length-delimited, and 24 is field 3 as a
        /// varint. Fields are written in number order, and a field holding its default is skipped.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (Account.Length != 0) { output.WriteRawTag(10); output.WriteString(Account); }
            if (Password.Length != 0) { output.WriteRawTag(18); output.WriteString(Password); }
            if (Channel != 0) { output.WriteRawTag(24); output.WriteInt32(Channel); }
        }

        /// <summary>
        /// This must skip exactly the fields that WriteTo skips. Every tag here fits in one byte,
        /// hence the 1 +. A Channel of 300 takes a two-byte varint, so that field counts 3; a
        /// negative Channel takes the full 10-byte sign-extended varint.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (Account.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Account);
            if (Password.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Password);
            if (Channel != 0) size += 1 + CodedOutputStream.ComputeInt32Size(Channel);
            return size;
        }

        /// <summary>
        /// Returns every field to its default for pooling. A field added to the message must also
        /// be reset here, or a reused instance would carry its old value into the next parse.
        /// </summary>
        public void Disposer()
        {
            Account = "";
            Password = "";
            Channel = 0;
        }

        /// <summary>
        /// ReadTag returns 0 at the end of input, which ends the loop. Unknown tags are skipped
        /// rather than rejected, so a sender with more fields still parses. A repeated tag
        /// overwrites the earlier value.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10: Account = input.ReadString(); break;
                    case 18: Password = input.ReadString(); break;
                    case 24: Channel = input.ReadInt32(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>注册返回</summary>
    public class L2C_RegisterResponse : IMessage
    {
        public static MessageParser<L2C_RegisterResponse> Parser { get { return _parser; } }
        private static readonly MessageParser<L2C_RegisterResponse> _parser = new MessageParser<L2C_RegisterResponse>(() => (L2C_RegisterResponse)MessagePool.Instance.Fetch(typeof(L2C_RegisterResponse)));

        /// <summary>
        /// Compared against the ErrorCode constants. 0 is success and is never written, so a
        /// success response is an empty message.
        /// </summary>
        public int ErrorCode { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (ErrorCode != 0) { output.WriteRawTag(8); output.WriteInt32(ErrorCode); }
        }

        public int CalculateSize()
        {
            return ErrorCode != 0 ? 1 + CodedOutputStream.ComputeInt32Size(ErrorCode) : 0;
        }

        public void Disposer()
        {
            ErrorCode = 0;
        }

        /// <summary>
        /// Tag 8 is field 1 as a varint. A success response carries no bytes, so ErrorCode stays at
        /// the 0 that Disposer left.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if (tag == 8) ErrorCode = input.ReadInt32(); else input.SkipLastField();
            }
        }
    }

    /// <summary>进入区返回: the gate to connect to and the key it verifies</summary>
    public class L2C_EnterAreaResponse : IMessage
    {
        public static MessageParser<L2C_EnterAreaResponse> Parser { get { return _parser; } }
        private static readonly MessageParser<L2C_EnterAreaResponse> _parser = new MessageParser<L2C_EnterAreaResponse>(() => (L2C_EnterAreaResponse)MessagePool.Instance.Fetch(typeof(L2C_EnterAreaResponse)));

        /// <summary>
        /// Game.EnterArea reads these: it connects to GateIp and GatePort and sends Key back to the
        /// gate in C2Gate_PlayerGateVerifyRequest.
        /// </summary>
        public int ErrorCode { get; set; }
        public string GateIp { get; set; } = "";
        public int GatePort { get; set; }
        public long Key { get; set; }

        /// <summary>
        /// Tags 8, 18, 24 and 32 are fields 1 to 4. Key is written as an int64 varint, so a
        /// negative key takes ten bytes on the wire.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (ErrorCode != 0) { output.WriteRawTag(8); output.WriteInt32(ErrorCode); }
            if (GateIp.Length != 0) { output.WriteRawTag(18); output.WriteString(GateIp); }
            if (GatePort != 0) { output.WriteRawTag(24); output.WriteInt32(GatePort); }
            if (Key != 0) { output.WriteRawTag(32); output.WriteInt64(Key); }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ErrorCode != 0) size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
            if (GateIp.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(GateIp);
            if (GatePort != 0) size += 1 + CodedOutputStream.ComputeInt32Size(GatePort);
            // Key's size runs from 1 byte for values 1 to 127 up to 10 bytes for any negative
            // value.
            if (Key != 0) size += 1 + CodedOutputStream.ComputeInt64Size(Key);
            return size;
        }

        public void Disposer()
        {
            ErrorCode = 0;
            GateIp = "";
            GatePort = 0;
            Key = 0;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8: ErrorCode = input.ReadInt32(); break;
                    case 18: GateIp = input.ReadString(); break;
                    case 24: GatePort = input.ReadInt32(); break;
                    case 32: Key = input.ReadInt64(); break;
                    default: input.SkipLastField(); break;
                }
            }
        }
    }

    /// <summary>钥匙验证</summary>
    public class C2Gate_PlayerGateVerifyRequest : IMessage
    {
        public static MessageParser<C2Gate_PlayerGateVerifyRequest> Parser { get { return _parser; } }
        private static readonly MessageParser<C2Gate_PlayerGateVerifyRequest> _parser = new MessageParser<C2Gate_PlayerGateVerifyRequest>(() => (C2Gate_PlayerGateVerifyRequest)MessagePool.Instance.Fetch(typeof(C2Gate_PlayerGateVerifyRequest)));

        /// <summary>
        /// Carries the key from L2C_EnterAreaResponse unchanged. A zero key is not written, and the
        /// receiver reads it as 0.
        /// </summary>
        public long Key { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (Key != 0) { output.WriteRawTag(8); output.WriteInt64(Key); }
        }

        public int CalculateSize()
        {
            return Key != 0 ? 1 + CodedOutputStream.ComputeInt64Size(Key) : 0;
        }

        public void Disposer()
        {
            Key = 0;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if (tag == 8) Key = input.ReadInt64(); else input.SkipLastField();
            }
        }
    }

    /// <summary>拾取返回</summary>
    public class G2C_PickupItemResponse : IMessage
    {
        public static MessageParser<G2C_PickupItemResponse> Parser { get { return _parser; } }
        private static readonly MessageParser<G2C_PickupItemResponse> _parser = new MessageParser<G2C_PickupItemResponse>(() => (G2C_PickupItemResponse)MessagePool.Instance.Fetch(typeof(G2C_PickupItemResponse)));

        /// <summary>
        /// As in the register response, only a non-zero ErrorCode reaches the wire.
        /// </summary>
        public int ErrorCode { get; set; }

        public void WriteTo(CodedOutputStream output)
        {
            if (ErrorCode != 0) { output.WriteRawTag(8); output.WriteInt32(ErrorCode); }
        }

        public int CalculateSize()
        {
            return ErrorCode != 0 ? 1 + CodedOutputStream.ComputeInt32Size(ErrorCode) : 0;
        }

        public void Disposer()
        {
            ErrorCode = 0;
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if (tag == 8) ErrorCode = input.ReadInt32(); else input.SkipLastField();
            }
        }
    }
}

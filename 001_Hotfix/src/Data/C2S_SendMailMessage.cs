/*
 * Builds and parses the mail-send message in protobuf wire format. WriteTo and CalculateSize each
 * skip any field still at its default (zero or empty), so both must test the same conditions for
 * the computed size to match the bytes written. MergeFrom reads tags until the stream ends and
 * assigns the fields it recognises. Disposer restores the defaults so that the pooled instance
 * handed out by Parser starts clean for its next use.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
    public class C2S_SendMailMessage : IMessage
    {
        public static MessageParser<C2S_SendMailMessage> Parser
        {
            get { return _parser; }
        }

        public long SenderId
        {
            get { return senderId_; }
            set { senderId_ = value; }
        }

        private long senderId_;

        public string SenderName
        {
            get { return senderName_; }
            // Null is stored as empty, so the Length checks in WriteTo and CalculateSize never see
            // null.
            set { senderName_ = value == null ? string.Empty : value; }
        }

        private string senderName_ = "";

        public long ToId
        {
            get { return toId_; }
            set { toId_ = value; }
        }

        private long toId_;

        public string Des
        {
            get { return des_; }
            set { des_ = value == null ? string.Empty : value; }
        }

        private string des_ = "";

        public void WriteTo(CodedOutputStream output)
        {
            if (this.SenderId != 0L)
            {
                // Tag 8 is field 1 with varint wire type ((1 << 3) | 0). Tags 18, 24 and 34 below
                // are fields 2, 3 and 4, and the strings use the length-delimited wire type 2.
                output.WriteRawTag(8);
                output.WriteInt64(SenderId);
            }

            if (this.SenderName.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(SenderName);
            }

            if (this.ToId != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(ToId);
            }

            if (this.Des.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Des);
            }
        }

        public int CalculateSize()
        {
            int num = 0;

            if (this.SenderId != 0L)
            {
                // One tag byte plus the varint length of the value. For example, SenderId 300
                // gives 1 + 2 = 3, and a negative id always takes 1 + 10.
                num += 1 + CodedOutputStream.ComputeInt64Size(this.SenderId);
            }

            if (this.SenderName.Length != 0)
            {
                // Counts the tag byte, then ComputeStringSize, which includes the length prefix
                // and the UTF-8 bytes; "ab" adds 1 + 1 + 2 = 4.
                num += 1 + CodedOutputStream.ComputeStringSize(this.SenderName);
            }

            if (this.ToId != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(this.ToId);
            }

            if (this.Des.Length != 0)
            {
                num += 1 + CodedOutputStream.ComputeStringSize(this.Des);
            }

            return num;
        }

        /// <summary>
        /// Resets every field to its default before the instance is reused; a field left set would
        /// be written again by whoever fetches it next.
        /// </summary>
        public void Disposer()
        {
            this.senderId_ = 0L;
            this.senderName_ = "";
            this.toId_ = 0L;
            this.des_ = "";
        }

        public void MergeFrom(CodedInputStream input)
        {
            uint num;

            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    // Unknown tags are skipped, so a body with extra fields still decodes. A known
                    // tag that appears twice overwrites the earlier value.
                    default:
                        input.SkipLastField();
                        break;
                    case 8U:
                        this.SenderId = input.ReadInt64();
                        break;
                    case 18U:
                        this.SenderName = input.ReadString();
                        break;
                    case 24U:
                        this.ToId = input.ReadInt64();
                        break;
                    case 34U:
                        this.Des = input.ReadString();
                        break;
                }
            }
        }


        /// <summary>
        /// The parser's factory fetches instances from MessagePool instead of calling the
        /// constructor.
        /// </summary>
        private static readonly MessageParser<C2S_SendMailMessage> _parser = new MessageParser<C2S_SendMailMessage>(
            () => { return (C2S_SendMailMessage) MessagePool.Instance.Fetch(typeof(C2S_SendMailMessage)); });
    }
}

/*
 * Holds only an int32 error code as field 1, encoded as a varint under tag 8. A code of 0 is never
 * written, so it and an absent field both read back as 0. Disposer restores 0 before reuse.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace Data
{
    public class S2C_LeaveGuildResponse : pb::IMessage
    {
		private static readonly MessageParser<S2C_LeaveGuildResponse> _parser = new MessageParser<S2C_LeaveGuildResponse>(() => (S2C_LeaveGuildResponse) MessagePool.Instance.Fetch(typeof(S2C_LeaveGuildResponse)));
		public static MessageParser<S2C_LeaveGuildResponse> Parser { get { return _parser; } }

        private int errorCode_;
        public int ErrorCode { get { return errorCode_; }    set { errorCode_ = value; } }

        public void WriteTo(pb::CodedOutputStream output)
        {
            if (this.ErrorCode != 0) {
                // Nothing is written for code 0, so a success reply with that code is an empty
                // message on the wire.
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }

        public int CalculateSize()
        {
            int num = 0;
            if (this.ErrorCode != 0) {
                // For example, code 200 needs a 2-byte varint, so the field costs 1 + 2 = 3 bytes.
                num += 1 + pb::CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            return num;
        }

        public void Disposer()
        {
            ErrorCode = 0;
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag)
                {
                    case 8: {

                        // A later tag-8 value overwrites an earlier one.
                        ErrorCode = input.ReadInt32();
                        break;
                    }
                    default:{
                        // Any other tag is skipped.
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }
    }
}

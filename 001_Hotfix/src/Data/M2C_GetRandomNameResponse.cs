/*
 * A generated name string travels under tag 10 (field 1, length-delimited) and an integer code
 * under tag 16 (field 2, varint). An empty name and a zero code are left out on write. MergeFrom
 * uses nested ifs: tag 10 falls through to the string read at the bottom, tag 16 reads the code,
 * and anything else is skipped. Each branch continues the loop, so exactly one read happens per
 * tag.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class M2C_GetRandomNameResponse : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<M2C_GetRandomNameResponse> _parser = new Google.Protobuf.MessageParser<M2C_GetRandomNameResponse>(() => (M2C_GetRandomNameResponse)MessagePool.Instance.Fetch(typeof(M2C_GetRandomNameResponse)));
		public static Google.Protobuf.MessageParser<M2C_GetRandomNameResponse> Parser { get { return _parser; } }


        private string randomName_ = "";
        public string RandomName {
            get { return randomName_; }
            set {
                // Null becomes empty, so RandomName.Length stays valid in WriteTo and
                // CalculateSize.
                randomName_ = value == null ? string.Empty : value;
            }
        }

        private int errorCode_;
        public int ErrorCode {
            get { return errorCode_; }
            set {
                errorCode_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.RandomName.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(this.RandomName);
            }
            if (this.ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }
        }

        public int CalculateSize() {
            int num = 0;
            if (this.RandomName.Length != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(this.RandomName);
            }
            if (this.ErrorCode != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            return num;
        }

        /// <summary>
        /// Both defaults are restored because MergeFrom sets only the fields present in its input.
        /// </summary>
        public void Disposer(){
            this.RandomName = "";
            this.ErrorCode = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 10U) {
                    if (num != 16U) {
                        input.SkipLastField();
                        continue;
                    }
                    this.ErrorCode = input.ReadInt32();
                    continue;
                }
                this.RandomName = input.ReadString();
            }
        }

    }

}

/*
 * One integer result code travels under tag 8 (field 1, varint) and is written only when nonzero.
 * A zero code therefore produces an empty message of size 0 and reads back as zero. MergeFrom
 * keeps the last tag-8 value and skips everything else.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class M2C_CreateCharacterResponse : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<M2C_CreateCharacterResponse> _parser = new Google.Protobuf.MessageParser<M2C_CreateCharacterResponse>(() => (M2C_CreateCharacterResponse)MessagePool.Instance.Fetch(typeof(M2C_CreateCharacterResponse)));
		public static Google.Protobuf.MessageParser<M2C_CreateCharacterResponse> Parser { get { return _parser; } }


        private int errorCode_;
        public int ErrorCode {
            get { return errorCode_; }
            set {
                errorCode_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
        }

        public int CalculateSize() {
            int num = 0;
            if (this.ErrorCode != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            return num;
        }

        /// <summary>
        /// An incoming empty message never assigns ErrorCode, so without this zeroing a pooled
        /// instance would keep an old code.
        /// </summary>
        public void Disposer(){
            this.ErrorCode = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 8U) {
                    input.SkipLastField();
                }
                else {
                    this.ErrorCode = input.ReadInt32();
                }
            }
        }

    }

}

/*
 * A single integer, Sex, is sent as a varint under tag 8 (field 1). Zero is never written, so a
 * zero value yields an empty message and the reader gets zero by default. MergeFrom keeps the last
 * tag-8 value and skips other tags. Disposer resets the value for pooled reuse.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class C2M_GetRandomNameRequest : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<C2M_GetRandomNameRequest> _parser = new Google.Protobuf.MessageParser<C2M_GetRandomNameRequest>(() => (C2M_GetRandomNameRequest)MessagePool.Instance.Fetch(typeof(C2M_GetRandomNameRequest)));
		public static Google.Protobuf.MessageParser<C2M_GetRandomNameRequest> Parser { get { return _parser; } }


        private int sex_;
        public int Sex {
            get { return sex_; }
            set {
                sex_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.Sex != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.Sex);
            }
        }

        /// <summary>
        /// Values 1 to 127 take 2 bytes; a negative value is sign-extended to ten bytes, making the
        /// total 11.
        /// </summary>
        public int CalculateSize() {
            int num = 0;
            if (this.Sex != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Sex);
            }
            return num;
        }

        public void Disposer(){
            this.Sex = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 8U) {
                    input.SkipLastField();
                }
                else {
                    this.Sex = input.ReadInt32();
                }
            }
        }

    }

}

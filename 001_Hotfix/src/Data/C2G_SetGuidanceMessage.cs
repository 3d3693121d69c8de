/*
 * One integer, GuidanceId, travels as a varint under tag 8 (field 1); zero is left out on write
 * and comes back as zero on read. The size is 1 tag byte plus the varint length, for example 2
 * bytes for 100 and 3 for 200. Disposer zeroes the value so a pooled instance starts clean.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class C2G_SetGuidanceMessage : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<C2G_SetGuidanceMessage> _parser = new Google.Protobuf.MessageParser<C2G_SetGuidanceMessage>(() => (C2G_SetGuidanceMessage)MessagePool.Instance.Fetch(typeof(C2G_SetGuidanceMessage)));
		public static Google.Protobuf.MessageParser<C2G_SetGuidanceMessage> Parser { get { return _parser; } }


        private int guidanceId_;
        public int GuidanceId {
            get { return guidanceId_; }
            set {
                guidanceId_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.GuidanceId != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.GuidanceId);
            }
        }

        public int CalculateSize() {
            int num = 0;
            if (this.GuidanceId != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.GuidanceId);
            }
            return num;
        }

        public void Disposer(){
            this.GuidanceId = 0;
        }

        /// <summary>
        /// Tags other than 8 are skipped; repeated tag-8 entries leave the last value.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 8U) {
                    input.SkipLastField();
                }
                else {
                    this.GuidanceId = input.ReadInt32();
                }
            }
        }

    }

}

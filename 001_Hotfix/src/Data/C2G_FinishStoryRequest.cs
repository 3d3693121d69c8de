/*
 * A story id travels under tag 8 (field 1, varint) and a skip flag under tag 16 (field 2, varint).
 * Only a nonzero id and a true flag are written, so false is encoded by leaving the field out.
 * Disposer resets both, so a pooled instance does not keep an earlier true flag when the next
 * input omits it.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class C2G_FinishStoryRequest : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<C2G_FinishStoryRequest> _parser = new Google.Protobuf.MessageParser<C2G_FinishStoryRequest>(() => (C2G_FinishStoryRequest)MessagePool.Instance.Fetch(typeof(C2G_FinishStoryRequest)));
		public static Google.Protobuf.MessageParser<C2G_FinishStoryRequest> Parser { get { return _parser; } }


        private int storyId_;
        public int StoryId {
            get { return storyId_; }
            set {
                storyId_ = value;
            }
        }

        private bool isSkip_;
        public bool IsSkip {
            get { return isSkip_; }
            set {
                isSkip_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.StoryId != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.StoryId);
            }
            if (this.IsSkip) {
                output.WriteRawTag(16);
                output.WriteBool(this.IsSkip);
            }
        }

        public int CalculateSize() {
            int num = 0;
            if (this.StoryId != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.StoryId);
            }
            // A true bool always costs one tag byte plus one value byte, so the size is a fixed 2.
            if (this.IsSkip) {
                num += 2;
            }
            return num;
        }

        public void Disposer(){
            this.StoryId = 0;
            this.IsSkip = false;
        }

        /// <summary>
        /// Tag 8 reaches the final read, tag 16 reads the flag, and any other tag is skipped.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 8U) {
                    if (num != 16U) {
                        input.SkipLastField();
                        continue;
                    }
                    this.IsSkip = input.ReadBool();
                    continue;
                }
                this.StoryId = input.ReadInt32();
            }
        }

    }

}

/*
 * A result code, a list of NpcIdentity messages and two story integers are carried here. The list
 * is one RepeatedField, created with the instance and shared by all four methods. WriteTo and
 * CalculateSize pass it the static codec, MergeFrom appends to it, and Disposer clears it. Because
 * MergeFrom adds rather than replaces, reusing an instance without Disposer keeps the old entries
 * and appends the new ones after them.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class G2C_FinishStoryResponse : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<G2C_FinishStoryResponse> _parser = new Google.Protobuf.MessageParser<G2C_FinishStoryResponse>(() => (G2C_FinishStoryResponse)MessagePool.Instance.Fetch(typeof(G2C_FinishStoryResponse)));
		public static Google.Protobuf.MessageParser<G2C_FinishStoryResponse> Parser { get { return _parser; } }


        private int errorCode_;
        public int ErrorCode {
            get { return errorCode_; }
            set {
                errorCode_ = value;
            }
        }

        /// <summary>
        /// Created with the instance, so the methods below use it without a null check.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<Data.NpcIdentity> identitys_ = new Google.Protobuf.Collections.RepeatedField<Data.NpcIdentity>();
        public Google.Protobuf.Collections.RepeatedField<Data.NpcIdentity> Identitys {
            get { return identitys_; }
            set {
                identitys_ = value;
            }
        }

        private int storyId_;
        public int StoryId {
            get { return storyId_; }
            set {
                storyId_ = value;
            }
        }

        private int storyNodeId_;
        public int StoryNodeId {
            get { return storyNodeId_; }
            set {
                storyNodeId_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.ErrorCode);
            }
            // Writes each entry as its own tag-18 record followed by a length and the entry's
            // bytes; an empty list writes nothing.
            this.identitys_.WriteTo(output, _repeated_identitys_codec);
            if (this.StoryId != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(this.StoryId);
            }
            if (this.StoryNodeId != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(this.StoryNodeId);
            }
        }

        public int CalculateSize() {
            int num = 0;
            if (this.ErrorCode != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            // For each entry, adds one tag byte, the length varint and the entry size; an empty
            // list adds zero.
            num += this.identitys_.CalculateSize(_repeated_identitys_codec);
            if (this.StoryId != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.StoryId);
            }
            if (this.StoryNodeId != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.StoryNodeId);
            }
            return num;
        }

        public void Disposer(){
            this.ErrorCode = 0;
            this.identitys_.Clear();
            this.StoryId = 0;
            this.StoryNodeId = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    case 8U:
                        this.ErrorCode = input.ReadInt32();
                        break;
                    case 18U:
                        // Each tag-18 record holds one entry and is appended, so entries keep
                        // their wire order.
                        this.identitys_.AddEntriesFrom(input, _repeated_identitys_codec);
                        break;
                    case 24U:
                        this.StoryId = input.ReadInt32();
                        break;
                    case 32U:
                        this.StoryNodeId = input.ReadInt32();
                        break;
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }

        /// <summary>
        /// Tag 18 is field 2 with wire type 2 (length-delimited), and entries are decoded through
        /// NpcIdentity.Parser. Being static, the codec is initialized before it is first read, even
        /// though it is declared below the methods.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<Data.NpcIdentity> _repeated_identitys_codec = Google.Protobuf.FieldCodec.ForMessage<Data.NpcIdentity>(18U, Data.NpcIdentity.Parser);

    }

}

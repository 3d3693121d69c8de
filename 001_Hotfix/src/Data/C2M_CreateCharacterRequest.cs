/*
 * A name and three integer choices are converted to and from Protocol Buffers bytes. The name goes
 * as a length-delimited string under tag 10 (field 1), and the integers go as varints under tags
 * 16, 24 and 32 (fields 2 to 4). Empty or zero values are never written. Disposer restores the
 * defaults so a pooled instance carries nothing into the next MergeFrom.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class C2M_CreateCharacterRequest : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<C2M_CreateCharacterRequest> _parser = new Google.Protobuf.MessageParser<C2M_CreateCharacterRequest>(() => (C2M_CreateCharacterRequest)MessagePool.Instance.Fetch(typeof(C2M_CreateCharacterRequest)));
		public static Google.Protobuf.MessageParser<C2M_CreateCharacterRequest> Parser { get { return _parser; } }


        private string name_ = "";
        public string Name {
            get { return name_; }
            set {
                // Null is stored as empty, so Name is never null and the Length checks in WriteTo
                // and CalculateSize can't throw.
                name_ = value == null ? string.Empty : value;
            }
        }

        private int sex_;
        public int Sex {
            get { return sex_; }
            set {
                sex_ = value;
            }
        }

        private int picId_;
        public int PicId {
            get { return picId_; }
            set {
                picId_ = value;
            }
        }

        private int iconId_;
        public int IconId {
            get { return iconId_; }
            set {
                iconId_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.Name.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(this.Name);
            }
            if (this.Sex != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.Sex);
            }
            if (this.PicId != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(this.PicId);
            }
            if (this.IconId != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(this.IconId);
            }
        }

        /// <summary>
        /// ComputeStringSize counts the length prefix plus the UTF-8 bytes, not characters: a
        /// four-letter ASCII name adds 1 + 1 + 4 = 6 bytes.
        /// </summary>
        public int CalculateSize() {
            int num = 0;
            if (this.Name.Length != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(this.Name);
            }
            if (this.Sex != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Sex);
            }
            if (this.PicId != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.PicId);
            }
            if (this.IconId != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.IconId);
            }
            return num;
        }

        public void Disposer(){
            // Goes through the setter, so the field ends up empty rather than null.
            this.Name = "";
            this.Sex = 0;
            this.PicId = 0;
            this.IconId = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    case 10U:
                        this.Name = input.ReadString();
                        break;
                    case 16U:
                        this.Sex = input.ReadInt32();
                        break;
                    case 24U:
                        this.PicId = input.ReadInt32();
                        break;
                    case 32U:
                        this.IconId = input.ReadInt32();
                        break;
                    // Any tag besides the four known ones is skipped, so unknown fields are
                    // dropped instead of stopping the read.
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }

    }

}

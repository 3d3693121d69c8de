/*
 * Eight scalar fields are written to and read from Protocol Buffers wire format by hand. WriteTo
 * and CalculateSize walk the same fields in the same order and skip any that are zero, so
 * CalculateSize must stay in step with the bytes WriteTo emits. MergeFrom reads tags until the
 * input ends and assigns only the fields that appear. That is why Disposer zeroes every field
 * before an instance is reused. Instances parsed through Parser are taken from MessagePool rather
 * than constructed.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class Map2C_SynMoveMessage : Google.Protobuf.IMessage  {

        /// <summary>
        /// The factory runs once per parse, so ParseFrom merges the input into a pooled instance;
        /// an instance that was not reset keeps any field the input leaves out.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<Map2C_SynMoveMessage> _parser = new Google.Protobuf.MessageParser<Map2C_SynMoveMessage>(() => (Map2C_SynMoveMessage)MessagePool.Instance.Fetch(typeof(Map2C_SynMoveMessage)));
		public static Google.Protobuf.MessageParser<Map2C_SynMoveMessage> Parser { get { return _parser; } }


        private long objId_;
        public long ObjId {
            get { return objId_; }
            set {
                objId_ = value;
            }
        }

        private int posX_;
        public int PosX {
            get { return posX_; }
            set {
                posX_ = value;
            }
        }

        private int posZ_;
        public int PosZ {
            get { return posZ_; }
            set {
                posZ_ = value;
            }
        }

        private Data.FieldObjState state_;
        public Data.FieldObjState State {
            get { return state_; }
            set {
                state_ = value;
            }
        }

        private int speed_;
        public int Speed {
            get { return speed_; }
            set {
                speed_ = value;
            }
        }

        private long targetId_;
        public long TargetId {
            get { return targetId_; }
            set {
                targetId_ = value;
            }
        }

        private int tposX_;
        public int TposX {
            get { return tposX_; }
            set {
                tposX_ = value;
            }
        }

        private int tposZ_;
        public int TposZ {
            get { return tposZ_; }
            set {
                tposZ_ = value;
            }
        }


        /// <summary>
        /// Each tag byte is field number times 8 plus wire type 0 (varint): 16 is field 2, 24 field
        /// 3, 32 field 4, 48 field 6, 56 field 7, 64 field 8, 72 field 9, 80 field 10. A zero value
        /// is not written, and a reader then sees zero by default.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	
            if (this.ObjId != 0L) {
            	output.WriteRawTag(16);
            	output.WriteInt64(this.ObjId);
            }
            if (this.PosX != 0) {
            	output.WriteRawTag(24);
            	output.WriteInt32(this.PosX);
            }
            if (this.PosZ != 0) {
            	output.WriteRawTag(32);
            	output.WriteInt32(this.PosZ);
            }
            // The cast lets the enum's zero member count as the default, so it is left out like
            // the numeric fields.
            if ((int)this.State != 0) {
            	output.WriteRawTag(48);
            	output.WriteEnum((int)this.State);
            }
            if (this.Speed != 0) {
            	output.WriteRawTag(56);
            	output.WriteInt32(this.Speed);
            }
            if (this.TargetId != 0L) {
            	output.WriteRawTag(64);
            	output.WriteInt64(this.TargetId);
            }
            if (this.TposX != 0) {
            	output.WriteRawTag(72);
            	output.WriteInt32(this.TposX);
            }
            if (this.TposZ != 0) {
            	output.WriteRawTag(80);
            	output.WriteInt32(this.TposZ);
            }
        }

        /// <summary>
        /// Every tag is below 128 and fits in one varint byte, hence the 1 per present field. PosX
        /// = 300 gives 1 + 2 = 3 bytes, and ObjId = 1 gives 2. A negative int32 such as Speed = -1
        /// is sign-extended to ten bytes, so it costs 11.
        /// </summary>
        public int CalculateSize() {
            int num = 0;
            if (this.ObjId != 0L) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(this.ObjId);
            }
            if (this.PosX != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.PosX);
            }
            if (this.PosZ != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.PosZ);
            }
            if ((int)this.State != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)this.State);
            }
            if (this.Speed != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Speed);
            }
            if (this.TargetId != 0L) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(this.TargetId);
            }
            if (this.TposX != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.TposX);
            }
            if (this.TposZ != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.TposZ);
            }
            return num;
        }

        /// <summary>
        /// Needed before reuse because MergeFrom never clears a field the input omits.
        /// </summary>
        public void Disposer(){
            this.ObjId = 0L;
            this.PosX = 0;
            this.PosZ = 0;
            this.State = 0;
            this.Speed = 0;
            this.TargetId = 0L;
            this.TposX = 0;
            this.TposZ = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            // ReadTag returns 0 at the end of the input, which ends the loop; when a tag repeats,
            // the later value wins.
            while ((num = input.ReadTag()) != 0U) {
                switch (num) {
                    case 16U:
                        this.ObjId = input.ReadInt64();
                        break;
                    case 24U:
                        this.PosX = input.ReadInt32();
                        break;
                    case 32U:
                        this.PosZ = input.ReadInt32();
                        break;
                    case 48U:
                        this.State = (Data.FieldObjState)input.ReadEnum();
                        break;
                    case 56U:
                        this.Speed = input.ReadInt32();
                        break;
                    case 64U:
                        this.TargetId = input.ReadInt64();
                        break;
                    case 72U:
                        this.TposX = input.ReadInt32();
                        break;
                    case 80U:
                        this.TposZ = input.ReadInt32();
                        break;
                    // Any other tag, including fields 1 and 5 or a known field number with a
                    // different wire type, is skipped so the rest can still be read.
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }

    }

}

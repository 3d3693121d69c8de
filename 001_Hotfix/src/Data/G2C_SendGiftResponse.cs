/*
 * An error code, Feeling and Loyal travel as int32 varints under tags 16, 24 and 32, which are
 * fields 2, 3 and 4. A tag 8 would be skipped like any unknown tag. Zero values are omitted, so a
 * reply whose three values are all zero is zero bytes long.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class G2C_SendGiftResponse : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<G2C_SendGiftResponse> _parser = new Google.Protobuf.MessageParser<G2C_SendGiftResponse>(() => (G2C_SendGiftResponse)MessagePool.Instance.Fetch(typeof(G2C_SendGiftResponse)));
		public static Google.Protobuf.MessageParser<G2C_SendGiftResponse> Parser { get { return _parser; } }


        private int errorCode_;
        public int ErrorCode {
            get { return errorCode_; }
            set {
                errorCode_ = value;
            }
        }

        private int feeling_;
        public int Feeling {
            get { return feeling_; }
            set {
                feeling_ = value;
            }
        }

        private int loyal_;
        public int Loyal {
            get { return loyal_; }
            set {
                loyal_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }
            if (this.Feeling != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(this.Feeling);
            }
            if (this.Loyal != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(this.Loyal);
            }
        }

        /// <summary>
        /// A negative value is sign-extended and costs 11 bytes: Feeling = -5 adds 11, where
        /// Feeling = 5 adds 2.
        /// </summary>
        public int CalculateSize() {
            int num = 0;
            if (this.ErrorCode != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            if (this.Feeling != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Feeling);
            }
            if (this.Loyal != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Loyal);
            }
            return num;
        }

        /// <summary>
        /// A zero value in the next reply arrives as an absent field, and MergeFrom would not
        /// overwrite the old number, so reset before reuse.
        /// </summary>
        public void Disposer(){
            this.ErrorCode = 0;
            this.Feeling = 0;
            this.Loyal = 0;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                // Tag 16 goes to the outer else, 24 to the middle else and 32 to the innermost
                // read; everything else is skipped.
                if (num != 16U) {
                    if (num != 24U) {
                        if (num != 32U) {
                            input.SkipLastField();
                            continue;
                        }
                        this.Loyal = input.ReadInt32();
                        continue;
                    } else {
                        this.Feeling = input.ReadInt32();
                    }
                } else {
                    this.ErrorCode = input.ReadInt32();
                }
            }
        }

    }

}

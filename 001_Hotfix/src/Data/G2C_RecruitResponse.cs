/*
 * An error code travels under tag 16 (field 2, varint) and an optional nested HeroInfo under tag
 * 26 (field 3, length-delimited). Whether a hero is present is tracked by a null reference, not by
 * a default value, so WriteTo and CalculateSize check hero_ rather than its contents. Disposer
 * hands the hero back to MessagePool and clears the reference. After Disposer, a caller must not
 * keep using the old Hero object.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class G2C_RecruitResponse : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<G2C_RecruitResponse> _parser = new Google.Protobuf.MessageParser<G2C_RecruitResponse>(() => (G2C_RecruitResponse)MessagePool.Instance.Fetch(typeof(G2C_RecruitResponse)));
		public static Google.Protobuf.MessageParser<G2C_RecruitResponse> Parser { get { return _parser; } }


        private int errorCode_;
        public int ErrorCode {
            get { return errorCode_; }
            set {
                errorCode_ = value;
            }
        }

        private Data.HeroInfo hero_;
        public Data.HeroInfo Hero {
            get { return hero_; }
            set {
                hero_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }
            if (this.hero_ != null) {
                output.WriteRawTag(26);
                output.WriteMessage(this.Hero);
            }
        }

        public int CalculateSize() {
            int num = 0;
            if (this.ErrorCode != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
            }
            if (this.hero_ != null) {
                // ComputeMessageSize counts the length prefix plus the nested size, so the total
                // is 1 + prefix + hero bytes.
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(this.Hero);
            }
            return num;
        }

        public void Disposer(){
            this.ErrorCode = 0;
            if (this.hero_ != null) {
                MessagePool.Instance.Recycle(this.hero_);
            }
            this.hero_ = null;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 16U) {
                    if (num != 26U) {
                        input.SkipLastField();
                    }
                    else {
                        // An existing hero is merged into rather than replaced, so two tag-26
                        // records combine into one object; a new one is made only when none is
                        // held.
                        if (this.hero_ == null) {
                            this.hero_ = new Data.HeroInfo();
                        }
                        // ReadMessage reads the length prefix and limits the nested MergeFrom to
                        // that many bytes.
                        input.ReadMessage(this.hero_);
                    }
                }
                else {
                    this.ErrorCode = input.ReadInt32();
                }
            }
        }

    }

}

/*
 * Two int32 values travel as varints, Npcid under tag 8 (field 1) and Index under tag 16 (field
 * 2), each left out when zero. CalculateSize mirrors WriteTo: for Npcid = 3 and Index = 0 it
 * returns 2, and WriteTo writes exactly those two bytes. MergeFrom reads tag 8 at the bottom of
 * the loop, tag 16 in the inner branch, and skips the rest. Disposer zeroes both for pooled reuse.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class C2G_RecruitRequest : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<C2G_RecruitRequest> _parser = new Google.Protobuf.MessageParser<C2G_RecruitRequest>(() => (C2G_RecruitRequest)MessagePool.Instance.Fetch(typeof(C2G_RecruitRequest)));
		public static Google.Protobuf.MessageParser<C2G_RecruitRequest> Parser { get { return _parser; } }


        private int npcid_;
        public int Npcid {
            get { return npcid_; }
            set {
                npcid_ = value;
            }
        }

        private int index_;
        public int Index {
            get { return index_; }
            set {
                index_ = value;
            }
        }


        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (this.Npcid != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(this.Npcid);
            }
            if (this.Index != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.Index);
            }
        }

        public int CalculateSize() {
            int num = 0;
            if (this.Npcid != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Npcid);
            }
            if (this.Index != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Index);
            }
            return num;
        }

        public void Disposer(){
            this.Npcid = 0;
            this.Index = 0;
        }

        /// <summary>
        /// When a tag appears twice, the later value replaces the earlier one.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 8U) {
                    if (num != 16U) {
                        input.SkipLastField();
                        continue;
                    }
                    this.Index = input.ReadInt32();
                    continue;
                }
                this.Npcid = input.ReadInt32();
            }
        }

    }

}

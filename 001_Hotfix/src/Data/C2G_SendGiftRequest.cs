/*
 * Three values for a gift travel as varints: Npcid (tag 8, field 1) and Index (tag 16, field 2) as
 * int32, and Id (tag 24, field 3) as int64. Zero values are omitted on write. MergeFrom's nested
 * ifs test tags 8, 16 and 24 in turn. Only the innermost branch uses continue; the other two reach
 * the end of the loop body, which has the same effect.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
namespace Data {
    public class C2G_SendGiftRequest : Google.Protobuf.IMessage  {

        private static readonly Google.Protobuf.MessageParser<C2G_SendGiftRequest> _parser = new Google.Protobuf.MessageParser<C2G_SendGiftRequest>(() => (C2G_SendGiftRequest)MessagePool.Instance.Fetch(typeof(C2G_SendGiftRequest)));
		public static Google.Protobuf.MessageParser<C2G_SendGiftRequest> Parser { get { return _parser; } }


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

        private long id_;
        public long Id {
            get { return id_; }
            set {
                id_ = value;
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
            if (this.Id != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(this.Id);
            }
        }

        /// <summary>
        /// Example: Npcid = 5, Index = 0, Id = 1000 gives 2 + 0 + 3 = 5 bytes, because 1000 needs
        /// two varint bytes.
        /// </summary>
        public int CalculateSize() {
            int num = 0;
            if (this.Npcid != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Npcid);
            }
            if (this.Index != 0) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Index);
            }
            if (this.Id != 0L) {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(this.Id);
            }
            return num;
        }

        /// <summary>
        /// Zeroes all three values so fields absent from the next input don't keep old values.
        /// </summary>
        public void Disposer(){
            this.Npcid = 0;
            this.Index = 0;
            this.Id = 0L;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint num;
            while ((num = input.ReadTag()) != 0U) {
                if (num != 8U) {
                    if (num != 16U) {
                        if (num != 24U) {
                            input.SkipLastField();
                            continue;
                        }
                        this.Id = input.ReadInt64();
                        continue;
                    } else {
                        this.Index = input.ReadInt32();
                    }
                } else {
                    this.Npcid = input.ReadInt32();
                }
            }
        }

    }

}

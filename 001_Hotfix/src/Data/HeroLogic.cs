/*
 * Defines the protobuf request and response for a hero upgrade: the request carries one int32 hero
 * id as field 1, and the response one int32 error code as field 2. Each writes its field only when
 * it is nonzero, reads until end of stream while skipping unknown tags, and resets the field in
 * Disposer. Parser takes its instances from MessagePool, so that reset is what clears a recycled
 * object.
 */
namespace Data
{
    public class C2G_HeroUpgradeRequest: Google.Protobuf.IMessage{

		
        private int heroId_;

		public static Google.Protobuf.MessageParser<C2G_HeroUpgradeRequest> Parser { get { return _parser; } }
		public global::System.Int32 HeroId {
			get { return heroId_; }
			set {
				heroId_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// Tag 8 is field 1 as a varint; a HeroId of 0 is not sent, so the receiver cannot tell
			// it from an absent id.
			if (HeroId != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(HeroId);
            }
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
	        int size = 0;
			if (HeroId != 0) {
	            // One tag byte plus the varint: HeroId 5 gives 2 bytes and HeroId 1000 gives 3,
	            // while a negative id takes 11.
	            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HeroId);
	        }

	        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		        heroId_ = 0;
		}
		//反序列化
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
		    uint tag;
		    while((tag = input.ReadTag()) != 0)
		    {
		        switch(tag)
		        {
		            default:
		                input.SkipLastField();
		                break;
		            // A repeated field 1 in the stream overwrites the earlier value, so the last
		            // HeroId read wins.
		            case 8: {
		                HeroId = input.ReadInt32();
		                break;
		            }
		        }
		    }
		}
#region Static
		private static readonly Google.Protobuf.MessageParser<C2G_HeroUpgradeRequest> _parser = new Google.Protobuf.MessageParser<C2G_HeroUpgradeRequest>(() => (C2G_HeroUpgradeRequest)MessagePool.Instance.Fetch(typeof (C2G_HeroUpgradeRequest)));
#endregion

}
	public class G2C_HeroUpgradeResponse: Google.Protobuf.IMessage{

        private int errorCode_;

		public static Google.Protobuf.MessageParser<G2C_HeroUpgradeResponse> Parser { get { return _parser; } }
		public global::System.Int32 ErrorCode {
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// Tag 16 is field 2; 0 is not written, so a response with no error serializes to zero
			// bytes.
			if (this.ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
	        int size = 0;
			if (this.ErrorCode != 0) {
	            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
	        }

	        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		        errorCode_ = 0;
		}
		//反序列化
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
		    uint tag;
		    while((tag = input.ReadTag()) != 0)
		    {
		        switch(tag)
		        {
		            default:
		                input.SkipLastField();
		                break;
		            case 16: {
		                this.ErrorCode = input.ReadInt32();
		                break;
		            }
		        }
		    }
		}
#region Static
		private static readonly Google.Protobuf.MessageParser<G2C_HeroUpgradeResponse> _parser = new Google.Protobuf.MessageParser<G2C_HeroUpgradeResponse>(() => (G2C_HeroUpgradeResponse)MessagePool.Instance.Fetch(typeof (G2C_HeroUpgradeResponse)));
#endregion

}
}

/*
 * Carries the unlock reply as a single int error code in protobuf field 1. A zero code is the
 * default and is never written, so a zero reply serializes to no bytes and parses back as zero.
 */
namespace Data 
{
	public class G2C_UnlockBeibaoGridResponse : Google.Protobuf.IMessage
	{
		private int errorCode_;
		public static Google.Protobuf.MessageParser<G2C_UnlockBeibaoGridResponse> Parser { get { return _parser; } }

		public int ErrorCode
		{
			get { return errorCode_; }
			set
			{
				errorCode_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Tag 8 is field 1 with varint wire type. CalculateSize counts 1 tag byte plus the
			// varint, so code 3 takes 2 bytes and a negative code takes 11.
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (ErrorCode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}
			return size;
		}

		public void Disposer()
		{
			errorCode_ = 0;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 8 :
					{
						ErrorCode = input.ReadInt32();
						break;
					}
				}
			}
		}

		private static readonly Google.Protobuf.MessageParser<G2C_UnlockBeibaoGridResponse> _parser = new Google.Protobuf.MessageParser<G2C_UnlockBeibaoGridResponse>(() => { return (G2C_UnlockBeibaoGridResponse)MessagePool.Instance.Fetch(typeof(G2C_UnlockBeibaoGridResponse)); } );
	}

}

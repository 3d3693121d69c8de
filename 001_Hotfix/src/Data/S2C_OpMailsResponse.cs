/*
 * Answers a mail operation with an int error code (field 1) and a repeated list of int award
 * values (field 2). A zero error code is omitted on write, and the award list is written in packed
 * form. MergeFrom appends to awards_ and skips unknown tags, and Disposer clears both fields.
 */
namespace Data 
{
	public class S2C_OpMailsResponse : Google.Protobuf.IMessage
	{
		private int errorCode_;
		private Google.Protobuf.Collections.RepeatedField<int> awards_ = new Google.Protobuf.Collections.RepeatedField<int>();
		public static Google.Protobuf.MessageParser<S2C_OpMailsResponse> Parser { get { return _parser; } }

		public int ErrorCode
		{
			get { return errorCode_; }
			set
			{
				errorCode_ = value;
			}
		}
		public Google.Protobuf.Collections.RepeatedField<int> Awards
		{
			get { return awards_; }
			set
			{
				awards_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}
			awards_.WriteTo(output, _repeated_awards_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			if (ErrorCode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}
			size += awards_.CalculateSize(_repeated_awards_codec);
			return size;
		}

		public void Disposer()
		{
			errorCode_ = 0;
			awards_.Clear();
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
					// Tag 16 is the unpacked varint form of field 2 and tag 18 the packed form, so
					// input from either kind of writer parses.
					case 16 :
					case 18 :
					{
						awards_.AddEntriesFrom(input, _repeated_awards_codec);
						break;
					}
				}
			}
		}

		private static readonly Google.Protobuf.MessageParser<S2C_OpMailsResponse> _parser = new Google.Protobuf.MessageParser<S2C_OpMailsResponse>(() => { return (S2C_OpMailsResponse)MessagePool.Instance.Fetch(typeof(S2C_OpMailsResponse)); } );
		/// <summary>
		/// Tag 18 makes the codec write the awards as one length-delimited block, and an empty list
		/// writes nothing.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<int> _repeated_awards_codec = Google.Protobuf.FieldCodec.ForInt32(18);
	}

}

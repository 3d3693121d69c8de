/*
 * Answers a mail-list request with an int error code (field 1) and a repeated list of Mail
 * sub-messages (field 2). WriteTo emits the code first, and only when it is non-zero, then each
 * mail. CalculateSize sums the same pieces, so the two stay in step. MergeFrom accepts fields in
 * any order, appends mails to whatever the list holds, and skips unknown tags.
 */
namespace Data 
{
	public class S2C_GetMailsResponse : Google.Protobuf.IMessage
	{
		private int errorCode_;
		private Google.Protobuf.Collections.RepeatedField<Mail> mails_ = new Google.Protobuf.Collections.RepeatedField<Mail>();
		public static Google.Protobuf.MessageParser<S2C_GetMailsResponse> Parser { get { return _parser; } }

		public int ErrorCode
		{
			get { return errorCode_; }
			set
			{
				errorCode_ = value;
			}
		}
		public Google.Protobuf.Collections.RepeatedField<Mail> Mails
		{
			get { return mails_; }
			set
			{
				mails_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}
			mails_.WriteTo(output, _repeated_mails_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			if (ErrorCode != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}
			size += mails_.CalculateSize(_repeated_mails_codec);
			return size;
		}

		public void Disposer()
		{
			// Resets both fields to the defaults that WriteTo omits, which leaves an instance that
			// serializes to no bytes.
			errorCode_ = 0;
			mails_.Clear();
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
					// Tag 18 is field 2 with length-delimited wire type, and each occurrence adds
					// one Mail parsed by Mail.Parser.
					case 18 :
					{
						mails_.AddEntriesFrom(input, _repeated_mails_codec);
						break;
					}
				}
			}
		}

		private static readonly Google.Protobuf.MessageParser<S2C_GetMailsResponse> _parser = new Google.Protobuf.MessageParser<S2C_GetMailsResponse>(() => { return (S2C_GetMailsResponse)MessagePool.Instance.Fetch(typeof(S2C_GetMailsResponse)); } );
		private static readonly Google.Protobuf.FieldCodec<Mail> _repeated_mails_codec = Google.Protobuf.FieldCodec.ForMessage(18, Mail.Parser);
	}

}

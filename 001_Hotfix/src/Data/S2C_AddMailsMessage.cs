/*
 * Pushes a list of MailInfo records as repeated protobuf field 1, with each entry a
 * length-delimited sub-message encoded and decoded through MailInfo.Parser. MergeFrom appends to
 * infos_, so an instance needs Disposer before reuse or the old entries remain.
 */
namespace Data 
{
	public class S2C_AddMailsMessage : Google.Protobuf.IMessage
	{
		private Google.Protobuf.Collections.RepeatedField<MailInfo> infos_ = new Google.Protobuf.Collections.RepeatedField<MailInfo>();
		public static Google.Protobuf.MessageParser<S2C_AddMailsMessage> Parser { get { return _parser; } }

		public Google.Protobuf.Collections.RepeatedField<MailInfo> Infos
		{
			get { return infos_; }
			set
			{
				infos_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// An empty list writes no bytes.
			infos_.WriteTo(output, _repeated_infos_codec);
		}

		public int CalculateSize()
		{
			int size = 0;
			size += infos_.CalculateSize(_repeated_infos_codec);
			return size;
		}

		public void Disposer()
		{
			infos_.Clear();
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
					case 10 :
					{
						infos_.AddEntriesFrom(input, _repeated_infos_codec);
						break;
					}
				}
			}
		}

		private static readonly Google.Protobuf.MessageParser<S2C_AddMailsMessage> _parser = new Google.Protobuf.MessageParser<S2C_AddMailsMessage>(() => { return (S2C_AddMailsMessage)MessagePool.Instance.Fetch(typeof(S2C_AddMailsMessage)); } );
		/// <summary>
		/// Tag 10 is field 1 with length-delimited wire type, and each MailInfo is written as this
		/// tag, its length, then its bytes.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<MailInfo> _repeated_infos_codec = Google.Protobuf.FieldCodec.ForMessage(10, MailInfo.Parser);
	}

}

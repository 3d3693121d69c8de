/*
 * Defines a field-less protobuf message for asking for mails: it writes no bytes and sizes to
 * zero, and parsing reads past every field.
 */
namespace Data 
{
	public class C2S_GetMailsRequest : Google.Protobuf.IMessage
	{
		public static Google.Protobuf.MessageParser<C2S_GetMailsRequest> Parser { get { return _parser; } }

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
		}

		public int CalculateSize()
		{
			int size = 0;
			return size;
		}

		public void Disposer()
		{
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
				}
			}
		}

		/// <summary>
		/// The parser builds instances by fetching them from MessagePool instead of constructing
		/// them.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<C2S_GetMailsRequest> _parser = new Google.Protobuf.MessageParser<C2S_GetMailsRequest>(() => { return (C2S_GetMailsRequest)MessagePool.Instance.Fetch(typeof(C2S_GetMailsRequest)); } );
	}

}

/*
 * Message with no fields: WriteTo emits nothing and CalculateSize reports 0. MergeFrom reads tags
 * until ReadTag returns 0 at the end of input and skips each one, so any field a sender adds is
 * dropped.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class C2G_GetPlayerItemRequest : IMessage
	{
		/// <summary>
		/// Parser creates instances through MessagePool.Instance.Fetch instead of a constructor.
		/// </summary>
		private static readonly MessageParser<C2G_GetPlayerItemRequest> _parser =
			new MessageParser<C2G_GetPlayerItemRequest>(() => (C2G_GetPlayerItemRequest) MessagePool.Instance.Fetch(typeof(C2G_GetPlayerItemRequest)));

		public static MessageParser<C2G_GetPlayerItemRequest> Parser => _parser;

		public void WriteTo(CodedOutputStream output)
		{
		}

		public int CalculateSize()
		{
			return 0;
		}

		public void Disposer()
		{
		}

		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				input.SkipLastField();
			}
		}
	}
}

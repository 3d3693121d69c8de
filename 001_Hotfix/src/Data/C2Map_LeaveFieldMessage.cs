/*
 * Field-less message: serialization writes nothing and CalculateSize returns 0. MergeFrom still
 * consumes the input by skipping each tag until ReadTag returns 0, so unexpected fields are read
 * past and discarded.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class C2Map_LeaveFieldMessage : IMessage
	{
		private static readonly MessageParser<C2Map_LeaveFieldMessage> _parser =
			new MessageParser<C2Map_LeaveFieldMessage>(() => (C2Map_LeaveFieldMessage) MessagePool.Instance.Fetch(typeof(C2Map_LeaveFieldMessage)));

		public static MessageParser<C2Map_LeaveFieldMessage> Parser => _parser;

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

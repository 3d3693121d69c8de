/*
 * Message holding only a packed list of 64-bit Ids as field 1. Its size is just the list's size,
 * which is 0 when the list is empty, and Disposer empties the list.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class Map2C_LeaveAreaMessage : IMessage
	{
		private static readonly MessageParser<Map2C_LeaveAreaMessage> _parser =
			new MessageParser<Map2C_LeaveAreaMessage>(() => (Map2C_LeaveAreaMessage) MessagePool.Instance.Fetch(typeof(Map2C_LeaveAreaMessage)));

		/// <summary>
		/// Tag 10 is field 1, length-delimited: Ids {5, 6, 7} encode as the tag, length 3 and three
		/// data bytes, 5 bytes in all.
		/// </summary>
		private static readonly FieldCodec<long> _repeated_ids_codec = FieldCodec.ForInt64(10u);

		private RepeatedField<long> ids_ = new RepeatedField<long>();

		public static MessageParser<Map2C_LeaveAreaMessage> Parser => _parser;

		public RepeatedField<long> Ids
		{
			get { return ids_; }
			set { ids_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			ids_.WriteTo(output, _repeated_ids_codec);
		}

		public int CalculateSize()
		{
			return 0 + ids_.CalculateSize(_repeated_ids_codec);
		}

		public void Disposer()
		{
			ids_.Clear();
		}

		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				switch (num)
				{
					default:
						input.SkipLastField();
						break;
					// Tag 8 carries a single unpacked id; both forms append to ids_.
					case 8u:
					case 10u:
						ids_.AddEntriesFrom(input, _repeated_ids_codec);
						break;
				}
			}
		}
	}
}

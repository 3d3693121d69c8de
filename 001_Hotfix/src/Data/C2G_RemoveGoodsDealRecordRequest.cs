/*
 * Request holding a single 64-bit Id in field 1, written as a varint only when nonzero. MergeFrom
 * keeps the last Id it sees and skips every other tag, and Disposer sets the Id back to 0.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class C2G_RemoveGoodsDealRecordRequest : IMessage
	{
		private static readonly MessageParser<C2G_RemoveGoodsDealRecordRequest> _parser =
			new MessageParser<C2G_RemoveGoodsDealRecordRequest>(() => (C2G_RemoveGoodsDealRecordRequest) MessagePool.Instance.Fetch(typeof(C2G_RemoveGoodsDealRecordRequest)));

		private long id_;

		public static MessageParser<C2G_RemoveGoodsDealRecordRequest> Parser => _parser;

		public long Id
		{
			get { return id_; }
			set { id_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (Id != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(Id);
			}
		}

		public int CalculateSize()
		{
			int num = 0;
			if (Id != 0)
			{
				// The size is one tag byte plus the varint: Id 300 takes 1 + 2 = 3 bytes, while a
				// negative Id takes 1 + 10 = 11.
				num += 1 + CodedOutputStream.ComputeInt64Size(Id);
			}

			return num;
		}

		public void Disposer()
		{
			id_ = 0L;
		}

		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				if (num != 8)
				{
					input.SkipLastField();
				}
				else
				{
					Id = input.ReadInt64();
				}
			}
		}
	}
}

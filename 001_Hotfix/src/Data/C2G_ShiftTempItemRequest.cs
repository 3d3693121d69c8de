/*
 * Request holding one 32-bit Cid as field 1. WriteTo omits it when it is 0, so a reader cannot
 * tell 0 from absent, and MergeFrom skips any tag other than 8.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class C2G_ShiftTempItemRequest : IMessage
	{
		private static readonly MessageParser<C2G_ShiftTempItemRequest> _parser =
			new MessageParser<C2G_ShiftTempItemRequest>(() => (C2G_ShiftTempItemRequest) MessagePool.Instance.Fetch(typeof(C2G_ShiftTempItemRequest)));

		private int cid_;

		public static MessageParser<C2G_ShiftTempItemRequest> Parser => _parser;

		public int Cid
		{
			get { return cid_; }
			set { cid_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (Cid != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Cid);
			}
		}

		public int CalculateSize()
		{
			int num = 0;
			if (Cid != 0)
			{
				// A negative int32 is sign-extended to a 10-byte varint, so Cid -1 costs 1 + 10 =
				// 11 bytes, while Cid 5 costs 2.
				num += 1 + CodedOutputStream.ComputeInt32Size(Cid);
			}

			return num;
		}

		public void Disposer()
		{
			cid_ = 0;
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
					Cid = input.ReadInt32();
				}
			}
		}
	}
}

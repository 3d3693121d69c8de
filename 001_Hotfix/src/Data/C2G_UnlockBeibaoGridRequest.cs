/*
 * Request with a single 32-bit UnlockCount as field 1. WriteTo and CalculateSize both skip it at
 * 0, MergeFrom keeps the last value read and skips unknown tags, and Disposer returns it to 0.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class C2G_UnlockBeibaoGridRequest : IMessage
	{
		private static readonly MessageParser<C2G_UnlockBeibaoGridRequest> _parser =
			new MessageParser<C2G_UnlockBeibaoGridRequest>(() => (C2G_UnlockBeibaoGridRequest) MessagePool.Instance.Fetch(typeof(C2G_UnlockBeibaoGridRequest)));

		private int unlockCount_;

		public static MessageParser<C2G_UnlockBeibaoGridRequest> Parser => _parser;

		public int UnlockCount
		{
			get { return unlockCount_; }
			set { unlockCount_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (UnlockCount != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(UnlockCount);
			}
		}

		public int CalculateSize()
		{
			int num = 0;
			if (UnlockCount != 0)
			{
				// The size is one tag byte plus the varint: UnlockCount 3 gives 2 bytes, and 200
				// gives 1 + 2 = 3.
				num += 1 + CodedOutputStream.ComputeInt32Size(UnlockCount);
			}

			return num;
		}

		public void Disposer()
		{
			unlockCount_ = 0;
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
					UnlockCount = input.ReadInt32();
				}
			}
		}
	}
}

/*
 * Message wrapping one GoodsDealRecord as embedded field 1. WriteTo writes it with a length prefix
 * only when it is set, and MergeFrom creates it on demand and merges into it. Disposer hands it to
 * MessagePool.Instance.Recycle before clearing the reference.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class G2C_AddGoodsDealRecordMessage : IMessage
	{
		private static readonly MessageParser<G2C_AddGoodsDealRecordMessage> _parser =
			new MessageParser<G2C_AddGoodsDealRecordMessage>(() => (G2C_AddGoodsDealRecordMessage) MessagePool.Instance.Fetch(typeof(G2C_AddGoodsDealRecordMessage)));

		private GoodsDealRecord dealRecord_;

		public static MessageParser<G2C_AddGoodsDealRecordMessage> Parser => _parser;

		public GoodsDealRecord DealRecord
		{
			get { return dealRecord_; }
			set { dealRecord_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (dealRecord_ != null)
			{
				output.WriteRawTag(10);
				output.WriteMessage(DealRecord);
			}
		}

		public int CalculateSize()
		{
			int num = 0;
			if (dealRecord_ != null)
			{
				// ComputeMessageSize counts the record's own size plus its length prefix; the 1 is
				// the tag byte 10.
				num += 1 + CodedOutputStream.ComputeMessageSize(DealRecord);
			}

			return num;
		}

		public void Disposer()
		{
			if (dealRecord_ != null)
			{
				MessagePool.Instance.Recycle(dealRecord_);
			}

			dealRecord_ = null;
		}

		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				if (num != 10)
				{
					input.SkipLastField();
					continue;
				}

				// A second field-1 occurrence merges into the existing record instead of replacing
				// it.
				if (dealRecord_ == null)
				{
					dealRecord_ = new GoodsDealRecord();
				}

				input.ReadMessage(dealRecord_);
			}
		}
	}
}

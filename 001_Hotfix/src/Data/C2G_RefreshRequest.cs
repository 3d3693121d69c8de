/*
 * Request carrying a RefreshType enum as field 1 and a list of 64-bit integers as field 2. WriteTo
 * and CalculateSize must agree byte for byte, MergeFrom reads what WriteTo writes, and Disposer
 * resets both fields so the instance serializes as empty again.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace Data
{
	public class C2G_RefreshRequest : IMessage
	{
		private static readonly MessageParser<C2G_RefreshRequest> _parser =
			new MessageParser<C2G_RefreshRequest>(() => (C2G_RefreshRequest) MessagePool.Instance.Fetch(typeof(C2G_RefreshRequest)));

		/// <summary>
		/// Tag 18 is field 2 with wire type 2, so the list is written packed: one tag, a length,
		/// then the varints.
		/// </summary>
		private static readonly FieldCodec<long> _repeated_params1_codec = FieldCodec.ForInt64(18u);

		private RefreshType refresh_;
		private RepeatedField<long> params1_ = new RepeatedField<long>();

		public static MessageParser<C2G_RefreshRequest> Parser => _parser;

		public RefreshType Refresh
		{
			get { return refresh_; }
			set { refresh_ = value; }
		}

		public RepeatedField<long> Params1
		{
			get { return params1_; }
			set { params1_ = value; }
		}

		public void WriteTo(CodedOutputStream output)
		{
			// Enum value 0 is the default and is omitted, so a reader leaves refresh_ at 0 when
			// the tag is absent.
			if (Refresh != 0)
			{
				output.WriteRawTag(8);
				output.WriteEnum((int) Refresh);
			}

			params1_.WriteTo(output, _repeated_params1_codec);
		}

		public int CalculateSize()
		{
			int num = 0;
			if (Refresh != 0)
			{
				num += 1 + CodedOutputStream.ComputeEnumSize((int) Refresh);
			}

			return num + params1_.CalculateSize(_repeated_params1_codec);
		}

		public void Disposer()
		{
			refresh_ = 0;
			params1_.Clear();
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
					case 8u:
						refresh_ = (RefreshType) input.ReadEnum();
						break;
					// Tag 16 is the same field unpacked. AddEntriesFrom accepts both forms and
					// appends, so several occurrences accumulate in one list.
					case 16u:
					case 18u:
						params1_.AddEntriesFrom(input, _repeated_params1_codec);
						break;
				}
			}
		}
	}
}

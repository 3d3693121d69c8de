/*
 * Defines a report-deletion request carrying a list of 64-bit ids as field 1 and an int DeleteType
 * as field 2, and a response carrying only an error code as field 1. Ids are written packed under
 * tag 10 and DeleteType only when non-zero, in field-number order, and CalculateSize sums the same
 * parts. Instances come from MessagePool via the parsers, and Disposer empties the list and zeroes
 * the integers before reuse.
 */
using Google.Protobuf;

namespace Data
{
	public class C2G_DeleteReportRequest : IMessage
	{
		private Google.Protobuf.Collections.RepeatedField<long> ids_ = new Google.Protobuf.Collections.RepeatedField<long>();
		private int deleteType_;

		public static MessageParser<C2G_DeleteReportRequest> Parser => _parser;

		public Google.Protobuf.Collections.RepeatedField<long> Ids
		{
			get { return ids_; }
			set
			{
				ids_ = value;
			}
		}

		public int DeleteType
		{
			get { return deleteType_; }
			set
			{
				deleteType_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// An empty Ids list writes no bytes. Ids 1 and 2 give tag 10, a length of 2 and two
			// one-byte varints, 4 bytes in all.
			ids_.WriteTo(output, _repeated_ids_codec);
			if (DeleteType != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(DeleteType);
			}
		}

		//#################################################################

		private static readonly Google.Protobuf.FieldCodec<long> _repeated_ids_codec
			= Google.Protobuf.FieldCodec.ForInt64(10);
		private static readonly MessageParser<C2G_DeleteReportRequest> _parser = new MessageParser<C2G_DeleteReportRequest>(()=> (C2G_DeleteReportRequest)MessagePool.Instance.Fetch(typeof(C2G_DeleteReportRequest)));

		public int CalculateSize()
		{
			int __size = 0;
			__size += ids_.CalculateSize(_repeated_ids_codec);
			if (DeleteType != 0)
			{
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(DeleteType);
			}

			return __size;
		}

		/// <summary>
		/// Clears the list in place, keeping the same list object, so code holding the Ids
		/// reference sees it emptied.
		/// </summary>
		public void Disposer()
		{
        	ids_.Clear();
        	deleteType_ = 0;

		}

		public C2G_DeleteReportRequest()
		{
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					// Ids may arrive packed under tag 10 or one at a time under tag 8. Both append
					// to the existing list, so MergeFrom on an uncleared instance keeps the
					// earlier ids.
					case 10:
					case 8:
						{
							ids_.AddEntriesFrom(input, _repeated_ids_codec);
							break;
						}
					case 16:
						{
							DeleteType = input.ReadInt32();
							break;
						}
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}

	public class G2C_DeleteReportResponse : IMessage
	{
		private int errorCode_;

		public static MessageParser<G2C_DeleteReportResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set
			{
				errorCode_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Only a non-zero error code is sent. A success response is therefore zero bytes long
			// and parses back with ErrorCode 0 on a reset instance.
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}
		}

		//#################################################################

		private static readonly MessageParser<G2C_DeleteReportResponse> _parser = new MessageParser<G2C_DeleteReportResponse>(()=> (G2C_DeleteReportResponse)MessagePool.Instance.Fetch(typeof(G2C_DeleteReportResponse)));

		public int CalculateSize()
		{
			int __size = 0;
			if (ErrorCode != 0)
			{
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			return __size;
		}

		public void Disposer()
		{
			errorCode_ = 0;
		}

		public G2C_DeleteReportResponse()
		{
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					case 8:
						{
							ErrorCode = input.ReadInt32();
							break;
						}
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}

}

/*
 * Defines a request holding one activity id as field 1, and a response holding an error code as
 * field 1 and an optional nested ActivityData as field 2. Zero values and a null Data are omitted
 * on write, and CalculateSize applies the same tests so its sizes match what WriteTo emits.
 * Instances come from MessagePool through each parser. Disposer resets them, and the response also
 * hands its nested ActivityData back to the pool.
 */
using Google.Protobuf;

namespace Data
{
	public class C2M_RefreshActivityDataRequest : IMessage
	{
		private int activityId_;

		public static MessageParser<C2M_RefreshActivityDataRequest> Parser => _parser;

		public int ActivityId
		{
			get { return activityId_; }
			set
			{
				activityId_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Activity id 0 writes nothing, so an id of 0 and a missing id read back the same.
			if (ActivityId != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ActivityId);
			}
		}

		//#################################################################

		private static readonly MessageParser<C2M_RefreshActivityDataRequest> _parser = new MessageParser<C2M_RefreshActivityDataRequest>(()=> (C2M_RefreshActivityDataRequest)MessagePool.Instance.Fetch(typeof(C2M_RefreshActivityDataRequest)));

		public int CalculateSize()
		{
			int __size = 0;
			if (ActivityId != 0)
			{
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ActivityId);
			}

			return __size;
		}

		public void Disposer()
		{
			activityId_ = 0;
		}

		public C2M_RefreshActivityDataRequest()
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
							ActivityId = input.ReadInt32();
							break;
						}
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}

	public class M2C_RefreshActivityDataResponse : IMessage
	{
		private int errorCode_;
		private ActivityData data_;

		public static MessageParser<M2C_RefreshActivityDataResponse> Parser => _parser;

		public int ErrorCode
		{
			get { return errorCode_; }
			set
			{
				errorCode_ = value;
			}
		}

		public ActivityData Data
		{
			get { return data_; }
			set
			{
				data_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (ErrorCode != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(ErrorCode);
			}

			// A null Data writes nothing, while an empty but non-null ActivityData still writes
			// tag 18 followed by a zero length.
			if (data_ != null)
			{
				output.WriteRawTag(18);
				output.WriteMessage(Data);
			}
		}

		//#################################################################

		private static readonly MessageParser<M2C_RefreshActivityDataResponse> _parser = new MessageParser<M2C_RefreshActivityDataResponse>(()=> (M2C_RefreshActivityDataResponse)MessagePool.Instance.Fetch(typeof(M2C_RefreshActivityDataResponse)));

		public int CalculateSize()
		{
			int __size = 0;
			if (ErrorCode != 0)
			{
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
			}

			if (data_ != null)
			{
				// ComputeMessageSize counts the nested body plus its length prefix, and the
				// leading 1 is tag 18.
				__size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Data);
			}

			return __size;
		}

		public void Disposer()
		{
			errorCode_ = 0;
			// The nested message is recycled and the reference dropped, so the next user of this
			// pooled response starts with Data null instead of sharing the old object.
			if (data_ != null)
			{
				MessagePool.Instance.Recycle(data_);
			}
        	data_ = null;
		}

		public M2C_RefreshActivityDataResponse()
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
					case 18:
						{
							// An existing Data is merged into rather than replaced, so a repeated
							// tag 18 combines with earlier content. A new object is made only when
							// none exists.
							if (data_ == null)
							{
								data_ = new ActivityData();
							}
							input.ReadMessage(data_);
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

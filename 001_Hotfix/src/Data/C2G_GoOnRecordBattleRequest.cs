/*
 * Defines protobuf messages for continuing a recorded battle and for collecting an award, all
 * following one pattern. WriteTo and CalculateSize include only non-default fields, MergeFrom
 * loops over tags until end of stream and skips unknown ones, and Disposer resets each field for
 * reuse. Parsers take instances from MessagePool, so a parsed object may be recycled and starts at
 * defaults only if Disposer ran on it. The award response is the one message with several fields:
 * a packed int list, an int32 error code and an int64 time value, as fields 1, 2 and 3.
 */
namespace Data
{
	public class C2G_GoOnRecordBattleRequest: Google.Protobuf.IMessage {
		
        private bool isGoOn_;
		public static Google.Protobuf.MessageParser<C2G_GoOnRecordBattleRequest> Parser { get { return _parser; } }
		public global::System.Boolean IsGoOn {
			get { return isGoOn_; }
			set {
				isGoOn_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// Tag 8 is field 1 as a varint; false is the default and is not written, so a reader
			// treats an absent field as false.
			if (IsGoOn != false) {
                output.WriteRawTag(8);
                output.WriteBool(IsGoOn);
            }
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
	        int size = 0;
			if (IsGoOn != false) {
	            // A true bool costs one tag byte plus one varint byte holding 1, so the size is
	            // the constant 2 instead of a computed one.
	            size += 1 + 1;
	        }

	        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		        isGoOn_ = false;
		}
		//反序列化
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
		    uint tag;
		    while((tag = input.ReadTag()) != 0)
		    {
		        switch(tag)
		        {
		            default:
		                input.SkipLastField();
		                break;
		            case 8: {
		                IsGoOn = input.ReadBool();
		                break;
		            }
		        }
		    }
		}
		#region Static
		private static readonly Google.Protobuf.MessageParser<C2G_GoOnRecordBattleRequest> _parser = new Google.Protobuf.MessageParser<C2G_GoOnRecordBattleRequest>(() => (C2G_GoOnRecordBattleRequest)MessagePool.Instance.Fetch(typeof (C2G_GoOnRecordBattleRequest)));
		#endregion
	}
	public class G2C_GoOnRecordBattleResponse: Google.Protobuf.IMessage {
        private int errorCode_;
		public static Google.Protobuf.MessageParser<G2C_GoOnRecordBattleResponse> Parser { get { return _parser; } }
		public global::System.Int32 ErrorCode {
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// Tag 16 is field 2; a zero code is omitted, so a reader that sees no field keeps the
			// ErrorCode it already held, which is 0 after Disposer.
			if (this.ErrorCode != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
	        int size = 0;
			if (this.ErrorCode != 0) {
	            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
	        }

	        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		        errorCode_ = 0;
		}
		//反序列化
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
		    uint tag;
		    while((tag = input.ReadTag()) != 0)
		    {
		        switch(tag)
		        {
		            default:
		                input.SkipLastField();
		                break;
		            case 16: {
		                this.ErrorCode = input.ReadInt32();
		                break;
		            }
		        }
		    }
		}
		#region Static
		private static readonly Google.Protobuf.MessageParser<G2C_GoOnRecordBattleResponse> _parser = new Google.Protobuf.MessageParser<G2C_GoOnRecordBattleResponse>(() => (G2C_GoOnRecordBattleResponse)MessagePool.Instance.Fetch(typeof (G2C_GoOnRecordBattleResponse)));
		#endregion
	}
	public class C2G_GetGuaJiAwardRequest: Google.Protobuf.IMessage {
		
		public static Google.Protobuf.MessageParser<C2G_GetGuaJiAwardRequest> Parser { get { return _parser; } }
		/// <summary>
		/// No fields, so WriteTo emits nothing and CalculateSize is 0; any incoming fields are
		/// skipped on read.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
	        int size = 0;
	        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		}
		//反序列化
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
		    uint tag;
		    while((tag = input.ReadTag()) != 0)
		    {
		        switch(tag)
		        {
		            default:
		                input.SkipLastField();
		                break;
		        }
		    }
		}
		#region Static
		private static readonly Google.Protobuf.MessageParser<C2G_GetGuaJiAwardRequest> _parser = new Google.Protobuf.MessageParser<C2G_GetGuaJiAwardRequest>(() => (C2G_GetGuaJiAwardRequest)MessagePool.Instance.Fetch(typeof (C2G_GetGuaJiAwardRequest)));
		#endregion
	}
	public class G2C_GetGuaJiAwardResponse: Google.Protobuf.IMessage {
		
        /// <summary>
        /// Field 1, written packed; created once with the object and emptied by Disposer rather
        /// than reallocated.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<global::System.Int32> awards_ = new Google.Protobuf.Collections.RepeatedField<global::System.Int32>();
        private int errorCode_;
        /// <summary>
        /// Field 3, an int64 varint; 0 counts as absent for both writing and sizing.
        /// </summary>
        private long gjTime_;
		public static Google.Protobuf.MessageParser<G2C_GetGuaJiAwardResponse> Parser { get { return _parser; } }
		public Google.Protobuf.Collections.RepeatedField<global::System.Int32> Awards {
			get { return awards_; }
			set {
				awards_ = value;
			}
		}
		public global::System.Int32 ErrorCode {
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}
		public long GjTime {
			get { return gjTime_; }
			set {
				gjTime_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	      	  // Awards go first because they are field 1; an empty list writes no bytes, and
	      	  // otherwise codec tag 10 (1<<3 | 2) writes one length-prefixed block of varints.
	      	  awards_.WriteTo(output, _repeated_awards_codec);
	      	  if (this.ErrorCode!= 0) {
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
              }
	      	  if (GjTime!= 0) {
                output.WriteRawTag(24);
                // WriteInt64 encodes a plain varint, so a negative GjTime takes ten bytes after
                // the tag.
                output.WriteInt64(GjTime);
              }
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
	        int size = 0;
	        // Counts the packed block's tag, its length prefix and every varint; for awards 5 and
	        // 200 this gives 1 + 1 + (1 + 2) = 5 bytes.
	        size += awards_.CalculateSize(_repeated_awards_codec);
			if (this.ErrorCode != 0) {
	            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
	        }
			if (GjTime != 0) {
	            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GjTime);
	        }
	        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		        awards_.Clear();
		        errorCode_ = 0;
		        gjTime_ = 0L;
		}
		//反序列化
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
		    uint tag;
		    while((tag = input.ReadTag()) != 0)
		    {
		        switch(tag)
		        {
		            default:
		                input.SkipLastField();
		                break;
		            case 8:
		            // Tag 8 is one unpacked varint and tag 10 a packed block, both for field 1;
		            // AddEntriesFrom accepts either form and appends to what the list already
		            // holds.
		            case 10: {
		                awards_.AddEntriesFrom(input, _repeated_awards_codec);
		                break;
		            }
		            case 16: {
		                this.ErrorCode = input.ReadInt32();
		                break;
		            }
		            case 24: {
		                GjTime = input.ReadInt64();
		                break;
		            }
		        }
		    }
		}
		#region Static
		/// <summary>
		/// Parsed instances come from MessagePool, so Disposer resetting all three fields is what
		/// lets a recycled instance parse like a new one.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<G2C_GetGuaJiAwardResponse> _parser = new Google.Protobuf.MessageParser<G2C_GetGuaJiAwardResponse>(() => (G2C_GetGuaJiAwardResponse)MessagePool.Instance.Fetch(typeof (G2C_GetGuaJiAwardResponse)));
		private static readonly Google.Protobuf.FieldCodec<global::System.Int32> _repeated_awards_codec = Google.Protobuf.FieldCodec.ForInt32(10);
		#endregion
	}
}

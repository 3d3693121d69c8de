/*
 * Defines four protobuf wire messages for starting and ending a level challenge, and each
 * hand-codes the same cycle. CalculateSize and WriteTo emit only non-default fields, in ascending
 * field order. MergeFrom reads tags until the stream ends, and Disposer clears every field so the
 * instance can be reused. Parser takes instances from MessagePool rather than constructing them,
 * so a parsed message may be a recycled object whose state depends on Disposer having run. The
 * challenge request nests a BattleLevelRecord, which is created when absent, merged into when
 * present, and handed back to the pool by Disposer.
 */
namespace Data
{
 	public class C2G_ChallengeLevelRequest: Google.Protobuf.IMessage {
		
	    private int levelId_;
	    private int layerId_;
	    /// <summary>
	    /// Null means the nested record is left off the wire; WriteTo, CalculateSize and Disposer
	    /// all test for null before touching it.
	    /// </summary>
	    private Data.BattleLevelRecord record_;
	    /// <summary>
	    /// Created once with the object and emptied by Disposer rather than replaced; the setter
	    /// stores the caller's list reference directly.
	    /// </summary>
	    private Google.Protobuf.Collections.RepeatedField<global::System.Int32> heroIds_ = new Google.Protobuf.Collections.RepeatedField<global::System.Int32>();
		public static Google.Protobuf.MessageParser<C2G_ChallengeLevelRequest> Parser { get { return _parser; } }
		public global::System.Int32 LevelId {
			get { return levelId_; }
			set {
			levelId_ = value;
			}
		}
		public global::System.Int32 LayerId {
			get { return layerId_; }
			set {
			layerId_ = value;
			}
		}
		public global::Data.BattleLevelRecord Record {
			get { return record_; }
			set {
			record_ = value;
			}
		}
		public Google.Protobuf.Collections.RepeatedField<global::System.Int32> HeroIds {
			get { return heroIds_; }
			set {
			heroIds_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
				// Tag 8 is field 1 as a varint (1<<3 | 0); a zero LevelId is skipped, so a reader
				// sees the default 0 either way.
				if (LevelId != 0) {
			        output.WriteRawTag(8);
			        output.WriteInt32(LevelId);
			    }
			    if (LayerId != 0) {
			        output.WriteRawTag(16);
			        output.WriteInt32(LayerId);
			    }
				// Tag 26 is field 3 length-delimited (3<<3 | 2); WriteMessage prefixes the nested
				// record with its byte length.
				if (record_ != null) {
	                output.WriteRawTag(26);
	                output.WriteMessage(Record);
	            }
	      	  	// Codec tag 34 (4<<3 | 2) writes the hero ids as one packed, length-prefixed block
	      	  	// for field 4; an empty list writes nothing.
	      	  	heroIds_.WriteTo(output, _repeated_heroIds_codec);
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
		        int size = 0;
		        if (LevelId != 0) {
		            // The leading 1 is the tag byte, which fits in one byte for field numbers
		            // below 16; LevelId 300 is a two-byte varint and adds 3, while a negative
		            // value takes ten varint bytes and adds 11.
		            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LevelId);
		        }
		        if (LayerId != 0) {
		            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LayerId);
		        }
		        if (record_ != null) {
		            size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Record);
		        }
		        size += heroIds_.CalculateSize(_repeated_heroIds_codec);
		        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		        LevelId = 0;
		        LayerId = 0;
		      	// The nested record goes back to the pool before the reference is dropped, so
		      	// after Disposer this message no longer holds it.
		      	if (record_ != null) {
	                MessagePool.Instance.Recycle(record_);
	            }
	            record_ = null;
		        heroIds_.Clear();
		}
		//反序列化
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
		    uint tag;
		    while((tag = input.ReadTag()) != 0)
		    {
		        switch(tag)
		        {
		            // Unknown tags are skipped so extra fields from a sender do not stop parsing;
		            // ReadTag returning 0 at end of stream ends the loop.
		            default:
		                input.SkipLastField();
		                break;
		            case 8:
		            {
		                LevelId = input.ReadInt32();
		                break;
		            }
		            case 16:
		            {
		                LayerId = input.ReadInt32();
		                break;
		            }
					case 26: {
			              	// An existing record is merged into rather than replaced, so several
			              	// field-3 entries in one stream combine into the same object.
			              	if (record_ == null) {
			                    record_ = new Data.BattleLevelRecord();
			                }
			                input.ReadMessage(record_);
			                break;
			            }
		            case 32:
		            // Both tags are field 4: 32 is a single unpacked varint and 34 a packed block,
		            // and AddEntriesFrom appends either way, so ids from an earlier read remain
		            // unless Disposer cleared the list.
		            case 34: {
		                heroIds_.AddEntriesFrom(input, _repeated_heroIds_codec);
		                break;
		            }
		        }
		    }
		}
		#region Static
		/// <summary>
		/// The factory fetches from MessagePool instead of calling new, so results from Parser can
		/// be recycled instances.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<C2G_ChallengeLevelRequest> _parser = new Google.Protobuf.MessageParser<C2G_ChallengeLevelRequest>(() => (C2G_ChallengeLevelRequest)MessagePool.Instance.Fetch(typeof (C2G_ChallengeLevelRequest)));
		private static readonly Google.Protobuf.FieldCodec<global::System.Int32> _repeated_heroIds_codec = Google.Protobuf.FieldCodec.ForInt32(34);
		#endregion
	}
	public class G2C_ChallengeLevelResponse: Google.Protobuf.IMessage {
        private int errorCode_;
        private Google.Protobuf.Collections.RepeatedField<global::System.Int32> heroIds_ = new Google.Protobuf.Collections.RepeatedField<global::System.Int32>();
		public static Google.Protobuf.MessageParser<G2C_ChallengeLevelResponse> Parser { get { return _parser; } }
		public global::System.Int32 ErrorCode {
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}
		public Google.Protobuf.Collections.RepeatedField<global::System.Int32> HeroIds {
			get { return heroIds_; }
			set {
				heroIds_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (this.ErrorCode != 0) {
                // Tag 16 is field 2 as a varint; the error code uses field 2 in every response
                // here, while hero ids keep field 4 as in the request.
                output.WriteRawTag(16);
                output.WriteInt32(this.ErrorCode);
            }
	      	  heroIds_.WriteTo(output, _repeated_heroIds_codec);
		}
		//	计算这个对象的字节数
		public int CalculateSize() {
	        int size = 0;
			if (this.ErrorCode != 0) {
	            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.ErrorCode);
	        }
	        size += heroIds_.CalculateSize(_repeated_heroIds_codec);

	        return size;
		}
		//清理posolt对象池中的属性值
		public void Disposer() {
		        errorCode_ = 0;
		        heroIds_.Clear();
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
		            case 32:
		            case 34: {
		                heroIds_.AddEntriesFrom(input, _repeated_heroIds_codec);
		                break;
		            }
		        }
		    }
		}
		#region Static
		private static readonly Google.Protobuf.MessageParser<G2C_ChallengeLevelResponse> _parser = new Google.Protobuf.MessageParser<G2C_ChallengeLevelResponse>(() => (G2C_ChallengeLevelResponse)MessagePool.Instance.Fetch(typeof (G2C_ChallengeLevelResponse)));
		private static readonly Google.Protobuf.FieldCodec<global::System.Int32> _repeated_heroIds_codec = Google.Protobuf.FieldCodec.ForInt32(34);
		#endregion
	}
	public class C2G_EndLevelChallengeRequest: Google.Protobuf.IMessage {
		
		public static Google.Protobuf.MessageParser<C2G_EndLevelChallengeRequest> Parser { get { return _parser; } }
		/// <summary>
		/// No fields, so nothing is written and CalculateSize reports 0; MergeFrom only skips
		/// whatever fields arrive.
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
		private static readonly Google.Protobuf.MessageParser<C2G_EndLevelChallengeRequest> _parser = new Google.Protobuf.MessageParser<C2G_EndLevelChallengeRequest>(() => (C2G_EndLevelChallengeRequest)MessagePool.Instance.Fetch(typeof (C2G_EndLevelChallengeRequest)));
		#endregion
	}
	public class G2C_EndLevelChallengeResponse: Google.Protobuf.IMessage {
        private int errorCode_;
		public static Google.Protobuf.MessageParser<G2C_EndLevelChallengeResponse> Parser { get { return _parser; } }
		public global::System.Int32 ErrorCode {
			get { return errorCode_; }
			set {
				errorCode_ = value;
			}
		}
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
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
		private static readonly Google.Protobuf.MessageParser<G2C_EndLevelChallengeResponse> _parser = new Google.Protobuf.MessageParser<G2C_EndLevelChallengeResponse>(() => (G2C_EndLevelChallengeResponse)MessagePool.Instance.Fetch(typeof (G2C_EndLevelChallengeResponse)));
		#endregion
	}
}

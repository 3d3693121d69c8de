/*
 * Answer to a login: an id, an error code and the list of areas on offer, each a nested AreaInfo
 * message. The id is a 64-bit varint and the error code a 32-bit one. The areas go through a
 * shared codec for field 3 when writing, sizing and reading. Disposer zeroes the numbers and
 * clears the area list in place.
 */
namespace Data {
/// <summary>
/// L -> C
/// 登录账户的响应
/// </summary>
public class L2C_LoginResponse : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.L2C_LoginResponse> Parser {
        get {
            return _parser;
        }
    }

    private long id_;
    public long Id {
        get {
            return id_;
        }
        set {
            id_ = value;
        }
    }

    private int errorCode_;
    public int ErrorCode {
        get {
            return errorCode_;
        }
        set {
            errorCode_ = value;
        }
    }

    private Google.Protobuf.Collections.RepeatedField<global::Data.AreaInfo> areas_ = new Google.Protobuf.Collections.RepeatedField<global::Data.AreaInfo>();
    public Google.Protobuf.Collections.RepeatedField<global::Data.AreaInfo> Areas {
        get {
            return areas_;
        }
        set {
            areas_ = value;
        }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        // Id uses WriteInt64, so values beyond the int range still fit; an Id of 0 is left out.
        if (Id != 0L) {
            output.WriteRawTag(8);
            output.WriteInt64(Id);
        }
        if (ErrorCode != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(ErrorCode);
        }
        areas_.WriteTo(output, _repeated_areas_codec);
    }

    public int CalculateSize() {
        int num = 0;
        if (Id != 0L) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Id);
        }
        if (ErrorCode != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
        }
        // Each area adds its tag byte, its length prefix and its own encoded size.
        num += areas_.CalculateSize(_repeated_areas_codec);
        return num;
    }

    public void Disposer() {
        id_ = 0L;
        errorCode_ = 0;
        areas_.Clear();
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint num;
        while ((num = input.ReadTag()) != 0) {
            switch(num) {
            default: {
                    input.SkipLastField();
                    continue;
                }
            case 8: {
                    Id = input.ReadInt64();
                    continue;
                }
            case 16: {
                    ErrorCode = input.ReadInt32();
                    continue;
                }
            // Tag 26 (field 3, length-delimited) breaks out of the switch to reach the
            // AddEntriesFrom call below. The other cases continue and never reach it.
            case 26: {
                    break;
                }
            }
            // Each tag 26 entry appends one AreaInfo, so the areas keep the order in which they
            // arrive.
            areas_.AddEntriesFrom(input, _repeated_areas_codec);
        }
    }

    private static readonly Google.Protobuf.MessageParser<Data.L2C_LoginResponse> _parser = new Google.Protobuf.MessageParser<Data.L2C_LoginResponse>((() => MessagePool.Instance.Fetch(typeof(Data.L2C_LoginResponse)) as Data.L2C_LoginResponse));
    private static readonly Google.Protobuf.FieldCodec<global::Data.AreaInfo> _repeated_areas_codec = Google.Protobuf.FieldCodec.ForMessage(26u, global::Data.AreaInfo.Parser);
}
}

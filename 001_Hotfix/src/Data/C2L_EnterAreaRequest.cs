/*
 * Request to enter one area, carrying only its id as field 1. An id of 0 is not written, so such a
 * request serialises to zero bytes and reads back as 0.
 */
namespace Data {
/// <summary>
/// 要求玩家进入指定的区
/// </summary>
public class C2L_EnterAreaRequest : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.C2L_EnterAreaRequest> Parser {
        get {
            return _parser;
        }
    }

    private int areaid_;
    public int Areaid {
        get {
            return areaid_;
        }
        set {
            areaid_ = value;
        }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        if (Areaid != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Areaid);
        }
    }

    public int CalculateSize() {
        int num = 0;
        // Areaid 5 costs 2 bytes: tag 8 and a single varint byte.
        if (Areaid != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Areaid);
        }
        return num;
    }

    public void Disposer() {
        areaid_ = 0;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint num;
        while ((num = input.ReadTag()) != 0) {
            switch(num) {
            default: {
                    input.SkipLastField();
                    continue;
                }
            // Tag 8 breaks out of the switch so that the Areaid read below runs. All other tags
            // are skipped and continue the loop.
            case 8: {
                    break;
                }
            }
            Areaid = input.ReadInt32();
        }
    }

    private static readonly Google.Protobuf.MessageParser<Data.C2L_EnterAreaRequest> _parser = new Google.Protobuf.MessageParser<Data.C2L_EnterAreaRequest>((() => MessagePool.Instance.Fetch(typeof(Data.C2L_EnterAreaRequest)) as Data.C2L_EnterAreaRequest));
}
}

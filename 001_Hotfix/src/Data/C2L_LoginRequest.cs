/*
 * Request to log into an account, carrying an account name, a password, a channel number and a
 * version number. Strings go out as length-prefixed UTF-8 and integers as varints, each only when
 * non-empty or non-zero, and MergeFrom reads them back by tag. Disposer resets both strings to
 * empty and both numbers to zero, so a pooled request carries nothing over from its last use.
 */
namespace Data {
/// <summary>
/// C -> L
/// 登录账户的请求
/// </summary>
public class C2L_LoginRequest : Google.Protobuf.IMessage {
    public static Google.Protobuf.MessageParser<global::Data.C2L_LoginRequest> Parser {
        get {
            return _parser;
        }
    }

    /// <summary>
    /// The setter maps null to empty, so Account and Password are never null and the Length checks
    /// below always hold.
    /// </summary>
    private string account_ = "";
    public string Account {
        get {
            return account_;
        }
        set {
            account_ = value == null ? string.Empty : value;
        }
    }

    private string password_ = "";
    public string Password {
        get {
            return password_;
        }
        set {
            password_ = value == null ? string.Empty : value;
        }
    }

    private int channel_;
    public int Channel {
        get {
            return channel_;
        }
        set {
            channel_ = value;
        }
    }

    private int version_;
    public int Version {
        get {
            return version_;
        }
        set {
            version_ = value;
        }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        // Tag 10 is field 1, length-delimited. An empty account is left out entirely, so the
        // reader cannot tell empty from absent.
        if (Account.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Account);
        }
        if (Password.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Password);
        }
        // A negative Channel or Version is still written and takes ten varint bytes, since an
        // int32 is sign-extended to 64 bits.
        if (Channel != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(Channel);
        }
        if (Version != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(Version);
        }
    }

    /// <summary>
    /// String sizes count the UTF-8 byte length plus its length prefix, so Account "abc" costs 1 +
    /// 1 + 3 = 5 bytes.
    /// </summary>
    public int CalculateSize() {
        int num = 0;
        if (Account.Length != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Account);
        }
        if (Password.Length != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Password);
        }
        if (Channel != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Channel);
        }
        if (Version != 0) {
            num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Version);
        }
        return num;
    }

    public void Disposer() {
        account_ = "";
        password_ = "";
        channel_ = 0;
        version_ = 0;
    }

    /// <summary>
    /// Unknown tags are skipped, and a repeated tag keeps the last value read.
    /// </summary>
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        uint num;
        while ((num = input.ReadTag()) != 0) {
            switch(num) {
            default: {
                    input.SkipLastField();
                    continue;
                }
            case 10: {
                    Account = input.ReadString();
                    continue;
                }
            case 18: {
                    Password = input.ReadString();
                    continue;
                }
            case 24: {
                    Channel = input.ReadInt32();
                    continue;
                }
            case 32: {
                    Version = input.ReadInt32();
                    continue;
                }
            }
        }
    }

    private static readonly Google.Protobuf.MessageParser<Data.C2L_LoginRequest> _parser = new Google.Protobuf.MessageParser<Data.C2L_LoginRequest>((() => MessagePool.Instance.Fetch(typeof(Data.C2L_LoginRequest)) as Data.C2L_LoginRequest));
}
}

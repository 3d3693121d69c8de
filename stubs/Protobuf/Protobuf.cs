// Stand-in for the trimmed protobuf runtime that the project's generated messages are written
// against (non-generic IMessage, MessageParser<T> where T : IMessage built from a factory,
// RepeatedField<T> with public count/array). The wire encoding itself is handed on to the served
// Google.Protobuf package (extern alias GP).
extern alias GP;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Google.Protobuf
{
    public interface IMessage
    {
        void MergeFrom(CodedInputStream input);
        void WriteTo(CodedOutputStream output);
        int CalculateSize();
    }

    public class MessageParser<T> where T : IMessage
    {
        readonly Func<T> factory;
        public MessageParser(Func<T> factory) { this.factory = factory; }
        public T CreateTemplate() => factory();
        public T ParseFrom(byte[] data) { var m = factory(); m.MergeFrom(data, 0, data.Length); return m; }
        public T ParseFrom(CodedInputStream input) { var m = factory(); m.MergeFrom(input); return m; }
    }

    public sealed class CodedOutputStream : IDisposable
    {
        readonly GP::Google.Protobuf.CodedOutputStream inner;
        /// <summary>
        /// Leaves output open when this wrapper is disposed. The library's
        /// CodedOutputStream(Stream) closes the stream it wraps.
        /// </summary>
        public CodedOutputStream(Stream output) { inner = new GP::Google.Protobuf.CodedOutputStream(output, true); }
        public CodedOutputStream(byte[] buffer) { inner = new GP::Google.Protobuf.CodedOutputStream(buffer); }
        public void WriteRawTag(byte b1) => inner.WriteRawTag(b1);
        public void WriteRawTag(byte b1, byte b2) => inner.WriteRawTag(b1, b2);
        public void WriteTag(uint tag) => inner.WriteTag(tag);
        public void WriteInt32(int value) => inner.WriteInt32(value);
        public void WriteInt64(long value) => inner.WriteInt64(value);
        public void WriteBool(bool value) => inner.WriteBool(value);
        public void WriteEnum(int value) => inner.WriteEnum(value);
        public void WriteString(string value) => inner.WriteString(value);
        public void WriteLength(int length) => inner.WriteLength(length);
        public void WriteMessage(IMessage value) { inner.WriteLength(value.CalculateSize()); value.WriteTo(this); }
        public void Flush() => inner.Flush();
        public void Dispose() => inner.Dispose();
        public static int ComputeInt32Size(int value) => GP::Google.Protobuf.CodedOutputStream.ComputeInt32Size(value);
        public static int ComputeInt64Size(long value) => GP::Google.Protobuf.CodedOutputStream.ComputeInt64Size(value);
        public static int ComputeBoolSize(bool value) => 1;
        public static int ComputeEnumSize(int value) => GP::Google.Protobuf.CodedOutputStream.ComputeEnumSize(value);
        public static int ComputeStringSize(string value) => GP::Google.Protobuf.CodedOutputStream.ComputeStringSize(value);
        public static int ComputeLengthSize(int length) => GP::Google.Protobuf.CodedOutputStream.ComputeLengthSize(length);
        public static int ComputeTagSize(int fieldNumber) => GP::Google.Protobuf.CodedOutputStream.ComputeTagSize(fieldNumber);
        public static int ComputeMessageSize(IMessage value) { int n = value.CalculateSize(); return ComputeLengthSize(n) + n; }
    }

    public sealed class CodedInputStream : IDisposable
    {
        readonly GP::Google.Protobuf.CodedInputStream inner;
        public CodedInputStream(byte[] buffer) { inner = new GP::Google.Protobuf.CodedInputStream(buffer); }
        public CodedInputStream(byte[] buffer, int offset, int length) { inner = new GP::Google.Protobuf.CodedInputStream(buffer, offset, length); }
        /// <summary>
        /// Leaves input open when this wrapper is disposed. The library's CodedInputStream(Stream)
        /// closes the stream it wraps.
        /// </summary>
        public CodedInputStream(Stream input) { inner = new GP::Google.Protobuf.CodedInputStream(input, true); }
        public uint LastTag { get; private set; }
        public bool IsAtEnd => inner.IsAtEnd;
        public uint ReadTag() => LastTag = inner.ReadTag();
        public void SkipLastField() => inner.SkipLastField();
        public int ReadInt32() => inner.ReadInt32();
        public long ReadInt64() => inner.ReadInt64();
        public bool ReadBool() => inner.ReadBool();
        public int ReadEnum() => inner.ReadEnum();
        public string ReadString() => inner.ReadString();
        public int ReadLength() => inner.ReadLength();
        public byte[] ReadBytes() => inner.ReadBytes().ToByteArray();
        /// <summary>Reads a length-delimited message into the given instance.</summary>
        public void ReadMessage(IMessage builder) => builder.MergeFrom(new CodedInputStream(ReadBytes()));
        public void Dispose() => inner.Dispose();
    }

    public static class WireFormat
    {
        public enum WireType : uint { Varint = 0, Fixed64 = 1, LengthDelimited = 2, StartGroup = 3, EndGroup = 4, Fixed32 = 5 }
        public static WireType GetTagWireType(uint tag) => (WireType)(tag & 7);
        public static int GetTagFieldNumber(uint tag) => (int)(tag >> 3);
        public static uint MakeTag(int fieldNumber, WireType wireType) => ((uint)fieldNumber << 3) | (uint)wireType;
    }

    public static class FieldCodec
    {
        public static FieldCodec<int> ForInt32(uint tag) => new FieldCodec<int>(tag, true, i => i.ReadInt32(), (o, v) => o.WriteInt32(v), CodedOutputStream.ComputeInt32Size);
        public static FieldCodec<long> ForInt64(uint tag) => new FieldCodec<long>(tag, true, i => i.ReadInt64(), (o, v) => o.WriteInt64(v), CodedOutputStream.ComputeInt64Size);
        public static FieldCodec<bool> ForBool(uint tag) => new FieldCodec<bool>(tag, true, i => i.ReadBool(), (o, v) => o.WriteBool(v), CodedOutputStream.ComputeBoolSize);
        public static FieldCodec<string> ForString(uint tag) => new FieldCodec<string>(tag, false, i => i.ReadString(), (o, v) => o.WriteString(v), CodedOutputStream.ComputeStringSize);
        public static FieldCodec<T> ForEnum<T>(uint tag, Func<T, int> toInt, Func<int, T> fromInt) =>
            new FieldCodec<T>(tag, true, i => fromInt(i.ReadEnum()), (o, v) => o.WriteEnum(toInt(v)), v => CodedOutputStream.ComputeEnumSize(toInt(v)));
        public static FieldCodec<T> ForMessage<T>(uint tag, MessageParser<T> parser) where T : IMessage =>
            new FieldCodec<T>(tag, false, i => { var m = parser.CreateTemplate(); i.ReadMessage(m); return m; }, (o, v) => o.WriteMessage(v), v => CodedOutputStream.ComputeMessageSize(v));
    }

    public sealed class FieldCodec<T>
    {
        internal readonly uint Tag;
        internal readonly bool Packable;
        internal readonly Func<CodedInputStream, T> Read;
        internal readonly Action<CodedOutputStream, T> Write;
        internal readonly Func<T, int> Size;
        internal FieldCodec(uint tag, bool packable, Func<CodedInputStream, T> read, Action<CodedOutputStream, T> write, Func<T, int> size)
        {
            Tag = tag; Packable = packable; Read = read; Write = write; Size = size;
        }
        /// <summary>The unpacked tag of the field (wire type of one element).</summary>
        internal uint ElementTag => Packable ? (Tag & ~7u) : Tag;
    }

    public static class MessageExtensions
    {
        public static byte[] ToByteArray(this IMessage message)
        {
            var ms = new MemoryStream();
            message.WriteTo(ms);
            return ms.ToArray();
        }
        public static void WriteTo(this IMessage message, Stream output)
        {
            var o = new CodedOutputStream(output);
            message.WriteTo(o);
            o.Flush();
        }
        /// <summary>Merges <paramref name="length"/> bytes of <paramref name="data"/> from <paramref name="offset"/>.</summary>
        public static void MergeFrom(this IMessage message, byte[] data, int offset, int length) => message.MergeFrom(new CodedInputStream(data, offset, length));
        public static void MergeFrom(this IMessage message, byte[] data) => message.MergeFrom(data, 0, data.Length);
    }
}

namespace Google.Protobuf.Reflection
{
    /// <summary>
    /// Has no members in this stub. The library's MessageDescriptor describes a message's name and
    /// fields.
    /// </summary>
    public sealed class MessageDescriptor { }
}

namespace Google.Protobuf.Collections
{
    public sealed class RepeatedField<T> : IList<T>, IList, IEquatable<RepeatedField<T>>
    {
        public T[] array = new T[8];
        public int count;

        public void AddEntriesFrom(CodedInputStream input, FieldCodec<T> codec)
        {
            // Packed (length-delimited) and unpacked forms are both read, as proto3 requires.
            if (codec.Packable && WireFormat.GetTagWireType(input.LastTag) == WireFormat.WireType.LengthDelimited)
            {
                var inner = new CodedInputStream(input.ReadBytes());
                while (!inner.IsAtEnd) Add(codec.Read(inner));
            }
            else Add(codec.Read(input));
        }

        public int CalculateSize(FieldCodec<T> codec)
        {
            if (count == 0) return 0;
            int data = 0;
            for (int i = 0; i < count; i++) data += codec.Size(array[i]);
            int tagSize = CodedOutputStream.ComputeTagSize(WireFormat.GetTagFieldNumber(codec.Tag));
            if (codec.Packable) return tagSize + CodedOutputStream.ComputeLengthSize(data) + data;
            return data + tagSize * count;
        }

        public void WriteTo(CodedOutputStream output, FieldCodec<T> codec)
        {
            if (count == 0) return;
            // Writes the packed form whenever the codec is Packable, whatever wire type its Tag
            // carries. The library packs only when the codec's tag is length-delimited.
            if (codec.Packable)
            {
                output.WriteTag(WireFormat.MakeTag(WireFormat.GetTagFieldNumber(codec.Tag), WireFormat.WireType.LengthDelimited));
                int data = 0;
                for (int i = 0; i < count; i++) data += codec.Size(array[i]);
                output.WriteLength(data);
                for (int i = 0; i < count; i++) codec.Write(output, array[i]);
            }
            else
                for (int i = 0; i < count; i++) { output.WriteTag(codec.Tag); codec.Write(output, array[i]); }
        }

        public T this[int index]
        {
            get { if (index < 0 || index >= count) throw new ArgumentOutOfRangeException(nameof(index)); return array[index]; }
            set { if (index < 0 || index >= count) throw new ArgumentOutOfRangeException(nameof(index)); array[index] = value; }
        }
        public int Count => count;
        public bool IsReadOnly => false;
        /// <summary>
        /// Accepts a null item in this stub. The library's RepeatedField throws
        /// ArgumentNullException for a null item.
        /// </summary>
        public void Add(T item)
        {
            if (count == array.Length) Array.Resize(ref array, Math.Max(8, count * 2));
            array[count++] = item;
        }
        public void Add(IEnumerable<T> values) => AddRange(values);
        public void AddRange(IEnumerable<T> values) { foreach (var v in values) Add(v); }
        public void Clear() { Array.Clear(array, 0, count); count = 0; }
        public bool Contains(T item) => IndexOf(item) >= 0;
        public void CopyTo(T[] dest, int arrayIndex) => Array.Copy(array, 0, dest, arrayIndex, count);
        public int IndexOf(T item) { var c = EqualityComparer<T>.Default; for (int i = 0; i < count; i++) if (c.Equals(array[i], item)) return i; return -1; }
        public void Insert(int index, T item)
        {
            if (index < 0 || index > count) throw new ArgumentOutOfRangeException(nameof(index));
            Add(item);
            Array.Copy(array, index, array, index + 1, count - 1 - index);
            array[index] = item;
        }
        public bool Remove(T item) { int i = IndexOf(item); if (i < 0) return false; RemoveAt(i); return true; }
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= count) throw new ArgumentOutOfRangeException(nameof(index));
            Array.Copy(array, index + 1, array, index, count - index - 1);
            array[--count] = default;
        }
        public IEnumerator<T> GetEnumerator() { for (int i = 0; i < count; i++) yield return array[i]; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public bool Equals(RepeatedField<T> other)
        {
            if (other is null || other.count != count) return false;
            var c = EqualityComparer<T>.Default;
            for (int i = 0; i < count; i++) if (!c.Equals(array[i], other.array[i])) return false;
            return true;
        }
        public override bool Equals(object obj) => Equals(obj as RepeatedField<T>);
        public override int GetHashCode() { int h = 0; for (int i = 0; i < count; i++) h = h * 31 + (array[i]?.GetHashCode() ?? 0); return h; }

        object IList.this[int index] { get => this[index]; set => this[index] = (T)value; }
        bool IList.IsFixedSize => false;
        int IList.Add(object value) { Add((T)value); return count - 1; }
        bool IList.Contains(object value) => value is T t && Contains(t);
        int IList.IndexOf(object value) => value is T t ? IndexOf(t) : -1;
        void IList.Insert(int index, object value) => Insert(index, (T)value);
        void IList.Remove(object value) { if (value is T t) Remove(t); }
        void ICollection.CopyTo(Array dest, int index) => Array.Copy(array, 0, dest, index, count);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }
}

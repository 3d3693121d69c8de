/*
 * A MemoryStream that writes and reads fixed-width numbers, one-byte bools, UTF-8 strings and
 * lists of each, with no type tags. Every read sequence must therefore mirror the write sequence
 * exactly. Numbers go through BitConverter, so they use the machine's byte order. Strings and
 * collections carry a 2-byte unsigned count, which caps them at 65535 bytes or elements; larger
 * input throws. Collection readers return null for a count of zero, so a null collection and an
 * empty one both read back as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ExcelTool
{
    /// <summary>
    /// 二进制流
    /// </summary>
    public class MMO_MemoryStream : MemoryStream
    {
        /// <summary>
        /// An empty, growable stream for writing.
        /// </summary>
        public MMO_MemoryStream()
        {

        }

        /// <summary>
        /// Wraps existing bytes for reading; as with MemoryStream over an array, the capacity is
        /// fixed to the buffer's length.
        /// </summary>
        public MMO_MemoryStream(byte[] buffer)
         : base(buffer)
        {
        }

        /// <summary>
        /// Reads the next 2 bytes and decodes them with BitConverter; e.g. bytes 0x34 0x12 give
        /// 0x1234 on a little-endian machine.
        /// </summary>
        public short ReadShort()
        {
            byte[] bytes = new byte[2];
            this.Read(bytes, 0, 2);
            return BitConverter.ToInt16(bytes, 0);
        }

        /// <summary>
        /// Writes 2 bytes in the same layout that ReadShort expects.
        /// </summary>
        public void WriteShort(short value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Same 2-byte layout as ReadShort, read as unsigned; it also serves as the count prefix
        /// for strings and collections.
        /// </summary>
        public ushort ReadUShort()
        {
            byte[] bytes = new byte[2];
            this.Read(bytes, 0, 2);
            return BitConverter.ToUInt16(bytes, 0);
        }

        public void WriteUShort(ushort value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Int and uint take 4 bytes each, and long and ulong take 8.
        /// </summary>
        public int ReadInt()
        {
            byte[] bytes = new byte[4];
            this.Read(bytes, 0, 4);
            return BitConverter.ToInt32(bytes, 0);
        }

        public void WriteInt(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        public uint ReadUInt()
        {
            byte[] bytes = new byte[4];
            this.Read(bytes, 0, 4);
            return BitConverter.ToUInt32(bytes, 0);
        }

        public void WriteUInt(uint value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        public long ReadLong()
        {
            byte[] bytes = new byte[8];
            this.Read(bytes, 0, 8);
            return BitConverter.ToInt64(bytes, 0);
        }

        public void WriteLong(long value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        public ulong ReadULong()
        {
            byte[] bytes = new byte[8];
            this.Read(bytes, 0, 8);
            return BitConverter.ToUInt64(bytes, 0);
        }

        public void WriteULong(ulong value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Floats are 4-byte single precision and doubles are 8 bytes, both in BitConverter's
        /// layout.
        /// </summary>
        public float ReadFloat()
        {
            byte[] bytes = new byte[4];
            this.Read(bytes, 0, 4);
            return BitConverter.ToSingle(bytes, 0);
        }

        public void WriteFloat(float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        public double ReadDouble()
        {
            byte[] bytes = new byte[8];
            this.Read(bytes, 0, 8);
            return BitConverter.ToDouble(bytes, 0);
        }

        public void WriteDouble(double value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            this.Write(bytes, 0, bytes.Length);
        }

        public bool ReadBool()
        {

            // Only a byte of exactly 1 is true; 0, any other value and ReadByte's -1 at end of
            // stream all give false.
            return this.ReadByte() == 1;
        }

        public void WriteBool(bool value)
        {
            // Each bool takes a single byte.
            this.WriteByte(value ? (byte)1 : (byte)0);
        }



        /// <summary>
        /// Layout: a ushort count, then 4 bytes per element; e.g. [5, 7] takes 2 + 8 = 10 bytes.
        /// Null or empty input writes only a zero count.
        /// </summary>
        public void WriteIntArray(List<int> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            // 65535 is the largest ushort, so the count cast below cannot lose bits.
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                WriteInt(v);
            }
        }

        /// <summary>
        /// Reads the layout written by WriteIntArray; a zero count gives null, not an empty list.
        /// </summary>
        public List<int> ReadIntList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<int> result = new List<int>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add(this.ReadInt());
            }
            return result;
        }

        /// <summary>
        /// Same layout as ReadIntList, returned as an array.
        /// </summary>
        public int[] ReadIntArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            int[] result = new int[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = this.ReadInt();
            }
            return result;
        }

        /// <summary>
        /// Layout: a ushort count, then one byte per bool.
        /// </summary>
        public void WriteBoolArray(List<bool> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                WriteBool(v);
            }
        }

        /// <summary>
        /// A zero count returns null.
        /// </summary>
        public List<bool> ReadBoolList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<bool> result = new List<bool>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add(this.ReadBool());
            }
            return result;
        }

        public bool[] ReadBoolArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            bool[] result = new bool[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = this.ReadBool();
            }
            return result;
        }

        /// <summary>
        /// Layout: a ushort count, then 2 bytes per short.
        /// </summary>
        public void WriteShortArray(List<short> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                WriteShort(v);
            }
        }

        public List<short> ReadShortList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<short> result = new List<short>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add(this.ReadShort());
            }
            return result;
        }

        public short[] ReadShortArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            short[] result = new short[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = this.ReadShort();
            }
            return result;
        }

        /// <summary>
        /// Layout: a ushort count, then the raw bytes; e.g. three bytes take 5 in total.
        /// </summary>
        public void WriteByteArray(List<byte> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                this.WriteByte(v);
            }
        }

        /// <summary>
        /// Reads byte by byte after the count; a zero count gives null.
        /// </summary>
        public List<byte> ReadByteList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<byte> result = new List<byte>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add((byte)this.ReadByte());
            }
            return result;
        }

        public byte[] ReadByteArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            byte[] result = new byte[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = (byte)this.ReadByte();
            }
            return result;
        }

        /// <summary>
        /// Layout: a ushort count, then 8 bytes per long.
        /// </summary>
        public void WriteLongArray(List<long> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                WriteLong(v);
            }
        }

        public List<long> ReadLongList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<long> result = new List<long>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add(this.ReadLong());
            }
            return result;
        }

        public long[] ReadLongArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            long[] result = new long[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = this.ReadLong();
            }
            return result;
        }

        /// <summary>
        /// Layout: a ushort count, then 4 bytes per float.
        /// </summary>
        public void WriteFloatArray(List<float> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                WriteFloat(v);
            }
        }

        public List<float> ReadFloatList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<float> result = new List<float>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add(this.ReadFloat());
            }
            return result;
        }

        public float[] ReadFloatArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            float[] result = new float[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = this.ReadFloat();
            }
            return result;
        }

        /// <summary>
        /// Layout: a ushort count, then 8 bytes per double.
        /// </summary>
        public void WriteDoubleArray(List<double> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                WriteDouble(v);
            }
        }

        public List<double> ReadDoubleList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<double> result = new List<double>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add(this.ReadDouble());
            }
            return result;
        }

        public double[] ReadDoubleArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            double[] result = new double[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = this.ReadDouble();
            }
            return result;
        }

        /// <summary>
        /// Writes the element count, then each string with its own byte-length prefix; e.g. ["ab",
        /// "é"] takes 2 + (2+2) + (2+2) = 10 bytes, since "é" is two UTF-8 bytes. Null elements are
        /// written as empty strings.
        /// </summary>
        public void WriteStringArray(List<string> values)
        {
            if (values == null || values.Count == 0)
            {
                WriteUShort(0);
                return;
            }
            if (values.Count > 65535)
            {
                throw new InvalidCastException(string.Format("字符串超出范围"));
            }
            WriteUShort(((ushort)values.Count));
            foreach (var v in values)
            {
                WriteUTF8String(v);
            }
        }

        /// <summary>
        /// Empty strings come back as "", and only a zero element count gives null.
        /// </summary>
        public List<string> ReadStringList()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            List<string> result = new List<string>(len);
            for (int i = 0; i < len; i++)
            {
                result.Add(this.ReadUTF8String());
            }
            return result;
        }

        public string[] ReadStringArray()
        {
            ushort len = this.ReadUShort();
            if (len == 0)
                return null;
            string[] result = new string[len];
            for (int i = 0; i < len; i++)
            {
                result[i] = this.ReadUTF8String();
            }
            return result;
        }

        public String ReadUTF8String()
        {
            // The prefix counts encoded bytes, not characters; a length of 0 yields an empty
            // string rather than null.
            ushort length = ReadUShort();
            byte[] bytes = new byte[length];
            Read(bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 写入字符串
        /// </summary>
        /// <param name="str"></param>
        public void WriteUTF8String(String str)
        {
            // A null string is written as an empty one, so the reader gets "" back.
            if (str == null)
            {
                str = "";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            // The limit applies to encoded bytes; e.g. 30000 three-byte characters make 90000
            // bytes and throw, though there are fewer than 65535 characters.
            if (bytes.Length > 65535)
            {
                throw new InvalidCastException(String.Format("字符串超出范围"));
            }
            WriteUShort((ushort)bytes.Length);
            Write(bytes, 0, bytes.Length);
        }
    }
}

/*
 * Extension methods on byte[] for hex and text dumps and for fixed-width binary fields. Every
 * WriteTo puts the low byte first at the given offset. Every Read method takes the offset by ref
 * and advances it past what it consumed, so a message is parsed by calling the reads in field
 * order on one running offset. Sequences and strings start with a two-byte ushort count, and a
 * zero count yields null for sequences. No method checks bounds, so the caller must make sure the
 * buffer holds the whole field.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Hotfix
{


    public static class ByteHelper
    {
        /// <summary>
        /// Always gives two uppercase hex digits; for example, 10 becomes "0A".
        /// </summary>
        public static string ToHex(this byte b)
        {
            return b.ToString("X2");
        }

        /// <summary>
        /// Joins the digits with no separator: {0x1F, 0xA0} gives "1FA0", and an empty array gives
        /// an empty string.
        /// </summary>
        public static string ToHex(this byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// format is passed to Byte.ToString for each byte, so "x2" gives lowercase digits and "D3"
        /// gives zero-padded decimals.
        /// </summary>
        public static string ToHex(this byte[] bytes, string format)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString(format));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Formats bytes[offset] through bytes[offset + count - 1]; a range that runs past the end
        /// of the array throws IndexOutOfRangeException.
        /// </summary>
        public static string ToHex(this byte[] bytes, int offset, int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = offset; i < offset + count; ++i)
            {
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Encoding.Default depends on the runtime and the system, so the same bytes may decode
        /// differently here than in Utf8ToStr.
        /// </summary>
        public static string ToStr(this byte[] bytes)
        {
            return Encoding.Default.GetString(bytes);
        }

        public static string ToStr(this byte[] bytes, int index, int count)
        {
            return Encoding.Default.GetString(bytes, index, count);
        }
        /// <summary>
        /// Always decodes as UTF-8; invalid byte sequences become replacement characters instead of
        /// throwing.
        /// </summary>
        public static string Utf8ToStr(this byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        public static string Utf8ToStr(this byte[] bytes, int index, int count)
        {
            return Encoding.UTF8.GetString(bytes, index, count);
        }

        /// <summary>
        /// Little-endian regardless of platform: 0x12345678 at offset 0 becomes 78 56 34 12,
        /// written to bytes[offset] through bytes[offset + 3].
        /// </summary>
        public static void WriteTo(this byte[] bytes, int offset, uint num)
        {
            bytes[offset] = (byte)(num & 0xff);
            bytes[offset + 1] = (byte)((num & 0xff00) >> 8);
            bytes[offset + 2] = (byte)((num & 0xff0000) >> 16);
            bytes[offset + 3] = (byte)((num & 0xff000000) >> 24);
        }

        /// <summary>
        /// Negative values are written in two's complement, so -1 becomes FF FF FF FF, the same
        /// layout the uint overload produces for 0xFFFFFFFF.
        /// </summary>
        public static void WriteTo(this byte[] bytes, int offset, int num)
        {
            bytes[offset] = (byte)(num & 0xff);
            bytes[offset + 1] = (byte)((num & 0xff00) >> 8);
            bytes[offset + 2] = (byte)((num & 0xff0000) >> 16);
            bytes[offset + 3] = (byte)((num & 0xff000000L) >> 24);
        }

        public static void WriteTo(this byte[] bytes, int offset, byte num)
        {
            bytes[offset] = num;
        }

        /// <summary>
        /// Two bytes, low byte first: -2 becomes FE FF.
        /// </summary>
        public static void WriteTo(this byte[] bytes, int offset, short num)
        {
            bytes[offset] = (byte)(num & 0xff);
            bytes[offset + 1] = (byte)((num & 0xff00) >> 8);
        }

        public static void WriteTo(this byte[] bytes, int offset, ushort num)
        {
            bytes[offset] = (byte)(num & 0xff);
            bytes[offset + 1] = (byte)((num & 0xff00) >> 8);
        }

        /// <summary>
        /// Shifts before masking, so each of the eight bytes is taken low byte first; -1 becomes
        /// eight FF bytes.
        /// </summary>
        public static void WriteTo(this byte[] bytes, int offset, long a)
        {
            bytes[offset] = (byte)(a & 0xff);
            bytes[offset + 1] = (byte)((a >> 8) & 0xff);
            bytes[offset + 2] = (byte)((a >> 16) & 0xff);
            bytes[offset + 3] = (byte)((a >> 24) & 0xff);

            bytes[offset + 4] = (byte)((a >> 32) & 0xff);
            bytes[offset + 5] = (byte)((a >> 40) & 0xff);
            bytes[offset + 6] = (byte)((a >> 48) & 0xff);
            bytes[offset + 7] = (byte)((a >> 56) & 0xff);
        }

        /// <summary>
        /// The post-increment returns the byte at the old offset and moves offset on by one.
        /// </summary>
        public static byte ReadByte(this byte[] bytes, ref int offset)
        {
            return bytes[offset++];
        }

        /// <summary>
        /// BitConverter reads in the host byte order, which matches the little-endian WriteTo
        /// output only when BitConverter.IsLittleEndian is true.
        /// </summary>
        public static short ReadShort(this byte[] bytes, ref int offset)
        {
            short res = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            return res;
        }

        /// <summary>
        /// Every sequence and string reader below uses this as its count prefix, which limits a
        /// count to 65535.
        /// </summary>
        public static ushort ReadUShort(this byte[] bytes, ref int offset)
        {
            ushort res = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            return res;
        }

        /// <summary>
        /// Consumes four bytes; for example, 78 56 34 12 at offset 0 returns 0x12345678 on a
        /// little-endian host and leaves offset at 4.
        /// </summary>
        public static int ReadInt(this byte[] bytes, ref int offset)
        {
            int res = BitConverter.ToInt32(bytes, offset);
            offset += 4;
            return res;
        }
        /// <summary>
        /// Four bytes; on a little-endian host this reverses the uint WriteTo.
        /// </summary>
        public static uint ReadUInt(this byte[] bytes, ref int offset)
        {
            uint res = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            return res;
        }

        /// <summary>
        /// Consumes the eight bytes that the long WriteTo produces.
        /// </summary>
        public static long ReadLong(this byte[] bytes, ref int offset)
        {
            long res = BitConverter.ToInt64(bytes, offset);
            offset += 8;
            return res;
        }

        public static ulong ReadULong(this byte[] bytes, ref int offset)
        {
            ulong res = BitConverter.ToUInt64(bytes, offset);
            offset += 8;
            return res;
        }

        /// <summary>
        /// IEEE 754 single precision over four bytes; ReadDouble uses eight bytes the same way.
        /// </summary>
        public static float ReadFloat(this byte[] bytes, ref int offset)
        {
            float res = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            return res;
        }

        public static double ReadDouble(this byte[] bytes, ref int offset)
        {
            double res = BitConverter.ToDouble(bytes, offset);
            offset += 8;
            return res;
        }

        /// <summary>
        /// Only the exact value 1 is true; 0, 2 or any other byte reads as false, and one byte is
        /// always consumed.
        /// </summary>
        public static bool ReadBool(this byte[] bytes, ref int offset)
        {
            return bytes[offset++] == 1;
        }
        /// <summary>
        /// Reads a ushort element count, then that many four-byte ints; for example, a count of 3
        /// consumes 2 + 12 = 14 bytes. A count of 0 consumes only the prefix and returns null, so
        /// callers must check for null rather than for an empty list.
        /// </summary>
        public static List<int> ReadIntList(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset); 
            if (count == 0) return null;
            List<int> ls = new List<int>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadInt(bytes, ref offset));
            }
            return ls;
        }
        /// <summary>
        /// Same layout as ReadIntList, returned as an array instead of a list.
        /// </summary>
        public static int[] ReadIntArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            int[] arr = new int[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadInt(bytes, ref offset);
            }
            return arr;
        }


        /// <summary>
        /// Each element is one byte read through ReadBool, so a count of 4 consumes 6 bytes.
        /// </summary>
        public static List<bool> ReadBoolList(this byte[] bytes, ref int offset)
        { 
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            List<bool> ls = new List<bool>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadBool(bytes, ref offset));
            }
            return ls;
        }
        /// <summary>
        /// Same one-byte elements as ReadBoolList, with the same strict test that only a value of 1
        /// is true.
        /// </summary>
        public static bool[] ReadBoolArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            bool[] arr = new bool[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadBool(bytes, ref offset);
            }
            return arr;
        }

        /// <summary>
        /// Elements are two bytes each, so a count of n consumes 2 + 2n bytes.
        /// </summary>
        public static List<short> ReadShortList(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            List<short> ls = new List<short>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadShort(bytes, ref offset));
            }
            return ls;
        }
        public static short[] ReadShortArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            short[] arr = new short[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadShort(bytes, ref offset);
            }
            return arr;
        }
        /// <summary>
        /// Elements are copied one at a time through ReadByte, so a count of n consumes 2 + n
        /// bytes.
        /// </summary>
        public static List<byte> ReadByteList(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            List<byte> ls = new List<byte>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadByte(bytes, ref offset));
            }
            return ls;
        }
        public static byte[] ReadByteArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            byte[] arr = new byte[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadByte(bytes, ref offset);
            }
            return arr;
        }
        /// <summary>
        /// Eight bytes per element, so a count of n consumes 2 + 8n bytes.
        /// </summary>
        public static List<long> ReadLongList(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            List<long> ls = new List<long>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadLong(bytes, ref offset));
            }
            return ls;
        }
        /// <summary>
        /// Same layout as ReadLongList; the array length equals the prefix count.
        /// </summary>
        public static long[] ReadLongArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            long[] arr = new long[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadLong(bytes, ref offset);
            }
            return arr;
        }

        /// <summary>
        /// Four bytes per float after the prefix, decoded in host byte order.
        /// </summary>
        public static List<float> ReadFloatList(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            List<float> ls = new List<float>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadFloat(bytes, ref offset));
            }
            return ls;
        }
        /// <summary>
        /// Same layout as ReadFloatList, returned as an array.
        /// </summary>
        public static float[] ReadFloatArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            float[] arr = new float[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadFloat(bytes, ref offset);
            }
            return arr;
        }
        /// <summary>
        /// Eight bytes per double after the prefix, so a count of 2 consumes 18 bytes.
        /// </summary>
        public static List<double> ReadDoubleList(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            List<double> ls = new List<double>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadDouble(bytes, ref offset));
            }
            return ls;
        }

        /// <summary>
        /// Same layout as ReadDoubleList, returned as an array.
        /// </summary>
        public static double[] ReadDoubleArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            double[] arr = new double[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadDouble(bytes, ref offset);
            }
            return arr;
        }
        /// <summary>
        /// Each element carries its own length prefix through ReadUTF8String, so elements differ in
        /// size and can only be read in order.
        /// </summary>
        public static List<string> ReadStringList(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            List<string> ls = new List<string>(count);
            for (int i = 0; i < count; ++i)
            {
                ls.Add(ReadUTF8String(bytes, ref offset));
            }
            return ls;
        }

        /// <summary>
        /// Null is returned for zero strings, while a single empty string comes back as a
        /// one-element array.
        /// </summary>
        public static string[] ReadStringArray(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            if (count == 0) return null;
            string[] arr = new string[count];
            for (int i = 0; i < count; ++i)
            {
                arr[i] = ReadUTF8String(bytes, ref offset);
            }
            return arr;
        }

        /// <summary>
        /// The ushort prefix counts UTF-8 bytes, not characters: 03 00 61 62 63 decodes to "abc"
        /// and advances offset by 5. A zero length returns an empty string rather than null, unlike
        /// the sequence readers.
        /// </summary>
        public static string ReadUTF8String(this byte[] bytes, ref int offset)
        {
            ushort count = ReadUShort(bytes, ref offset);
            string res = Encoding.UTF8.GetString(bytes, offset, count);
            offset +=  count;
            return res;
        }
    }
}

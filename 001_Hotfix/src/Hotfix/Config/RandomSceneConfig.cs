/*
 * Holds one record of random scene settings and fills it from a binary buffer through Init, which
 * reads a length-prefixed run of tagged fields starting at the caller's position and leaves
 * position at the record's end. Tags run from 0 for Id to 35, and each tag byte is followed by a
 * value that ByteHelper reads according to the field's type: int, UTF-8 string or string array.
 * Fields must appear in ascending tag order, and a field can be left out, in which case it keeps
 * its default. A value that ends past the record's end, or bytes left unread once no tag matches,
 * raises an exception naming the type.
 */
using System;
namespace Hotfix.Config
{
	public class RandomSceneConfig: IConfig
	{
		/// <summary>
		/// Fields map to tags in declaration order, from size_length as tag 1 to
		/// park_decorations_precent as tag 35; a field whose tag is missing from the record keeps
		/// its default of 0 or null.
		/// </summary>
		public int size_length;
		public int size_width;
		public int grid_size;
		public int grid_offset_x;
		public int grid_offset_z;
		public string ground;
		public string park_ground;
		public string road_ground;
		public string fence;
		public int mainRoad_size;
		public int mainRoad_minCount;
		public int mainRoad_maxCount;
		public int mainRoad_gap;
		public int sideRoad_size;
		public int sideRoad_minCount;
		public int sideRoad_maxCount;
		public int sideRoad_gap;
		public int delete_road_percent;
		public string wall;
		public int wall_length_min;
		public int wall_length_max;
		public int wall_minCount;
		public int wall_maxCount;
		public int park_minCount;
		public int park_maxCount;
		public int park_min_side;
		public int park_percent;
		public string[] builds;
		public int build_precent;
		public string[] empty_decorations;
		public int empty_decorations_precent;
		public string[] road_decorations;
		public int road_decorations_precent;
		public string[] park_decorations;
		public int park_decorations_precent;
		/// <summary>
		/// Filled from tag 0, the first field a record can carry; unlike the other fields, its
		/// overrun message carries no field name.
		/// </summary>
		public int Id { get; set; }
		/// <summary>
		/// Reads one record starting at position and advances position past it, which lets
		/// consecutive records in one buffer be read by calling Init on fresh instances. Each
		/// tagged block reads a value, returns if the record ends exactly there, throws if the read
		/// went past the end, and otherwise reads the next tag byte for the following blocks to
		/// test.
		/// </summary>
		public void Init(byte[] data, ref int position)
		{
			// The record's byte length, counted from just after this prefix.
			int num1= ByteHelper.ReadInt(data, ref position);
			// num2 marks the end of the record, and every check below compares position against
			// it. Example: if position is 10 after the prefix is read and num1 is 9, num2 is 19,
			// and reading must stop at exactly 19.
			int num2 = position + num1;
			// A zero or negative length means an empty record, so Init returns with every field at
			// its default and position just after the prefix.
			if (position >= num2)
			{
				return;
			}
			// The first tag. A block below runs only when the tag matches its number, so a skipped
			// tag lets the value fall through to the next check.
			byte vtype= ByteHelper.ReadByte(data, ref position);
			if (vtype == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				// Reaching num2 exactly after a value is the normal way out, and it is how a
				// record that holds only some of the leading tags ends early.
				if(position == num2)
				{
					return;
				}
				// Overshooting num2 means the value was longer than the record allowed, so the
				// buffer and this layout disagree.
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name}");
				}
				// Reads the next tag for the later blocks; because position is still under num2,
				// at least one more byte remains in the record.
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			// Tags must rise. If the byte just read were 0 again, or any tag already passed, no
			// later block would match and the check at the end would throw, unless that byte was
			// the record's last.
			if (vtype == 1)
			{
				this.size_length = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: size_length");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 2)
			{
				this.size_width = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: size_width");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 3)
			{
				this.grid_size = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: grid_size");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 4)
			{
				this.grid_offset_x = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: grid_offset_x");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 5)
			{
				this.grid_offset_z = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: grid_offset_z");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 6)
			{
				// Strings are read by ReadUTF8String, which moves position past everything it
				// consumes, so the overrun check below covers the whole string.
				this.ground = ByteHelper.ReadUTF8String(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: ground");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 7)
			{
				this.park_ground = ByteHelper.ReadUTF8String(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: park_ground");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 8)
			{
				this.road_ground = ByteHelper.ReadUTF8String(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: road_ground");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 9)
			{
				this.fence = ByteHelper.ReadUTF8String(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: fence");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 10)
			{
				this.mainRoad_size = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: mainRoad_size");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 11)
			{
				this.mainRoad_minCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: mainRoad_minCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 12)
			{
				this.mainRoad_maxCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: mainRoad_maxCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 13)
			{
				this.mainRoad_gap = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: mainRoad_gap");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 14)
			{
				this.sideRoad_size = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: sideRoad_size");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 15)
			{
				this.sideRoad_minCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: sideRoad_minCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 16)
			{
				this.sideRoad_maxCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: sideRoad_maxCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 17)
			{
				this.sideRoad_gap = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: sideRoad_gap");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 18)
			{
				this.delete_road_percent = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: delete_road_percent");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 19)
			{
				this.wall = ByteHelper.ReadUTF8String(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: wall");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 20)
			{
				this.wall_length_min = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: wall_length_min");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 21)
			{
				this.wall_length_max = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: wall_length_max");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 22)
			{
				this.wall_minCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: wall_minCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 23)
			{
				this.wall_maxCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: wall_maxCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 24)
			{
				this.park_minCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: park_minCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 25)
			{
				this.park_maxCount = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: park_maxCount");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 26)
			{
				this.park_min_side = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: park_min_side");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 27)
			{
				this.park_percent = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: park_percent");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 28)
			{
				// builds is the first array field. String arrays come from ReadStringArray and,
				// like every other value, are followed by the same end-of-record checks.
				this.builds = ByteHelper.ReadStringArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: builds");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 29)
			{
				this.build_precent = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: build_precent");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 30)
			{
				this.empty_decorations = ByteHelper.ReadStringArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: empty_decorations");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 31)
			{
				this.empty_decorations_precent = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: empty_decorations_precent");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 32)
			{
				this.road_decorations = ByteHelper.ReadStringArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: road_decorations");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 33)
			{
				this.road_decorations_precent = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: road_decorations_precent");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 34)
			{
				this.park_decorations = ByteHelper.ReadStringArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: park_decorations");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			// Tag 35 is the last one known. A tag byte above 35 matches nothing, so its value is
			// never read and the record fails the final check, unless that byte is the record's
			// last.
			if (vtype == 35)
			{
				this.park_decorations_precent = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: park_decorations_precent");
				}
				// No block is left to match a tag read here, so if bytes remain after it, the
				// final check throws.
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			// Bytes left after the last matched field mean that a tag was out of order or unknown,
			// so parsing stops with an exception instead of leaving position inside the record.
			if (position < num2)
			{
				throw new Exception($"解析错误: {GetType().Name}");
			}
		}

	}
}

/*
 * Reads one NPC star record from a byte buffer. A size prefix marks the end of the record, and
 * tags 0 to 6 fill Id, star_level, sprite, exp_xin, per, rmb_daibi and hunshi in that order. Each
 * value is followed by either the record end or another tag. Tags may be left out but not
 * reordered, and missing fields stay at zero or null.
 */
using ETModel;
namespace Hotfix.Config
{
	public class NpcStarConfig: IConfig
	{
		public int Id { get; set; }
		public short star_level;
		public string sprite;
		public int exp_xin;
		public int per;
		public short rmb_daibi;
		public short hunshi;
		public void Init(byte[] data, ref int position)
		{
			int size = ByteHelper.ReadInt(data, ref position);
			// With a size of zero or less the record counts as empty, and the method returns with
			// position just past the prefix.
			int maxPosition = position + size;
			if (position >= maxPosition)
			{
				return;
			}
			byte flag = ByteHelper.ReadByte(data, ref position);
			if (flag == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name}");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 1)
			{
				this.star_level = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: star_level");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 2)
			{
				// sprite is the only variable-length field here, so its read is the one whose
				// length depends on the data rather than the field type.
				this.sprite = ByteHelper.ReadUTF8String(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: sprite");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 3)
			{
				this.exp_xin = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: exp_xin");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 4)
			{
				this.per = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: per");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 5)
			{
				this.rmb_daibi = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: rmb_daibi");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// Tag 6 is the last one recognised. A tag read after hunshi is not matched by any
			// block and is left to the final check.
			if (flag == 6)
			{
				this.hunshi = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: hunshi");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes mean a tag was out of order or unknown, and the whole record is
			// rejected rather than partly accepted.
			if (position < maxPosition)
			{
				throw new System.Exception($"解析错误: {this.GetType().Name}");
			}
		}
	}
}

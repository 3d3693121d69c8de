/*
 * Reads one player record from a byte buffer: a size prefix, then tags 0 to 4 that fill Id, sex,
 * pic, model and icon. Tags are tested in rising order, so fields may be left out but not
 * reordered. A string that is left out stays null and sex stays zero.
 */
using ETModel;
namespace Hotfix.Config
{
	public class PlayerConfig: IConfig
	{
		public int Id { get; set; }
		public byte sex;
		public string pic;
		public string model;
		public string icon;
		public void Init(byte[] data, ref int position)
		{
			int size = ByteHelper.ReadInt(data, ref position);
			// The end of the record is fixed from the prefix before any field is read, and reads
			// that overshoot it throw instead of spilling into the next record.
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
				// sex is read as a single raw byte.
				this.sex = ByteHelper.ReadByte(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: sex");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 2)
			{
				this.pic = ByteHelper.ReadUTF8String(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: pic");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 3)
			{
				// Each of the three strings goes through the same checks: stop exactly at the end,
				// throw past it, otherwise read the next tag.
				this.model = ByteHelper.ReadUTF8String(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: model");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 4)
			{
				this.icon = ByteHelper.ReadUTF8String(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: icon");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// Reached after all blocks; bytes still unread mean a tag did not fit the expected
			// order.
			if (position < maxPosition)
			{
				throw new System.Exception($"解析错误: {this.GetType().Name}");
			}
		}
	}
}

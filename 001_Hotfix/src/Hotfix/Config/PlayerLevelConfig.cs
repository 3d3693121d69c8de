/*
 * Reads one player level record from a byte buffer. A size prefix bounds the record, and tags 0, 1
 * and 2 fill Id, exp and skillpoint in rising order. Tags that are left out leave their field at
 * zero.
 */
using ETModel;
namespace Hotfix.Config
{
	public class PlayerLevelConfig: IConfig
	{
		public int Id { get; set; }
		public int exp;
		public int skillpoint;
		public void Init(byte[] data, ref int position)
		{
			int size = ByteHelper.ReadInt(data, ref position);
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
				this.exp = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: exp");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 2)
			{
				this.skillpoint = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: skillpoint");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes after an unmatched tag make the record invalid.
			if (position < maxPosition)
			{
				throw new System.Exception($"解析错误: {this.GetType().Name}");
			}
		}
	}
}

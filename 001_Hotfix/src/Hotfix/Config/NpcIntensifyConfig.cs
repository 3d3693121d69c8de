/*
 * Reads one NPC intensify record from a byte buffer. A size prefix bounds the record, and tags 0
 * to 4 fill Id, atb, stone, money and exp, checked in rising order. A record may stop after any
 * field, and the fields that were not read keep their default of zero.
 */
using ETModel;
namespace Hotfix.Config
{
	public class NpcIntensifyConfig: IConfig
	{
		public int Id { get; set; }
		public short atb;
		public short stone;
		public int money;
		public int exp;
		public void Init(byte[] data, ref int position)
		{
			int size = ByteHelper.ReadInt(data, ref position);
			// maxPosition is the end of this record in the shared buffer. Every read is measured
			// against it: ending exactly on it stops the read, and going past it throws.
			int maxPosition = position + size;
			if (position >= maxPosition)
			{
				return;
			}
			// When this tag is not 0, the Id block is skipped and the same tag byte is tested
			// against 1, then 2, and so on.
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
				this.atb = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: atb");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 2)
			{
				this.stone = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: stone");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 3)
			{
				this.money = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: money");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 4)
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
			// A tag that matched no block leaves bytes unread, so the record is rejected here.
			if (position < maxPosition)
			{
				throw new System.Exception($"解析错误: {this.GetType().Name}");
			}
		}
	}
}

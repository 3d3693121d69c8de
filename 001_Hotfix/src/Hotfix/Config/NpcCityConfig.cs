/*
 * Reads one NPC city record from a byte buffer: a size prefix, then tagged values. Tag 0 fills Id,
 * 1 fills name, 2 fills characterId and 3 fills pos, in that order. Any tag may be left out, but
 * they must come in rising order. Fields that are left out stay zero or null.
 */
using ETModel;
namespace Hotfix.Config
{
	public class NpcCityConfig: IConfig
	{
		public int Id { get; set; }
		public string name;
		public int characterId;
		public int[] pos;
		public void Init(byte[] data, ref int position)
		{
			int size = ByteHelper.ReadInt(data, ref position);
			int maxPosition = position + size;
			// A size of zero or less leaves position just past the prefix and all fields unset.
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
				this.name = ByteHelper.ReadUTF8String(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: name");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 2)
			{
				this.characterId = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: characterId");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 3)
			{
				// pos is the only array here. The overshoot check after it catches an array whose
				// length runs past the record end.
				this.pos = ByteHelper.ReadIntArray(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: pos");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// Bytes left over after an unmatched or out-of-order tag make the record invalid.
			if (position < maxPosition)
			{
				throw new System.Exception($"解析错误: {this.GetType().Name}");
			}
		}
	}
}

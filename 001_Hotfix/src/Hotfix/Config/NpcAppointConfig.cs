/*
 * Reads one NPC appointment record from a byte buffer into its public fields and advances the
 * caller's position past it. Init reads a byte count, then a series of tag bytes, each followed by
 * its value. Tags 0 to 12 are checked in rising order, so a tag may be left out but an earlier one
 * cannot come after a later one. Tag 0 fills Id and the others fill the fields in the order they
 * are declared. Reading stops when the position lands exactly on the end of the record, and any
 * field left out keeps its default of zero or null.
 */
using ETModel;
namespace Hotfix.Config
{
	public class NpcAppointConfig: IConfig
	{
		public int Id { get; set; }
		public string name;
		public string sprite;
		public byte sex;
		public short level;
		public short count;
		public short wage;
		public short feeling;
		public short loyal;
		public short looks;
		public short clever;
		public short attack;
		public short npc_exp;
		/// <summary>
		/// Expects position to point at the record's size prefix. Each block reads its value,
		/// returns if it ends exactly at the record end, throws if it ran past, and otherwise reads
		/// the next tag.
		/// </summary>
		public void Init(byte[] data, ref int position)
		{
			int size = ByteHelper.ReadInt(data, ref position);
			// maxPosition bounds this record only, so no read can quietly eat into the bytes of
			// the next record.
			int maxPosition = position + size;
			// A size of zero or less is an empty record: nothing after the prefix is read and
			// every field keeps its default.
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
					// Unlike the other errors, this one names no field, so a failure on Id reports
					// only the type name.
					throw new System.Exception($"解析错误: {this.GetType().Name}");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// A tag that does not match here falls through to the later checks, which is how
			// missing fields are skipped. For example, a record holding only Id and level has tag
			// 4 after the Id. Blocks 1 to 3 are passed over, and the level read ends exactly at
			// maxPosition, so the method returns with name, sprite and the rest unset.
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
			if (flag == 4)
			{
				this.level = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: level");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 5)
			{
				this.count = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: count");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 6)
			{
				this.wage = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: wage");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 7)
			{
				this.feeling = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: feeling");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 8)
			{
				this.loyal = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: loyal");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 9)
			{
				this.looks = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: looks");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 10)
			{
				this.clever = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: clever");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 11)
			{
				this.attack = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: attack");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 12)
			{
				this.npc_exp = ByteHelper.ReadShort(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: npc_exp");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// Reached when the last tag matched no remaining block, for example a tag lower than
			// one already handled, so the record is rejected.
			if (position < maxPosition)
			{
				throw new System.Exception($"解析错误: {this.GetType().Name}");
			}
		}
	}
}

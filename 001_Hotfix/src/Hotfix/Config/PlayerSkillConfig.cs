/*
 * Reads one player skill record from a byte buffer into fields keyed by both Id and Id2, as
 * IConfig2 requires. A size prefix sets the record end. Tags 0 to 9 are then matched in rising
 * order to Id, Id2, type_id, andor, need, isManual, num, time, cd and fight. Each value is
 * followed by the record end or another tag. Tags may be skipped but not reordered, and skipped
 * fields keep zero, false or null.
 */
using ETModel;
namespace Hotfix.Config
{
	public class PlayerSkillConfig: IConfig2
	{
		public int Id { get; set; }
		public int Id2 { get; set; }
		public int type_id;
		public byte andor;
		public int[] need;
		public bool isManual;
		public int[] num;
		public int time;
		public int cd;
		public int fight;
		public void Init(byte[] data, ref int position)
		{
			int size = ByteHelper.ReadInt(data, ref position);
			// maxPosition marks the end of this skill record; every later read is checked against
			// it.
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
				// Id2 is read just like Id, and its error also names no field, so a failure on
				// either key reports only the type name.
				this.Id2 = ByteHelper.ReadInt(data, ref position);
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
			if (flag == 2)
			{
				this.type_id = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: type_id");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 3)
			{
				this.andor = ByteHelper.ReadByte(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: andor");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 4)
			{
				// need and num are int arrays whose lengths come from the data. A length that
				// reaches past the record end is caught by the overshoot check that follows.
				this.need = ByteHelper.ReadIntArray(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: need");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 5)
			{
				// isManual is read with ReadBool, the only boolean read in these records.
				this.isManual = ByteHelper.ReadBool(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: isManual");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 6)
			{
				this.num = ByteHelper.ReadIntArray(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: num");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// A record may end after any field. For example, one holding only Id, Id2 and cd jumps
			// from tag 1 straight to tag 8 and leaves time and fight at zero.
			if (flag == 7)
			{
				this.time = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: time");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 8)
			{
				this.cd = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: cd");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			if (flag == 9)
			{
				this.fight = ByteHelper.ReadInt(data, ref position);
				if (position == maxPosition)
				{
					return;
				}
				if (position > maxPosition)
				{
					throw new System.Exception($"解析错误: {this.GetType().Name},字段: fight");
				}
				flag = ByteHelper.ReadByte(data, ref position);
			}
			// Bytes left after the last matching block, from a tag out of order or past 9, cause
			// the record to be rejected.
			if (position < maxPosition)
			{
				throw new System.Exception($"解析错误: {this.GetType().Name}");
			}
		}
	}
}

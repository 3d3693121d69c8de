/*
 * Holds a config record with twenty tagged fields, filled from a binary buffer by Init. After an
 * int length, tags 0 to 19 must arrive in ascending order. Each tag is followed by a value read
 * with the reader matching the field's type: string, int, bool or int array. Any tag may be left
 * out, and once the cursor reaches the record's end the remaining fields are not touched.
 */
namespace Hotfix.Config
{
	public class TrapConfig: IConfig
	{
		public int Id { get; set; }
		public string prefabName;
		public int[] areaShape;
		public int[] aoeOffset;
		public int SelectCamp; //阵营选择
		public int[] TargetCategory; //目标种类
		public int[] followType;// 跟随类型
		public int LifeTime;//生命周期
		public bool isEndBySkill;//结束生命周期的时候技能是否更新到结束阶段
		public bool IsEndByCasterDeath; //施法者是否死亡结束
		public bool IsCasterDeathByEnd;
		public int DelayTime;  //生效延迟时间
		public int soundId;
		public int IntervalSkillId;//持续技能id
		public int TriggerInterval; //持续技能的释放间隔
		public int triggerEndType;
		public int enterSkillId;//进入范围技能
		public int leaveSkillId;//离开范围技能
		public int endSkillId; //结束技能
		public int clearSkillEffect; //清除技能产生的技能效果
		/// <summary>
		/// Reads one record from data at position and, on success, leaves position at the record's
		/// end so the caller can read the next record from the same buffer.
		/// </summary>
		public void Init(byte[] data, ref int position)
		{
			int length = ByteHelper.ReadInt(data, ref position);
			long end = position + length;
			// With a zero or negative length no tags are read and every field keeps its current
			// value.
			if (position >= end)
				return;
			// The first tag byte is read before the chain. Each matching block reads its value and
			// then the next tag, so one byte of lookahead drives the whole pass.
			byte t = ByteHelper.ReadByte(data, ref position);
			if (t == 0)
			{
							this.Id = ByteHelper.ReadInt(data, ref position);
							// Ending right after Id leaves the prefab, shape and all skill fields
							// unchanged, which for a new instance means null strings and arrays
							// and zero ids.
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name);
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 1)
			{
							this.prefabName = ByteHelper.ReadUTF8String(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: prefabName");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 2)
			{
							// areaShape, aoeOffset, TargetCategory and followType are the four
							// int-array fields, each stored as ReadIntArray returns it.
							this.areaShape = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: areaShape");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 3)
			{
							this.aoeOffset = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: aoeOffset");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 4)
			{
							this.SelectCamp = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: SelectCamp");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 5)
			{
							this.TargetCategory = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: TargetCategory");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 6)
			{
							this.followType = ByteHelper.ReadIntArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: followType");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 7)
			{
							this.LifeTime = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: LifeTime");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 8)
			{
							// Tags 8 to 10 carry bools read with ReadBool. Writing them with any
							// other width would misalign every later tag.
							this.isEndBySkill = ByteHelper.ReadBool(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: isEndBySkill");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 9)
			{
							this.IsEndByCasterDeath = ByteHelper.ReadBool(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: IsEndByCasterDeath");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 10)
			{
							this.IsCasterDeathByEnd = ByteHelper.ReadBool(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: IsCasterDeathByEnd");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 11)
			{
							this.DelayTime = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: DelayTime");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 12)
			{
							this.soundId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: soundId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 13)
			{
							// IntervalSkillId and TriggerInterval sit at tags 13 and 14, so a
							// record that sets the interval skill without its interval leaves
							// TriggerInterval at its prior value.
							this.IntervalSkillId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: IntervalSkillId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 14)
			{
							this.TriggerInterval = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: TriggerInterval");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 15)
			{
							// triggerEndType is read as a plain int, and this parser assigns no
							// meaning to its values.
							this.triggerEndType = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: triggerEndType");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 16)
			{
							this.enterSkillId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: enterSkillId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 17)
			{
							this.leaveSkillId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: leaveSkillId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 18)
			{
							// Example: tags 0, 7 and 18 fill Id, LifeTime and endSkillId. Tags 1
							// to 6 and 8 to 17 fail on the tag in hand, and their fields stay as
							// they were.
							this.endSkillId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: endSkillId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 19)
			{
							this.clearSkillEffect = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							// Overshoot errors name the field, except for Id, whose message
							// carries only the type.
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: clearSkillEffect");
				t = ByteHelper.ReadByte(data, ref position);
			}
			// Remaining bytes mean the last tag read fit no block, being above 19 or lower than a
			// tag already handled, so the record is rejected.
			if (position < end)
				throw new System.Exception("解析错误: " + this.GetType().Name);
		}
	}
}

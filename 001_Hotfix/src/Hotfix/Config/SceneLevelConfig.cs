/*
 * Reads one level record keyed by two ints, Id and Id2, from a length-prefixed binary record into
 * public fields. Init advances the caller's position to the record's end, reading tags 0 to 11 in
 * ascending order, each followed by an int or an int array; a missing tag leaves its field at 0 or
 * null. A value that runs past the record, or bytes left once no tag matches, throws an exception
 * naming the type and, from tag 2 on, the field.
 */
using System;
namespace Hotfix.Config
{
	public class SceneLevelConfig: IConfig2
	{
		public int randomSceneId;
		public int[] traps;
		public int[] boxes;
		public int[] ruleIds;
		public int[] dropIds;
		public int unlockHeroId;
		public int exp;
		public int passDropId;
		public int HangUpLayer;
		public int HangUpDropId;
		/// <summary>
		/// Tag 0 holds the first key, and Id2 (tag 1) holds the second; neither has a field name in
		/// its overrun message.
		/// </summary>
		public int Id { get; set; }
		public int Id2 { get; set; }
		public void Init(byte[] data, ref int position)
		{
			// An empty or negative length returns at once, leaving both keys at 0.
			int num1= ByteHelper.ReadInt(data, ref position);
			int num2 = position + num1;
			if (position >= num2)
			{
				return;
			}
			byte vtype= ByteHelper.ReadByte(data, ref position);
			if (vtype == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name}");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 1)
			{
				this.Id2 = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name}");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			// Tags 2 to 11 fill the level fields in declaration order. traps, boxes, ruleIds and
			// dropIds come from ReadIntArray, and the rest come from ReadInt.
			if (vtype == 2)
			{
				this.randomSceneId = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: randomSceneId");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 3)
			{
				// The end-of-record check runs only after the whole array is read, so an array
				// that extends past the record is caught here rather than partway through.
				this.traps = ByteHelper.ReadIntArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: traps");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 4)
			{
				this.boxes = ByteHelper.ReadIntArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: boxes");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 5)
			{
				this.ruleIds = ByteHelper.ReadIntArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: ruleIds");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 6)
			{
				this.dropIds = ByteHelper.ReadIntArray(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: dropIds");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 7)
			{
				this.unlockHeroId = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: unlockHeroId");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 8)
			{
				this.exp = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: exp");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 9)
			{
				this.passDropId = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: passDropId");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			// HangUpLayer and HangUpDropId are tags 10 and 11, the last two; a tag above 11, or
			// one already passed, falls through to the final check.
			if (vtype == 10)
			{
				this.HangUpLayer = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: HangUpLayer");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			if (vtype == 11)
			{
				this.HangUpDropId = ByteHelper.ReadInt(data, ref position);
				if(position == num2)
				{
					return;
				}
				if(position > num2)
				{
					throw new Exception($"解析错误: {GetType().Name},字段: HangUpDropId");
				}
				vtype= ByteHelper.ReadByte(data, ref position);
			}
			// Reaching here with bytes still left means the last tag byte matched no block, so the
			// record is rejected.
			if (position < num2)
			{
				throw new Exception($"解析错误: {GetType().Name}");
			}
		}

	}
}

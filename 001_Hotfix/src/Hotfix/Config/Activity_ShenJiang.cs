/*
 * Holds one activity record of costs, loot ids, types and count weights, and fills it from a
 * binary buffer; the Config-marked category holds these records. Init reads a length, then fields
 * that each follow a tag byte from 0 to 9 in rising order, so fields whose tags are absent keep
 * their defaults.
 */
using System;
namespace Hotfix.Config
{
	[Config]
	public class Activity_ShenJiangCategory : ACategory<Activity_ShenJiang>
	{
	}

	public class Activity_ShenJiang: IConfig
	{
		/// <summary>
		/// Id is tag 0; the fields below follow as tags 1 to 9 in the order declared.
		/// </summary>
		public int Id { get; set; }
		/// <summary>
		/// 单抽所需道具Id
		/// </summary>
 		public int[] one_costs;
		/// <summary>
		/// 单抽随机掉落库Id
		/// </summary>
 		public int one_lootid;
		/// <summary>
		/// 连招所需道具Id
		/// </summary>
 		public int[] ten_costs;
		/// <summary>
		/// 连招随机掉落库Id
		/// </summary>
 		public int ten_lootid;
		/// <summary>
		/// 切换神匠类型所需道具Id
		/// </summary>
 		public int[] switch_costs;
		/// <summary>
		/// 神匠类型
		/// </summary>
 		public int[] sjs;
		/// <summary>
		/// 单抽内必出紫将概率
		/// </summary>
 		public int suipian_gaiLv;
		/// <summary>
		/// 单抽掉落数量随机权重
		/// </summary>
 		public int[] random_one_count;
		/// <summary>
		/// 连招掉落数量随机权重
		/// </summary>
 		public int[] random_ten_count;

		/// <summary>
		/// position must point at the record's length prefix; on success it ends exactly at the
		/// record's end, so records can be read back to back.
		/// </summary>
		public void Init(byte[] data, ref int position)
		{
			int len = ByteHelper.ReadInt(data, ref position);
			int endPosition = position + len;
			// A length of 0 or less is an empty record: every field keeps its default, 0 or null.
			if (position >= endPosition)
			{
				return;
			}
			byte readFlag = ByteHelper.ReadByte(data, ref position);
			// Each block reads its field only if the last tag matches, then returns when exactly
			// at the end, throws if it ran past, or reads the next tag. Example: tags 0 and 2
			// alone set Id and one_lootid and leave one_costs and all later arrays null.
			if (readFlag == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name);
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 1)
			{
				this.one_costs = ByteHelper.ReadIntArray(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: one_costs");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 2)
			{
				this.one_lootid = ByteHelper.ReadInt(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: one_lootid");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 3)
			{
				this.ten_costs = ByteHelper.ReadIntArray(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ten_costs");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 4)
			{
				this.ten_lootid = ByteHelper.ReadInt(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: ten_lootid");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 5)
			{
				this.switch_costs = ByteHelper.ReadIntArray(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: switch_costs");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 6)
			{
				this.sjs = ByteHelper.ReadIntArray(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: sjs");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 7)
			{
				this.suipian_gaiLv = ByteHelper.ReadInt(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: suipian_gaiLv");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 8)
			{
				this.random_one_count = ByteHelper.ReadIntArray(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: random_one_count");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			if (readFlag == 9)
			{
				this.random_ten_count = ByteHelper.ReadIntArray(data, ref position);
				if (position == endPosition)
				{
					return;
				}
				else if (position > endPosition)
				{
					throw new Exception("解析错误: " + this.GetType().Name + ",字段: random_ten_count");
				}
				readFlag = ByteHelper.ReadByte(data, ref position);
			}
			// Reaching here with bytes left, after tag 9 or after a tag no block accepted such as
			// one out of order, is an error.
			if (position < endPosition)
			{
				throw new Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
}

/*
 * Declares the level category and its row type. Init decodes a length-prefixed record of one-byte
 * tags 0 to 10, each followed by an int or an int array. Tags are matched in ascending order, so
 * fields may be omitted but not reordered. Parsing stops when position reaches the declared end.
 * An overrun, or bytes left unread after the last matched tag, raises a parse error naming the
 * type.
 */
namespace Hotfix.Config
{
	using System;
	using Generator.Config;

	[ConfigAttribute]
	public class LevelConfigCategory : ACategory<LevelConfig>
	{
	}

	public class LevelConfig : IConfig
	{
		public int levelType;	//副本类型 1主线 2精英  3活动
		public int lv;	//关卡序列号，从1开始
		public int costTili;	//体力
		public int characterId;	//关卡起始角色
		public int[] heroes;	//队伍
		public int[] roles;	//拥有角色
		public int[] loots;	//指定数量随机,-1表示只有首通礼包，0表示无额外掉落，奖池1000以内，第一个为每日首通
		public int cycle;	//是否可以重复打
		public int[] cycle_loots;	//-1表示只有首通礼包，0表示无额外掉落，奖池1000以内，第一个为每日首通
		public int[] res;	//可能获得的资源英雄
		public int Id { get; set; }


		//解析自定义类型
		public void Init(byte[] data, ref int position)
		{
			int len = ByteHelper.ReadInt(data, ref position);
			int end = position + len;
			// With a length of zero or less the row keeps Id 0, zero ints and null arrays.
			if (position >= end) return;

			byte _tag_ = ByteHelper.ReadByte(data,ref position);
			// For example, a record of tag 0, Id, tag 7, loots skips tags 1 to 6, so levelType is
			// 0 and heroes and roles stay null.
			if (_tag_ == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 1)
			{
				this.levelType = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: levelType");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.lv = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: lv");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				this.costTili = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: costTili");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				this.characterId = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: characterId");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 5)
			{
				// heroes, roles, loots, cycle_loots and res are read by ReadIntArray. Each stays
				// null when its tag is absent, so a null array and an empty one can differ.
				this.heroes = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: heroes");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 6)
			{
				this.roles = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: roles");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 7)
			{
				this.loots = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: loots");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 8)
			{
				// cycle is read as an int, not a bool, so any int value from the record is kept as
				// is.
				this.cycle = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: cycle");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 9)
			{
				this.cycle_loots = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: cycle_loots");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// Tag 10 is the highest handled; a tag byte above 10 matches no block and leaves bytes
			// for the final check to reject.
			if (_tag_ == 10)
			{
				this.res = ByteHelper.ReadIntArray(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: res");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// Rejects leftover bytes, which come from out-of-order, repeated or unknown tags.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}

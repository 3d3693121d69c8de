/*
 * Defines the block config table and decodes block records from length-prefixed tagged bytes. The
 * empty BlockConfigCategory takes all table behavior from ACategory over BlockConfig.
 * BlockConfig.Init fills one record: Id at tag 0, then blockType, prefabName, pos, unlock, mu,
 * liang, tie and yin at tags 1 to 8. Fields whose tags are absent keep their defaults, and reading
 * ends as soon as the position reaches the prefixed length.
 */
using System;

namespace Hotfix.Config
{
	[Config]
	public class BlockConfigCategory : ACategory<BlockConfig>
	{
	}

	public class BlockConfig: IConfig
	{
		public int blockType;
		public string prefabName;
		public int[] pos;
		public int unlock;
		public int mu;
		public int liang;
		public int tie;
		public int yin;
		public int Id { get; set; }

		/// <summary>
		/// Each present tag must be greater than the one before, because the chain of if checks
		/// never goes back. A field written out of order is therefore not read, and if bytes
		/// remain, the final check throws.
		/// </summary>
		public void Init(byte[] data, ref int position)
		{
			int type_len_ = ByteHelper.ReadInt(data, ref position);
			int end_pos_ = position + type_len_;
			if (position >= end_pos_)
			{
				return;
			}
			byte type_ = ByteHelper.ReadByte(data, ref position);
			if (type_ == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name);
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 1)
			{
				this.blockType = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: blockType");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 2)
			{
				this.prefabName = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: prefabName");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 3)
			{
				// pos is a variable-length int array, and a record without tag 3 leaves it null
				// rather than empty.
				this.pos = ByteHelper.ReadIntArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: pos");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 4)
			{
				this.unlock = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: unlock");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 5)
			{
				// mu, liang, tie and yin are four plain ints at tags 5 to 8, each optional like
				// the rest.
				this.mu = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: mu");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 6)
			{
				this.liang = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: liang");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 7)
			{
				this.tie = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: tie");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 8)
			{
				this.yin = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: yin");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			// Example: a record whose length covers only tags 0 to 4 returns right after unlock is
			// read, leaving mu, liang, tie and yin at 0.
			if (position < end_pos_)
			{
				throw new Exception("解析错误: " + GetType().Name);
			}
		}
	}
}

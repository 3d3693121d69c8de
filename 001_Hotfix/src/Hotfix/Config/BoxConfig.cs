/*
 * Defines the box config table and parses box records from the tagged binary format. Each record
 * holds Id at tag 0, then des, showVal, keyId, keyNum and lootIds at tags 1 to 5.
 * BoxConfigCategory adds nothing to ACategory. BoxConfig.Init reads fields in ascending tag order
 * until the position reaches the length-prefixed end, and throws on overrun or unread bytes.
 */
using System;

namespace Hotfix.Config
{
	[Config]
	public class BoxConfigCategory : ACategory<BoxConfig>
	{
	}

	public class BoxConfig: IConfig
	{
		public string des;
		public int showVal;
		public int keyId;
		/// <summary>
		/// keyNum is the one short field, read with ReadShort. Its declared type and the reader
		/// called for tag 4 must stay in step, so later fields are read from the right offset.
		/// </summary>
		public short keyNum;
		public int[] lootIds;
		public int Id { get; set; }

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
				this.des = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: des");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 2)
			{
				this.showVal = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: showVal");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 3)
			{
				this.keyId = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: keyId");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 4)
			{
				this.keyNum = ByteHelper.ReadShort(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: keyNum");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 5)
			{
				// lootIds is the last tag. The byte read after it can match no branch, so only the
				// final position check follows.
				this.lootIds = ByteHelper.ReadIntArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: lootIds");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (position < end_pos_)
			{
				throw new Exception("解析错误: " + GetType().Name);
			}
		}
	}
}

/*
 * Defines the activity shop item table and parses each item record. A record carries Id at tag 0
 * and Id2 at tag 1, followed by limit, price and buhuoCost at tags 2 to 4. The category derives
 * from ACategory2, and the record implements IConfig2, which adds the Id2 property. Parsing
 * follows the same length-prefixed, ascending-tag scheme as the other config records.
 */
using System;

namespace Hotfix.Config
{
	[Config]
	public class ActivityShopItemConfigCategory : ACategory2<ActivityShopItemConfig>
	{
	}

	public class ActivityShopItemConfig: IConfig2
	{
		public int limit;
		public int price;
		public int buhuoCost;
		public int Id { get; set; }
		public int Id2 { get; set; }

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
				// Id2 is tag 1, so a record may stop after Id alone and leave Id2 at 0. Its error
				// message, like Id's, names no field.
				this.Id2 = ByteHelper.ReadInt(data, ref position);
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
			if (type_ == 2)
			{
				this.limit = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: limit");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 3)
			{
				this.price = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: price");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 4)
			{
				this.buhuoCost = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: buhuoCost");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes after the last matched tag throw here, including bytes after a tag
			// that arrived out of order.
			if (position < end_pos_)
			{
				throw new Exception("解析错误: " + GetType().Name);
			}
		}
	}
}

/*
 * Declares the shop activity config table and decodes each of its records from the tagged binary
 * layout. ActivityShopConfigCategory is an empty subclass marked [Config], so its behavior comes
 * from ACategory, while ActivityShopConfig.Init supplies per-record parsing. Parsing reads a
 * length prefix and then tags 0 to 10 in ascending order. It stops when the position reaches the
 * record's end, and throws on overrun or leftover bytes.
 */
using System;

namespace Hotfix.Config
{
	[Config]
	public class ActivityShopConfigCategory : ACategory<ActivityShopConfig>
	{
	}

	/// <summary>
	/// Tags match declaration order: Id is 0, then costType is 1 through refreshTime at 10. A new
	/// field's tag must come after 10, with its branch placed before the final check.
	/// </summary>
	public class ActivityShopConfig: IConfig
	{
		public int costType;
		public bool isOpen;
		public int shopType;
		public int openType;
		public long createTime;
		public long endTime;
		public int loop;
		public long[] openTime;
		public long[] closeTime;
		public int[] refreshTime;
		public int Id { get; set; }

		/// <summary>
		/// A zero or negative length returns straight after the prefix, leaving every field at its
		/// default.
		/// </summary>
		public void Init(byte[] data, ref int position)
		{
			int type_len_ = ByteHelper.ReadInt(data, ref position);
			// Example: a record holding only tags 0 and 1 ends when the costType read lands on
			// end_pos_. shopType and every later field then stay at 0, false or null.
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
				this.costType = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: costType");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 2)
			{
				// isOpen is read as a bool, and a record without tag 2 leaves it false.
				this.isOpen = ByteHelper.ReadBool(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: isOpen");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 3)
			{
				this.shopType = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: shopType");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 4)
			{
				this.openType = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: openType");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 5)
			{
				this.createTime = ByteHelper.ReadLong(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: createTime");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 6)
			{
				this.endTime = ByteHelper.ReadLong(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: endTime");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 7)
			{
				this.loop = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: loop");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 8)
			{
				// openTime and closeTime are long arrays and refreshTime is an int array. If a
				// record omits tags 8 to 10, these stay null rather than empty.
				this.openTime = ByteHelper.ReadLongArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: openTime");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 9)
			{
				this.closeTime = ByteHelper.ReadLongArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: closeTime");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 10)
			{
				this.refreshTime = ByteHelper.ReadIntArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: refreshTime");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			// Reached after the last branch or when a tag matched no branch. Bytes left unread
			// before end_pos_ count as a parse error and throw.
			if (position < end_pos_)
			{
				throw new Exception("解析错误: " + GetType().Name);
			}
		}
	}
}

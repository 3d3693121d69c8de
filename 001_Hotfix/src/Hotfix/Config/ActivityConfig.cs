/*
 * Decodes one activity record from a tagged binary buffer into public fields. Init reads an int
 * length prefix that fixes where the record ends, then walks a chain of tag checks in ascending
 * order. For each tag that is present, it reads one value with the matching ByteHelper reader. It
 * then stops if it is exactly at the end, throws if it went past the end, or reads the next tag
 * byte. Absent tags leave their fields at default values, so a record may drop fields but must
 * keep the rest in tag order. The caller's position is advanced in place.
 */
using System;
using System.Collections.Generic;

namespace Hotfix.Config
{
	/// <summary>
	/// Tags follow declaration order: Id is tag 0, and activityType through params2 are tags 1 to
	/// 18. A new field needs the next tag number and a matching branch placed before the final
	/// position check.
	/// </summary>
	public class ActivityConfig: IConfig
	{
		public int activityType;
		public string title;
		public int show;
		public string des;
		public string sprite;
		public bool isOpen;
		public int openType;
		public long createTime;
		public long endTime;
		public int loop;
		public long[] openTime;
		public long[] closeTime;
		public int[] acceptIds;
		public int[] costs;
		public List<int> awards;
		public List<int> finishContidions;
		public int[] params1;
		public int[] params2;
		public int Id { get; set; }

		/// <summary>
		/// Expects position to sit on the record's length prefix. On success it returns with
		/// position exactly on end_pos_, so the caller can read the next record from there.
		/// </summary>
		public void Init(byte[] data, ref int position)
		{
			int type_len_ = ByteHelper.ReadInt(data, ref position);
			// end_pos_ is measured from just after the prefix. For example, position 100 after the
			// prefix and a length of 12 gives 112, and no field read may land beyond it.
			int end_pos_ = position + type_len_;
			// A length of zero or less is an empty record: every field keeps its default and
			// position rests just past the prefix.
			if (position >= end_pos_)
			{
				return;
			}
			byte type_ = ByteHelper.ReadByte(data, ref position);
			// Each branch is a separate if, not else-if, so the tag read at the end of one branch
			// can enter the next. A tag passes over branches until it meets its own number.
			if (type_ == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				// Landing exactly on end_pos_ means the record is complete, and all later fields
				// stay at their defaults.
				if (position == end_pos_)
				{
					return;
				}
				// Going past end_pos_ means the read consumed bytes beyond this record. The Id
				// error carries only the type name, unlike the field branches.
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name);
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 1)
			{
				this.activityType = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: activityType");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 2)
			{
				this.title = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: title");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 3)
			{
				this.show = ByteHelper.ReadInt(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: show");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 4)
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
			if (type_ == 5)
			{
				this.sprite = ByteHelper.ReadUTF8String(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: sprite");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 6)
			{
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
			if (type_ == 7)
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
			if (type_ == 8)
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
			if (type_ == 9)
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
			if (type_ == 10)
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
			if (type_ == 11)
			{
				// Array and list readers take a variable number of bytes, so a stored count that
				// runs past end_pos_ is caught by this same check after the read.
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
			if (type_ == 12)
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
			if (type_ == 13)
			{
				this.acceptIds = ByteHelper.ReadIntArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: acceptIds");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 14)
			{
				this.costs = ByteHelper.ReadIntArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: costs");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 15)
			{
				this.awards = ByteHelper.ReadIntList(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: awards");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 16)
			{
				this.finishContidions = ByteHelper.ReadIntList(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: finishContidions");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 17)
			{
				this.params1 = ByteHelper.ReadIntArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: params1");
				}
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			if (type_ == 18)
			{
				this.params2 = ByteHelper.ReadIntArray(data, ref position);
				if (position == end_pos_)
				{
					return;
				}
				if (position > end_pos_)
				{
					throw new Exception("解析错误: " + GetType().Name + ",字段: params2");
				}
				// This tag byte can match no branch below, so it matters only through the final
				// position check.
				type_ = ByteHelper.ReadByte(data, ref position);
			}
			// A tag that is unknown or out of ascending order falls past every remaining branch to
			// here. It throws if any bytes of the record are still unread.
			if (position < end_pos_)
			{
				throw new Exception("解析错误: " + GetType().Name);
			}
		}
	}
}

/*
 * Describes a flying-object record and its empty ACategory-based category. Init consumes a length
 * prefix, then optional tag and value pairs for tags 0 to 11, which must appear in rising order.
 * Each field uses its matching ByteHelper reader: a string, bools, a single byte and ints. Fields
 * whose tags are absent keep 0, false or null.
 */
using System;

namespace Hotfix.Config
{
	[Config]
	public class FlyConfigCategory : ACategory<FlyConfig>
	{
    }
	public class FlyConfig: IConfig
	{
		public int Id { get; set; }
		public string FlyResource;
		public bool FlyLockTarget;
		public int SelectCamp;
		public byte collisionType;
		public bool IsArriveHit;
		public int FlyObjRadius;
		public bool FlyPiercing;
		public int PierceCount;
		public int FlySpeed;
		public int FlyMaxRange;
		public int vg;
		public void Init(byte[] data, ref int position)
		{
			int total = ByteHelper.ReadInt(data, ref position);
			// With position 500 after the length and a length of 25, end is 525, and the parse
			// returns once a value ends exactly at 525.
			int end = total + position;
			if (position >= end)
			{
				return;
			}
			//index
			byte b = ByteHelper.ReadByte(data, ref position);
			if (b == 0) {
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name);
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 1) {
				// FlyResource is a UTF-8 string and remains null if tag 1 is not present.
				this.FlyResource = ByteHelper.ReadUTF8String(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: FlyResource");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 2) {
				// Tags 2, 5 and 7 are read with ReadBool, so FlyLockTarget, IsArriveHit and
				// FlyPiercing default to false when missing.
				this.FlyLockTarget = ByteHelper.ReadBool(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: FlyLockTarget");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 3) {
				this.SelectCamp = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: SelectCamp");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 4) {
				// collisionType is read with ReadByte, the same reader used for tags, so its
				// stored value lies between 0 and 255.
				this.collisionType = ByteHelper.ReadByte(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: collisionType");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 5) {
				this.IsArriveHit = ByteHelper.ReadBool(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: IsArriveHit");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 6) {
				this.FlyObjRadius = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: FlyObjRadius");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 7) {
				this.FlyPiercing = ByteHelper.ReadBool(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: FlyPiercing");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 8) {
				// PierceCount is read independently of FlyPiercing, and nothing here ties the two
				// together.
				this.PierceCount = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: PierceCount");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 9) {
				this.FlySpeed = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: FlySpeed");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 10) {
				this.FlyMaxRange = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: FlyMaxRange");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 11) {
				this.vg = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: vg");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes after tag 11 come from a tag that no block accepted, and they cause
			// the whole record to be rejected.
			if (position < end)
			{
				throw new Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
	
}

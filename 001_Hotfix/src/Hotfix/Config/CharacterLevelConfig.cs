/*
 * Defines a level record for characters that carries two integer keys, Id and Id2, read from tags
 * 0 and 1, along with its Config-marked category built on ACategory2. Init decodes one record from
 * the shared buffer. A length prefix fixes where the record ends, and tagged values then fill
 * fields for tags 0 through 15. Each tag is optional, but none is revisited once a later tag has
 * been handled.
 */
using System;

namespace Hotfix.Config
{
	/// <summary>
	/// The body is empty, so all lookup behaviour comes from ACategory2 with CharacterLevelConfig
	/// as its element.
	/// </summary>
	[Config]
	public class CharacterLevelConfigCategory : ACategory2<CharacterLevelConfig>
	{
    }
	public class CharacterLevelConfig: IConfig2
	{
		public int Id { get; set; }
		public int Id2 { get; set; }
		public int[] upgrade_cost;
		public int[] unlock_way;
		public string model;
		public short radius;
		public short height;
		public int speed;
		public int attack;
		public int hp;
		public int defense;
		public bool isExplosioned;
		public int crit_gl;
		public int Headshot_gl;
		public int[] skills;
		public int power;
		public void Init(byte[] data, ref int position)
		{
			// end is absolute: it is position after the length plus that length, so a length of 40
			// with position 200 afterwards yields end 240.
			int total = ByteHelper.ReadInt(data, ref position);
			int end = total + position;
			// A non-positive length yields a record with Id and Id2 both 0 and every other field
			// at its default.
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
				// The next tag is read only while bytes remain, so a record that ends right after
				// a value never reads past end.
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 1) {
				// Id2 is read only if tag 1 follows tag 0 or is the first tag; otherwise it stays
				// 0.
				this.Id2 = ByteHelper.ReadInt(data, ref position);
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
			if (b == 2) {
				this.upgrade_cost = ByteHelper.ReadIntArray(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: upgrade_cost");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 3) {
				this.unlock_way = ByteHelper.ReadIntArray(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: unlock_way");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 4) {
				this.model = ByteHelper.ReadUTF8String(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: model");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 5) {
				// radius and height are read with ReadShort, so their stored values fit the signed
				// 16-bit range.
				this.radius = ByteHelper.ReadShort(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: radius");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 6) {
				this.height = ByteHelper.ReadShort(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: height");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 7) {
				this.speed = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: speed");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 8) {
				this.attack = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: attack");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 9) {
				this.hp = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: hp");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 10) {
				this.defense = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: defense");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 11) {
				// isExplosioned uses ReadBool, and an absent tag 11 leaves it false.
				this.isExplosioned = ByteHelper.ReadBool(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: isExplosioned");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 12) {
				this.crit_gl = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: crit_gl");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 13) {
				this.Headshot_gl = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: Headshot_gl");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 14) {
				// skills, like upgrade_cost and unlock_way, stays null when its tag is missing, so
				// code reading it must handle null.
				this.skills = ByteHelper.ReadIntArray(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: skills");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 15) {
				this.power = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: power");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes here mean the last tag read matched none of 0 to 15 in order. An
			// example is tag 8 arriving after tag 9, which causes the record to be rejected.
			if (position < end)
			{
				throw new Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
	
}

/*
 * Decodes one character record from a byte buffer into public fields through Init, advancing the
 * caller's shared position past it. The record is a length followed by pairs of a one-byte tag and
 * a value. Tags 0 to 13 are tested once each in rising order, and each matched tag fills its field
 * and then reads the next tag. A tag may be skipped, leaving its field at the default, but a tag
 * lower than one already handled is never matched again.
 */
using System;

namespace Hotfix.Config
{
	public class CharacterConfig: IConfig
	{
		public int Id { get; set; }
		public int cId;
		public int lv;
		public int ctype;
		public int typeLv;
		public int angle;
		public int[] trapGroup;
		public string AI;
		public int viewRadius;
		public int patrolRadius;
		public int trackRadius;
		public int remoteRadius;
		public int[] roam;
		public int dropId;
		public void Init(byte[] data, ref int position)
		{
			// The length counts what follows it, so end is an absolute offset: a length of 30 read
			// with position left at 100 gives end 130.
			int total = ByteHelper.ReadInt(data, ref position);
			int end = total + position;
			// A length of zero or less leaves every field at its default and consumes only the
			// length itself.
			if (position >= end)
			{
				return;
			}
			//index
			byte b = ByteHelper.ReadByte(data, ref position);
			if (b == 0) {
				this.Id = ByteHelper.ReadInt(data, ref position);
				// Ending exactly at end right after a value is the normal finish, and later fields
				// keep their defaults.
				if (position == end)
				{
					return;
				}
				// Going past end means a value overran the declared length, so parsing stops with
				// an exception instead of reading into the next record.
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name);
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			// Each block runs only if the current tag matches. A record holding tags 0, 3 and 13
			// skips blocks 1, 2 and 4 to 12, because b stays 3 and then 13.
			if (b == 1) {
				this.cId = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: cId");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 2) {
				this.lv = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: lv");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 3) {
				this.ctype = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: ctype");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 4) {
				this.typeLv = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: typeLv");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 5) {
				this.angle = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: angle");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 6) {
				// trapGroup and roam, like AI, stay null when their tags are absent.
				this.trapGroup = ByteHelper.ReadIntArray(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: trapGroup");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 7) {
				this.AI = ByteHelper.ReadUTF8String(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: AI");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 8) {
				this.viewRadius = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: viewRadius");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 9) {
				this.patrolRadius = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: patrolRadius");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 10) {
				this.trackRadius = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: trackRadius");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 11) {
				this.remoteRadius = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: remoteRadius");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 12) {
				this.roam = ByteHelper.ReadIntArray(data,ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: roam");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			if (b == 13) {
				this.dropId = ByteHelper.ReadInt(data, ref position);
				if (position == end)
				{
					return;
				}
				if (position > end)
				{
					throw new Exception("解析错误: " + this.GetType().Name +",字段: dropId");
				}
				b = ByteHelper.ReadByte(data, ref position);
			}
			// Bytes left here mean a tag that no block accepted, such as 5 followed by 2, since no
			// later block tests for 2.
			if (position < end)
			{
				throw new Exception("解析错误: " + this.GetType().Name);
			}
		}
	}
	
}

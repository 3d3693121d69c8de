/*
 * Declares the guild position-limit category and its row type. Init reads a length prefix, then
 * matches one-byte tags 0 to 5 in ascending order, reading each matched value and then the next
 * tag. It returns as soon as position reaches the record end and throws if a value overruns the
 * end or bytes are left over. The row's list field is read as a List<int>.
 */
namespace Hotfix.Config
{
	using System;
	using System.Collections.Generic;
	using Generator.Config;

	[ConfigAttribute]
	public class GuildLimitConfigCategory : ACategory<GuildLimitConfig>
	{
	}

	public class GuildLimitConfig : IConfig
	{
		public int jieji;	//公会职务
		public int type;	//职务类型(1.会长-1人，2.副会长-5人，3.长老-15，4.精英-80人，5.成员-300)
		public int maxCount;	//类型上限
		public int minGx;	//贡献下限(多少贡献职务才得以登陆)
		public List<int> funcs;	//能执行操作
		public int Id { get; set; }


		//解析自定义类型
		public void Init(byte[] data, ref int position)
		{
			int len = ByteHelper.ReadInt(data, ref position);
			int end = position + len;
			// A length of zero or less yields a row with Id 0 and every other field at its
			// default, with position just after the length.
			if (position >= end) return;

			byte _tag_ = ByteHelper.ReadByte(data,ref position);
			if (_tag_ == 0)
			{
				this.Id = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name);
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 1)
			{
				this.jieji = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: jieji");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 2)
			{
				this.type = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: type");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 3)
			{
				this.maxCount = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: maxCount");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 4)
			{
				this.minGx = ByteHelper.ReadInt(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: minGx");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			if (_tag_ == 5)
			{
				// funcs is filled by ReadIntList; it stays null when the record has no tag 5.
				this.funcs = ByteHelper.ReadIntList(data, ref position);
				if (position == end) return;
				if (position > end) throw new Exception("解析错误: " + this.GetType().Name + ",字段: funcs");
				_tag_ = ByteHelper.ReadByte(data, ref position);
			}
			// Reaching here with position before end means a tag arrived out of order or above 5;
			// the record is rejected.
			if (position < end) throw new Exception("解析错误: " + this.GetType().Name);
		}
		
	
	}
}

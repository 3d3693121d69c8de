/*
 * Holds a two-key config record (Id and Id2) whose fields are filled from a tagged binary buffer.
 * Init reads a length prefix and then tag/value pairs, expecting tags 0 to 7 in ascending order.
 * Each tag is optional, and an absent one leaves its field unchanged. Strings go through
 * ReadUTF8String and triggerEvent goes through ReadStringArray, both advancing the same cursor.
 */
using System;

namespace Hotfix.Config
{
	public class TalkConfig: IConfig2
	{
		public int Id { get; set; }
		public int Id2 { get; set; }
		public int NPCID;
		public string NPCName;
		public int npcid;
		public bool isClose;
		public string[] triggerEvent;
		public string content;
		public void Init(byte[] data, ref int position)
		{
			int length = ByteHelper.ReadInt(data, ref position);
			// end marks where this record stops in the shared buffer, and every field read is
			// checked against it.
			long end = position + length;
			if (position >= end)
				return;
			byte t = ByteHelper.ReadByte(data, ref position);
			if (t == 0)
			{
							this.Id = ByteHelper.ReadInt(data, ref position);
							// Reaching end exactly means the record is complete, so later fields
							// keep their values. Overshooting it throws, naming only the type for
							// Id and Id2 and also the field for the rest.
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name);
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 1)
			{
							this.Id2 = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name);
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 2)
			{
							this.NPCID = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: NPCID");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 3)
			{
							this.NPCName = ByteHelper.ReadUTF8String(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: NPCName");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 4)
			{
							this.npcid = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: npcid");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 5)
			{
							this.isClose = ByteHelper.ReadBool(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: isClose");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 6)
			{
							this.triggerEvent = ByteHelper.ReadStringArray(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: triggerEvent");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 7)
			{
							// Example: a record holding only tags 0, 1 and 7 sets Id and Id2,
							// falls past tests 2 to 6, reads content here and returns at end.
							this.content = ByteHelper.ReadUTF8String(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: content");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (position < end)
				throw new System.Exception("解析错误: " + this.GetType().Name);
		}
	}
}

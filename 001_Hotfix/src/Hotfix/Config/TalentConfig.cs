/*
 * Holds a config record whose five fields are filled from a tagged binary buffer. Init reads a
 * length prefix, then tag/value pairs that must appear with tags 0 to 4 in ascending order. A
 * missing tag leaves its field untouched. Reading stops as soon as the shared cursor reaches the
 * record's end, so the caller can read the next record straight after.
 */
namespace Hotfix.Config
{
    public class TalentConfig: IConfig
    {
        public int Id { get; set; }
		public int SelectCamp;
		public int targetId;
		public bool isOnce;
		public int skillId;
        public void Init(byte[] data, ref int position)
        {
            int length = ByteHelper.ReadInt(data, ref position);
			long end = position + length;
			// A length of zero or less reads nothing and leaves the cursor just past the prefix.
			if (position >= end)
				return;
			byte t = ByteHelper.ReadByte(data, ref position);
			if (t == 0)
			{
							this.Id = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name);
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 1)
			{
							this.SelectCamp = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: SelectCamp");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 2)
			{
							this.targetId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: targetId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 3)
			{
							this.isOnce = ByteHelper.ReadBool(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: isOnce");
				t = ByteHelper.ReadByte(data, ref position);
			}
			if (t == 4)
			{
							this.skillId = ByteHelper.ReadInt(data, ref position);
							if (position == end)
								return;
							if (position > end)
								throw new System.Exception("解析错误: " + this.GetType().Name + ",字段: skillId");
				t = ByteHelper.ReadByte(data, ref position);
			}
			// Leftover bytes mean a tag was unknown or came out of order, because each tag is
			// tested only once.
			if (position < end)
				throw new System.Exception("解析错误: " + this.GetType().Name);
        }
	}
}

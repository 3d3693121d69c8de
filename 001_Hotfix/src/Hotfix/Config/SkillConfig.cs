/*
 * Defines table rows for skills, skill events, skill groups, skill levels and stories, together
 * with empty category classes marked [Config]. Each row class fills itself from a byte buffer in
 * its Init. Every Init reads a length prefix and then moves a cursor through tagged fields: a
 * one-byte field index followed by the value, read through ByteHelper. The field blocks are tested
 * in ascending index order, so a record may leave fields out but must list the ones it has in that
 * order. Each Init advances the caller's position by ref, so a caller can decode records one after
 * another from a single buffer.
 */
using System;
using System.Collections.Generic;
using Hotfix;
namespace Hotfix.Config
{
    /// <summary>
    /// One skill row keyed by Id and Id2 through IConfig2. Its public fields are plain data filled
    /// only by Init below. Any field whose index the record leaves out keeps its default: 0 for
    /// numbers, false for bools, and null for strings, arrays and the list.
    /// </summary>
    public class SkillConfig: IConfig2
    {
        /// <summary>
        /// Read with ReadByte, the same reader used for the field indices, which is why this field
        /// is a byte while the other numeric scalars are int.
        /// </summary>
        public byte skillType;
		public bool Instant;
		public string action;
		public int TotalTime;
		public int countLimit;
		/// <summary>
		/// Like every array field here, CD comes from ReadIntArray and stays null, not empty, when
		/// index 7 is missing from the record, so code reading it has to allow for null.
		/// </summary>
		public int[] CD;
		public int useType;
		public int useDis;
		public bool isMoveCast;
		public int[] continuous;
		public int endType;
		public int TriggerType;
		public int[] TriggerParams;
		public int[] trigger_gl;
		public int TargetConditionType;
		public int TriggerEventID;
		public int SelectCamp;
		public int[] TargetCategory;
		public int atkType;
		public int[] areaShape;
		public int[] aoeOffset;
		public int AoeCamp;
		public int[] BuffID;
		/// <summary>
		/// The only list-typed field in the file; it is filled by ReadIntList at index 25 instead
		/// of ReadIntArray, so changing its declared type also means changing that reader call.
		/// </summary>
		public List<int> removeBuffs;
		public int AbsorbPercent;
		public int[] TrapIDs;
		public int[] TrapOffset;
		public int SummonID;
		public int SummonLifeTime;
		public int SummonAbsorb;
		public int PropertyType;
		public int[] PhyBasicValue;
		public int[] Phy_XS;
		public int[] Displacement;
		public int DisplacementTargetLevel;
		public int HitFx;
		public int explosion_gl;
		public int HitSound;
		public int[] hitEffect;
		public int hitEffectFx;
        /// <summary>
        /// Id is decoded from field index 0 and Id2 from index 1; every data field of this class
        /// comes after them in the stream.
        /// </summary>
        public int Id { get; set; }
		public int Id2 { get; set; }

        /// <summary>
        /// Decodes one record from data starting at position and leaves position just past the
        /// bytes it read. The record is a length followed by index/value pairs. The method returns
        /// as soon as the cursor lands exactly on the record's end. It throws when a value runs
        /// past that end, and it throws at the end when bytes remain that no block consumed.
        /// </summary>
        public void Init(byte[] data, ref int position)
        {
            // total is the byte count of the record body after this length field; every check
            // below measures against it.
            int total = ByteHelper.ReadInt(data, ref position);
            // endIndex is an absolute offset into data, one past the last body byte. Example: if
            // position is 20 after the length and total is 6, the body occupies offsets 20 to 25
            // and endIndex is 26.
            int endIndex = position + total;
            // A zero or negative total means an empty record. The method returns with every field
            // at its default and position just past the length, so the next record is read from
            // there.
            if (position >= endIndex)
            {
                return;
            }
            
            // The first field index. Each block below tests this one variable and, after reading
            // its value, loads the next index into it, so control falls from block to block with
            // the index acting as a cursor.
            byte Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);

            // A block runs only when the current index equals its number. An index smaller than
            // one already passed therefore matches nothing further, and its value is left for the
            // final check to catch.
            if (Pb_fieldIndex == 0)
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                // Landing exactly on endIndex means the record ended with this value, so every
                // later field keeps its default.
                if (position == endIndex)
                {
                    return;
                }
                // Overshooting endIndex means this value ran past the declared length. The record
                // is rejected; for Id and Id2 the message names only the type, not the field.
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                // The two checks above guarantee that at least one body byte remains, so the next
                // index is read from inside this record.
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
			
			// Id2 is optional in the stream like any other field. A record that skips index 1 goes
			// straight from Id to index 2 or later.
			if (Pb_fieldIndex == 1)
            {
                this.Id2 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // From here on, each block adds the field name to its exception message, so a failed
            // load points at the field whose value overran.
            if (Pb_fieldIndex == 2)
            {
                this.skillType = ByteHelper.ReadByte(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: skillType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 3)
            {
                // Bools come from ReadBool. The end-of-record checks work the same whatever number
                // of bytes that reader consumes.
                this.Instant = ByteHelper.ReadBool(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Instant");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 4)
            {
                // action is a string field; when index 4 is absent it stays null rather than an
                // empty string.
                this.action = ByteHelper.ReadUTF8String(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: action");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 5)
            {
                this.TotalTime = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TotalTime");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 6)
            {
                this.countLimit = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: countLimit");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 7)
            {
                // The numbers in these conditions are the tags stored in the data. Inserting a
                // block in the middle or renumbering one shifts every later field and misreads
                // existing records.
                this.CD = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: CD");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 8)
            {
                this.useType = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: useType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // useDis is index 9; blocks 8 and 9 are both plain ints, so a record that holds only
            // one of them still decodes, because the missing block is simply skipped.
            if (Pb_fieldIndex == 9)
            {
                this.useDis = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: useDis");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 10)
            {
                this.isMoveCast = ByteHelper.ReadBool(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: isMoveCast");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // continuous at index 11 is an int array; when it is present, the reader determines
            // how far the cursor moves, and the overshoot check below still guards the record
            // boundary.
            if (Pb_fieldIndex == 11)
            {
                this.continuous = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: continuous");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 12)
            {
                this.endType = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: endType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // TriggerType, TriggerParams and trigger_gl occupy indices 13 to 15 in that order; a
            // record giving trigger_gl before TriggerType would misparse, because 13 cannot match
            // once block 15 has passed.
            if (Pb_fieldIndex == 13)
            {
                this.TriggerType = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TriggerType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 14)
            {
                this.TriggerParams = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TriggerParams");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 15)
            {
                this.trigger_gl = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: trigger_gl");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 16)
            {
                this.TargetConditionType = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TargetConditionType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // TriggerEventID at index 17 is a single int, separate from the array-valued trigger
            // fields before it.
            if (Pb_fieldIndex == 17)
            {
                this.TriggerEventID = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TriggerEventID");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 18)
            {
                this.SelectCamp = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: SelectCamp");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 19)
            {
                this.TargetCategory = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TargetCategory");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 20)
            {
                this.atkType = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: atkType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // areaShape and aoeOffset at indices 21 and 22 are both arrays; if either is absent it
            // stays null and the other can still be read.
            if (Pb_fieldIndex == 21)
            {
                this.areaShape = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: areaShape");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 22)
            {
                this.aoeOffset = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: aoeOffset");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 23)
            {
                this.AoeCamp = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: AoeCamp");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // BuffID is decoded as an int array at index 24, while removeBuffs in the next block
            // uses the list reader.
            if (Pb_fieldIndex == 24)
            {
                this.BuffID = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: BuffID");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 25)
            {
                // The only block calling ReadIntList; this reader must match the List<int> type
                // declared for removeBuffs.
                this.removeBuffs = ByteHelper.ReadIntList(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: removeBuffs");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 26)
            {
                this.AbsorbPercent = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: AbsorbPercent");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // TrapIDs and TrapOffset at indices 27 and 28 are read independently as int arrays;
            // nothing in this method ties their lengths together.
            if (Pb_fieldIndex == 27)
            {
                this.TrapIDs = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TrapIDs");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 28)
            {
                this.TrapOffset = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TrapOffset");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // The three summon fields occupy indices 29 to 31 as plain ints.
            if (Pb_fieldIndex == 29)
            {
                this.SummonID = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: SummonID");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 30)
            {
                this.SummonLifeTime = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: SummonLifeTime");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 31)
            {
                this.SummonAbsorb = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: SummonAbsorb");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 32)
            {
                this.PropertyType = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: PropertyType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // PhyBasicValue and Phy_XS at indices 33 and 34 are separate int arrays read one after
            // the other.
            if (Pb_fieldIndex == 33)
            {
                this.PhyBasicValue = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: PhyBasicValue");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 34)
            {
                this.Phy_XS = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Phy_XS");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // Displacement at index 35 is an array, and DisplacementTargetLevel at index 36 is a
            // single int.
            if (Pb_fieldIndex == 35)
            {
                this.Displacement = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Displacement");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 36)
            {
                this.DisplacementTargetLevel = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: DisplacementTargetLevel");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 37)
            {
                this.HitFx = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: HitFx");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // explosion_gl sits at index 38, between HitFx and HitSound; its position in this
            // chain, not its name, decides which stored value it receives.
            if (Pb_fieldIndex == 38)
            {
                this.explosion_gl = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: explosion_gl");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 39)
            {
                this.HitSound = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: HitSound");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 40)
            {
                this.hitEffect = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: hitEffect");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // Index 41 is the highest this class accepts. An index of 42 or more, or a repeated
            // one, is read but matched by no block.
            if (Pb_fieldIndex == 41)
            {
                this.hitEffectFx = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: hitEffectFx");
                }
                // Any index read here matches no block, and the check below throws if the record
                // still has bytes after it.
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            

            // Reached when the current index matched no remaining block. Leftover bytes then mean
            // unknown or out-of-order fields. Example: indices 2, 5, 3 read skillType and
            // TotalTime, then 3 matches nothing after block 5, so the unread Instant bytes keep
            // position below endIndex and this check throws.
            if (position < endIndex)
            {
                throw new Exception($"解析错误: {this.GetType().Name}");
            }
        }
    }

	/// <summary>
	/// Category for SkillEventConfig rows; it adds no members to ACategory2. Like the other
	/// ACategory2 categories here it pairs with a row type implementing IConfig2, while
	/// SkillLevelConfigCategory, whose rows implement IConfig, uses ACategory.
	/// </summary>
	[Config]
    public class SkillEventConfigCategory: ACategory2<SkillEventConfig>
    {
    }

    /// <summary>
    /// One skill event row keyed by Id and Id2. Its Init follows the same tagged layout as
    /// SkillConfig, with indices 0 to 9.
    /// </summary>
    public class SkillEventConfig: IConfig2
    {
        public int TriggerTime;
		public bool isRepeat;
		public string EventType;
		public int Param1;
		public int Param2;
		public int Param3;
		public int Param4;
		public int[] array1;
        public int Id { get; set; }
		public int Id2 { get; set; }

        public void Init(byte[] data, ref int position)
        {
            // Same length-prefix framing as the other Init methods: the body is total bytes long
            // and is parsed against endIndex.
            int total = ByteHelper.ReadInt(data, ref position);
            int endIndex = position + total;
            // A zero or negative length returns at once, leaving every field at its default.
            if (position >= endIndex)
            {
                return;
            }
            
            byte Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);

            // Index 0 carries Id; a record that starts with index 1 or higher skips this block and
            // leaves Id at 0.
            if (Pb_fieldIndex == 0)
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
			
			// Index 1 carries the second key.
			if (Pb_fieldIndex == 1)
            {
                this.Id2 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // TriggerTime is index 2, the first data field after the two keys.
            if (Pb_fieldIndex == 2)
            {
                this.TriggerTime = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: TriggerTime");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // isRepeat is read with ReadBool at index 3.
            if (Pb_fieldIndex == 3)
            {
                this.isRepeat = ByteHelper.ReadBool(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: isRepeat");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // EventType is read as a UTF-8 string and stays null when index 4 is missing.
            if (Pb_fieldIndex == 4)
            {
                this.EventType = ByteHelper.ReadUTF8String(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: EventType");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // Param1 to Param4 occupy indices 5 to 8 in order, each an int that stays 0 when
            // skipped.
            if (Pb_fieldIndex == 5)
            {
                this.Param1 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Param1");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 6)
            {
                this.Param2 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Param2");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 7)
            {
                this.Param3 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Param3");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 8)
            {
                this.Param4 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Param4");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // array1 is the last field, index 9, read as an int array.
            if (Pb_fieldIndex == 9)
            {
                this.array1 = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: array1");
                }
                // An index read here can only be 10 or more, which no block handles.
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            

            // Any index above 9, or one that breaks ascending order, leaves bytes behind and lands
            // here.
            if (position < endIndex)
            {
                throw new Exception($"解析错误: {this.GetType().Name}");
            }
        }
    }

	/// <summary>
	/// Category for SkillGroupConfig rows; the class adds nothing to its ACategory2 base.
	/// </summary>
	[Config]
    public class SkillGroupConfigCategory: ACategory2<SkillGroupConfig>
    {
    }

    /// <summary>
    /// Skill group row holding a description, ParentID and Priority, decoded from indices 2 to 4
    /// after the two keys.
    /// </summary>
    public class SkillGroupConfig: IConfig2
    {
        public string des;
		public int ParentID;
		public int Priority;
        public int Id { get; set; }
		public int Id2 { get; set; }

        /// <summary>
        /// A full record holds indices 0 through 4, and it may stop after any of them.
        /// </summary>
        public void Init(byte[] data, ref int position)
        {
            int total = ByteHelper.ReadInt(data, ref position);
            int endIndex = position + total;
            // An empty or negative-length body leaves des null and both ints 0.
            if (position >= endIndex)
            {
                return;
            }
            
            byte Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);

            // Index 0 carries Id, read before any data field.
            if (Pb_fieldIndex == 0)
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
			
			// Index 1 carries Id2; without it the record moves on to index 2.
			if (Pb_fieldIndex == 1)
            {
                this.Id2 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // des is the first data field. If the record ends right after it, ParentID and
            // Priority remain 0.
            if (Pb_fieldIndex == 2)
            {
                this.des = ByteHelper.ReadUTF8String(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: des");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // ParentID is read as a plain int at index 3.
            if (Pb_fieldIndex == 3)
            {
                this.ParentID = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: ParentID");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // Priority is index 4, the last one this class accepts.
            if (Pb_fieldIndex == 4)
            {
                this.Priority = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: Priority");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            

            // Indices above 4, or out-of-order ones, leave unread bytes and are rejected here.
            if (position < endIndex)
            {
                throw new Exception($"解析错误: {this.GetType().Name}");
            }
        }
    }

	/// <summary>
	/// Category for SkillLevelConfig; it is the only category whose row type implements IConfig,
	/// and it uses ACategory instead of ACategory2.
	/// </summary>
	[Config]
    public class SkillLevelConfigCategory: ACategory<SkillLevelConfig>
    {
    }

    /// <summary>
    /// Level row keyed by Id alone through IConfig. Because there is no Id2, its indices sit one
    /// lower than in the IConfig2 rows: exp1 is index 1, not 2.
    /// </summary>
    public class SkillLevelConfig: IConfig
    {
        public int exp1;
		public int exp2;
		public int exp3;
        public int Id { get; set; }

        /// <summary>
        /// Decodes the same framing as the other Init methods, but accepts indices 0 to 3 only.
        /// </summary>
        public void Init(byte[] data, ref int position)
        {
            int total = ByteHelper.ReadInt(data, ref position);
            int endIndex = position + total;
            // An empty or negative-length body returns with Id and all three exp values at 0.
            if (position >= endIndex)
            {
                return;
            }
            
            byte Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);

            // Index 0 carries Id; this class has no second key block after it.
            if (Pb_fieldIndex == 0)
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
			
            // Index 1 here is exp1 because there is no Id2 block. A block copied from an IConfig2
            // class without renumbering would read a key into a data field.
            if (Pb_fieldIndex == 1)
            {
                this.exp1 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: exp1");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // exp2 is index 2.
            if (Pb_fieldIndex == 2)
            {
                this.exp2 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: exp2");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // exp3 is index 3, the highest this class accepts.
            if (Pb_fieldIndex == 3)
            {
                this.exp3 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: exp3");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            

            // Any index above 3 leaves unread bytes and throws here.
            if (position < endIndex)
            {
                throw new Exception($"解析错误: {this.GetType().Name}");
            }
        }
    }

	/// <summary>
	/// Story row keyed by Id and Id2. triggerEvent, talks and tips are the file's only string-array
	/// fields, decoded by ReadStringArray.
	/// </summary>
	public class StoryConfig: IConfig2
    {
        public string storyName;
		public string bg;
		public int[] trigger;
		public int[] preCondition;
		public int npcid;
		public int index;
		public bool IsShowTop;
		public bool IsShowTip;
		public bool skip;
		public string[] triggerEvent;
		public string[] talks;
		public string[] tips;
        public int Id { get; set; }
		public int Id2 { get; set; }

        /// <summary>
        /// Decodes indices 0 to 13 with the same length-prefixed, ascending-index layout as the
        /// other Init methods.
        /// </summary>
        public void Init(byte[] data, ref int position)
        {
            int total = ByteHelper.ReadInt(data, ref position);
            int endIndex = position + total;
            // A zero or negative length returns with all strings and arrays null and all flags
            // false.
            if (position >= endIndex)
            {
                return;
            }
            
            byte Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);

            // Index 0 carries Id.
            if (Pb_fieldIndex == 0)
            {
                this.Id = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
			
			// Index 1 carries Id2.
			if (Pb_fieldIndex == 1)
            {
                this.Id2 = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                    return;
                }
                if (position > endIndex)
                {
                    throw new Exception($"解析错误: {this.GetType().Name}");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // storyName and bg at indices 2 and 3 are both UTF-8 strings, null when absent.
            if (Pb_fieldIndex == 2)
            {
                this.storyName = ByteHelper.ReadUTF8String(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: storyName");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 3)
            {
                this.bg = ByteHelper.ReadUTF8String(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: bg");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // trigger and preCondition at indices 4 and 5 are int arrays, null when absent.
            if (Pb_fieldIndex == 4)
            {
                this.trigger = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: trigger");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 5)
            {
                this.preCondition = ByteHelper.ReadIntArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: preCondition");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // npcid and index at indices 6 and 7 are plain ints.
            if (Pb_fieldIndex == 6)
            {
                this.npcid = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: npcid");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 7)
            {
                this.index = ByteHelper.ReadInt(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: index");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            // The three flags IsShowTop, IsShowTip and skip occupy indices 8 to 10 and default to
            // false when skipped.
            if (Pb_fieldIndex == 8)
            {
                this.IsShowTop = ByteHelper.ReadBool(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: IsShowTop");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 9)
            {
                this.IsShowTip = ByteHelper.ReadBool(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: IsShowTip");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 10)
            {
                this.skip = ByteHelper.ReadBool(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: skip");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 11)
            {
                // ReadStringArray fills triggerEvent. talks and tips below use the same reader,
                // and each stays null when its index is missing.
                this.triggerEvent = ByteHelper.ReadStringArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: triggerEvent");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 12)
            {
                this.talks = ByteHelper.ReadStringArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: talks");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            
            if (Pb_fieldIndex == 13)
            {
                // tips is index 13, the highest this class accepts.
                this.tips = ByteHelper.ReadStringArray(data, ref position);
                if (position == endIndex)
                {
                	return;
                }
                if (position > endIndex)
                {
                	throw new Exception($"解析错误: {this.GetType().Name},字段: tips");
                }
                Pb_fieldIndex = ByteHelper.ReadByte(data, ref position);
            }
            

            // Indices above 13, or out-of-order ones, leave unread bytes and land here.
            if (position < endIndex)
            {
                throw new Exception($"解析错误: {this.GetType().Name}");
            }
        }
    }

    /// <summary>
    /// Category for TalentConfig rows with no added members; it uses the same ACategory base as
    /// SkillLevelConfigCategory.
    /// </summary>
    [Config]
    public class TalentConfigCategory: ACategory<TalentConfig>
    {
    }
}

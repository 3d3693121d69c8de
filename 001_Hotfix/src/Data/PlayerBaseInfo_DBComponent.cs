/*
 * Holds one player's stored profile, a name string plus int, long and bool values, and converts it
 * to and from protobuf wire format by hand. WriteTo writes each non-default field in ascending
 * field-number order, and CalculateSize must report exactly the bytes WriteTo produces. MergeFrom
 * reads tags until the input ends, assigns the matching property and skips anything else. The
 * field numbers have gaps, and tags grow from one byte to two once the field number passes 15,
 * which both the writer and the sizer hard-code. Parser obtains instances from MessagePool, and
 * Disposer returns every field to its default.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
namespace Data
{
    //玩家基础数据
    public class PlayerBaseInfo_DBComponent : IMessage
    {
        /// <summary>
        /// Shared static parser. Its factory casts whatever MessagePool.Instance.Fetch returns for
        /// this type instead of calling a constructor, so the object that input is merged into
        /// comes from the pool.
        /// </summary>
        public static MessageParser<PlayerBaseInfo_DBComponent> Parser =>
            _parser;

        private static readonly MessageParser<PlayerBaseInfo_DBComponent> _parser =
            new MessageParser<PlayerBaseInfo_DBComponent>(() =>
            {
                return (PlayerBaseInfo_DBComponent) MessagePool.Instance.Fetch(
                    typeof(PlayerBaseInfo_DBComponent));
            });

        //玩家名字
        private string name_ = "";

        public string Name
        {
            get { return name_; }
            // A null assignment is stored as an empty string, so the Name.Length checks in WriteTo
            // and CalculateSize never meet null. An empty name is omitted from the output and
            // reads back as empty.
            set { name_ = value ?? ""; }
        }

        //玩家性别此处(0：男 1：女)
        private int sex_;

        public int Sex
        {
            get { return sex_; }
            set { sex_ = value; }
        }

        //玩家出生地cityid
        private int homeCityid_;

        /// <summary>
        /// This is an int while Cityid is a long, and both travel as varints. Changing either one's
        /// C# type means changing its Write, Compute and Read calls to match.
        /// </summary>
        public int HomeCityid
        {
            get { return homeCityid_; }
            set { homeCityid_ = value; }
        }

        //玩家所在城市cityid
        private long cityid_;

        public long Cityid
        {
            get { return cityid_; }
            set { cityid_ = value; }
        }

        //玩家角色ID
        private long playerid_;

        public long Playerid
        {
            get { return playerid_; }
            set { playerid_ = value; }
        }

        //金币数量
        private long gold_;

        public long Gold
        {
            get { return gold_; }
            set { gold_ = value; }
        }

        //钻石数量
        private long diamond_;

        public long Diamond
        {
            get { return diamond_; }
            set { diamond_ = value; }
        }

        //体力
        private int tili_;

        public int Tili
        {
            get { return tili_; }
            set { tili_ = value; }
        }

        //玩家等级
        private int lv_;

        /// <summary>
        /// Field 13 has tag 104, the highest one-byte tag in this class. Fields 9 to 12 have no
        /// member here, so their tags fall to SkipLastField on read.
        /// </summary>
        public int Lv
        {
            get { return lv_; }
            set { lv_ = value; }
        }

        //当前引导的ID
        private int guidanceId_;

        /// <summary>
        /// Field 18 has tag 144, the first tag that needs two bytes. 144 encodes as varint bytes
        /// 144, 1: the low seven bits are 16, which becomes 144 with the continuation bit set, and
        /// 144 &gt;&gt; 7 is 1. Hence WriteRawTag(144, 1) and the 2 added in CalculateSize.
        /// </summary>
        public int GuidanceId
        {
            get { return guidanceId_; }
            set { guidanceId_ = value; }
        }

        //玩家经验
        private int exp_;

        public int Exp
        {
            get { return exp_; }
            set { exp_ = value; }
        }

        //每日免费次数
        private int heroFree_;

        public int HeroFree
        {
            get { return heroFree_; }
            set { heroFree_ = value; }
        }

        //每日免费次数
        private int skillFree_;

        public int SkillFree
        {
            get { return skillFree_; }
            set { skillFree_ = value; }
        }

        //每日刷新时间
        private long dayRefresh_;

        public long DayRefresh
        {
            get { return dayRefresh_; }
            set { dayRefresh_ = value; }
        }

        //每日英雄重置刷新
        private long heroFreeTime_;

        public long HeroFreeTime
        {
            get { return heroFreeTime_; }
            set { heroFreeTime_ = value; }
        }

        //每日金币重置刷新
        private long skillFreeTime_;

        public long SkillFreeTime
        {
            get { return skillFreeTime_; }
            set { skillFreeTime_ = value; }
        }

        //头像Id
        private int picId_;

        public int PicId
        {
            get { return picId_; }
            set { picId_ = value; }
        }

        //图标Id
        private int iconId_;

        public int IconId
        {
            get { return iconId_; }
            set { iconId_ = value; }
        }

        //玩家VIP等级
        private int vip_;

        /// <summary>
        /// Field 32 has tag 256 = 2 × 128, written as bytes 128, 2. The low seven bits are zero,
        /// but the continuation bit is still set.
        /// </summary>
        public int Vip
        {
            get { return vip_; }
            set { vip_ = value; }
        }

        //城堡等级
        private int castleLv_;

        public int CastleLv
        {
            get { return castleLv_; }
            set { castleLv_ = value; }
        }

        //购买体力次数
        private int psBuyCount_;

        public int PsBuyCount
        {
            get { return psBuyCount_; }
            set { psBuyCount_ = value; }
        }

        //体力刷新时间
        private long tiliRefresh_;

        public long TiliRefresh
        {
            get { return tiliRefresh_; }
            set { tiliRefresh_ = value; }
        }


        //公会ID
        private long guildId_;

        public long GuildId
        {
            get { return guildId_; }
            set { guildId_ = value; }
        }

        //离开公会时间
        private long leaveGuildTime_;

        public long LeaveGuildTime
        {
            get { return leaveGuildTime_; }
            set { leaveGuildTime_ = value; }
        }

        //当前关卡id
        private int curLevelId_;

        public int CurLevelId
        {
            get { return curLevelId_; }
            set { curLevelId_ = value; }
        }

        //当前层级index
        private int curLayerId_;

        public int CurLayerId
        {
            get { return curLayerId_; }
            set { curLayerId_ = value; }
        }

        //队伍是否通关
        private bool isPass_;

        /// <summary>
        /// Only true is written. False is the default and is omitted, so a false value and an
        /// absent field read back the same.
        /// </summary>
        public bool IsPass
        {
            get { return isPass_; }
            set { isPass_ = value; }
        }

        // 挂机时间
        private long gjTime_;

        public long GjTime
        {
            get { return gjTime_; }
            set { gjTime_ = value; }
        }

        // 钻石宝箱
        private long diamondBoxTime_;

        public long DiamondBoxTime
        {
            get { return diamondBoxTime_; }
            set { diamondBoxTime_ = value; }
        }

        private int diamondBoxCount_;

        public int DiamondBoxCount
        {
            get { return diamondBoxCount_; }
            set { diamondBoxCount_ = value; }
        }

        // 金币宝箱
        private long goldBoxTime_;

        public long GoldBoxTime
        {
            get { return goldBoxTime_; }
            set { goldBoxTime_ = value; }
        }

        private int goldBoxCount_;

        public int GoldBoxCount
        {
            get { return goldBoxCount_; }
            set { goldBoxCount_ = value; }
        }

        // 碎片宝箱
        private long chipBoxTime_;

        public long ChipBoxTime
        {
            get { return chipBoxTime_; }
            set { chipBoxTime_ = value; }
        }

        private int chipBoxCount_;

        /// <summary>
        /// Field 52 is the highest in the message. Its tag 416 = 3 × 128 + 32 is written as 160, 3,
        /// where 160 is 32 with the continuation bit.
        /// </summary>
        public int ChipBoxCount
        {
            get { return chipBoxCount_; }
            set { chipBoxCount_ = value; }
        }


        /// <summary>
        /// Writes fields in ascending field-number order and omits any that hold their default
        /// (empty string, zero or false). Each write is a pre-encoded tag followed by the value.
        /// Adding a field means adding a matching block here, in CalculateSize and in Disposer,
        /// plus a case in MergeFrom.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            // Tag 10 is field 1 with wire type 2 (length-delimited), so the string is written as a
            // byte-length prefix followed by its UTF-8 bytes.
            if (Name.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Name);
            }

            // Tag 16 is field 2 with wire type 0. Every numeric and bool field here uses wire type
            // 0, so each tag is its field number times 8.
            if (Sex != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(Sex);
            }

            if (HomeCityid != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(HomeCityid);
            }

            // An int64 varint takes 1 to 10 bytes. For example, a Cityid of 300 encodes as two
            // bytes after the one-byte tag.
            if (Cityid != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(Cityid);
            }

            if (Playerid != 0L)
            {
                output.WriteRawTag(40);
                output.WriteInt64(Playerid);
            }

            if (Gold != 0L)
            {
                output.WriteRawTag(48);
                output.WriteInt64(Gold);
            }

            if (Diamond != 0L)
            {
                output.WriteRawTag(56);
                output.WriteInt64(Diamond);
            }

            if (Tili != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(Tili);
            }

            if (Lv != 0)
            {
                output.WriteRawTag(104);
                output.WriteInt32(Lv);
            }

            if (GuidanceId != 0)
            {
                // From here on each tag needs two bytes. The pair is the varint form of the full
                // tag, which MergeFrom matches as a single number, here 144.
                output.WriteRawTag(144, 1);
                output.WriteInt32(GuidanceId);
            }

            if (Exp != 0)
            {
                output.WriteRawTag(192, 1);
                output.WriteInt32(Exp);
            }

            if (HeroFree != 0)
            {
                output.WriteRawTag(200, 1);
                output.WriteInt32(HeroFree);
            }

            if (SkillFree != 0)
            {
                output.WriteRawTag(208, 1);
                output.WriteInt32(SkillFree);
            }

            if (DayRefresh != 0L)
            {
                output.WriteRawTag(216, 1);
                output.WriteInt64(DayRefresh);
            }

            if (HeroFreeTime != 0L)
            {
                output.WriteRawTag(224, 1);
                output.WriteInt64(HeroFreeTime);
            }

            if (SkillFreeTime != 0L)
            {
                output.WriteRawTag(232, 1);
                output.WriteInt64(SkillFreeTime);
            }

            if (PicId != 0)
            {
                output.WriteRawTag(240, 1);
                output.WriteInt32(PicId);
            }

            if (IconId != 0)
            {
                output.WriteRawTag(248, 1);
                output.WriteInt32(IconId);
            }

            if (Vip != 0)
            {
                output.WriteRawTag(128, 2);
                output.WriteInt32(Vip);
            }

            if (CastleLv != 0)
            {
                // Field 37 has tag 296: 296 - 256 = 40, and 40 with the continuation bit is 168,
                // giving bytes 168, 2. Fields 33 to 36 have no member.
                output.WriteRawTag(168, 2);
                output.WriteInt32(CastleLv);
            }

            if (PsBuyCount != 0)
            {
                output.WriteRawTag(176, 2);
                output.WriteInt32(PsBuyCount);
            }

            if (TiliRefresh != 0L)
            {
                output.WriteRawTag(192, 2);
                output.WriteInt64(TiliRefresh);
            }

            if (GuildId != 0L)
            {
                output.WriteRawTag(200, 2);
                output.WriteInt64(GuildId);
            }

            if (LeaveGuildTime != 0L)
            {
                output.WriteRawTag(208, 2);
                output.WriteInt64(LeaveGuildTime);
            }

            if (CurLevelId != 0)
            {
                output.WriteRawTag(216, 2);
                output.WriteInt32(CurLevelId);
            }

            if (CurLayerId != 0)
            {
                output.WriteRawTag(224, 2);
                output.WriteInt32(CurLayerId);
            }

            // IsPass is tested directly, and WriteBool emits a single byte, 1 for true.
            if (IsPass)
            {
                output.WriteRawTag(232, 2);
                output.WriteBool(IsPass);
            }

            if (GjTime != 0L)
            {
                output.WriteRawTag(240, 2);
                output.WriteInt64(GjTime);
            }

            if (DiamondBoxTime != 0L)
            {
                output.WriteRawTag(248, 2);
                output.WriteInt64(DiamondBoxTime);
            }

            if (DiamondBoxCount != 0)
            {
                // Field 48 has tag 384 = 3 × 128, so the second tag byte is 3 from here to the
                // last field.
                output.WriteRawTag(128, 3);
                output.WriteInt32(DiamondBoxCount);
            }

            if (GoldBoxTime != 0L)
            {
                output.WriteRawTag(136, 3);
                output.WriteInt64(GoldBoxTime);
            }

            if (GoldBoxCount != 0)
            {
                output.WriteRawTag(144, 3);
                output.WriteInt32(GoldBoxCount);
            }

            if (ChipBoxTime != 0L)
            {
                output.WriteRawTag(152, 3);
                output.WriteInt64(ChipBoxTime);
            }

            if (ChipBoxCount != 0)
            {
                output.WriteRawTag(160, 3);
                output.WriteInt32(ChipBoxCount);
            }
        }

        /// <summary>
        /// Mirrors WriteTo field by field. Each present field adds the byte length of its tag, 1 or
        /// 2, plus the encoded size of its value, so a change to either method needs the same
        /// change in the other.
        /// </summary>
        public int CalculateSize()
        {
            int num = 0;
            if (Name.Length != 0)
            {
                // ComputeStringSize counts the length prefix as well as the UTF-8 bytes, so a
                // five-letter ASCII name gives 1 + (1 + 5) = 7.
                num += 1 + CodedOutputStream.ComputeStringSize(Name);
            }

            if (Sex != 0)
            {
                // A negative int32 is sign-extended to 64 bits and takes ten bytes, so Sex = -1
                // would add 1 + 10 = 11.
                num += 1 + CodedOutputStream.ComputeInt32Size(Sex);
            }

            if (HomeCityid != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(HomeCityid);
            }

            if (Cityid != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Cityid);
            }

            if (Playerid != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Playerid);
            }

            if (Gold != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Gold);
            }

            if (Diamond != 0L)
            {
                num += 1 + CodedOutputStream.ComputeInt64Size(Diamond);
            }

            if (Tili != 0)
            {
                num += 1 + CodedOutputStream.ComputeInt32Size(Tili);
            }

            if (Lv != 0)
            {
                // Lv still has a one-byte tag (104), so it adds 1. The next field is the first to
                // add 2.
                num += 1 + CodedOutputStream.ComputeInt32Size(Lv);
            }

            if (GuidanceId != 0)
            {
                // GuidanceId's tag 144 takes two bytes, so a value of 1 adds 2 + 1 = 3.
                num += 2 + CodedOutputStream.ComputeInt32Size(GuidanceId);
            }

            if (Exp != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(Exp);
            }

            if (HeroFree != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(HeroFree);
            }

            if (SkillFree != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(SkillFree);
            }

            if (DayRefresh != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(DayRefresh);
            }

            if (HeroFreeTime != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(HeroFreeTime);
            }

            if (SkillFreeTime != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(SkillFreeTime);
            }

            if (PicId != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(PicId);
            }

            if (IconId != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(IconId);
            }

            if (Vip != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(Vip);
            }

            if (CastleLv != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(CastleLv);
            }

            if (PsBuyCount != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(PsBuyCount);
            }

            if (TiliRefresh != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(TiliRefresh);
            }

            if (GuildId != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(GuildId);
            }

            if (LeaveGuildTime != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(LeaveGuildTime);
            }

            if (CurLevelId != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(CurLevelId);
            }

            if (CurLayerId != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(CurLayerId);
            }

            if (IsPass != false)
            {
                // ComputeBoolSize is 1, so a true IsPass adds 3 bytes in total.
                num += 2 + CodedOutputStream.ComputeBoolSize(IsPass);
            }

            if (GjTime != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(GjTime);
            }

            if (DiamondBoxTime != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(DiamondBoxTime);
            }

            if (DiamondBoxCount != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(DiamondBoxCount);
            }

            if (GoldBoxTime != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(GoldBoxTime);
            }

            if (GoldBoxCount != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(GoldBoxCount);
            }

            if (ChipBoxTime != 0L)
            {
                num += 2 + CodedOutputStream.ComputeInt64Size(ChipBoxTime);
            }

            if (ChipBoxCount != 0)
            {
                num += 2 + CodedOutputStream.ComputeInt32Size(ChipBoxCount);
            }

            // For a message with only Playerid = 5 set, the result is 1 + 1 = 2: tag 40 plus a
            // one-byte varint.
            return num;
        }


        /// <summary>
        /// Resets every field to the value a fresh instance holds. This matters because MergeFrom
        /// assigns only the fields present in the input, so a value left here would survive a later
        /// merge into the same object.
        /// </summary>
        public void Disposer()
        {
            // Empty rather than null, so the Name.Length checks in WriteTo and CalculateSize stay
            // valid afterwards.
            name_ = "";
            sex_ = 0;
            homeCityid_ = 0;
            cityid_ = 0L;
            playerid_ = 0L;
            gold_ = 0L;
            diamond_ = 0L;
            tili_ = 0;
            lv_ = 0;
            guidanceId_ = 0;
            exp_ = 0;
            heroFree_ = 0;
            skillFree_ = 0;
            dayRefresh_ = 0L;
            heroFreeTime_ = 0L;
            skillFreeTime_ = 0L;
            picId_ = 0;
            iconId_ = 0;
            vip_ = 0;
            castleLv_ = 0;
            psBuyCount_ = 0;
            tiliRefresh_ = 0L;
            guildId_ = 0L;
            leaveGuildTime_ = 0L;
            curLevelId_ = 0;
            curLayerId_ = 0;
            isPass_ = false;
            gjTime_ = 0L;
            diamondBoxTime_ = 0L;
            diamondBoxCount_ = 0;
            goldBoxTime_ = 0L;
            goldBoxCount_ = 0;
            chipBoxTime_ = 0L;
            chipBoxCount_ = 0;
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of input. Each case label is the whole
        /// decoded tag (field number times 8 plus wire type), so tags written as the byte pairs
        /// 144, 1 or 160, 3 arrive here as 144 and 416. A field seen twice keeps the later value.
        /// </summary>
        public void MergeFrom(CodedInputStream input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0U)
            {
                switch (num)
                {
                    // Tag 10 expects a length-delimited string. A Name sent with another wire type
                    // has a different tag, misses this case and is skipped.
                    case 10U:
                        Name = input.ReadString();
                        continue;
                    case 16U:
                        Sex = input.ReadInt32();
                        continue;
                    case 24U:
                        HomeCityid = input.ReadInt32();
                        continue;
                    case 32U:
                        Cityid = input.ReadInt64();
                        continue;
                    case 40U:
                        Playerid = input.ReadInt64();
                        continue;
                    case 48U:
                        Gold = input.ReadInt64();
                        continue;
                    case 56U:
                        Diamond = input.ReadInt64();
                        continue;
                    case 64U:
                        Tili = input.ReadInt32();
                        continue;
                    // The jump from 104 to 144 comes from field numbers 14 to 17 having no member.
                    // Any of them present in the input falls through to SkipLastField.
                    case 104U:
                        Lv = input.ReadInt32();
                        continue;
                    case 144U:
                        GuidanceId = input.ReadInt32();
                        continue;
                    case 192U:
                        Exp = input.ReadInt32();
                        continue;
                    case 200U:
                        HeroFree = input.ReadInt32();
                        continue;
                    case 208U:
                        SkillFree = input.ReadInt32();
                        continue;
                    case 216U:
                        DayRefresh = input.ReadInt64();
                        continue;
                    case 224U:
                        HeroFreeTime = input.ReadInt64();
                        continue;
                    case 232U:
                        SkillFreeTime = input.ReadInt64();
                        continue;
                    case 240U:
                        PicId = input.ReadInt32();
                        continue;
                    case 248U:
                        IconId = input.ReadInt32();
                        continue;
                    // 256 is the tag of field 32. Labels here are plain numbers, not the raw byte
                    // pairs that WriteTo emits.
                    case 256U:
                        Vip = input.ReadInt32();
                        continue;
                    case 296U:
                        CastleLv = input.ReadInt32();
                        continue;
                    case 304U:
                        PsBuyCount = input.ReadInt32();
                        continue;
                    case 320U:
                        TiliRefresh = input.ReadInt64();
                        continue;
                    case 328U:
                        GuildId = input.ReadInt64();
                        continue;
                    case 336U:
                        LeaveGuildTime = input.ReadInt64();
                        continue;
                    case 344U:
                        CurLevelId = input.ReadInt32();
                        continue;
                    case 352U:
                        CurLayerId = input.ReadInt32();
                        continue;
                    // ReadBool turns any nonzero varint into true.
                    case 360U:
                        IsPass = input.ReadBool();
                        continue;
                    case 368U:
                        GjTime = input.ReadInt64();
                        continue;
                    case 376U:
                        DiamondBoxTime = input.ReadInt64();
                        continue;
                    // 384 is DiamondBoxCount, the first field whose second tag byte is 3 on the
                    // wire. From here to 416 the labels step by 8 as the field numbers rise by
                    // one.
                    case 384U:
                        DiamondBoxCount = input.ReadInt32();
                        continue;
                    case 392U:
                        GoldBoxTime = input.ReadInt64();
                        continue;
                    case 400U:
                        GoldBoxCount = input.ReadInt32();
                        continue;
                    case 408U:
                        ChipBoxTime = input.ReadInt64();
                        continue;
                    case 416U:
                        ChipBoxCount = input.ReadInt32();
                        continue;
                }

                // Reached only when no case matched, since each case ends in continue.
                // SkipLastField uses the wire type in the last tag to step over the value, so
                // unknown fields are dropped without error.
                input.SkipLastField();
            }
        }
    }
}

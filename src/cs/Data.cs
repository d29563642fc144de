/*
 * Defines protobuf-net message contracts, which are plain records of ints, longs, strings, int
 * lists and nested messages that the protobuf wire format can encode and decode. Each class pairs
 * private backing fields with public properties tagged by ProtoMember. The tag number identifies a
 * field in the encoded bytes; the property name and declaration order do not, so renumbering a tag
 * breaks data that was already encoded. Integers use TwosComplement, which means plain varints,
 * and strings and nested messages are length-delimited. Each class implements IExtensible, so
 * fields with tags it does not declare are kept in a per-instance store while decoding and written
 * out again when encoding.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
    /// <summary>
    /// Serializable only marks the type for .NET runtime serialization of its fields and has no
    /// effect on the protobuf encoding. All four int fields are IsRequired, so protobuf-net writes
    /// them even when they are 0. A fresh instance therefore encodes as four one-byte keys, each
    /// followed by a one-byte zero, which is eight bytes in total.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SignDataInfo")]
    public class SignDataInfo : IExtensible
    {
        private int _status;
        private int _days;
        private int _count;
        private int _totalDays;
        /// <summary>
        /// Holds the fields read from the wire whose tags this class does not declare. It stays
        /// null until Extensible.GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Deserialization creates the object through this parameterless constructor and then
        /// assigns each decoded field through the property setters.
        /// </summary>
        public SignDataInfo()
        {
        }

        /// <summary>
        /// TwosComplement writes the int as a plain varint, not a zigzag one. A value of 5 takes
        /// one byte, but -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Each message numbers its tags on its own, so tag 2 here has no relation to tag 2 in any
        /// other class in this namespace.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"days", DataFormat = DataFormat.TwosComplement)]
        public int days
        {
            get { return _days; }
            set { _days = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        [ProtoMember(4, IsRequired = true, Name = @"totalDays", DataFormat = DataFormat.TwosComplement)]
        public int totalDays
        {
            get { return _totalDays; }
            set { _totalDays = value; }
        }

        /// <summary>
        /// Explicit interface implementation that protobuf-net calls. With createIfMissing false it
        /// returns the existing store, or null if none exists. With true it allocates a store into
        /// extensionObject through the ref argument and returns it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The first three fields are required and always written. Only raidEndTime follows the
    /// optional rules.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DefendDataInfo")]
    public class DefendDataInfo : IExtensible
    {
        private int _cdtime;
        private int _times;
        private int _maxScore;
        private int _raidEndTime;
        private IExtension extensionObject;

        /// <summary>
        /// An empty constructor leaves every field at 0, which is also the value raidEndTime falls
        /// back to when its tag is absent.
        /// </summary>
        public DefendDataInfo()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = @"cdtime", DataFormat = DataFormat.TwosComplement)]
        public int cdtime
        {
            get { return _cdtime; }
            set { _cdtime = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"times", DataFormat = DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"maxScore", DataFormat = DataFormat.TwosComplement)]
        public int maxScore
        {
            get { return _maxScore; }
            set { _maxScore = value; }
        }

        /// <summary>
        /// This field is optional with a DefaultValue of 0, unlike every other field in this
        /// namespace. protobuf-net omits it when it equals 0, and a message without tag 4 decodes
        /// it as 0. Data encoded before this field existed therefore still decodes, with 0 here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"raidEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int raidEndTime
        {
            get { return _raidEndTime; }
            set { _raidEndTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines a long key, a length-delimited string and five required ints. All seven fields are
    /// written on every encode, whatever their values.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GuildDataInfo")]
    public class GuildDataInfo : IExtensible
    {
        private long _id;
        private string _name;
        private int _flag;
        private int _demandCdTime;
        private int _enchantmentExp;
        private int _enchantmentLevel;
        private int _lastExitTime;
        private IExtension extensionObject;

        public GuildDataInfo()
        {
        }

        /// <summary>
        /// A long varint covers values beyond the int range. For example, 5000000000 needs 33 bits
        /// and so takes five 7-bit varint bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// DataFormat.Default for a string means UTF-8 bytes prefixed by their length. A
        /// four-character ASCII name costs one key byte, one length byte and four content bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"demandCdTime", DataFormat = DataFormat.TwosComplement)]
        public int demandCdTime
        {
            get { return _demandCdTime; }
            set { _demandCdTime = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"enchantmentExp", DataFormat = DataFormat.TwosComplement)]
        public int enchantmentExp
        {
            get { return _enchantmentExp; }
            set { _enchantmentExp = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"enchantmentLevel", DataFormat = DataFormat.TwosComplement)]
        public int enchantmentLevel
        {
            get { return _enchantmentLevel; }
            set { _enchantmentLevel = value; }
        }

        /// <summary>
        /// Sits under tag 7 like the other required ints. Adding a field later means picking an
        /// unused tag number, such as 8, not reusing this one.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"lastExitTime", DataFormat = DataFormat.TwosComplement)]
        public int lastExitTime
        {
            get { return _lastExitTime; }
            set { _lastExitTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes one repeated int field with six required scalars. The list is the only member without
    /// a setter.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GuildWarDataInfo")]
    public class GuildWarDataInfo : IExtensible
    {
        private int _shadow;
        /// <summary>
        /// The list is created once and is exposed without a setter. protobuf-net appends decoded
        /// elements to this existing instance, so decoding into an object that already has entries
        /// adds to them rather than replacing them.
        /// </summary>
        private readonly List<int> _getReward = new List<int>();
        private int _tokenNum;
        private int _tokenRtime;
        private int _rewardedJH;
        private int _rewardedLN;
        private string _guildWar;
        private IExtension extensionObject;

        public GuildWarDataInfo()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = @"shadow", DataFormat = DataFormat.TwosComplement)]
        public int shadow
        {
            get { return _shadow; }
            set { _shadow = value; }
        }

        /// <summary>
        /// A repeated field without IsPacked, so each element is written with its own key. Three
        /// small ints cost three key-plus-value pairs, six bytes in all. An empty list writes
        /// nothing and decodes as an empty list, never null.
        /// </summary>
        [ProtoMember(2, Name = @"getReward", DataFormat = DataFormat.TwosComplement)]
        public List<int> getReward
        {
            get { return _getReward; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"tokenNum", DataFormat = DataFormat.TwosComplement)]
        public int tokenNum
        {
            get { return _tokenNum; }
            set { _tokenNum = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"tokenRtime", DataFormat = DataFormat.TwosComplement)]
        public int tokenRtime
        {
            get { return _tokenRtime; }
            set { _tokenRtime = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"rewardedJH", DataFormat = DataFormat.TwosComplement)]
        public int rewardedJH
        {
            get { return _rewardedJH; }
            set { _rewardedJH = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"rewardedLN", DataFormat = DataFormat.TwosComplement)]
        public int rewardedLN
        {
            get { return _rewardedLN; }
            set { _rewardedLN = value; }
        }

        /// <summary>
        /// A required string, encoded length-delimited under tag 7 after all the integer fields,
        /// because the encoder writes fields in tag order.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"guildWar", DataFormat = DataFormat.Default)]
        public string guildWar
        {
            get { return _guildWar; }
            set { _guildWar = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A flat record of eighteen required fields numbered 1 to 18. Tags 16 to 18 need a two-byte
    /// key, because keys fit in one byte only for field numbers up to 15.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StatisticsDataInfo")]
    public class StatisticsDataInfo : IExtensible
    {
        public StatisticsDataInfo() { }

        private int _maxLevel;
        [ProtoMember(1, IsRequired = true, Name = @"maxLevel", DataFormat = DataFormat.TwosComplement)]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        private int _maxRank;
        [ProtoMember(2, IsRequired = true, Name = @"maxRank", DataFormat = DataFormat.TwosComplement)]
        public int maxRank
        {
            get { return _maxRank; }
            set { _maxRank = value; }
        }

        /// <summary>
        /// Kept as a length-delimited string rather than a number, so its encoded size grows with
        /// the length of the text, not the size of the value.
        /// </summary>
        private string _maxdps;
        [ProtoMember(3, IsRequired = true, Name = @"maxdps", DataFormat = DataFormat.Default)]
        public string maxdps
        {
            get { return _maxdps; }
            set { _maxdps = value; }
        }

        /// <summary>
        /// Like maxdps, this is a string field, so a numeric-looking value is carried as text and
        /// not as a varint.
        /// </summary>
        private string _gotGold;
        [ProtoMember(4, IsRequired = true, Name = @"gotGold", DataFormat = DataFormat.Default)]
        public string gotGold
        {
            get { return _gotGold; }
            set { _gotGold = value; }
        }

        private int _clickTimes;
        [ProtoMember(5, IsRequired = true, Name = @"clickTimes", DataFormat = DataFormat.TwosComplement)]
        public int clickTimes
        {
            get { return _clickTimes; }
            set { _clickTimes = value; }
        }

        /// <summary>
        /// The only long in this message. It uses the same TwosComplement varint as the ints, so
        /// values above int range fit without any change of format.
        /// </summary>
        private long _gotSoul;
        [ProtoMember(6, IsRequired = true, Name = @"gotSoul", DataFormat = DataFormat.TwosComplement)]
        public long gotSoul
        {
            get { return _gotSoul; }
            set { _gotSoul = value; }
        }

        private int _magicGotLevel;
        [ProtoMember(7, IsRequired = true, Name = @"magicGotLevel", DataFormat = DataFormat.TwosComplement)]
        public int magicGotLevel
        {
            get { return _magicGotLevel; }
            set { _magicGotLevel = value; }
        }

        private int _maxClickSpeed;
        [ProtoMember(8, IsRequired = true, Name = @"maxClickSpeed", DataFormat = DataFormat.TwosComplement)]
        public int maxClickSpeed
        {
            get { return _maxClickSpeed; }
            set { _maxClickSpeed = value; }
        }

        private int _playTime;
        [ProtoMember(9, IsRequired = true, Name = @"playTime", DataFormat = DataFormat.TwosComplement)]
        public int playTime
        {
            get { return _playTime; }
            set { _playTime = value; }
        }

        private int _srand;
        [ProtoMember(10, IsRequired = true, Name = @"srand", DataFormat = DataFormat.TwosComplement)]
        public int srand
        {
            get { return _srand; }
            set { _srand = value; }
        }

        private int _killedBoxes;
        [ProtoMember(11, IsRequired = true, Name = @"killedBoxes", DataFormat = DataFormat.TwosComplement)]
        public int killedBoxes
        {
            get { return _killedBoxes; }
            set { _killedBoxes = value; }
        }

        private int _time;
        [ProtoMember(12, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        private int _rebornTime;
        [ProtoMember(13, IsRequired = true, Name = @"rebornTime", DataFormat = DataFormat.TwosComplement)]
        public int rebornTime
        {
            get { return _rebornTime; }
            set { _rebornTime = value; }
        }

        private int _runicCritTimes;
        [ProtoMember(14, IsRequired = true, Name = @"runicCritTimes", DataFormat = DataFormat.TwosComplement)]
        public int runicCritTimes
        {
            get { return _runicCritTimes; }
            set { _runicCritTimes = value; }
        }

        private int _killedMonsters;
        [ProtoMember(15, IsRequired = true, Name = @"killedMonsters", DataFormat = DataFormat.TwosComplement)]
        public int killedMonsters
        {
            get { return _killedMonsters; }
            set { _killedMonsters = value; }
        }

        private int _killedBosses;
        /// <summary>
        /// Tag 16 is the first here to need a two-byte key, as noted on the class.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"killedBosses", DataFormat = DataFormat.TwosComplement)]
        public int killedBosses
        {
            get { return _killedBosses; }
            set { _killedBosses = value; }
        }

        private int _maxSeriesTimes;
        [ProtoMember(17, IsRequired = true, Name = @"maxSeriesTimes", DataFormat = DataFormat.TwosComplement)]
        public int maxSeriesTimes
        {
            get { return _maxSeriesTimes; }
            set { _maxSeriesTimes = value; }
        }

        private int _rebornTimes;
        [ProtoMember(18, IsRequired = true, Name = @"rebornTimes", DataFormat = DataFormat.TwosComplement)]
        public int rebornTimes
        {
            get { return _rebornTimes; }
            set { _rebornTimes = value; }
        }

        /// <summary>
        /// Declaring the extension store after the members has no effect on the encoding. Only the
        /// ProtoMember tags matter.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no constructor, so the compiler's implicit public parameterless one serves
    /// deserialization.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GuideDataInfo")]
    public class GuideDataInfo : IExtensible
    {
        private readonly List<int> _guides = new List<int>();

        /// <summary>
        /// A repeated, unpacked int field. Each guide value is written under tag 1 with its own
        /// key, in list order.
        /// </summary>
        [ProtoMember(1, Name = @"guides", DataFormat = DataFormat.TwosComplement)]
        public List<int> guides
        {
            get { return _guides; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps one repeated nested message. Each HolylandUnitInfo entry is written as its own
    /// length-delimited block under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"HolylandDataInfo")]
    public class HolylandDataInfo : IExtensible
    {
        private readonly List<HolylandUnitInfo> _holylands = new List<HolylandUnitInfo>();

        /// <summary>
        /// Elements are appended to the readonly list while decoding, so list order follows the
        /// order the entries appear on the wire.
        /// </summary>
        [ProtoMember(1, Name = @"holylands", DataFormat = DataFormat.Default)]
        public List<HolylandUnitInfo> holylands
        {
            get { return _holylands; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// normal and super share the MoneyCardUnitInfo type and are told apart only by tag 1 versus
    /// tag 2. Swapping the tags would swap the two values when reading data that was already
    /// encoded.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MoneyCardDataInfo")]
    public class MoneyCardDataInfo : IExtensible
    {
        public MoneyCardDataInfo() { }

        private MoneyCardUnitInfo _normal;
        [ProtoMember(1, IsRequired = true, Name = @"normal", DataFormat = DataFormat.Default)]
        public MoneyCardUnitInfo normal
        {
            get { return _normal; }
            set { _normal = value; }
        }

        private MoneyCardUnitInfo _super;
        [ProtoMember(2, IsRequired = true, Name = @"super", DataFormat = DataFormat.Default)]
        public MoneyCardUnitInfo super
        {
            get { return _super; }
            set { _super = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three required ints under tags 1 to 3. A default instance encodes as six bytes, each field
    /// being a one-byte key and a one-byte zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"OtherDataInfo")]
    public class OtherDataInfo : IExtensible
    {
        public OtherDataInfo() { }

        private int _starNum;
        [ProtoMember(1, IsRequired = true, Name = @"starNum", DataFormat = DataFormat.TwosComplement)]
        public int starNum
        {
            get { return _starNum; }
            set { _starNum = value; }
        }

        private int _fairyCount;
        [ProtoMember(2, IsRequired = true, Name = @"fairyCount", DataFormat = DataFormat.TwosComplement)]
        public int fairyCount
        {
            get { return _fairyCount; }
            set { _fairyCount = value; }
        }

        private int _changeNum;
        [ProtoMember(3, IsRequired = true, Name = @"changeNum", DataFormat = DataFormat.TwosComplement)]
        public int changeNum
        {
            get { return _changeNum; }
            set { _changeNum = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two repeated fields of the same element type. Entries are routed to worldChats or guildChats
    /// purely by tag 1 or 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatDataInfo")]
    public class ChatDataInfo : IExtensible
    {
        private readonly List<ChatUnitInfo> _worldChats = new List<ChatUnitInfo>();
        [ProtoMember(1, Name = @"worldChats", DataFormat = DataFormat.Default)]
        public List<ChatUnitInfo> worldChats
        {
            get { return _worldChats; }
        }

        /// <summary>
        /// Like worldChats, this list is appended to during decoding and is never replaced, so
        /// callers holding a reference to it see the decoded entries.
        /// </summary>
        private readonly List<ChatUnitInfo> _guildChats = new List<ChatUnitInfo>();
        [ProtoMember(2, Name = @"guildChats", DataFormat = DataFormat.Default)]
        public List<ChatUnitInfo> guildChats
        {
            get { return _guildChats; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required int counters. The constructor being placed after the members changes nothing in
    /// how the type is built or encoded.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MsgCountInfo")]
    public class MsgCountInfo : IExtensible
    {
        private int _system_unread_count;
        [ProtoMember(1, IsRequired = true, Name = @"system_unread_count", DataFormat = DataFormat.TwosComplement)]
        public int system_unread_count
        {
            get { return _system_unread_count; }
            set { _system_unread_count = value; }
        }

        private int _social_unread_count;
        [ProtoMember(2, IsRequired = true, Name = @"social_unread_count", DataFormat = DataFormat.TwosComplement)]
        public int social_unread_count
        {
            get { return _social_unread_count; }
            set { _social_unread_count = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public MsgCountInfo() { }
    }

    /// <summary>
    /// Declares its members out of tag order. The encoding follows the tag numbers, so the scalars
    /// under tags 1 and 2 precede the weapon list under tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WeaponDataInfo")]
    public class WeaponDataInfo : IExtensible
    {
        public WeaponDataInfo() { }

        private readonly List<WeaponUnitInfo> _weapons = new List<WeaponUnitInfo>();
        /// <summary>
        /// Declared ahead of tags 1 and 2, but its tag number is what identifies it on the wire.
        /// Moving this declaration changes nothing in the encoding; changing the number to 1 would
        /// clash with weapon_advance_level.
        /// </summary>
        [ProtoMember(3, Name = @"weapons", DataFormat = DataFormat.Default)]
        public List<WeaponUnitInfo> weapons
        {
            get { return _weapons; }
        }

        /// <summary>
        /// Has the same field name as weapon_advance_level in PlayerSimpleInfo but is tag 1 here
        /// and tag 11 there, because each message numbers its tags on its own.
        /// </summary>
        private int _weapon_advance_level;
        [ProtoMember(1, IsRequired = true, Name = @"weapon_advance_level", DataFormat = DataFormat.TwosComplement)]
        public int weapon_advance_level
        {
            get { return _weapon_advance_level; }
            set { _weapon_advance_level = value; }
        }

        private int _bless_value;
        [ProtoMember(2, IsRequired = true, Name = @"bless_value", DataFormat = DataFormat.TwosComplement)]
        public int bless_value
        {
            get { return _bless_value; }
            set { _bless_value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a repeated nested message with one required int. An empty task list still encodes
    /// refresh_time, because that field is required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WeaponTaskDataInfo")]
    public class WeaponTaskDataInfo : IExtensible
    {
        public WeaponTaskDataInfo() { }

        private readonly List<WeaponTaskUnitInfo> _weapon_task_infos = new List<WeaponTaskUnitInfo>();
        [ProtoMember(1, Name = @"weapon_task_infos", DataFormat = DataFormat.Default)]
        public List<WeaponTaskUnitInfo> weapon_task_infos
        {
            get { return _weapon_task_infos; }
        }

        private int _refresh_time;
        [ProtoMember(2, IsRequired = true, Name = @"refresh_time", DataFormat = DataFormat.TwosComplement)]
        public int refresh_time
        {
            get { return _refresh_time; }
            set { _refresh_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single required int, so a default instance encodes to just two bytes: key 1 and a zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AdInfo")]
    public class AdInfo : IExtensible
    {
        private int _leftTime;
        [ProtoMember(1, IsRequired = true, Name = @"leftTime", DataFormat = DataFormat.TwosComplement)]
        public int leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public AdInfo() { }
    }

    /// <summary>
    /// Carries one string and one int. The string is length-delimited, so an empty ext still costs
    /// a key byte and a zero length byte, because the field is required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ExtDataInfo")]
    public class ExtDataInfo : IExtensible
    {
        public ExtDataInfo() { }

        private string _ext;
        [ProtoMember(1, IsRequired = true, Name = @"ext", DataFormat = DataFormat.Default)]
        public string ext
        {
            get { return _ext; }
            set { _ext = value; }
        }

        private int _share_times;
        [ProtoMember(2, IsRequired = true, Name = @"share_times", DataFormat = DataFormat.TwosComplement)]
        public int share_times
        {
            get { return _share_times; }
            set { _share_times = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// id and type are ints, but num is a long. A num above int range, such as 3000000000, still
    /// encodes as a varint of five bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ItemInfo")]
    public class ItemInfo : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private long _num;
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public long num
        {
            get { return _num; }
            set { _num = value; }
        }

        private int _type;
        [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public ItemInfo() { }
    }

    /// <summary>
    /// Eleven required fields under tags 1 to 11, mixing two longs, one string and eight ints.
    /// Every tag is at most 15, so each key is a single byte.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PlayerSimpleInfo")]
    public class PlayerSimpleInfo : IExtensible
    {
        private long _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _gender;
        [ProtoMember(3, IsRequired = true, Name = @"gender", DataFormat = DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        private int _max_level;
        [ProtoMember(4, IsRequired = true, Name = @"max_level", DataFormat = DataFormat.TwosComplement)]
        public int max_level
        {
            get { return _max_level; }
            set { _max_level = value; }
        }

        private int _rank;
        [ProtoMember(5, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private int _fashion_id;
        [ProtoMember(6, IsRequired = true, Name = @"fashion_id", DataFormat = DataFormat.TwosComplement)]
        public int fashion_id
        {
            get { return _fashion_id; }
            set { _fashion_id = value; }
        }

        private int _horse_level;
        [ProtoMember(7, IsRequired = true, Name = @"horse_level", DataFormat = DataFormat.TwosComplement)]
        public int horse_level
        {
            get { return _horse_level; }
            set { _horse_level = value; }
        }

        private int _horse_advance_level;
        [ProtoMember(8, IsRequired = true, Name = @"horse_advance_level", DataFormat = DataFormat.TwosComplement)]
        public int horse_advance_level
        {
            get { return _horse_advance_level; }
            set { _horse_advance_level = value; }
        }

        private int _partner_id;
        [ProtoMember(9, IsRequired = true, Name = @"partner_id", DataFormat = DataFormat.TwosComplement)]
        public int partner_id
        {
            get { return _partner_id; }
            set { _partner_id = value; }
        }

        /// <summary>
        /// A long field named value, encoded as a varint under tag 10 like the other integers.
        /// </summary>
        private long _value;
        [ProtoMember(10, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public long value
        {
            get { return _value; }
            // Inside a setter, value refers to the implicit setter parameter, not to this
            // property, so this line stores the incoming value in the backing field.
            set { _value = value; }
        }

        private int _weapon_advance_level;
        [ProtoMember(11, IsRequired = true, Name = @"weapon_advance_level", DataFormat = DataFormat.TwosComplement)]
        public int weapon_advance_level
        {
            get { return _weapon_advance_level; }
            set { _weapon_advance_level = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The parameterless constructor that deserialization uses. Placing it last has no effect
        /// on construction or encoding.
        /// </summary>
        public PlayerSimpleInfo() { }
    }
}

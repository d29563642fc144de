/*
 * Defines the protobuf-net message classes that carry player details, cards, fight logs, mines,
 * rebirth rewards and guilds as protocol buffer data. Each class keeps its values in private
 * fields behind public properties. Each property's ProtoMember attribute fixes its wire number and
 * encoding. Nested classes and lists of other classes form the message tree: a FightLogDetailInfo
 * holds two FightRoleInfo, and each of those holds card lists and attributes. Every class
 * implements IExtensible, so fields whose numbers match no property are kept rather than dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
	/// <summary>
	/// The Name given to ProtoContract is the message name used in schema output; the bytes on the
	/// wire carry only the field numbers, so renaming a property or this name does not change
	/// encoded data, but changing a number does.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PlayerDetailInfo")]
	public class PlayerDetailInfo : IExtensible
	{
		
		/// <summary>
		/// The backing field is a long, so ids above int.MaxValue survive a round trip; it is
		/// written as a varint.
		/// </summary>
		private long _id;
		private string _name;
		private int _gender;
		private int _rank;
		private int _max_level;
		private int _star_num;
		private int _partner_id;
		/// <summary>
		/// The list is created here and marked readonly, so it is never null and the same list
		/// instance is used for the object's whole life.
		/// </summary>
		private readonly List<int> _partner_list = new List<int>();
		private int _familiar_id;
		private int _fashion_id;
		private int _horse_level;
		private int _horse_advance_level;
		private int _fight_value;
		private readonly List<CardSimpleInfo> _card_list = new List<CardSimpleInfo>();
		private int _login_time;
		/// <summary>
		/// The maximum damage figure is kept as text, so it is encoded as a length-prefixed UTF-8
		/// string rather than a number.
		/// </summary>
		private string _max_dps;
		private int _reborn_time;
		private int _is_robot;
		private int _weapon_advance_level;
		/// <summary>
		/// protobuf-net stores field numbers that match no property in this object, so a round trip
		/// keeps them even though no property exposes them.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// TwosComplement writes the value as a plain varint: 300 takes two bytes, but any negative
		/// value is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"gender", DataFormat = DataFormat.TwosComplement)]
		public int gender
		{
			get { return _gender; }
			set { _gender = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"max_level", DataFormat = DataFormat.TwosComplement)]
		public int max_level
		{
			get { return _max_level; }
			set { _max_level = value; }
		}

		[ProtoMember(6, IsRequired = true, Name=@"star_num", DataFormat = DataFormat.TwosComplement)]
		public int star_num
		{
			get { return _star_num; }
			set { _star_num = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"partner_id", DataFormat = DataFormat.TwosComplement)]
		public int partner_id
		{
			get { return _partner_id; }
			set { _partner_id = value; }
		}

		/// <summary>
		/// The property has no setter, so protobuf-net adds decoded items through the getter;
		/// deserializing into an instance that already holds items appends to them. Without
		/// IsPacked, each int is written with its own field-8 key.
		/// </summary>
		[ProtoMember(8, Name=@"partner_list", DataFormat = DataFormat.TwosComplement)]
		public List<int> partner_list
		{
			get { return _partner_list; }
		}
		[ProtoMember(9, IsRequired = true, Name=@"familiar_id", DataFormat = DataFormat.TwosComplement)]
		public int familiar_id
		{
			get { return _familiar_id; }
			set { _familiar_id = value; }
		}

		[ProtoMember(10, IsRequired = true, Name=@"fashion_id", DataFormat = DataFormat.TwosComplement)]
		public int fashion_id
		{
			get { return _fashion_id; }
			set { _fashion_id = value; }
		}

		/// <summary>
		/// The numbering goes from 10 to 12, so a field numbered 11 in incoming data matches no
		/// property and goes to extensionObject.
		/// </summary>
		[ProtoMember(12, IsRequired = true, Name=@"horse_level", DataFormat = DataFormat.TwosComplement)]
		public int horse_level
		{
			get { return _horse_level; }
			set { _horse_level = value; }
		}

		[ProtoMember(13, IsRequired = true, Name=@"horse_advance_level", DataFormat = DataFormat.TwosComplement)]
		public int horse_advance_level
		{
			get { return _horse_advance_level; }
			set { _horse_advance_level = value; }
		}

		/// <summary>
		/// The numbering goes from 13 to 15, so a field numbered 14 is likewise routed to the
		/// extension object.
		/// </summary>
		[ProtoMember(15, IsRequired = true, Name=@"fight_value", DataFormat = DataFormat.TwosComplement)]
		public int fight_value
		{
			get { return _fight_value; }
			set { _fight_value = value; }
		}

		/// <summary>
		/// Each CardSimpleInfo in the list is written as its own length-delimited nested message
		/// under number 16, in list order.
		/// </summary>
		[ProtoMember(16, Name=@"card_list", DataFormat = DataFormat.Default)]
		public List<CardSimpleInfo> card_list
		{
			get { return _card_list; }
		}

		[ProtoMember(17, IsRequired = true, Name=@"login_time", DataFormat = DataFormat.TwosComplement)]
		public int login_time
		{
			get { return _login_time; }
			set { _login_time = value; }
		}

		/// <summary>
		/// Because this is a string, a null value is not written even though IsRequired is set;
		/// IsRequired only forces output of value-type members that hold their default.
		/// </summary>
		[ProtoMember(18, IsRequired = true, Name=@"max_dps", DataFormat = DataFormat.Default)]
		public string max_dps
		{
			get { return _max_dps; }
			set { _max_dps = value; }
		}

		[ProtoMember(19, IsRequired = true, Name=@"reborn_time", DataFormat = DataFormat.TwosComplement)]
		public int reborn_time
		{
			get { return _reborn_time; }
			set { _reborn_time = value; }
		}

		[ProtoMember(20, IsRequired = true, Name=@"is_robot", DataFormat = DataFormat.TwosComplement)]
		public int is_robot
		{
			get { return _is_robot; }
			set { _is_robot = value; }
		}

		[ProtoMember(21, IsRequired = true, Name=@"weapon_advance_level", DataFormat = DataFormat.TwosComplement)]
		public int weapon_advance_level
		{
			get { return _weapon_advance_level; }
			set { _weapon_advance_level = value; }
		}

		/// <summary>
		/// The interface is implemented explicitly, so the method is reached only through
		/// IExtensible. Extensible.GetExtensionObject creates the store on first use only when
		/// createIfMissing is true; otherwise it returns what is already there.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A three-int card record that appears in lists in both PlayerDetailInfo and FightRoleInfo, so
	/// any change to its numbering affects both messages.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardSimpleInfo")]
	public class CardSimpleInfo : IExtensible
	{
			
		private int _id;
		private int _level;
		private int _talent;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"talent", DataFormat = DataFormat.TwosComplement)]
		public int talent
		{
			get { return _talent; }
			set { _talent = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds five int combat stats. FightRoleInfo carries it as a single nested message under
	/// number 4.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardAttributeInfo")]
	public class CardAttributeInfo : IExtensible
	{
			
		private int _hp;
		private int _damage;
		private int _defence;
		private int _crit;
		private int _dodge;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
		public int damage
		{
			get { return _damage; }
			set { _damage = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"defence", DataFormat = DataFormat.TwosComplement)]
		public int defence
		{
			get { return _defence; }
			set { _defence = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"crit", DataFormat = DataFormat.TwosComplement)]
		public int crit
		{
			get { return _crit; }
			set { _crit = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"dodge", DataFormat = DataFormat.TwosComplement)]
		public int dodge
		{
			get { return _dodge; }
			set { _dodge = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Numbers 5 and 9 have no property in this class, so data sent with them is held only in
	/// extensionObject.
	/// </summary>
	[Serializable, ProtoContract(Name=@"FightLogSimpleInfo")]
	public class FightLogSimpleInfo : IExtensible
	{
		private long _id;
		private int _em_challengeType;
		private string _opp_name;
		private int _em_fightType;
		private int _fight_time;
		private long _attacker_player_id;
		private long _defender_player_id;
		private int _value;
		private int _win; 
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"em_challengeType", DataFormat = DataFormat.TwosComplement)]
		public int em_challengeType
		{
			get { return _em_challengeType; }
			set { _em_challengeType = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"opp_name", DataFormat = DataFormat.Default)]
		public string opp_name
		{
			get { return _opp_name; }
			set { _opp_name = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"em_fightType", DataFormat = DataFormat.TwosComplement)]
		public int em_fightType
		{
			get { return _em_fightType; }
			set { _em_fightType = value; }
		}

		/// <summary>
		/// The field number is 6, not 5, and the rest of the numbering follows from it; the
		/// numbers, not the order of the properties, decide how the bytes are read.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"fight_time", DataFormat = DataFormat.TwosComplement)]
		public int fight_time
		{
			get { return _fight_time; }
			set { _fight_time = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"attacker_player_id", DataFormat = DataFormat.TwosComplement)]
		public long attacker_player_id
		{
			get { return _attacker_player_id; }
			set { _attacker_player_id = value; }
		}

		[ProtoMember(8, IsRequired = true, Name=@"defender_player_id", DataFormat = DataFormat.TwosComplement)]
		public long defender_player_id
		{
			get { return _defender_player_id; }
			set { _defender_player_id = value; }
		}

		/// <summary>
		/// The numbering goes from 8 to 10, so this is field 10 on the wire.
		/// </summary>
		[ProtoMember(10, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}

		[ProtoMember(11, IsRequired = true, Name=@"win", DataFormat = DataFormat.TwosComplement)]
		public int win
		{
			get { return _win; }
			set { _win = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries one fight with both sides. Each side is a full FightRoleInfo nested as a
	/// length-delimited message, so the whole log is one message tree.
	/// </summary>
	[Serializable, ProtoContract(Name=@"FightLogDetailInfo")]
	public class FightLogDetailInfo : IExtensible
	{
			
		private long _id;
		private int _em_fightType;
		/// <summary>
		/// The seed is a long written as a varint; a negative seed takes ten bytes.
		/// </summary>
		private long _random_seed;
		private int _value;
		private int _win;
		private FightRoleInfo _attackerRoleInfo;
		private FightRoleInfo _defenderRoleInfo;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"em_fightType", DataFormat = DataFormat.TwosComplement)]
		public int em_fightType
		{
			get { return _em_fightType; }
			set { _em_fightType = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"random_seed", DataFormat = DataFormat.TwosComplement)]
		public long random_seed
		{
			get { return _random_seed; }
			set { _random_seed = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"win", DataFormat = DataFormat.TwosComplement)]
		public int win
		{
			get { return _win; }
			set { _win = value; }
		}

		/// <summary>
		/// When the property already holds an object during deserialization, protobuf-net merges
		/// the incoming fields into that object. If it is null, a new FightRoleInfo is created.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"attackerRoleInfo", DataFormat = DataFormat.Default)]
		public FightRoleInfo attackerRoleInfo
		{
			get { return _attackerRoleInfo; }
			set { _attackerRoleInfo = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"defenderRoleInfo", DataFormat = DataFormat.Default)]
		public FightRoleInfo defenderRoleInfo
		{
			get { return _defenderRoleInfo; }
			set { _defenderRoleInfo = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Numbers start at 2 and the properties are declared in the order 2, 4, 3. protobuf-net writes
	/// members in field-number order, so the bytes contain playerInfo, then cardSimpleInfo, then
	/// cardAttributeInfo.
	/// </summary>
	[Serializable, ProtoContract(Name = @"FightRoleInfo")]
	public class FightRoleInfo : IExtensible
	{
		/// <summary>
		/// PlayerSimpleInfo is referenced here as a nested message under number 2; this class does
		/// nothing with it besides holding it.
		/// </summary>
		private PlayerSimpleInfo _playerInfo;
		/// <summary>
		/// Like the other list fields, this one is created once and is readonly, so decoded cards
		/// are appended to it through the getter.
		/// </summary>
		private readonly List<CardSimpleInfo> _cardSimpleInfo = new List<CardSimpleInfo>();
		private CardAttributeInfo _cardAttributeInfo;
		private IExtension extensionObject;

		[ProtoMember(2, IsRequired = true, Name=@"playerInfo", DataFormat = DataFormat.Default)]
		public PlayerSimpleInfo playerInfo
		{
			get { return _playerInfo; }
			set { _playerInfo = value; }
		}

		/// <summary>
		/// This property is declared before the number-3 list but is still encoded after it,
		/// because its number is 4.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"cardAttributeInfo", DataFormat = DataFormat.Default)]
		public CardAttributeInfo cardAttributeInfo                                                                                                            
		{
			get { return _cardAttributeInfo; }
			set { _cardAttributeInfo = value; }
		}

		/// <summary>
		/// The getter-only list is filled by appending, so the instance must be new or cleared
		/// before decoding into it to avoid mixing cards from two messages.
		/// </summary>
		[ProtoMember(3, Name=@"cardSimpleInfo", DataFormat = DataFormat.Default)]
		public List<CardSimpleInfo> cardSimpleInfo
		{
			get { return _cardSimpleInfo; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Puts player fields and guild fields in one flat message, so a single record is enough to
	/// show who holds the mine and their guild.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MineInfo")]
	public class MineInfo : IExtensible
	{
			
		private int _id;
		private int _mine_level;
		/// <summary>
		/// Player and guild ids here are longs, matching the long id of PlayerDetailInfo and
		/// GuildInfo.
		/// </summary>
		private long _player_id;
		private string _player_name;
		private int _player_gender;
		private int _fight_value;
		private long _guild_id;
		private int _guild_flag;
		private string _guild_name;
		private int _arena_rank;
		/// <summary>
		/// The two time fields are int varints; a negative value would cost ten bytes on the wire.
		/// </summary>
		private int _end_time;
		private int _protect_time;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"mine_level", DataFormat = DataFormat.TwosComplement)]
		public int mine_level
		{
			get { return _mine_level; }
			set { _mine_level = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
		public long player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"player_name", DataFormat = DataFormat.Default)]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"player_gender", DataFormat = DataFormat.TwosComplement)]
		public int player_gender
		{
			get { return _player_gender; }
			set { _player_gender = value; }
		}

		[ProtoMember(6, IsRequired = true, Name=@"fight_value", DataFormat = DataFormat.TwosComplement)]
		public int fight_value
		{
			get { return _fight_value; }
			set { _fight_value = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
		public long guild_id
		{
			get { return _guild_id; }
			set { _guild_id = value; }
		}

		[ProtoMember(8, IsRequired = true, Name=@"guild_flag", DataFormat = DataFormat.TwosComplement)]
		public int guild_flag
		{
			get { return _guild_flag; }
			set { _guild_flag = value; }
		}

		[ProtoMember(9, IsRequired = true, Name=@"guild_name", DataFormat = DataFormat.Default)]
		public string guild_name
		{
			get { return _guild_name; }
			set { _guild_name = value; }
		}

		[ProtoMember(10, IsRequired = true, Name=@"arena_rank", DataFormat = DataFormat.TwosComplement)]
		public int arena_rank
		{
			get { return _arena_rank; }
			set { _arena_rank = value; }
		}

		[ProtoMember(11, IsRequired = true, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}

		[ProtoMember(12, IsRequired = true, Name=@"protect_time", DataFormat = DataFormat.TwosComplement)]
		public int protect_time
		{
			get { return _protect_time; }
			set { _protect_time = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The gold amounts are strings, while the stone amounts are longs, so the two kinds are
	/// encoded differently: text as length-prefixed UTF-8 and numbers as varints.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RebornRewardDataInfo")]
	public class RebornRewardDataInfo : IExtensible
	{
			
		private string _level_gold;
		private string _off_gold;
		private string _pet_gold;
		private long _level_stone;
		private long _pet_stone;
		/// <summary>
		/// The list holds ItemInfo messages under number 6, one nested message per element, and is
		/// appended to on decode like the other getter-only lists.
		/// </summary>
		private readonly List<ItemInfo> _cards = new List<ItemInfo>();
		/// <summary>
		/// Starts at 0, which matches the DefaultValue on its property, so a message without field
		/// 7 decodes to the same value as one that sends 0.
		/// </summary>
		private int _gold_boss_count = default(int);
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"level_gold", DataFormat = DataFormat.Default)]
		public string level_gold
		{
			get { return _level_gold; }
			set { _level_gold = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"off_gold", DataFormat = DataFormat.Default)]
		public string off_gold
		{
			get { return _off_gold; }
			set { _off_gold = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"pet_gold", DataFormat = DataFormat.Default)]
		public string pet_gold
		{
			get { return _pet_gold; }
			set { _pet_gold = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"level_stone", DataFormat = DataFormat.TwosComplement)]
		public long level_stone
		{
			get { return _level_stone; }
			set { _level_stone = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"pet_stone", DataFormat = DataFormat.TwosComplement)]
		public long pet_stone
		{
			get { return _pet_stone; }
			set { _pet_stone = value; }
		}

		[ProtoMember(6, Name=@"cards", DataFormat = DataFormat.Default)]
		public List<ItemInfo> cards
		{
			get { return _cards; }
		}

		/// <summary>
		/// This is the only optional member in the document. With IsRequired false and DefaultValue
		/// 0, protobuf-net skips the field when the value is 0. For example, a count of 0 adds no
		/// bytes, while 3 adds a key byte and one varint byte. On decode, an absent field leaves
		/// the field at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gold_boss_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int gold_boss_count
		{
			get { return _gold_boss_count; }
			set { _gold_boss_count = value; }
		}
		/// <summary>
		/// This method works the same way as in the other classes: the extension store is created
		/// only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
	/// <summary>
	/// Holds the full guild record with sixteen required fields numbered 1 to 16 with no gaps.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GuildInfo")]
	public class GuildInfo : IExtensible
	{
			
		private long _id;
		private string _name;
		private int _flag;
		private int _guild_level;
		private int _guild_exp;
		private int _impeach_num;
		private int _call_num;
		private int _new_act_num;
		private int _old_act_num;
		private string _slogan;
		private int _num;
		/// <summary>
		/// The admin id is a long, the same width as the player ids in PlayerDetailInfo and
		/// MineInfo.
		/// </summary>
		private long _admin_id;
		private int _auto_level;
		private int _is_auto;
		private int _warpath_stage;
		private int _warpath_index;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"guild_level", DataFormat = DataFormat.TwosComplement)]
		public int guild_level
		{
			get { return _guild_level; }
			set { _guild_level = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"guild_exp", DataFormat = DataFormat.TwosComplement)]
		public int guild_exp
		{
			get { return _guild_exp; }
			set { _guild_exp = value; }
		}

		[ProtoMember(6, IsRequired = true, Name=@"impeach_num", DataFormat = DataFormat.TwosComplement)]
		public int impeach_num
		{
			get { return _impeach_num; }
			set { _impeach_num = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"call_num", DataFormat = DataFormat.TwosComplement)]
		public int call_num
		{
			get { return _call_num; }
			set { _call_num = value; }
		}

		[ProtoMember(8, IsRequired = true, Name=@"new_act_num", DataFormat = DataFormat.TwosComplement)]
		public int new_act_num
		{
			get { return _new_act_num; }
			set { _new_act_num = value; }
		}

		[ProtoMember(9, IsRequired = true, Name=@"old_act_num", DataFormat = DataFormat.TwosComplement)]
		public int old_act_num
		{
			get { return _old_act_num; }
			set { _old_act_num = value; }
		}

		[ProtoMember(10, IsRequired = true, Name=@"slogan", DataFormat = DataFormat.Default)]
		public string slogan
		{
			get { return _slogan; }
			set { _slogan = value; }
		}

		[ProtoMember(11, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		[ProtoMember(12, IsRequired = true, Name=@"admin_id", DataFormat = DataFormat.TwosComplement)]
		public long admin_id
		{
			get { return _admin_id; }
			set { _admin_id = value; }
		}

		[ProtoMember(13, IsRequired = true, Name=@"auto_level", DataFormat = DataFormat.TwosComplement)]
		public int auto_level
		{
			get { return _auto_level; }
			set { _auto_level = value; }
		}

		[ProtoMember(14, IsRequired = true, Name=@"is_auto", DataFormat = DataFormat.TwosComplement)]
		public int is_auto
		{
			get { return _is_auto; }
			set { _is_auto = value; }
		}

		[ProtoMember(15, IsRequired = true, Name=@"warpath_stage", DataFormat = DataFormat.TwosComplement)]
		public int warpath_stage
		{
			get { return _warpath_stage; }
			set { _warpath_stage = value; }
		}

		[ProtoMember(16, IsRequired = true, Name=@"warpath_index", DataFormat = DataFormat.TwosComplement)]
		public int warpath_index
		{
			get { return _warpath_index; }
			set { _warpath_index = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Numbers 1 to 4 here have the same wire types as GuildInfo's id, name, flag and guild_level.
	/// Bytes of a GuildInfo can therefore be read as this class: it fills these four properties and
	/// puts fields 5 to 16 in extensionObject.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GuildSimpleInfo")]
	public class GuildSimpleInfo : IExtensible
	{
			
		private long _id;
		private string _name;
		private int _flag;
		private int _level;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		/// <summary>
		/// This field shares number 4 with GuildInfo.guild_level, so the two classes interpret that
		/// wire field the same way despite the different property names.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

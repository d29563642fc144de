/*
 * Declares protobuf-net message contracts with no logic: classes prefixed C2S_ carry requests and
 * classes prefixed S2C_ carry replies, mostly in pairs that share the rest of their name. Each
 * property wraps a private backing field and binds it to a protobuf field tag, and the serializer
 * reads and writes those tags. Request classes put oseq at tag 1 and tm at tag 2, while reply
 * classes put ret at tag 1 and oseq at tag 2, so encoder and decoder must use the class meant for
 * that direction. Each class implements IExtensible and keeps its own extension slot, so fields
 * with unknown tags survive a decode followed by a re-encode. List and object members are embedded
 * as length-prefixed submessages, as with FlipLevelRewardInfo.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;

namespace cs
{
  /// <summary>
  /// Reply with only the two common header fields. The binary form identifies fields by tag number,
  /// not by property name, so renaming a property leaves the wire format alone, but changing a tag
  /// breaks the other side.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_DefendStart")]
  public class S2C_DefendStart : IExtensible
  {
    /// <summary>
    /// Because the field is marked IsRequired, it is written even when it holds 0. A value of 0
    /// encodes as the two bytes 0x08 0x00: the key is (1 &lt;&lt; 3) | 0 for tag 1 with varint wire
    /// type.
    /// </summary>
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    /// <summary>
    /// Sits at tag 2 here but at tag 1 in the C2S classes. The key byte is therefore 0x10 in
    /// replies and 0x08 in requests, even though the property name is the same.
    /// </summary>
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    /// <summary>
    /// Starts as null and is filled lazily by protobuf-net. It holds the raw bytes of any tags this
    /// class does not declare, so they are written back out unchanged.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Explicit interface member that delegates to Extensible.GetExtensionObject. With
    /// createIfMissing false it can return null when no unknown fields were ever stored. With true
    /// it allocates the object on first use and stores it through the ref parameter.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with four integer fields and two string fields, all marked required.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_DefendWinLevel")]
  public class C2S_DefendWinLevel : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private int _level;
    [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level;}
      set { _level = value;}
    }
    /// <summary>
    /// With TwosComplement, a negative int is sign-extended to 64 bits before varint encoding. A
    /// value such as -1 therefore costs ten bytes, while 300 costs two (0xAC 0x02).
    /// </summary>
    private int _killed;
    [ProtoMember(4, IsRequired = true, Name=@"killed", DataFormat = DataFormat.TwosComplement)]
    public int killed
    {
      get { return _killed;}
      set { _killed = value;}
    }
    /// <summary>
    /// Carried as a length-delimited string at tag 5. "12" is written as 0x2A 0x02 0x31 0x32, where
    /// 0x2A is (5 &lt;&lt; 3) | 2. The field is required, so it is emitted even when empty.
    /// </summary>
    private string _t_dps;
    [ProtoMember(5, IsRequired = true, Name=@"t_dps", DataFormat = DataFormat.Default)]
    public string t_dps
    {
      get { return _t_dps;}
      set { _t_dps = value;}
    }
    private string _t_gold;
    [ProtoMember(6, IsRequired = true, Name=@"t_gold", DataFormat = DataFormat.Default)]
    public string t_gold
    {
      get { return _t_gold;}
      set { _t_gold = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply that adds a repeated list of FlipLevelRewardInfo after the two header fields.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_DefendWinLevel")]
  public class S2C_DefendWinLevel : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    /// <summary>
    /// Readonly and created up front, so it is never null. protobuf-net adds decoded items to the
    /// existing list, and it never replaces the list. An empty list writes nothing, and a missing
    /// tag 3 on decode leaves the list empty. Each element is written as its own 0x1A key, a
    /// length, then the nested bytes.
    /// </summary>
    private readonly List<FlipLevelRewardInfo> _flip_rewardInfos = new List<FlipLevelRewardInfo>();
    [ProtoMember(3, Name=@"flip_rewardInfos", DataFormat = DataFormat.Default)]
    public List<FlipLevelRewardInfo> flip_rewardInfos
    {
      get { return _flip_rewardInfos; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Nested element type used only inside S2C_DefendWinLevel's list. Both fields are required
  /// integers, so each element is at least four bytes: two keys and two one-byte values.
  /// </summary>
  [Serializable, ProtoContract(Name=@"FlipLevelRewardInfo")]
  public class FlipLevelRewardInfo : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type;}
      set { _type = value;}
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level;}
      set { _level = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request that names a level and an index alongside the common header.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_DefendGetLevelReward")]
  public class C2S_DefendGetLevelReward : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private int _level;
    [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level;}
      set { _level = value;}
    }
    private int _index;
    [ProtoMember(4, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get { return _index;}
      set { _index = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply carrying only ret and oseq. The result is read from ret alone.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_DefendGetLevelReward")]
  public class S2C_DefendGetLevelReward : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request whose last field is a string, while the others are integers.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_DefendGetFinalReward")]
  public class C2S_DefendGetFinalReward : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private int _level;
    [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level;}
      set { _level = value;}
    }
    private int _total;
    [ProtoMember(4, IsRequired = true, Name=@"total", DataFormat = DataFormat.TwosComplement)]
    public int total
    {
      get { return _total;}
      set { _total = value;}
    }
    /// <summary>
    /// Same tag-5 string layout as t_dps in C2S_DefendWinLevel, although t_gold is tag 6 there.
    /// Matching by name across classes would give the wrong key.
    /// </summary>
    private string _t_gold;
    [ProtoMember(5, IsRequired = true, Name=@"t_gold", DataFormat = DataFormat.Default)]
    public string t_gold
    {
      get { return _t_gold;}
      set { _t_gold = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with two required header fields followed by two optional integers.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_DefendGetFinalReward")]
  public class S2C_DefendGetFinalReward : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    /// <summary>
    /// Optional with a declared default of 0, so protobuf-net skips writing it when the value is 0.
    /// When tag 3 is absent on decode, the field keeps its initializer value of 0. A zero sent on
    /// purpose and a missing field therefore read back the same.
    /// </summary>
    private int _raidEndTime = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"raidEndTime", DataFormat = DataFormat.TwosComplement)]
    public int raidEndTime
    {
      get { return _raidEndTime;}
      set { _raidEndTime = value;}
    }
    /// <summary>
    /// Behaves like raidEndTime. It is written at tag 4 only when non-zero.
    /// </summary>
    private int _maxScore = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"maxScore", DataFormat = DataFormat.TwosComplement)]
    public int maxScore
    {
      get { return _maxScore;}
      set { _maxScore = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request made of the common header alone, with no extra parameters.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_DefendRank")]
  public class C2S_DefendRank : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with two required integer fields and a repeated PlayerSimpleInfo list after the header.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_DefendRank")]
  public class S2C_DefendRank : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _score;
    [ProtoMember(3, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
    public int score
    {
      get { return _score;}
      set { _score = value;}
    }
    private int _rank;
    [ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank;}
      set { _rank = value;}
    }
    /// <summary>
    /// Never null and filled by appending during decode. If a stream holds tag 5 more than once,
    /// all elements end up in this one list, in stream order.
    /// </summary>
    private readonly List<PlayerSimpleInfo> _list = new List<PlayerSimpleInfo>();
    [ProtoMember(5, Name=@"list", DataFormat = DataFormat.Default)]
    public List<PlayerSimpleInfo> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request that carries one extra integer, guide_id, at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_GuideSave")]
  public class C2S_GuideSave : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private int _guide_id;
    [ProtoMember(3, IsRequired = true, Name=@"guide_id", DataFormat = DataFormat.TwosComplement)]
    public int guide_id
    {
      get { return _guide_id;}
      set { _guide_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Header-only reply.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_GuideSave")]
  public class S2C_GuideSave : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with the same first three tags as C2S_GuideSave plus message_id at tag 4. A decoder
  /// given the wrong class of the two would silently ignore or gain tag 4.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_GuideReqMsg")]
  public class C2S_GuideReqMsg : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private int _guide_id;
    [ProtoMember(3, IsRequired = true, Name=@"guide_id", DataFormat = DataFormat.TwosComplement)]
    public int guide_id
    {
      get { return _guide_id;}
      set { _guide_id = value;}
    }
    /// <summary>
    /// Required, so it is always written, even as 0x20 0x00 when the value is zero.
    /// </summary>
    private int _message_id;
    [ProtoMember(4, IsRequired = true, Name=@"message_id", DataFormat = DataFormat.TwosComplement)]
    public int message_id
    {
      get { return _message_id;}
      set { _message_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Header-only reply.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_GuideReqMsg")]
  public class S2C_GuideReqMsg : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with the same layout as C2S_GuideSave, so the two encode to identical bytes for equal
  /// values. The message kind must be told apart outside this payload.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_GuideReqPreItem")]
  public class C2S_GuideReqPreItem : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private int _guide_id;
    [ProtoMember(3, IsRequired = true, Name=@"guide_id", DataFormat = DataFormat.TwosComplement)]
    public int guide_id
    {
      get { return _guide_id;}
      set { _guide_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with a repeated ItemInfo list after the header.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_GuideReqPreItem")]
  public class S2C_GuideReqPreItem : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    /// <summary>
    /// Getter-only readonly list. Callers add to it before encoding and cannot swap it out, and
    /// decoding only ever appends.
    /// </summary>
    private readonly List<ItemInfo> _items = new List<ItemInfo>();
    [ProtoMember(3, Name=@"items", DataFormat = DataFormat.Default)]
    public List<ItemInfo> items
    {
      get { return _items; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request that carries one integer, id, after the header.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_HolyLandLevelUp")]
  public class C2S_HolyLandLevelUp : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    /// <summary>
    /// Required varint at tag 3, key byte 0x18.
    /// </summary>
    private int _id;
    [ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id;}
      set { _id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Header-only reply.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_HolyLandLevelUp")]
  public class S2C_HolyLandLevelUp : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with the two header fields only. Its bytes match C2S_DefendRank and C2S_GuildLoadInfo
  /// for equal values.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_HolyLandReset")]
  public class C2S_HolyLandReset : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Header-only reply.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_HolyLandReset")]
  public class S2C_HolyLandReset : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with header fields only.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_GuildLoadInfo")]
  public class C2S_GuildLoadInfo : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply whose two object members are optional and may both be absent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2C_GuildLoadInfo")]
  public class S2C_GuildLoadInfo : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    /// <summary>
    /// Defaults to null and is skipped on encode while null. A decode without tag 3 leaves it null,
    /// so readers must check for null before use.
    /// </summary>
    private GuildInfo _guild_info = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"guild_info", DataFormat = DataFormat.Default)]
    public GuildInfo guild_info
    {
      get { return _guild_info;}
      set { _guild_info = value;}
    }
    /// <summary>
    /// Same optional, null-by-default rule as guild_info, but at tag 4. Either member can be
    /// present without the other.
    /// </summary>
    private GuildMemberInfo _guildMember_info = null;
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"guildMember_info", DataFormat = DataFormat.Default)]
    public GuildMemberInfo guildMember_info
    {
      get { return _guildMember_info;}
      set { _guildMember_info = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with only the common header fields, tags 1 and 2.
  /// </summary>
  [Serializable, ProtoContract(Name=@"C2S_GuildJoinPannelRefresh")]
  public class C2S_GuildJoinPannelRefresh : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

/*
 * Defines the largest message here, a protobuf-net contract with a required header and many
 * optional fields. Tags 1 to 5 (oseq, tm, curLevel, t_gold, isEnd) are required and always
 * written. Tags 6 to 14, 16 and 17 are optional ints and strings, each with a DefaultValue that
 * matches its field initializer. Tag 15 is a repeated list of TaskUnitInfo. protobuf-net skips an
 * optional member whose value equals its DefaultValue, so on reading, an absent tag leaves the
 * initializer's value in place. Several quantities, such as curDps, maxDPS and addGold, travel as
 * strings.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_FightRefresh")]
  public partial class C2S_FightRefresh : global::ProtoBuf.IExtensible
  {
    private int _oseq;
    private int _tm;
    private int _curLevel;
    /// <summary>
    /// Unlike the optional strings below, this has no initializer and is null until set.
    /// </summary>
    private string _t_gold;
    private int _isEnd;
    /// <summary>
    /// Each optional initializer must match its DefaultValue attribute. If only the attribute
    /// changed, a value equal to it would be skipped on write while the reader kept the
    /// initializer, so the two sides would disagree.
    /// </summary>
    private int _isKill = default(int);
    /// <summary>
    /// An empty-string default means an unset curDps is not written and reads back as "", never
    /// null.
    /// </summary>
    private string _curDps = string.Empty;
    private string _curPetDps = string.Empty;
    private string _maxDPS = string.Empty;
    private int _killMonster = default(int);
    private int _killBox = default(int);
    private int _petCrit = default(int);
    private int _petClick = default(int);
    private int _petSpeed = default(int);
    /// <summary>
    /// The list is readonly and created here, so it is never null. protobuf-net fills it by adding
    /// elements, and callers must Add or Clear rather than replace it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::cs.TaskUnitInfo> _taskInfos = new global::System.Collections.Generic.List<global::cs.TaskUnitInfo>();
    private int _curLevelCount = default(int);
    private string _addGold = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    
    public C2S_FightRefresh() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq; }
      set { _oseq = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm; }
      set { _tm = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"curLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curLevel
    {
      get { return _curLevel; }
      set { _curLevel = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"t_gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string t_gold
    {
      get { return _t_gold; }
      set { _t_gold = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isEnd
    {
      get { return _isEnd; }
      set { _isEnd = value; }
    }

    /// <summary>
    /// Example: isKill left at 0 writes nothing for tag 6, and the reader sees 0 from its
    /// initializer. Setting isKill to 1 emits tag 6 with value 1.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isKill
    {
      get { return _isKill; }
      set { _isKill = value; }
    }

    /// <summary>
    /// Because of DefaultValue(""), an empty curDps is omitted from the output entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"curDps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string curDps
    {
      get { return _curDps; }
      set { _curDps = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"curPetDps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string curPetDps
    {
      get { return _curPetDps; }
      set { _curPetDps = value; }
    }

    /// <summary>
    /// maxDPS follows the same empty-string omission rule as curDps and curPetDps.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxDPS", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string maxDPS
    {
      get { return _maxDPS; }
      set { _maxDPS = value; }
    }

    /// <summary>
    /// killMonster, killBox and the pet counters below are skipped when 0, so a message that sets
    /// none of them costs no bytes for tags 10 to 14.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"killMonster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killMonster
    {
      get { return _killMonster; }
      set { _killMonster = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"killBox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killBox
    {
      get { return _killBox; }
      set { _killBox = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"petCrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int petCrit
    {
      get { return _petCrit; }
      set { _petCrit = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"petClick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int petClick
    {
      get { return _petClick; }
      set { _petClick = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"petSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int petSpeed
    {
      get { return _petSpeed; }
      set { _petSpeed = value; }
    }

    /// <summary>
    /// Each TaskUnitInfo is written as its own length-delimited tag 15 entry, so an empty list
    /// writes nothing. Deserializing into an instance that already holds items appends to them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"taskInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::cs.TaskUnitInfo> taskInfos
    {
      get { return _taskInfos; }
    }

    /// <summary>
    /// Tags 16 and 17 are declared after the list, but only the tag numbers matter on the wire, not
    /// declaration order.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"curLevelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curLevelCount
    {
      get { return _curLevelCount; }
      set { _curLevelCount = value; }
    }

    /// <summary>
    /// addGold is a string like t_gold, and an empty value is omitted from the output.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"addGold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string addGold
    {
      get { return _addGold; }
      set { _addGold = value; }
    }
    /// <summary>
    /// Holds any fields beyond tag 17 that an incoming message carried, so they survive
    /// re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

/*
 * Defines a protobuf-net message with five required members: ints oseq, tm and type at tags 1 to
 * 3, a string t_gold at tag 4, and an int isEnd at tag 5. t_gold is length-prefixed UTF-8 text,
 * not a number, so any numeric formatting is up to the code that fills it.
 */
using System;
using ProtoBuf;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_FightGoldBossKill")]
  public partial class C2S_FightGoldBossKill : global::ProtoBuf.IExtensible
  {
    private int _oseq;
    private int _tm;
    private int _type;
    /// <summary>
    /// There is no initializer, so t_gold stays null until assigned, unlike the empty-string
    /// defaults used by optional strings elsewhere.
    /// </summary>
    private string _t_gold;
    private int _isEnd;
    private global::ProtoBuf.IExtension extensionObject;
    
    public C2S_FightGoldBossKill() {}
    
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

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"t_gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string t_gold
    {
      get { return _t_gold; }
      set { _t_gold = value; }
    }

    /// <summary>
    /// isEnd is an int rather than a bool, so values other than 0 and 1 survive the round trip
    /// unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isEnd
    {
      get { return _isEnd; }
      set { _isEnd = value; }
    }
    /// <summary>
    /// Unknown fields pass through here so they are not lost when the message is re-serialized.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

/*
 * Defines a protobuf-net message with required ints ret, oseq and level at tags 1 to 3, a required
 * 64-bit num at tag 4, and a repeated list of ItemInfo named cards at tag 5. The scalar fields are
 * always written. The list is written one length-delimited entry per item, so an empty list
 * contributes no bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_FightGetBossSprite")]
  public partial class S2C_FightGetBossSprite : global::ProtoBuf.IExtensible
  {
    private int _ret;
    private int _oseq;
    private int _level;
    /// <summary>
    /// num is a long, so values above 2,147,483,647 survive; assigning it to an int would need an
    /// explicit cast.
    /// </summary>
    private long _num;
    /// <summary>
    /// The list is readonly and never null. Deserialization adds to it, so reusing an instance
    /// without clearing it mixes items from earlier messages.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::cs.ItemInfo> _cards = new global::System.Collections.Generic.List<global::cs.ItemInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    
    public S2C_FightGetBossSprite() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq; }
      set { _oseq = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long num
    {
      get { return _num; }
      set { _num = value; }
    }

    /// <summary>
    /// cards has no setter. Callers read it and modify its contents in place.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::cs.ItemInfo> cards
    {
      get { return _cards; }
    }
    /// <summary>
    /// Holds fields beyond tag 5 so re-serialization keeps them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

/*
 * Defines a protobuf-net message with four required 32-bit ints: oseq, tm, em_fairyType and value
 * at tags 1 to 4. Each is written as a varint even when zero. Unknown fields are preserved through
 * the extension buffer.
 */
using System;
using ProtoBuf;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_FightGetFairy")]
  public partial class C2S_FightGetFairy : global::ProtoBuf.IExtensible
  {
    private int _oseq;
    private int _tm;
    private int _em_fairyType;
    private int _value;
    private global::ProtoBuf.IExtension extensionObject;
    
    public C2S_FightGetFairy() {}
    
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

    /// <summary>
    /// This is a plain int, not an enum type, so any integer is serialized as is and no range check
    /// happens here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"em_fairyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int em_fairyType
    {
      get { return _em_fairyType; }
      set { _em_fairyType = value; }
    }

    /// <summary>
    /// Inside this setter, value is the implicit setter parameter, not the property, so _value =
    /// value stores the incoming number; renaming the property would not change that.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// Lazily creates the unknown-field store when protobuf-net asks for it with createIfMissing
    /// set.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

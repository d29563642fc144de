/*
 * Defines a protobuf-net message with required ints ret at tag 1 and oseq at tag 2, both emitted
 * even when zero, with unknown fields kept in an extension buffer.
 */
using System;
using ProtoBuf;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_FightRefresh")]
  public partial class S2C_FightRefresh : global::ProtoBuf.IExtensible
  {
    private int _ret;
    private int _oseq;
    private global::ProtoBuf.IExtension extensionObject;
    
    public S2C_FightRefresh() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }

    /// <summary>
    /// oseq is a signed varint, so negative values cost ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq; }
      set { _oseq = value; }
    }
    /// <summary>
    /// Creates the buffer on demand only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

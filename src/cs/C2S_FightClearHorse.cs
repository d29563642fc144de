/*
 * Defines a protobuf-net contract named C2S_FightClearHorse with the same layout as the other
 * oseq/tm requests: required varint ints at tags 1 and 2, plus an extension buffer for unknown
 * fields.
 */
using System;
using ProtoBuf;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_FightClearHorse")]
  public partial class C2S_FightClearHorse : global::ProtoBuf.IExtensible
  {
    private int _oseq;
    private int _tm;
    private global::ProtoBuf.IExtension extensionObject;
    
    public C2S_FightClearHorse() {}
    
    /// <summary>
    /// TwosComplement is a plain varint, so a negative oseq takes ten bytes instead of one to five.
    /// </summary>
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
    /// The buffer is created only when createIfMissing is true; otherwise the call can return null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

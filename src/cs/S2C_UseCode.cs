/*
 * Defines a protobuf-net message with required ints ret (tag 1) and oseq (tag 2), and a repeated
 * ItemInfo list named items at tag 3. A nested protobuf enum Code declares a single member, Ok,
 * with value 0. Because ret is typed int, comparing it with Code.Ok needs an explicit cast.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_UseCode")]
  public partial class S2C_UseCode : global::ProtoBuf.IExtensible
  {
    private int _ret;
    private int _oseq;
    /// <summary>
    /// The list is readonly and never null. protobuf-net appends decoded items to it, so an
    /// instance reused for a second message must be cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::cs.ItemInfo> _items = new global::System.Collections.Generic.List<global::cs.ItemInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    
    public S2C_UseCode() {}
    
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

    /// <summary>
    /// Each item is written as its own length-delimited tag 3 entry, and an empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::cs.ItemInfo> items
    {
      get { return _items; }
    }

    /// <summary>
    /// Code has only Ok = 0, so any nonzero ret has no named member here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Code")]
    public enum Code
    {
      [global::ProtoBuf.ProtoEnum(Name=@"Ok", Value=0)]
      Ok = 0
    }

    /// <summary>
    /// Keeps fields beyond tag 3 for round-tripping.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

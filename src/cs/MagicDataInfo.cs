/*
 * Wraps a repeated list of MagicUnitInfo messages under tag 1, in the same shape as CardDataInfo.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicDataInfo")]
  public class MagicDataInfo : global::ProtoBuf.IExtensible
  {
    public MagicDataInfo() {}
    
    /// <summary>
    /// The list instance is fixed for the object's life and decoding adds entries to it. Each entry
    /// is written as its own length-prefixed sub-message under tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MagicUnitInfo> _magics = new global::System.Collections.Generic.List<MagicUnitInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"magics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MagicUnitInfo> magics
    {
      get { return _magics; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

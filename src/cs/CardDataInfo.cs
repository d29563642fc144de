/*
 * Wraps a repeated list of CardUnitInfo messages under tag 1 as a protobuf-net contract.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardDataInfo")]
  public class CardDataInfo : global::ProtoBuf.IExtensible
  {
    public CardDataInfo() {}
    
    /// <summary>
    /// Get-only and readonly, so deserializing appends decoded items into this one list; merging
    /// into an instance that already has cards adds to them instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CardUnitInfo> _cards = new global::System.Collections.Generic.List<CardUnitInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CardUnitInfo> cards
    {
      get { return _cards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

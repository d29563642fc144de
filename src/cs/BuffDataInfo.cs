/*
 * Holds four required integer values as a protobuf-net contract, so they travel together as one
 * message. Fields that arrive with tags this class does not declare are kept in the extension
 * object and written back out on re-serialization.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffDataInfo")]
  public class BuffDataInfo : global::ProtoBuf.IExtensible
  {
    public BuffDataInfo() {}
    
    private int _gold;
    /// <summary>
    /// Every member here is IsRequired, so the writer emits it even when it is zero. With
    /// TwosComplement, gold = 300 encodes as key 0x08 followed by the varint 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _inspire;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"inspire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int inspire
    {
      get { return _inspire; }
      set { _inspire = value; }
    }
    private int _stone;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    private int _card;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int card
    {
      get { return _card; }
      set { _card = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare; the library creates it only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

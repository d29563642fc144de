/*
 * Carries one required integer, one optional integer and a repeated integer list as a protobuf-net
 * message, keeping unknown incoming fields in the extension object.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionDataInfo")]
  public class FashionDataInfo : global::ProtoBuf.IExtensible
  {
    public FashionDataInfo() {}
    
    private int _curId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"curId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curId
    {
      get { return _curId; }
      set { _curId = value; }
    }
    private int _newId;
    /// <summary>
    /// Optional with a default of 0, so a zero value is not written and a reader sees 0 whether the
    /// sender sent 0 or nothing. Tag 3 is declared before tag 2, but only the tag numbers matter on
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newId
    {
      get { return _newId; }
      set { _newId = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _ownList = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not packed, so each element is written with its own tag: three entries cost three keys.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"ownList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ownList
    {
      get { return _ownList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

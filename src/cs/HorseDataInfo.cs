/*
 * Groups five required integer values under tags 1 through 5 as a protobuf-net message, with
 * unknown incoming fields kept in the extension object.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HorseDataInfo")]
  public class HorseDataInfo : global::ProtoBuf.IExtensible
  {
    public HorseDataInfo() {}
    
    private int _horseLevel;
    /// <summary>
    /// TwosComplement writes a plain varint: small non-negative values take one byte, but any
    /// negative value such as -1 takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"horseLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horseLevel
    {
      get { return _horseLevel; }
      set { _horseLevel = value; }
    }
    private int _horseAdvanceLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"horseAdvanceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horseAdvanceLevel
    {
      get { return _horseAdvanceLevel; }
      set { _horseAdvanceLevel = value; }
    }
    private int _blessValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"blessValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int blessValue
    {
      get { return _blessValue; }
      set { _blessValue = value; }
    }
    private int _cdTime;
    /// <summary>
    /// Required, so a value of 0 is still written, as the two bytes 0x20 0x00 (the key for tag 4,
    /// then varint zero), instead of being skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cdTime
    {
      get { return _cdTime; }
      set { _cdTime = value; }
    }
    private int _clearTimes;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"clearTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clearTimes
    {
      get { return _clearTimes; }
      set { _clearTimes = value; }
    }
    /// <summary>
    /// Kept per instance; GetExtensionObject passes it by ref so the library can create it and
    /// store it on first use.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

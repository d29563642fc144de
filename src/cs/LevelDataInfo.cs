/*
 * Bundles seven required integers and one required string under tags 1 to 8 as a protobuf-net
 * message. The numeric members are varints and the string is length-delimited. Unknown tags that
 * arrive are held in the extension object, so they survive a re-encode.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelDataInfo")]
  public class LevelDataInfo : global::ProtoBuf.IExtensible
  {
    public LevelDataInfo() {}
    
    private int _curLevel;
    /// <summary>
    /// Each member is identified on the wire by its tag number, not by its declaration order or
    /// name. Renumbering any of them breaks decoding of data written with the old numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"curLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curLevel
    {
      get { return _curLevel; }
      set { _curLevel = value; }
    }
    private int _maxLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxLevel
    {
      get { return _maxLevel; }
      set { _maxLevel = value; }
    }
    private int _starLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starLevel
    {
      get { return _starLevel; }
      set { _starLevel = value; }
    }
    private int _stoneLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"stoneLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stoneLevel
    {
      get { return _stoneLevel; }
      set { _stoneLevel = value; }
    }
    /// <summary>
    /// As a reference type it starts null on a new instance, unlike the int members, which start at
    /// 0. DataFormat.Default for a string means UTF-8 bytes with a length prefix: a three-character
    /// ASCII value encodes as key 0x2A, length 0x03, then three bytes.
    /// </summary>
    private string _bossStatus;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bossStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bossStatus
    {
      get { return _bossStatus; }
      set { _bossStatus = value; }
    }
    private int _afkRewardLevel;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"afkRewardLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int afkRewardLevel
    {
      get { return _afkRewardLevel; }
      set { _afkRewardLevel = value; }
    }
    private int _buyBossTime;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"buyBossTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyBossTime
    {
      get { return _buyBossTime; }
      set { _buyBossTime = value; }
    }
    private int _curLevelCount;
    /// <summary>
    /// The highest tag in this message is 8, so a new member needs an unused number such as 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"curLevelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curLevelCount
    {
      get { return _curLevelCount; }
      set { _curLevelCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

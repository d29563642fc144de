/*
 * Carries nineteen required scalar members under tags 1 to 19 as a protobuf-net message: sixteen
 * ints, two longs and one string. Every numeric member is written on each serialization even when
 * it is zero, so unset values do not shrink the encoded size. Unknown incoming tags are kept in
 * the extension object for re-encoding.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoneyDataInfo")]
  public class MoneyDataInfo : global::ProtoBuf.IExtensible
  {
    public MoneyDataInfo() {}
    
    private int _money;
    /// <summary>
    /// Encoded as a varint int: money = 1000 becomes key 0x08 followed by 0xE8 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// Unlike the int gold in BuffDataInfo, this gold is a string. It is sent as length-prefixed
    /// UTF-8 and starts null, and any arithmetic on it needs the caller to parse it first.
    /// </summary>
    private string _gold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    /// <summary>
    /// Declared long rather than int, so values beyond 2,147,483,647 fit; the varint grows with the
    /// value, up to ten bytes.
    /// </summary>
    private long _soul;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long soul
    {
      get { return _soul; }
      set { _soul = value; }
    }
    /// <summary>
    /// Also long here, while BuffDataInfo.stone is an int. Copying this value into that member
    /// needs an explicit cast, which can truncate.
    /// </summary>
    private long _stone;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    private int _star;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private int _honour;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"honour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int honour
    {
      get { return _honour; }
      set { _honour = value; }
    }
    private int _runic;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"runic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int runic
    {
      get { return _runic; }
      set { _runic = value; }
    }
    private int _beryl;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"beryl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beryl
    {
      get { return _beryl; }
      set { _beryl = value; }
    }
    private int _defeat;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"defeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defeat
    {
      get { return _defeat; }
      set { _defeat = value; }
    }
    private int _spirit;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"spirit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int spirit
    {
      get { return _spirit; }
      set { _spirit = value; }
    }
    private int _quintessence;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"quintessence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quintessence
    {
      get { return _quintessence; }
      set { _quintessence = value; }
    }
    private int _gods;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"gods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gods
    {
      get { return _gods; }
      set { _gods = value; }
    }
    private int _reborn;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"reborn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reborn
    {
      get { return _reborn; }
      set { _reborn = value; }
    }
    private int _life;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int life
    {
      get { return _life; }
      set { _life = value; }
    }
    /// <summary>
    /// Tags up to 15 fit in a one-byte key, and this is the last member that does.
    /// </summary>
    private int _horseLevelStone;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"horseLevelStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horseLevelStone
    {
      get { return _horseLevelStone; }
      set { _horseLevelStone = value; }
    }
    /// <summary>
    /// From tag 16 onward the key takes two bytes: tag 16 gives (16 &lt;&lt; 3) | 0 = 128, written
    /// as 0x80 0x01.
    /// </summary>
    private int _horseAdvanceStone;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"horseAdvanceStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horseAdvanceStone
    {
      get { return _horseAdvanceStone; }
      set { _horseAdvanceStone = value; }
    }
    private int _weaponAdvanceStone;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"weaponAdvanceStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weaponAdvanceStone
    {
      get { return _weaponAdvanceStone; }
      set { _weaponAdvanceStone = value; }
    }
    private int _weaponGem;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"weaponGem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weaponGem
    {
      get { return _weaponGem; }
      set { _weaponGem = value; }
    }
    /// <summary>
    /// The highest tag is 19, so any added member needs a new unused number for older encoded data
    /// to keep decoding.
    /// </summary>
    private int _weaponRefinement;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"weaponRefinement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weaponRefinement
    {
      get { return _weaponRefinement; }
      set { _weaponRefinement = value; }
    }
    /// <summary>
    /// Holds unrecognised fields from incoming data so that they are written back out when this
    /// object is re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

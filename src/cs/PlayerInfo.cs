/*
 * Combines twelve scalar members under tags 1 to 12 and thirty-nine nested sub-message members
 * under tags 13 to 51 into one protobuf-net message. Each nested member has its own contract type
 * and is written length-prefixed inside this message, so one serialize call walks the whole tree.
 * Every member except adData is required. Nested slots start null on a new instance until they are
 * assigned or filled by deserialization, and unknown tags are kept in the extension object.
 */
namespace cs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerInfo")]
  public class PlayerInfo : global::ProtoBuf.IExtensible
  {
    public PlayerInfo() {}
    
    private long _id;
    /// <summary>
    /// A long varint: a non-negative value up to 2^63-1 takes at most nine bytes, and a negative
    /// one takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// A separate required long under tag 2; nothing in this class ties it to id.
    /// </summary>
    private long _accountId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"accountId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long accountId
    {
      get { return _accountId; }
      set { _accountId = value; }
    }
    private string _unid;
    /// <summary>
    /// String members such as unid and name are length-delimited UTF-8 and start null, while the
    /// int and long members start at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"unid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unid
    {
      get { return _unid; }
      set { _unid = value; }
    }
    private int _serverId;
    /// <summary>
    /// serverId and oldServerId are separate required ints under tags 4 and 5, and both are written
    /// even when they are 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
    private int _oldServerId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"oldServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oldServerId
    {
      get { return _oldServerId; }
      set { _oldServerId = value; }
    }
    private string _name;
    /// <summary>
    /// Like unid, this starts null on a new instance, and the getter returns it as stored with no
    /// fallback value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _gender;
    /// <summary>
    /// A plain int on the wire: under TwosComplement a negative value costs ten bytes, where zigzag
    /// encoding would need only one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gender
    {
      get { return _gender; }
      set { _gender = value; }
    }
    private int _fightValue;
    /// <summary>
    /// Stored as given; the class computes nothing from the nested data, so keeping this value in
    /// step with it is up to whoever sets it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"fightValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightValue
    {
      get { return _fightValue; }
      set { _fightValue = value; }
    }
    private int _totalCharge;
    /// <summary>
    /// As an int, the largest value it holds is 2,147,483,647. Adding past that wraps to a negative
    /// number unless the arithmetic runs in a checked context.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalCharge
    {
      get { return _totalCharge; }
      set { _totalCharge = value; }
    }
    private int _registerTime;
    /// <summary>
    /// These three int members are encoded as plain varints, and the class attaches no unit or
    /// epoch to them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"registerTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int registerTime
    {
      get { return _registerTime; }
      set { _registerTime = value; }
    }
    private int _lastLogoutTime;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"lastLogoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastLogoutTime
    {
      get { return _lastLogoutTime; }
      set { _lastLogoutTime = value; }
    }
    private int _lastLoginTime;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastLoginTime
    {
      get { return _lastLoginTime; }
      set { _lastLoginTime = value; }
    }
    /// <summary>
    /// This is the first nested message. DataFormat.Default on a contract type writes it as a
    /// length-prefixed sub-message: key (13 &lt;&lt; 3) | 2 = 106 = 0x6A, then the child's byte
    /// length, then its bytes.
    /// </summary>
    private MoneyDataInfo _moneyData = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"moneyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MoneyDataInfo moneyData
    {
      get { return _moneyData; }
      set { _moneyData = value; }
    }
    /// <summary>
    /// Initialized to null like every nested slot here. Reading levelData.curLevel on a fresh
    /// instance throws NullReferenceException until a LevelDataInfo is assigned or decoded.
    /// </summary>
    private LevelDataInfo _levelData = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"levelData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public LevelDataInfo levelData
    {
      get { return _levelData; }
      set { _levelData = value; }
    }
    /// <summary>
    /// Members are written in tag order 13, 14, 15 and onward, so a reader meets moneyData before
    /// levelData and levelData before fashionData.
    /// </summary>
    private FashionDataInfo _fashionData = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"fashionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FashionDataInfo fashionData
    {
      get { return _fashionData; }
      set { _fashionData = value; }
    }
    /// <summary>
    /// From tag 16 on, the key needs two bytes: (16 &lt;&lt; 3) | 2 = 130, written as 0x82 0x01.
    /// </summary>
    private HorseDataInfo _horseData = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"horseData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HorseDataInfo horseData
    {
      get { return _horseData; }
      set { _horseData = value; }
    }
    /// <summary>
    /// If the magics list inside this child is empty, the child writes nothing, so this member
    /// encodes as 0x8A 0x01 0x00: the key plus a zero length.
    /// </summary>
    private MagicDataInfo _magicData = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"magicData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MagicDataInfo magicData
    {
      get { return _magicData; }
      set { _magicData = value; }
    }
    private CardDataInfo _cardData = null;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"cardData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CardDataInfo cardData
    {
      get { return _cardData; }
      set { _cardData = value; }
    }
    /// <summary>
    /// The setter stores the reference it is given, so changes made through any other holder of the
    /// same BuffDataInfo show up here too.
    /// </summary>
    private BuffDataInfo _buffData = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"buffData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BuffDataInfo buffData
    {
      get { return _buffData; }
      set { _buffData = value; }
    }
    /// <summary>
    /// ShopDataInfo and the other nested members up to tag 50 follow the same required,
    /// null-initialized, length-prefixed pattern.
    /// </summary>
    private ShopDataInfo _shopData = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"shopData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ShopDataInfo shopData
    {
      get { return _shopData; }
      set { _shopData = value; }
    }
    private TaskDataInfo _taskData = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"taskData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TaskDataInfo taskData
    {
      get { return _taskData; }
      set { _taskData = value; }
    }
    private TotemDataInfo _totemData = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"totemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TotemDataInfo totemData
    {
      get { return _totemData; }
      set { _totemData = value; }
    }
    /// <summary>
    /// Every required nested member that is set is written on each serialization of this message,
    /// so the encoded size includes all of them, not only the changed ones.
    /// </summary>
    private ArenaDataInfo _arenaData = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"arenaData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ArenaDataInfo arenaData
    {
      get { return _arenaData; }
      set { _arenaData = value; }
    }
    private FamiliarDataInfo _familiarData = null;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"familiarData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FamiliarDataInfo familiarData
    {
      get { return _familiarData; }
      set { _familiarData = value; }
    }
    private PartnerDataInfo _partnerData = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"partnerData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PartnerDataInfo partnerData
    {
      get { return _partnerData; }
      set { _partnerData = value; }
    }
    /// <summary>
    /// Each setter replaces the whole sub-object, so assigning null clears the slot instead of
    /// emptying the old object's contents.
    /// </summary>
    private OffLineGoldDataInfo _offLineGoldData = null;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"offLineGoldData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OffLineGoldDataInfo offLineGoldData
    {
      get { return _offLineGoldData; }
      set { _offLineGoldData = value; }
    }
    private MineDataInfo _mineData = null;
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"mineData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MineDataInfo mineData
    {
      get { return _mineData; }
      set { _mineData = value; }
    }
    private AltarDataInfo _altarData = null;
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"altarData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AltarDataInfo altarData
    {
      get { return _altarData; }
      set { _altarData = value; }
    }
    private RunicDataInfo _runicData = null;
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"runicData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RunicDataInfo runicData
    {
      get { return _runicData; }
      set { _runicData = value; }
    }
    /// <summary>
    /// Each nested member has a distinct contract type. Swapping two tag numbers would make both
    /// sides decode each other's bytes as the wrong type.
    /// </summary>
    private HolidayDataInfo _holidayData = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"holidayData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HolidayDataInfo holidayData
    {
      get { return _holidayData; }
      set { _holidayData = value; }
    }
    private CardFBDataInfo _cardFBData = null;
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"cardFBData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CardFBDataInfo cardFBData
    {
      get { return _cardFBData; }
      set { _cardFBData = value; }
    }
    private RandomShopDataInfo _randomShopData = null;
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"randomShopData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RandomShopDataInfo randomShopData
    {
      get { return _randomShopData; }
      set { _randomShopData = value; }
    }
    private AchievementDataInfo _achievementData = null;
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"achievementData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AchievementDataInfo achievementData
    {
      get { return _achievementData; }
      set { _achievementData = value; }
    }
    private WarPathDataInfo _warPathData = null;
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"warPathData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public WarPathDataInfo warPathData
    {
      get { return _warPathData; }
      set { _warPathData = value; }
    }
    private FestivityDataInfo _festivityData = null;
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"festivityData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FestivityDataInfo festivityData
    {
      get { return _festivityData; }
      set { _festivityData = value; }
    }
    private AutofightDataInfo _autofightData = null;
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"autofightData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AutofightDataInfo autofightData
    {
      get { return _autofightData; }
      set { _autofightData = value; }
    }
    private SignDataInfo _signData = null;
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"signData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SignDataInfo signData
    {
      get { return _signData; }
      set { _signData = value; }
    }
    private DefendDataInfo _defendData = null;
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"defendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DefendDataInfo defendData
    {
      get { return _defendData; }
      set { _defendData = value; }
    }
    /// <summary>
    /// guildData and guildWarData are independent: each setter touches only its own field, so
    /// clearing one leaves the other unchanged.
    /// </summary>
    private GuildDataInfo _guildData = null;
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"guildData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GuildDataInfo guildData
    {
      get { return _guildData; }
      set { _guildData = value; }
    }
    private GuildWarDataInfo _guildWarData = null;
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"guildWarData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GuildWarDataInfo guildWarData
    {
      get { return _guildWarData; }
      set { _guildWarData = value; }
    }
    private StatisticsDataInfo _statisticsData = null;
    [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"statisticsData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public StatisticsDataInfo statisticsData
    {
      get { return _statisticsData; }
      set { _statisticsData = value; }
    }
    private GuideDataInfo _guideData = null;
    [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"guideData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GuideDataInfo guideData
    {
      get { return _guideData; }
      set { _guideData = value; }
    }
    private HolylandDataInfo _holylandData = null;
    [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"holylandData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HolylandDataInfo holylandData
    {
      get { return _holylandData; }
      set { _holylandData = value; }
    }
    private MoneyCardDataInfo _moneyCardData = null;
    [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name=@"moneyCardData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MoneyCardDataInfo moneyCardData
    {
      get { return _moneyCardData; }
      set { _moneyCardData = value; }
    }
    /// <summary>
    /// otherData and extData are ordinary declared members under tags 45 and 46. They are distinct
    /// from the extension object below, which holds only undeclared tags.
    /// </summary>
    private OtherDataInfo _otherData = null;
    [global::ProtoBuf.ProtoMember(45, IsRequired = true, Name=@"otherData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OtherDataInfo otherData
    {
      get { return _otherData; }
      set { _otherData = value; }
    }
    private ExtDataInfo _extData = null;
    [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name=@"extData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ExtDataInfo extData
    {
      get { return _extData; }
      set { _extData = value; }
    }
    private ChatDataInfo _chatData = null;
    [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name=@"chatData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ChatDataInfo chatData
    {
      get { return _chatData; }
      set { _chatData = value; }
    }
    /// <summary>
    /// Its type name lacks the DataInfo suffix used by its neighbours, but it is encoded the same
    /// way under tag 48.
    /// </summary>
    private MsgCountInfo _msgCountData = null;
    [global::ProtoBuf.ProtoMember(48, IsRequired = true, Name=@"msgCountData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MsgCountInfo msgCountData
    {
      get { return _msgCountData; }
      set { _msgCountData = value; }
    }
    /// <summary>
    /// The key for tag 49 is (49 &lt;&lt; 3) | 2 = 394, written as 0x8A 0x03.
    /// </summary>
    private WeaponDataInfo _weaponData = null;
    [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name=@"weaponData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public WeaponDataInfo weaponData
    {
      get { return _weaponData; }
      set { _weaponData = value; }
    }
    private WeaponTaskDataInfo _weaponTaskData = null;
    [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name=@"weaponTaskData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public WeaponTaskDataInfo weaponTaskData
    {
      get { return _weaponTaskData; }
      set { _weaponTaskData = value; }
    }
    /// <summary>
    /// The only optional member. With DefaultValue(null), a null adData is omitted from the output
    /// and stays null after decoding, so readers must check it before use. A new member would take
    /// the next free tag, 52.
    /// </summary>
    private AdInfo _adData = null;
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"adData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AdInfo adData
    {
      get { return _adData; }
      set { _adData = value; }
    }
    /// <summary>
    /// Preserves fields with tags this class does not declare, such as numbers above 51, so that
    /// re-serializing keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

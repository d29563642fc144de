using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildWarPushCityChange")]
  public class S2C_GuildWarPushCityChange : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _ln_city;
    [ProtoMember(2, IsRequired = true, Name=@"ln_city", DataFormat = DataFormat.TwosComplement)]
    public int ln_city
    {
      get { return _ln_city;}
      set { _ln_city = value;}
    }
    private int _jh_city;
    [ProtoMember(3, IsRequired = true, Name=@"jh_city", DataFormat = DataFormat.TwosComplement)]
    public int jh_city
    {
      get { return _jh_city;}
      set { _jh_city = value;}
    }
    private GuildWarCitySimpleInfo _city = null;
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"city", DataFormat = DataFormat.Default)]
    public GuildWarCitySimpleInfo city
    {
      get { return _city;}
      set { _city = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

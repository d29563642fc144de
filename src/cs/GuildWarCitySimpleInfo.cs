using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarCitySimpleInfo")]
  public class GuildWarCitySimpleInfo : IExtensible
  {
    private string _city;
    [ProtoMember(1, IsRequired = true, Name=@"city", DataFormat = DataFormat.Default)]
    public string city
    {
      get { return _city;}
      set { _city = value;}
    }
    private long _guild_id;
    [ProtoMember(2, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public long guild_id
    {
      get { return _guild_id;}
      set { _guild_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

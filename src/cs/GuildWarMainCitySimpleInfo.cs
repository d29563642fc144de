using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarMainCitySimpleInfo")]
  public class GuildWarMainCitySimpleInfo : IExtensible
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
    private string _guild_name;
    [ProtoMember(3, IsRequired = true, Name=@"guild_name", DataFormat = DataFormat.Default)]
    public string guild_name
    {
      get { return _guild_name;}
      set { _guild_name = value;}
    }
    private int _guild_level;
    [ProtoMember(4, IsRequired = true, Name=@"guild_level", DataFormat = DataFormat.TwosComplement)]
    public int guild_level
    {
      get { return _guild_level;}
      set { _guild_level = value;}
    }
    private int _guild_flag;
    [ProtoMember(5, IsRequired = true, Name=@"guild_flag", DataFormat = DataFormat.TwosComplement)]
    public int guild_flag
    {
      get { return _guild_flag;}
      set { _guild_flag = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

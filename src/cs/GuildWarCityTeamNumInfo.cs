using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarCityTeamNumInfo")]
  public class GuildWarCityTeamNumInfo : IExtensible
  {
    private int _team_num;
    [ProtoMember(1, IsRequired = true, Name=@"team_num", DataFormat = DataFormat.TwosComplement)]
    public int team_num
    {
      get { return _team_num;}
      set { _team_num = value;}
    }
    private int _aid_num;
    [ProtoMember(2, IsRequired = true, Name=@"aid_num", DataFormat = DataFormat.TwosComplement)]
    public int aid_num
    {
      get { return _aid_num;}
      set { _aid_num = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

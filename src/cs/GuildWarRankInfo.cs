using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarRankInfo")]
  public class GuildWarRankInfo : IExtensible
  {
    private string _player_name;
    [ProtoMember(1, IsRequired = true, Name=@"player_name", DataFormat = DataFormat.Default)]
    public string player_name
    {
      get { return _player_name;}
      set { _player_name = value;}
    }
    private int _war_value;
    [ProtoMember(2, IsRequired = true, Name=@"war_value", DataFormat = DataFormat.TwosComplement)]
    public int war_value
    {
      get { return _war_value;}
      set { _war_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildApplyInfo")]
  public class GuildApplyInfo : IExtensible
  {
    private long _player_id;
    [ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public long player_id
    {
      get { return _player_id;}
      set { _player_id = value;}
    }
    private string _player_name;
    [ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = DataFormat.Default)]
    public string player_name
    {
      get { return _player_name;}
      set { _player_name = value;}
    }
    private int _max_level;
    [ProtoMember(3, IsRequired = true, Name=@"max_level", DataFormat = DataFormat.TwosComplement)]
    public int max_level
    {
      get { return _max_level;}
      set { _max_level = value;}
    }
    private int _cd_time;
    [ProtoMember(4, IsRequired = true, Name=@"cd_time", DataFormat = DataFormat.TwosComplement)]
    public int cd_time
    {
      get { return _cd_time;}
      set { _cd_time = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

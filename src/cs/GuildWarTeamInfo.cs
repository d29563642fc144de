using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarTeamInfo")]
  public class GuildWarTeamInfo : IExtensible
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
    private long _guild_id;
    [ProtoMember(3, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public long guild_id
    {
      get { return _guild_id;}
      set { _guild_id = value;}
    }
    private int _team_type;
    [ProtoMember(4, IsRequired = true, Name=@"team_type", DataFormat = DataFormat.TwosComplement)]
    public int team_type
    {
      get { return _team_type;}
      set { _team_type = value;}
    }
    private int _status;
    [ProtoMember(5, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    public int status
    {
      get { return _status;}
      set { _status = value;}
    }
    private int _morale;
    [ProtoMember(6, IsRequired = true, Name=@"morale", DataFormat = DataFormat.TwosComplement)]
    public int morale
    {
      get { return _morale;}
      set { _morale = value;}
    }
    private int _fight_value;
    [ProtoMember(7, IsRequired = true, Name=@"fight_value", DataFormat = DataFormat.TwosComplement)]
    public int fight_value
    {
      get { return _fight_value;}
      set { _fight_value = value;}
    }
    private int _arrive_time;
    [ProtoMember(8, IsRequired = true, Name=@"arrive_time", DataFormat = DataFormat.TwosComplement)]
    public int arrive_time
    {
      get { return _arrive_time;}
      set { _arrive_time = value;}
    }
    private int _main_card_id;
    [ProtoMember(9, IsRequired = true, Name=@"main_card_id", DataFormat = DataFormat.TwosComplement)]
    public int main_card_id
    {
      get { return _main_card_id;}
      set { _main_card_id = value;}
    }
    private int _main_card_level;
    [ProtoMember(10, IsRequired = true, Name=@"main_card_level", DataFormat = DataFormat.TwosComplement)]
    public int main_card_level
    {
      get { return _main_card_level;}
      set { _main_card_level = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

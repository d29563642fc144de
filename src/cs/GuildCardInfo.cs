using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildCardInfo")]
  public class GuildCardInfo : IExtensible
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
    private int _person_level;
    [ProtoMember(3, IsRequired = true, Name=@"person_level", DataFormat = DataFormat.TwosComplement)]
    public int person_level
    {
      get { return _person_level;}
      set { _person_level = value;}
    }
    private int _position;
    [ProtoMember(4, IsRequired = true, Name=@"position", DataFormat = DataFormat.TwosComplement)]
    public int position
    {
      get { return _position;}
      set { _position = value;}
    }
    private int _card_id;
    [ProtoMember(5, IsRequired = true, Name=@"card_id", DataFormat = DataFormat.TwosComplement)]
    public int card_id
    {
      get { return _card_id;}
      set { _card_id = value;}
    }
    private int _gets_num;
    [ProtoMember(6, IsRequired = true, Name=@"gets_num", DataFormat = DataFormat.TwosComplement)]
    public int gets_num
    {
      get { return _gets_num;}
      set { _gets_num = value;}
    }
    private int _give_num;
    [ProtoMember(7, IsRequired = true, Name=@"give_num", DataFormat = DataFormat.TwosComplement)]
    public int give_num
    {
      get { return _give_num;}
      set { _give_num = value;}
    }
    private int _give_state;
    [ProtoMember(8, IsRequired = true, Name=@"give_state", DataFormat = DataFormat.TwosComplement)]
    public int give_state
    {
      get { return _give_state;}
      set { _give_state = value;}
    }
    private int _cd_time;
    [ProtoMember(9, IsRequired = true, Name=@"cd_time", DataFormat = DataFormat.TwosComplement)]
    public int cd_time
    {
      get { return _cd_time;}
      set { _cd_time = value;}
    }
    private readonly List<long> _give_player_ids = new List<long>();
    [ProtoMember(10, Name=@"give_player_ids", DataFormat = DataFormat.TwosComplement)]
    public List<long> give_player_ids
    {
      get { return _give_player_ids; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

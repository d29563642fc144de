using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarTeamSimpleInfo")]
  public class GuildWarTeamSimpleInfo : IExtensible
  {
    private int _index;
    [ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get { return _index;}
      set { _index = value;}
    }
    private long _team_id;
    [ProtoMember(2, IsRequired = true, Name=@"team_id", DataFormat = DataFormat.TwosComplement)]
    public long team_id
    {
      get { return _team_id;}
      set { _team_id = value;}
    }
    private int _status;
    [ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    public int status
    {
      get { return _status;}
      set { _status = value;}
    }
    private string _to_city;
    [ProtoMember(4, IsRequired = true, Name=@"to_city", DataFormat = DataFormat.Default)]
    public string to_city
    {
      get { return _to_city;}
      set { _to_city = value;}
    }
    private int _morale;
    [ProtoMember(5, IsRequired = true, Name=@"morale", DataFormat = DataFormat.TwosComplement)]
    public int morale
    {
      get { return _morale;}
      set { _morale = value;}
    }
    private int _fight_value;
    [ProtoMember(6, IsRequired = true, Name=@"fight_value", DataFormat = DataFormat.TwosComplement)]
    public int fight_value
    {
      get { return _fight_value;}
      set { _fight_value = value;}
    }
    private int _arrive_time;
    [ProtoMember(7, IsRequired = true, Name=@"arrive_time", DataFormat = DataFormat.TwosComplement)]
    public int arrive_time
    {
      get { return _arrive_time;}
      set { _arrive_time = value;}
    }
    private int _die_time;
    [ProtoMember(8, IsRequired = true, Name=@"die_time", DataFormat = DataFormat.TwosComplement)]
    public int die_time
    {
      get { return _die_time;}
      set { _die_time = value;}
    }
    private readonly List<CardSimpleInfo> _cardlist = new List<CardSimpleInfo>();
    [ProtoMember(9, Name=@"cardlist", DataFormat = DataFormat.Default)]
    public List<CardSimpleInfo> cardlist
    {
      get { return _cardlist; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

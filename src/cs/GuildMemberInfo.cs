using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildMemberInfo")]
  public class GuildMemberInfo : IExtensible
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
    private int _position;
    [ProtoMember(3, IsRequired = true, Name=@"position", DataFormat = DataFormat.TwosComplement)]
    public int position
    {
      get { return _position;}
      set { _position = value;}
    }
    private int _person_level;
    [ProtoMember(4, IsRequired = true, Name=@"person_level", DataFormat = DataFormat.TwosComplement)]
    public int person_level
    {
      get { return _person_level;}
      set { _person_level = value;}
    }
    private int _person_exp;
    [ProtoMember(5, IsRequired = true, Name=@"person_exp", DataFormat = DataFormat.TwosComplement)]
    public int person_exp
    {
      get { return _person_exp;}
      set { _person_exp = value;}
    }
    private int _max_level;
    [ProtoMember(6, IsRequired = true, Name=@"max_level", DataFormat = DataFormat.TwosComplement)]
    public int max_level
    {
      get { return _max_level;}
      set { _max_level = value;}
    }
    private int _today_exp;
    [ProtoMember(7, IsRequired = true, Name=@"today_exp", DataFormat = DataFormat.TwosComplement)]
    public int today_exp
    {
      get { return _today_exp;}
      set { _today_exp = value;}
    }
    private int _sign;
    [ProtoMember(8, IsRequired = true, Name=@"sign", DataFormat = DataFormat.TwosComplement)]
    public int sign
    {
      get { return _sign;}
      set { _sign = value;}
    }
    private int _demand_num;
    [ProtoMember(9, IsRequired = true, Name=@"demand_num", DataFormat = DataFormat.TwosComplement)]
    public int demand_num
    {
      get { return _demand_num;}
      set { _demand_num = value;}
    }
    private string _value;
    [ProtoMember(10, IsRequired = true, Name=@"value", DataFormat = DataFormat.Default)]
    public string value
    {
      get { return _value;}
      set { _value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

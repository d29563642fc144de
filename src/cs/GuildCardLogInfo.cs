using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildCardLogInfo")]
  public class GuildCardLogInfo : IExtensible
  {
    private string _send_player_name;
    [ProtoMember(1, IsRequired = true, Name=@"send_player_name", DataFormat = DataFormat.Default)]
    public string send_player_name
    {
      get { return _send_player_name;}
      set { _send_player_name = value;}
    }
    private string _get_player_name;
    [ProtoMember(2, IsRequired = true, Name=@"get_player_name", DataFormat = DataFormat.Default)]
    public string get_player_name
    {
      get { return _get_player_name;}
      set { _get_player_name = value;}
    }
    private int _card_id;
    [ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = DataFormat.TwosComplement)]
    public int card_id
    {
      get { return _card_id;}
      set { _card_id = value;}
    }
    private int _num;
    [ProtoMember(4, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num;}
      set { _num = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

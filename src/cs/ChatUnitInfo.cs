using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"ChatUnitInfo")]
  public class ChatUnitInfo : IExtensible
  {
    private int _chatType;
    [ProtoMember(1, IsRequired = true, Name=@"chatType", DataFormat = DataFormat.TwosComplement)]
    public int chatType
    {
      get { return _chatType;}
      set { _chatType = value;}
    }
    private string _player_name;
    [ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = DataFormat.Default)]
    public string player_name
    {
      get { return _player_name;}
      set { _player_name = value;}
    }
    private string _content;
    [ProtoMember(3, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content;}
      set { _content = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

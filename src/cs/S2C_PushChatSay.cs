using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_PushChatSay")]
  public class S2C_PushChatSay : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private ChatUnitInfo _chatInfo = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"chatInfo", DataFormat = DataFormat.Default)]
    public ChatUnitInfo chatInfo
    {
      get { return _chatInfo;}
      set { _chatInfo = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_MsgNewAdd")]
  public class S2C_MsgNewAdd : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private MsgInfo _msg_info = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"msg_info", DataFormat = DataFormat.Default)]
    public MsgInfo msg_info
    {
      get { return _msg_info;}
      set { _msg_info = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

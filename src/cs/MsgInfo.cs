using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"MsgInfo")]
  public class MsgInfo : IExtensible
  {
    private int _em_msgType;
    [ProtoMember(1, IsRequired = true, Name=@"em_msgType", DataFormat = DataFormat.TwosComplement)]
    public int em_msgType
    {
      get { return _em_msgType;}
      set { _em_msgType = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"ChatUnitInfo")]
  public class ChatUnitInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

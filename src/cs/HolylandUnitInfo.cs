using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"HolylandUnitInfo")]
  public class HolylandUnitInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

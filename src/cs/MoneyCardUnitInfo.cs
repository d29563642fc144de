using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"MoneyCardUnitInfo")]
  public class MoneyCardUnitInfo : IExtensible
  {
    private int _endTime;
    [ProtoMember(1, IsRequired = true, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
    public int endTime
    {
      get { return _endTime;}
      set { _endTime = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

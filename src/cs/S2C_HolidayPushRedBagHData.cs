using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_HolidayPushRedBagHData")]
  public class S2C_HolidayPushRedBagHData : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private HDataInfo _hdataInfo = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"hdataInfo", DataFormat = DataFormat.Default)]
    public HDataInfo hdataInfo
    {
      get { return _hdataInfo;}
      set { _hdataInfo = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

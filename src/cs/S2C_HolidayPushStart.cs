using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_HolidayPushStart")]
  public class S2C_HolidayPushStart : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private HolidayUnitInfo _holidayInfo = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"holidayInfo", DataFormat = DataFormat.Default)]
    public HolidayUnitInfo holidayInfo
    {
      get { return _holidayInfo;}
      set { _holidayInfo = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

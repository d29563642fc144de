using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_HolidayLoadAllData")]
  public class S2C_HolidayLoadAllData : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private readonly List<HolidayUnitInfo> _holidayInfos = new List<HolidayUnitInfo>();
    [ProtoMember(3, Name=@"holidayInfos", DataFormat = DataFormat.Default)]
    public List<HolidayUnitInfo> holidayInfos
    {
      get { return _holidayInfos; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"HolidayUnitInfo")]
  public class HolidayUnitInfo : IExtensible
  {
    private int _em_holidayType;
    [ProtoMember(1, IsRequired = true, Name=@"em_holidayType", DataFormat = DataFormat.TwosComplement)]
    public int em_holidayType
    {
      get { return _em_holidayType;}
      set { _em_holidayType = value;}
    }
    private string _cfgid;
    [ProtoMember(2, IsRequired = true, Name=@"cfgid", DataFormat = DataFormat.Default)]
    public string cfgid
    {
      get { return _cfgid;}
      set { _cfgid = value;}
    }
    private int _open_time;
    [ProtoMember(3, IsRequired = true, Name=@"open_time", DataFormat = DataFormat.TwosComplement)]
    public int open_time
    {
      get { return _open_time;}
      set { _open_time = value;}
    }
    private int _end_time;
    [ProtoMember(4, IsRequired = true, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time;}
      set { _end_time = value;}
    }
    private HDataInfo _hdata = null;
    [DefaultValue(null)]
    [ProtoMember(5, IsRequired = false, Name=@"hdata", DataFormat = DataFormat.Default)]
    public HDataInfo hdata
    {
      get { return _hdata;}
      set { _hdata = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_HolidayLoadHData")]
  public class S2C_HolidayLoadHData : IExtensible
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
    private int _em_holidayType;
    [ProtoMember(3, IsRequired = true, Name=@"em_holidayType", DataFormat = DataFormat.TwosComplement)]
    public int em_holidayType
    {
      get { return _em_holidayType;}
      set { _em_holidayType = value;}
    }
    private HDataInfo _hdata = null;
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"hdata", DataFormat = DataFormat.Default)]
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

using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarProductionInfo")]
  public class GuildWarProductionInfo : IExtensible
  {
    private GuildWarProductionUnitInfo _ln_info = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"ln_info", DataFormat = DataFormat.Default)]
    public GuildWarProductionUnitInfo ln_info
    {
      get { return _ln_info;}
      set { _ln_info = value;}
    }
    private GuildWarProductionUnitInfo _jh_info = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"jh_info", DataFormat = DataFormat.Default)]
    public GuildWarProductionUnitInfo jh_info
    {
      get { return _jh_info;}
      set { _jh_info = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

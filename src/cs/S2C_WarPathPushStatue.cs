using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_WarPathPushStatue")]
  public class S2C_WarPathPushStatue : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private WarPathBossInfo _bossInfo = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"bossInfo", DataFormat = DataFormat.Default)]
    public WarPathBossInfo bossInfo
    {
      get { return _bossInfo;}
      set { _bossInfo = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

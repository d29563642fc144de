using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_WeaponTaskSubmitStatus")]
  public class C2S_WeaponTaskSubmitStatus : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm;}
      set { _tm = value;}
    }
    private readonly List<WeaponTaskUnitInfo> _weaponTaskInfos = new List<WeaponTaskUnitInfo>();
    [ProtoMember(3, Name=@"weaponTaskInfos", DataFormat = DataFormat.Default)]
    public List<WeaponTaskUnitInfo> weaponTaskInfos
    {
      get { return _weaponTaskInfos; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

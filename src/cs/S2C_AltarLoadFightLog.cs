using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_AltarLoadFightLog")]
  public class S2C_AltarLoadFightLog : IExtensible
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
    private readonly List<FightLogSimpleInfo> _list = new List<FightLogSimpleInfo>();
    [ProtoMember(3, Name=@"list", DataFormat = DataFormat.Default)]
    public List<FightLogSimpleInfo> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_MineLoadInfo")]
  public class S2C_MineLoadInfo : IExtensible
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
    private readonly List<MineInfo> _mine_infos = new List<MineInfo>();
    [ProtoMember(3, Name=@"mine_infos", DataFormat = DataFormat.Default)]
    public List<MineInfo> mine_infos
    {
      get { return _mine_infos;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

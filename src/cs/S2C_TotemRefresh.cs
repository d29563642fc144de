using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_TotemRefresh")]
  public class S2C_TotemRefresh : IExtensible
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
    private int _cd_time;
    [ProtoMember(3, IsRequired = true, Name=@"cd_time", DataFormat = DataFormat.TwosComplement)]
    public int cd_time
    {
      get { return _cd_time;}
      set { _cd_time = value;}
    }
    private readonly List<int> _totems = new List<int>();
    [ProtoMember(4, Name=@"totems", DataFormat = DataFormat.TwosComplement)]
    public List<int> totems
    {
      get { return _totems; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_WeaponBatchTransRefine")]
  public class S2C_WeaponBatchTransRefine : IExtensible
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
    private int _srcId;
    [ProtoMember(3, IsRequired = true, Name=@"srcId", DataFormat = DataFormat.TwosComplement)]
    public int srcId
    {
      get { return _srcId;}
      set { _srcId = value;}
    }
    private int _type;
    [ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type;}
      set { _type = value;}
    }
    private readonly List<int> _ids = new List<int>();
    [ProtoMember(5, Name=@"ids", DataFormat = DataFormat.TwosComplement)]
    public List<int> ids
    {
      get { return _ids; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

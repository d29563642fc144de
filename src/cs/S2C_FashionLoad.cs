using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_FashionLoad")]
  public class S2C_FashionLoad : IExtensible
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
    private readonly List<FashionUnitInfo> _fashionInfos = new List<FashionUnitInfo>();
    [ProtoMember(3, Name=@"fashionInfos", DataFormat = DataFormat.Default)]
    public List<FashionUnitInfo> fashionInfos
    {
      get { return _fashionInfos; }
    }
  
    private int _open_soon_id;
    [ProtoMember(4, IsRequired = true, Name=@"open_soon_id", DataFormat = DataFormat.TwosComplement)]
    public int open_soon_id
    {
      get { return _open_soon_id;}
      set { _open_soon_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

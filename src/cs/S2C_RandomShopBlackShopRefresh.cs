using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_RandomShopBlackShopRefresh")]
  public class S2C_RandomShopBlackShopRefresh : IExtensible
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
    private readonly List<RandomShopItemInfo> _list = new List<RandomShopItemInfo>();
    [ProtoMember(4, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RandomShopItemInfo> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildLoadDemandCardPanel")]
  public class S2C_GuildLoadDemandCardPanel : IExtensible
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
    private GuildCardInfo _myGuildCardInfo = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"myGuildCardInfo", DataFormat = DataFormat.Default)]
    public GuildCardInfo myGuildCardInfo
    {
      get { return _myGuildCardInfo;}
      set { _myGuildCardInfo = value;}
    }
    private readonly List<GuildCardInfo> _list = new List<GuildCardInfo>();
    [ProtoMember(4, Name=@"list", DataFormat = DataFormat.Default)]
    public List<GuildCardInfo> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

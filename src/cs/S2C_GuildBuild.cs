using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildBuild")]
  public class S2C_GuildBuild : IExtensible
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
    private long _guild_id;
    [ProtoMember(3, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public long guild_id
    {
      get { return _guild_id;}
      set { _guild_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

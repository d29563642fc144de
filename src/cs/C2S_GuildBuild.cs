using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_GuildBuild")]
  public class C2S_GuildBuild : IExtensible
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
    private string _guild_name;
    [ProtoMember(3, IsRequired = true, Name=@"guild_name", DataFormat = DataFormat.Default)]
    public string guild_name
    {
      get { return _guild_name;}
      set { _guild_name = value;}
    }
    private int _flag;
    [ProtoMember(4, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    public int flag
    {
      get { return _flag;}
      set { _flag = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_GuildDisposeApply")]
  public class C2S_GuildDisposeApply : IExtensible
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
    private long _guild_id;
    [ProtoMember(3, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public long guild_id
    {
      get { return _guild_id;}
      set { _guild_id = value;}
    }
    private long _player_id;
    [ProtoMember(4, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public long player_id
    {
      get { return _player_id;}
      set { _player_id = value;}
    }
    private int _state;
    [ProtoMember(5, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state;}
      set { _state = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

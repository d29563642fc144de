using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildWarPushWarState")]
  public class S2C_GuildWarPushWarState : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private GuildWarStateInfo _apply_stateInfo = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"apply_stateInfo", DataFormat = DataFormat.Default)]
    public GuildWarStateInfo apply_stateInfo
    {
      get { return _apply_stateInfo;}
      set { _apply_stateInfo = value;}
    }
    private GuildWarStateInfo _fight_stateInfo = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"fight_stateInfo", DataFormat = DataFormat.Default)]
    public GuildWarStateInfo fight_stateInfo
    {
      get { return _fight_stateInfo;}
      set { _fight_stateInfo = value;}
    }
    private GuildWarStateInfo _reward_stateInfo = null;
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"reward_stateInfo", DataFormat = DataFormat.Default)]
    public GuildWarStateInfo reward_stateInfo
    {
      get { return _reward_stateInfo;}
      set { _reward_stateInfo = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

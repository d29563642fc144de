using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildWarPushStart")]
  public class S2C_GuildWarPushStart : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private GuildWarStateInfo _fight_stateInfo = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"fight_stateInfo", DataFormat = DataFormat.Default)]
    public GuildWarStateInfo fight_stateInfo
    {
      get { return _fight_stateInfo;}
      set { _fight_stateInfo = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildWarPushTeamInfo")]
  public class S2C_GuildWarPushTeamInfo : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private GuildWarTeamSimpleInfo _team_info = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"team_info", DataFormat = DataFormat.Default)]
    public GuildWarTeamSimpleInfo team_info
    {
      get { return _team_info;}
      set { _team_info = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

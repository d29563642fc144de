using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildWarPushWarValue")]
  public class S2C_GuildWarPushWarValue : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _total_war_value;
    [ProtoMember(2, IsRequired = true, Name=@"total_war_value", DataFormat = DataFormat.TwosComplement)]
    public int total_war_value
    {
      get { return _total_war_value;}
      set { _total_war_value = value;}
    }
    private int _daily_war_value;
    [ProtoMember(3, IsRequired = true, Name=@"daily_war_value", DataFormat = DataFormat.TwosComplement)]
    public int daily_war_value
    {
      get { return _daily_war_value;}
      set { _daily_war_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_GuildWarPushProduction")]
  public class S2C_GuildWarPushProduction : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _ln_num;
    [ProtoMember(2, IsRequired = true, Name=@"ln_num", DataFormat = DataFormat.TwosComplement)]
    public int ln_num
    {
      get { return _ln_num;}
      set { _ln_num = value;}
    }
    private int _jh_num;
    [ProtoMember(3, IsRequired = true, Name=@"jh_num", DataFormat = DataFormat.TwosComplement)]
    public int jh_num
    {
      get { return _jh_num;}
      set { _jh_num = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_AltarLoadFightLog")]
  public class C2S_AltarLoadFightLog : IExtensible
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
    private int _em_fightType;
    [ProtoMember(3, IsRequired = true, Name=@"em_fightType", DataFormat = DataFormat.TwosComplement)]
    public int em_fightType
    {
      get { return _em_fightType;}
      set { _em_fightType = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

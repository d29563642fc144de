using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_AltarLoadRobPanel")]
  public class C2S_AltarLoadRobPanel : IExtensible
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
    private int _em_altarType;
    [ProtoMember(3, IsRequired = true, Name=@"em_altarType", DataFormat = DataFormat.TwosComplement)]
    public int em_altarType
    {
      get { return _em_altarType;}
      set { _em_altarType = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

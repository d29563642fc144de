using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_AltarRob")]
  public class S2C_AltarRob : IExtensible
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
    private int _em_altarType;
    [ProtoMember(3, IsRequired = true, Name=@"em_altarType", DataFormat = DataFormat.TwosComplement)]
    public int em_altarType
    {
      get { return _em_altarType;}
      set { _em_altarType = value;}
    }
    private int _win;
    [ProtoMember(4, IsRequired = true, Name=@"win", DataFormat = DataFormat.TwosComplement)]
    public int win
    {
      get { return _win;}
      set { _win = value;}
    }
    private int _num;
    [ProtoMember(5, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num;}
      set { _num = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

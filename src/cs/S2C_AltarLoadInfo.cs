using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_AltarLoadInfo")]
  public class S2C_AltarLoadInfo : IExtensible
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
    private long _exp;
    [ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    public long exp
    {
      get { return _exp;}
      set { _exp = value;}
    }
    private long _cur_num;
    [ProtoMember(5, IsRequired = true, Name=@"cur_num", DataFormat = DataFormat.TwosComplement)]
    public long cur_num
    {
      get { return _cur_num;}
      set { _cur_num = value;}
    }
    private int _cd_time;
    [ProtoMember(6, IsRequired = true, Name=@"cd_time", DataFormat = DataFormat.TwosComplement)]
    public int cd_time
    {
      get { return _cd_time;}
      set { _cd_time = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

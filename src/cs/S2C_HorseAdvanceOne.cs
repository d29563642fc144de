using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_HorseAdvanceOne")]
  public class S2C_HorseAdvanceOne : IExtensible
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
    private int _is_success;
    [ProtoMember(3, IsRequired = true, Name=@"is_success", DataFormat = DataFormat.TwosComplement)]
    public int is_success
    {
      get { return _is_success;}
      set { _is_success = value;}
    }
    private int _bless_value;
    [ProtoMember(4, IsRequired = true, Name=@"bless_value", DataFormat = DataFormat.TwosComplement)]
    public int bless_value
    {
      get { return _bless_value;}
      set { _bless_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

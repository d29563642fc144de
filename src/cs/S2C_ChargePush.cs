using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_ChargePush")]
  public class S2C_ChargePush : IExtensible
  {
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _index;
    [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get { return _index;}
      set { _index = value;}
    }
    private int _is_first;
    [ProtoMember(3, IsRequired = true, Name=@"is_first", DataFormat = DataFormat.TwosComplement)]
    public int is_first
    {
      get { return _is_first;}
      set { _is_first = value;}
    }
    private int _add_money;
    [ProtoMember(4, IsRequired = true, Name=@"add_money", DataFormat = DataFormat.TwosComplement)]
    public int add_money
    {
      get { return _add_money;}
      set { _add_money = value;}
    }
    private int _total_charge;
    [ProtoMember(5, IsRequired = true, Name=@"total_charge", DataFormat = DataFormat.TwosComplement)]
    public int total_charge
    {
      get { return _total_charge;}
      set { _total_charge = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

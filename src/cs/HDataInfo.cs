using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"HDataInfo")]
  public class HDataInfo : IExtensible
  {
    private int _value;
    [ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    public int value
    {
      get { return _value;}
      set { _value = value;}
    }
    private int _money;
    [ProtoMember(2, IsRequired = true, Name=@"money", DataFormat = DataFormat.TwosComplement)]
    public int money
    {
      get { return _money;}
      set { _money = value;}
    }
    private int _times;
    [ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
    public int times
    {
      get { return _times;}
      set { _times = value;}
    }
    private readonly List<int> _getRewards = new List<int>();
    [ProtoMember(4, Name=@"getRewards", DataFormat = DataFormat.TwosComplement)]
    public List<int> getRewards
    {
      get { return _getRewards; }
    }
  
    private readonly List<int> _canRewards = new List<int>();
    [ProtoMember(5, Name=@"canRewards", DataFormat = DataFormat.TwosComplement)]
    public List<int> canRewards
    {
      get { return _canRewards; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

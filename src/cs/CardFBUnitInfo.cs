using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"CardFBUnitInfo")]
  public class CardFBUnitInfo : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id;}
      set { _id = value;}
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level;}
      set { _level = value;}
    }
    private int _count;
    [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count;}
      set { _count = value;}
    }
    private int _buy_time;
    [ProtoMember(4, IsRequired = true, Name=@"buy_time", DataFormat = DataFormat.TwosComplement)]
    public int buy_time
    {
      get { return _buy_time;}
      set { _buy_time = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"CardUnitInfo")]
  public class CardUnitInfo : IExtensible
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
    private int _chip;
    [ProtoMember(3, IsRequired = true, Name=@"chip", DataFormat = DataFormat.TwosComplement)]
    public int chip
    {
      get { return _chip;}
      set { _chip = value;}
    }
    private int _talent;
    [ProtoMember(4, IsRequired = true, Name=@"talent", DataFormat = DataFormat.TwosComplement)]
    public int talent
    {
      get { return _talent;}
      set { _talent = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

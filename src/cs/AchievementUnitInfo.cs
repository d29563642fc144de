using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"AchievementUnitInfo")]
  public class AchievementUnitInfo : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type;}
      set { _type = value;}
    }
    private int _index;
    [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get { return _index;}
      set { _index = value;}
    }
    private int _status;
    [ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    public int status
    {
      get { return _status;}
      set { _status = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"WarPathBossInfo")]
  public class WarPathBossInfo : IExtensible
  {
    private int _stage;
    [ProtoMember(1, IsRequired = true, Name=@"stage", DataFormat = DataFormat.TwosComplement)]
    public int stage
    {
      get { return _stage;}
      set { _stage = value;}
    }
    private int _index;
    [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get { return _index;}
      set { _index = value;}
    }
    private long _hp;
    [ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp;}
      set { _hp = value;}
    }
    private int _statue;
    [ProtoMember(4, IsRequired = true, Name=@"statue", DataFormat = DataFormat.TwosComplement)]
    public int statue
    {
      get { return _statue;}
      set { _statue = value;}
    }
    private int _open_time;
    [ProtoMember(5, IsRequired = true, Name=@"open_time", DataFormat = DataFormat.TwosComplement)]
    public int open_time
    {
      get { return _open_time;}
      set { _open_time = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_AchievementUpdate")]
  public class C2S_AchievementUpdate : IExtensible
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
    private int _id;
    [ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id;}
      set { _id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_WarPathKill")]
  public class C2S_WarPathKill : IExtensible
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
    private int _index;
    [ProtoMember(3, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get { return _index;}
      set { _index = value;}
    }
    private long _hp;
    [ProtoMember(4, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp;}
      set { _hp = value;}
    }
    private string _t_gold;
    [ProtoMember(5, IsRequired = true, Name=@"t_gold", DataFormat = DataFormat.Default)]
    public string t_gold
    {
      get { return _t_gold;}
      set { _t_gold = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

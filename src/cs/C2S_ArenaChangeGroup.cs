using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_ArenaChangeGroup")]
  public class C2S_ArenaChangeGroup : IExtensible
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
    private int _group1;
    [ProtoMember(3, IsRequired = true, Name=@"group1", DataFormat = DataFormat.TwosComplement)]
    public int group1
    {
      get { return _group1;}
      set { _group1 = value;}
    }
    private int _group2;
    [ProtoMember(4, IsRequired = true, Name=@"group2", DataFormat = DataFormat.TwosComplement)]
    public int group2
    {
      get { return _group2;}
      set { _group2 = value;}
    }
    private int _group3;
    [ProtoMember(5, IsRequired = true, Name=@"group3", DataFormat = DataFormat.TwosComplement)]
    public int group3
    {
      get { return _group3;}
      set { _group3 = value;}
    }
    private int _group4;
    [ProtoMember(6, IsRequired = true, Name=@"group4", DataFormat = DataFormat.TwosComplement)]
    public int group4
    {
      get { return _group4;}
      set { _group4 = value;}
    }
    private int _group5;
    [ProtoMember(7, IsRequired = true, Name=@"group5", DataFormat = DataFormat.TwosComplement)]
    public int group5
    {
      get { return _group5;}
      set { _group5 = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"C2S_ArenaReplayFight")]
  public class C2S_ArenaReplayFight : IExtensible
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
    private long _log_id;
    [ProtoMember(3, IsRequired = true, Name=@"log_id", DataFormat = DataFormat.TwosComplement)]
    public long log_id
    {
      get { return _log_id;}
      set { _log_id = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

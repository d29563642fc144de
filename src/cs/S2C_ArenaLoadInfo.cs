using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_ArenaLoadInfo")]
  public class S2C_ArenaLoadInfo : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret;}
      set { _ret = value;}
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq;}
      set { _oseq = value;}
    }
    private int _myrank;
    [ProtoMember(3, IsRequired = true, Name=@"myrank", DataFormat = DataFormat.TwosComplement)]
    public int myrank
    {
      get { return _myrank;}
      set { _myrank = value;}
    }
    private int _myrankOld;
    [ProtoMember(4, IsRequired = true, Name=@"myrankOld", DataFormat = DataFormat.TwosComplement)]
    public int myrankOld
    {
      get { return _myrankOld;}
      set { _myrankOld = value;}
    }
    private int _rewardState;
    [ProtoMember(5, IsRequired = true, Name=@"rewardState", DataFormat = DataFormat.TwosComplement)]
    public int rewardState
    {
      get { return _rewardState;}
      set { _rewardState = value;}
    }
    private readonly List<PlayerSimpleInfo> _top10list = new List<PlayerSimpleInfo>();
    [ProtoMember(6, Name=@"top10list", DataFormat = DataFormat.Default)]
    public List<PlayerSimpleInfo> top10list
    {
      get { return _top10list; }
    }
  
    private readonly List<PlayerSimpleInfo> _opplist = new List<PlayerSimpleInfo>();
    [ProtoMember(7, Name=@"opplist", DataFormat = DataFormat.Default)]
    public List<PlayerSimpleInfo> opplist
    {
      get { return _opplist; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"WarPathLogInfo")]
  public class WarPathLogInfo : IExtensible
  {
    private string _name;
    [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name;}
      set { _name = value;}
    }
    private int _time;
    [ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    public int time
    {
      get { return _time;}
      set { _time = value;}
    }
    private int _harm;
    [ProtoMember(3, IsRequired = true, Name=@"harm", DataFormat = DataFormat.TwosComplement)]
    public int harm
    {
      get { return _harm;}
      set { _harm = value;}
    }
    private int _isKill;
    [ProtoMember(4, IsRequired = true, Name=@"isKill", DataFormat = DataFormat.TwosComplement)]
    public int isKill
    {
      get { return _isKill;}
      set { _isKill = value;}
    }
    private readonly List<int> _bossNum = new List<int>();
    [ProtoMember(5, Name=@"bossNum", DataFormat = DataFormat.TwosComplement)]
    public List<int> bossNum
    {
      get { return _bossNum; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

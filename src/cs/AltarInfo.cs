using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
  [Serializable, ProtoContract(Name=@"AltarInfo")]
  public class AltarInfo : IExtensible
  {
    private int _level;
    [ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level;}
      set { _level = value;}
    }
    private long _exp;
    [ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    public long exp
    {
      get { return _exp;}
      set { _exp = value;}
    }
    private int _stoneNum;
    [ProtoMember(3, IsRequired = true, Name=@"stoneNum", DataFormat = DataFormat.TwosComplement)]
    public int stoneNum
    {
      get { return _stoneNum;}
      set { _stoneNum = value;}
    }
    private int _cdTime;
    [ProtoMember(4, IsRequired = true, Name=@"cdTime", DataFormat = DataFormat.TwosComplement)]
    public int cdTime
    {
      get { return _cdTime;}
      set { _cdTime = value;}
    }
    private int _maxNum;
    [ProtoMember(5, IsRequired = true, Name=@"maxNum", DataFormat = DataFormat.TwosComplement)]
    public int maxNum
    {
      get { return _maxNum;}
      set { _maxNum = value;}
    }
    private int _exnum;
    [ProtoMember(6, IsRequired = true, Name=@"exnum", DataFormat = DataFormat.TwosComplement)]
    public int exnum
    {
      get { return _exnum;}
      set { _exnum = value;}
    }
    private readonly List<int> _cardList = new List<int>();
    [ProtoMember(7, Name=@"cardList", DataFormat = DataFormat.TwosComplement)]
    public List<int> cardList
    {
      get { return _cardList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

/*
 * Declares the S2C_WarPathGetReward server message for protobuf-net. It holds ret and oseq
 * followed by t_gold and honour, all marked required.
 */
using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name = @"S2C_WarPathGetReward")]
  public class S2C_WarPathGetReward : IExtensible
  {
    private int _ret;
    [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private int _oseq;
    [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq; }
      set { _oseq = value; }
    }
    /// <summary>
    /// Unlike the integer fields around it, t_gold is a length-delimited string, so its value
    /// arrives as text of any length.
    /// </summary>
    private string _t_gold;
    [ProtoMember(3, IsRequired = true, Name = @"t_gold", DataFormat = DataFormat.Default)]
    public string t_gold
    {
      get { return _t_gold; }
      set { _t_gold = value; }
    }
    /// <summary>
    /// honour sits at tag 4, after the string, and is always written, even at 0.
    /// </summary>
    private int _honour;
    [ProtoMember(4, IsRequired = true, Name = @"honour", DataFormat = DataFormat.TwosComplement)]
    public int honour
    {
      get { return _honour; }
      set { _honour = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

/*
 * Declares the C2S_AutoFightCancel request and S2C_AutoFightCancel reply as protobuf-net
 * contracts. The request sends oseq, tm and level at tags 1 to 3. The reply returns ret, oseq and
 * level, plus an optional RebornRewardDataInfo at tag 4. Fields are identified on the wire by tag
 * number, not by property name, so changing a tag breaks decoding on the other side.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name = @"C2S_AutoFightCancel")]
  public class C2S_AutoFightCancel : IExtensible
  {
    /// <summary>
    /// IsRequired makes protobuf-net write this tag even when the value is zero. TwosComplement
    /// encodes it as a plain varint, so a negative value takes ten bytes.
    /// </summary>
    private int _oseq;
    [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
    public int oseq
    {
      get { return _oseq; }
      set { _oseq = value; }
    }
    private int _tm;
    [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
    public int tm
    {
      get { return _tm; }
      set { _tm = value; }
    }
    private int _level;
    [ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Lets protobuf-net keep unrecognised tags so they survive a round trip. The store is only
    /// allocated when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [Serializable, ProtoContract(Name = @"S2C_AutoFightCancel")]
  public class S2C_AutoFightCancel : IExtensible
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
    private int _level;
    [ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// This member is written only when it is non-null. A reply decoded without tag 4 leaves it at
    /// its default, so callers must check it before use.
    /// </summary>
    private RebornRewardDataInfo _rebornRewardDataInfo = default(RebornRewardDataInfo);
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name = @"rebornRewardDataInfo", DataFormat = DataFormat.Default)]
    public RebornRewardDataInfo rebornRewardDataInfo
    {
      get { return _rebornRewardDataInfo; }
      set { _rebornRewardDataInfo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

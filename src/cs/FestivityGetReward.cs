/*
 * Declares three protobuf-net contracts: the C2S_FestivityGetReward request and two server
 * messages, S2C_FestivityGetReward and S2C_FestivityPushToday. The request carries oseq, tm and
 * id, and both server messages carry ret, oseq and id at tags 1 to 3. Because the two server
 * classes have the same tags and types, the same bytes decode into either one, so the receiver
 * must choose the class from context outside the payload.
 */
using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name = @"C2S_FestivityGetReward")]
  public class C2S_FestivityGetReward : IExtensible
  {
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
    /// <summary>
    /// id is a required int at tag 3 and is always written, so a value of 0 is sent explicitly
    /// rather than omitted.
    /// </summary>
    private int _id;
    [ProtoMember(3, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [Serializable, ProtoContract(Name = @"S2C_FestivityGetReward")]
  public class S2C_FestivityGetReward : IExtensible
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
    private int _id;
    [ProtoMember(3, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Mirrors S2C_FestivityGetReward tag for tag, so code handling both can read ret, oseq and id
  /// the same way.
  /// </summary>
  [Serializable, ProtoContract(Name = @"S2C_FestivityPushToday")]
  public class S2C_FestivityPushToday : IExtensible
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
    private int _id;
    [ProtoMember(3, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Extension store for tags outside 1 to 3, created lazily when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

/*
 * Declares the C2S_WarPathGuildDetail request and S2C_WarPathGuildDetail reply for protobuf-net.
 * The request names a guild by a 64-bit guild_id alongside oseq and tm. The reply returns ret,
 * oseq and a repeated list of GuildMemberInfo entries at tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name = @"C2S_WarPathGuildDetail")]
  public class C2S_WarPathGuildDetail : IExtensible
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
    /// guild_id is a long, so it is encoded as a 64-bit varint. Values above int range survive, but
    /// negative ids take ten bytes.
    /// </summary>
    private long _guild_id;
    [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
    public long guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [Serializable, ProtoContract(Name = @"S2C_WarPathGuildDetail")]
  public class S2C_WarPathGuildDetail : IExtensible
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
    /// The list is readonly and created up front, so it is never null. protobuf-net adds decoded
    /// entries to it, and a reply with no tag 3 leaves it empty. With no setter, senders fill it
    /// through Add.
    /// </summary>
    private readonly List<GuildMemberInfo> _list = new List<GuildMemberInfo>();
    [ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
    public List<GuildMemberInfo> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

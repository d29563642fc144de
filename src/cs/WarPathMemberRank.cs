/*
 * Declares the C2S_WarPathMemberRank request with oseq and tm, and the S2C_WarPathMemberRank reply
 * with ret, oseq and a repeated list of GuildMemberInfo at tag 3. The list uses the same element
 * type as S2C_WarPathGuildDetail.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name = @"C2S_WarPathMemberRank")]
  public class C2S_WarPathMemberRank : IExtensible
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
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [Serializable, ProtoContract(Name = @"S2C_WarPathMemberRank")]
  public class S2C_WarPathMemberRank : IExtensible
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
    /// The list is readonly and initialised here, so it is never null. Entries are decoded in wire
    /// order, and with no setter the list can only be filled through its own methods.
    /// </summary>
    private readonly List<GuildMemberInfo> _list = new List<GuildMemberInfo>();
    [ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
    public List<GuildMemberInfo> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Keeps undeclared tags so a decoded reply can be re-serialized without losing them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

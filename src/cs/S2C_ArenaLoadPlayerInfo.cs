using System;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
  [Serializable, ProtoContract(Name=@"S2C_ArenaLoadPlayerInfo")]
  public class S2C_ArenaLoadPlayerInfo : IExtensible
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
    private PlayerDetailInfo _player_info = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"player_info", DataFormat = DataFormat.Default)]
    public PlayerDetailInfo player_info
    {
      get { return _player_info;}
      set { _player_info = value;}
    }
    [ProtoContract(Name=@"Code")]
    public enum Code
    {
      [ProtoEnum(Name=@"Ok", Value=0)]
      Ok = 0
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

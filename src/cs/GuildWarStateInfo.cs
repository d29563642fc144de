using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarStateInfo")]
  public class GuildWarStateInfo : IExtensible
  {
    private int _state;
    [ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state;}
      set { _state = value;}
    }
    private int _start_time;
    [ProtoMember(2, IsRequired = true, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
    public int start_time
    {
      get { return _start_time;}
      set { _start_time = value;}
    }
    private int _end_time;
    [ProtoMember(3, IsRequired = true, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time;}
      set { _end_time = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

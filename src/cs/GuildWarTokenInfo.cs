using System;
using ProtoBuf;

namespace cs
{
  [Serializable, ProtoContract(Name=@"GuildWarTokenInfo")]
  public class GuildWarTokenInfo : IExtensible
  {
    private int _token_num;
    [ProtoMember(1, IsRequired = true, Name=@"token_num", DataFormat = DataFormat.TwosComplement)]
    public int token_num
    {
      get { return _token_num;}
      set { _token_num = value;}
    }
    private int _token_recover_time;
    [ProtoMember(2, IsRequired = true, Name=@"token_recover_time", DataFormat = DataFormat.TwosComplement)]
    public int token_recover_time
    {
      get { return _token_recover_time;}
      set { _token_recover_time = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

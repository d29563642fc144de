using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"EM_ChatType")]
  public enum EM_ChatType
  {
    [ProtoEnum(Name=@"WORLD", Value=1)]
    WORLD = 1,
    [ProtoEnum(Name=@"GUILD", Value=2)]
    GUILD = 2,
  }

}

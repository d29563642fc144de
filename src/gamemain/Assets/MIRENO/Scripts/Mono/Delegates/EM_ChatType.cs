using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"EM_ChatType")]
  public enum EM_ChatType
  {
  }

}

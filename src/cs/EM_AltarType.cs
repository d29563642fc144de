using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"EM_AltarType")]
  public enum EM_AltarType
  {
    [ProtoEnum(Name=@"GOLD_TYPE", Value=1)]
    GOLD_TYPE = 1,
    [ProtoEnum(Name=@"SOUL_TYPE", Value=2)]
    SOUL_TYPE = 2,
    [ProtoEnum(Name=@"SUN_TYPE", Value=3)]
    SUN_TYPE = 3
  }

}

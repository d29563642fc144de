using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"EM_GuildWarStage")]
  public enum EM_GuildWarStage
  {
    [ProtoEnum(Name=@"STAGE_APPLY", Value=1)]
    STAGE_APPLY = 1,
    [ProtoEnum(Name=@"STAGE_PREPARE", Value=2)]
    STAGE_PREPARE = 2,
    [ProtoEnum(Name=@"STAGE_FIGHT", Value=3)]
    STAGE_FIGHT = 3,
    [ProtoEnum(Name=@"STAGE_CACULATE", Value=4)]
    STAGE_CACULATE = 4
  }

}

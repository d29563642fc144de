using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"EM_FightType")]
  public enum EM_FightType
  {
    [ProtoEnum(Name=@"ARENA", Value=1)]
    ARENA = 1,
    [ProtoEnum(Name=@"ALTAR_GOLD", Value=2)]
    ALTAR_GOLD = 2,
    [ProtoEnum(Name=@"ALTAR_SOUL", Value=3)]
    ALTAR_SOUL = 3,
    [ProtoEnum(Name=@"ALTAR_SUN", Value=4)]
    ALTAR_SUN = 4,
    [ProtoEnum(Name=@"MINE", Value=5)]
    MINE = 5,
    [ProtoEnum(Name=@"CARD_FB", Value=6)]
    CARD_FB = 6,
    [ProtoEnum(Name=@"GUILD_WAR", Value=7)]
    GUILD_WAR = 7
  }

}

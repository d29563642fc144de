using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"GuildWarTeamStatus")]
  public enum GuildWarTeamStatus
  {
    [ProtoEnum(Name=@"GUILD_WAR_TEAM_STATUS_REST", Value=1)]
    GUILD_WAR_TEAM_STATUS_REST = 1,
    [ProtoEnum(Name=@"GUILD_WAR_TEAM_STATUS_STAY_CITY", Value=5)]
    GUILD_WAR_TEAM_STATUS_STAY_CITY = 5
  }

}

using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"EM_ChallengeType")]
  public enum EM_ChallengeType
  {
    [ProtoEnum(Name=@"CHALLENGE_ATTACKER", Value=1)]
    CHALLENGE_ATTACKER = 1,
    [ProtoEnum(Name=@"CHALLENGE_DEFENDER", Value=2)]
    CHALLENGE_DEFENDER = 2
  }

}

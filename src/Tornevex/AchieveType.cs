namespace Tornevex
{
    // 成就类型, 与 Achievement_info.type 一致
    public enum AchieveType
    {
        AchieveType_Gold = 1,
        AchieveType_AllGold = 2,
        AchieveType_MaxLevel = 3,
        AchieveType_BossMaxLv = 4,
        AchieveType_KilledBoss = 5,
        AchieveType_MagicLevel = 6,
        AchieveType_Clicktimes = 7,
        AchieveType_MaxClickCount = 8,
        AchieveType_Reborntimes = 9,
        AchieveType_KilledMonsters = 10,
        AchieveType_KilledBoxes = 11,
        AchieveType_MaxDps = 12
    }
}
